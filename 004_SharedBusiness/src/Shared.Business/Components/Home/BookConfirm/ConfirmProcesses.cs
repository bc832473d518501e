/*
 * Declares what a confirm screen exposes to shared booking logic: the booking-confirm side gets
 * the fragment property, map manager and navigation, and the plain confirm side gets its property
 * and a way to show or remove route directions. ActionBookCarEnum holds the results that a
 * book-car action reports to its callback.
 */
using System;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;

namespace Shared.Business.Components.Home.BookConfirm
{
    public interface IBookingConfirmProcess
    {
        ConfirmBookingFragmentProperty ConfirmBookingProperty { get; }

        MapManager MapManager { get; }

        NextFragment NextFragment { get; }
    }

    public enum ActionBookCarEnum
    {
        None,
        NoPrice,
        Success,
        BookSuccess,
        BookedWithSuccessful
    }
}

namespace Shared.Business.Components.Home.Confirm
{
    public interface IConfirmProcess
    {
        ConfirmFragmentProperty Property { get; }

        void ShowDirections(Action<bool> callback);

        void RemoveDirections();
    }
}
