/*
 * Supplies the trip screen's texts through virtual properties that read the shared Strings.
 * TripOrderResource overrides 16 of them with the matching Order strings for the delivery branch,
 * so code holding a TripResource gets the order wording just by being given the subclass. The
 * address labels, cancel button, schedule button, search point text and select-address button are
 * not overridden, so orders keep the ride text for those.
 */
using System.Collections.Generic;
using Shared.Core.Resources;

namespace Shared.Business.Components.Home.Main
{
    public class TripResource
    {
        public virtual string BookAddressFrom => Strings.BookAddressFrom;

        public virtual string BookAddressTo => Strings.BookAddressTo;

        public virtual string BookAlertCaughtUserNotDriverInfo => Strings.BookAlertCaughtUserNotDriverInfo;

        public virtual string BookButtonMeetCar => Strings.BookButtonMeetCar;

        public virtual string BookCancelBtn => Strings.BookCancelBtn;

        public virtual string BookCarInfoDescription => Strings.BookCarInfoDescription;

        public virtual string BookCarInfoDescriptionContract => Strings.BookCarInfoDescriptionContract;

        public virtual string BookCaughtUserDescription => Strings.BookCaughtUserDescription;

        public virtual string BookCaughtUserDescriptionContract => Strings.BookCaughtUserDescriptionContract;

        public virtual string BookConfirmScheduleButton => Strings.BookConfirmScheduleButton;

        public virtual string BookDoneSuccessful => Strings.BookDoneSuccessful;

        public virtual string BookDriverCancel => Strings.BookDriverCancel;

        public virtual string BookDriverReLoginFail => Strings.BookDriverReLoginFail;

        public virtual string BookInviteDescription => Strings.BookInviteDescription;

        public virtual string BookInviteUserCancel => Strings.BookInviteUserCancel;

        public virtual string BookMeetCarConfirm => Strings.BookMeetCarConfirm;

        public virtual string BookOperatorCancelWrong => Strings.BookOperatorCancelWrong;

        public virtual string BookSearchLatLngPoint => Strings.BookSearchLatLngPoint;

        public virtual string EntryReasonCancel => Strings.EntryReasonCancel;

        public virtual string MissDriver => Strings.MissDriver;

        /// <summary>
        /// Returns the same string as BookAddressTo, so the select-destination button and the
        /// destination label read alike.
        /// </summary>
        public virtual string BookSelectAddressToBtn => Strings.BookAddressTo;

        /// <summary>
        /// A list of lines rather than one string; the order subclass swaps in its own list too.
        /// </summary>
        public virtual List<string> BookDoneInfoSuccessful => Strings.BookDoneInfoSuccessful;
    }
}

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// Each override returns the Order variant of the base string of the same name. A new virtual
    /// added to TripResource shows ride text for orders until it is overridden here.
    /// </summary>
    public class TripOrderResource : Home.Main.TripResource
    {
        public override string BookAlertCaughtUserNotDriverInfo => Strings.BookAlertCaughtUserNotDriverInfoOrder;

        public override string BookButtonMeetCar => Strings.BookButtonMeetCarOrder;

        public override string BookCarInfoDescription => Strings.BookCarInfoDescriptionOrder;

        public override string BookCarInfoDescriptionContract => Strings.BookCarInfoDescriptionContractOrder;

        public override string BookCaughtUserDescription => Strings.BookCaughtUserDescriptionOrder;

        public override string BookCaughtUserDescriptionContract => Strings.BookCaughtUserDescriptionContractOrder;

        public override string BookDoneSuccessful => Strings.BookDoneSuccessfulOrder;

        public override string BookDriverCancel => Strings.BookDriverCancelOrder;

        public override string BookDriverReLoginFail => Strings.BookDriverReLoginFailOrder;

        public override string BookInviteDescription => Strings.BookInviteDescriptionOrder;

        public override string BookInviteUserCancel => Strings.BookInviteUserCancelOrder;

        public override string BookMeetCarConfirm => Strings.BookMeetCarConfirmOrder;

        public override string BookOperatorCancelWrong => Strings.BookOperatorCancelWrongOrder;

        public override string EntryReasonCancel => Strings.EntryReasonCancelOrder;

        public override string MissDriver => Strings.MissDriverOrder;

        public override List<string> BookDoneInfoSuccessful => Strings.BookDoneInfoSuccessfulOrder;
    }
}
