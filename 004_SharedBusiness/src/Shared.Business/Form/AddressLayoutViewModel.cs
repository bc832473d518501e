/*
 * A view model for an address field with icons on both sides. It builds on LabelViewModel, which
 * supplies the Text that IsEmpty checks. It also holds the glyph, color, font family and size of
 * the left icon, and the glyph, color, family, visibility and command of the right icon, plus a
 * marker and a second left-icon value. Every settable property except RightCommand writes through
 * SetProperty, so bound views are told of changes.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.Form
{
    /// <summary>
    /// Non-generic form for callers that have no model of their own: it fixes TModel to object and
    /// passes the optional action through unchanged.
    /// </summary>
    public class AddressLayoutViewModel : AddressLayoutViewModel<object>
    {
        public AddressLayoutViewModel(Action action = null) : base(action)
        {
        }
    }

    public partial class AddressLayoutViewModel<TModel> : LabelViewModel<string, TModel>
    {
        #region Left Icon

        string _leftIcon;

        public string LeftIcon
        {
            get => _leftIcon;
            // Like the other setters in this class, this goes through the base SetProperty rather
            // than assigning the field, which is what lets a bound view follow the change.
            set => SetProperty(ref _leftIcon, value);
        }

        public Color LeftIconColor
        {
            get => _leftIconColor;
            set => SetProperty(ref _leftIconColor, value);
        }

        string _leftIconFamily;

        public string LeftIconFamily
        {
            get => _leftIconFamily;
            set => SetProperty(ref _leftIconFamily, value);
        }

        double _leftIconSize;

        public double LeftIconSize
        {
            get => _leftIconSize;
            set => SetProperty(ref _leftIconSize, value);
        }

        #endregion

        #region Right Icon

        public string RightIconFamily { 
            get => _rightIconFamily; 
            set => SetProperty(ref _rightIconFamily, value); 
        }

        string _rightIconFamily;

        public string RightIcon
        {
            get => _rightIcon;
            set => SetProperty(ref _rightIcon, value);
        }

        public Color RightIconColor
        {
            get => _rightIconColor;
            set => SetProperty(ref _rightIconColor, value);
        }

        /// <summary>
        /// Backed by a plain bool field, so it reads false until a caller sets it.
        /// </summary>
        public bool IsVisibleRight { 
            get => _isVisibleRight; 
            set => SetProperty(ref _isVisibleRight, value); 
        }

        /// <summary>
        /// Unlike the other members this auto-property raises no change notification, so a command
        /// assigned after the view has bound is not picked up through that binding.
        /// </summary>
        public ICommand RightCommand { get; set; }

        string _rightIcon;

        bool _isVisibleRight;

        #endregion

        public string Marker
        {
            get => _marker;
            set => SetProperty(ref _marker, value);
        }

        string _marker;

        public string LeftIconOver
        {
            get => _leftIconOver;
            set => SetProperty(ref _leftIconOver, value);
        }

        string _leftIconOver;

        /// <summary>
        /// Null, empty and whitespace-only text all count as empty; for example "   " returns true,
        /// so callers need not trim first.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(Text);
        }

        /// <summary>
        /// Hands the optional action and the fixed value 500 to LabelViewModel, which decides what
        /// that value governs.
        /// </summary>
        public AddressLayoutViewModel(Action action = null) : base(action, 500)
        {
        }
    }
}
