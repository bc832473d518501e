/*
 * View models for image, icon, icon-with-text, button, toolbar-item, avatar and Lottie controls.
 * Each is a thin layer of bindable properties over ViewViewModel or LabelViewModel, and each
 * setter goes through SetProperty so that a change notifies the bound view. Every constructor
 * passes its action and delay on to ViewViewModel, which builds the control's tap Command. The
 * non-generic classes only fix the model or text type to object or string. Alias properties such
 * as IconText, IconColor and UriPhoto keep no field of their own; they read and write another
 * property.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// Image control over a model of type TModel: the source, tint and aspect that the view's Image
    /// binds.
    /// </summary>
    public class ImageViewModel<TModel> : ViewViewModel<TModel>
    {
        private ImageSource _source;
        /// <summary>
        /// Starts as AspectFit, so until it is set an image scales to fit inside its bounds.
        /// </summary>
        private Aspect _aspect = Aspect.AspectFit;

        /// <summary>
        /// The action runs on tap and the delay goes to the base DelegateCommand, which ignores a
        /// second tap inside it.
        /// </summary>
        public ImageViewModel(Action action = null, long animationTimeInMilisecond = 500) : base(action, animationTimeInMilisecond)
        {
        }

        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public Color TintColor
        {
            // Uses the protected _tintColor declared in ViewViewModel<T>, which starts as
            // Color.Default; this class keeps no field for the tint.
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        public Aspect Aspect
        {
            get => _aspect;
            set => SetProperty(ref _aspect, value);
        }
    }

    /// <summary>
    /// The same image view model with an object model, for callers that carry no typed model.
    /// </summary>
    public class ImageViewModel : ImageViewModel<object>
    {
        public ImageViewModel(Action action = null, long animationTimeInMilisecond = 500) : base(action, animationTimeInMilisecond)
        {
        }
    }

    /// <summary>A font icon: its glyph is the Text.</summary>
    public class IconViewModel : LabelViewModel
    {
        private ImageSource _source;

        public IconViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        /// <summary>
        /// Reads and writes the inherited TextColor, so the glyph takes the label's text colour and
        /// there is no separate icon colour to keep in step.
        /// </summary>
        public Color IconColor
        {
            get => TextColor;
            set => TextColor = value;
        }
    }

    /// <summary>
    /// A label with an icon beside it: the icon's glyph, colour, font, tint, border and visibility,
    /// over a text of type TText and a model of type TModel.
    /// </summary>
    public class IconTextViewModel<TText, TModel> : LabelViewModel<TText, TModel>
    {
        private string _icon;
        private Color _iconColor = Color.Default;
        private string _iconFontFamily;
        /// <summary>
        /// Color.Default leaves the control's own colour in place until a tint is set.
        /// </summary>
        private Color _tinColor = Color.Default;
        private Color _borderColor = Color.Default;
        private FontAttributes _fontAttributes = FontAttributes.None;
        /// <summary>
        /// The icon shows by default; set false to leave only the text.
        /// </summary>
        private bool _isVisibleIcon = true;

        public IconTextViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public string Icon
        {
            get => _icon;
            set => SetProperty(ref _icon, value);
        }

        public Color IconColor
        {
            get => _iconColor;
            set => SetProperty(ref _iconColor, value);
        }

        public string IconText
        {
            get => Icon;
            set
            {
                Icon = value;
                // After Icon's own notification this setter raises one more, so bindings to the
                // IconText name refresh too; setting Icon directly raises only Icon's.
                OnPropertyChanged();
            }
        }

        public string IconFontFamily
        {
            get => _iconFontFamily;
            set => SetProperty(ref _iconFontFamily, value);
        }

        public Color TinColor
        {
            get => _tinColor;
            set => SetProperty(ref _tinColor, value);
        }

        public Color BorderColor
        {
            get => _borderColor;
            set => SetProperty(ref _borderColor, value);
        }

        public FontAttributes FontAttributes
        {
            get => _fontAttributes;
            set => SetProperty(ref _fontAttributes, value);
        }

        public bool IsVisibleIcon
        {
            get => _isVisibleIcon;
            set => SetProperty(ref _isVisibleIcon, value);
        }
    }

    /// <summary>
    /// Shorthand with an object model.
    /// </summary>
    public class IconTextViewModel<TText> : IconTextViewModel<TText, object>
    {
        public IconTextViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }
    }

    /// <summary>
    /// Shorthand with a string text and an object model.
    /// </summary>
    public class IconTextViewModel : IconTextViewModel<string>
    {
        public IconTextViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }
    }

    /// <summary>
    /// A label that also carries a Name.
    /// </summary>
    public class ButtonViewModel : LabelViewModel
    {
        public ButtonViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        /// <summary>
        /// A plain auto-property: a change raises no notification, so a view reads it only when it
        /// binds.
        /// </summary>
        public string Name { get; set; }
    }

    public class ToolbarItemViewModel : LabelViewModel
    {
        private ImageSource _iconImageSource;

        public ToolbarItemViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        /// <summary>
        /// The picture a toolbar item shows beside or instead of its text.
        /// </summary>
        public ImageSource IconImageSource
        {
            get => _iconImageSource;
            set => SetProperty(ref _iconImageSource, value);
        }
    }

    /// <summary>
    /// An image with the initials, title and full name that an avatar shows.
    /// </summary>
    public class AvatarViewModel : ImageViewModel
    {
        private string _initials;
        private string _title;
        private string _fullName;

        public AvatarViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public string Initials
        {
            get => _initials;
            set => SetProperty(ref _initials, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string FullName
        {
            get => _fullName;
            set => SetProperty(ref _fullName, value);
        }

        public ImageSource UriPhoto
        {
            get => Source;
            set
            {
                // Stores into the inherited Source and then raises one more notification, so views
                // bound to either name refresh.
                Source = value;
                OnPropertyChanged();
            }
        }
    }

    public class LottieViewModel : ViewViewModel
    {
        private string _animation;
        private bool _isPlaying;
        /// <summary>
        /// Created on first read and then reused, so every read returns the same command.
        /// </summary>
        private ICommand _failureCommand;

        public LottieViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public string Animation
        {
            get => _animation;
            set => SetProperty(ref _animation, value);
        }

        public bool IsPlaying
        {
            get => _isPlaying;
            set => SetProperty(ref _isPlaying, value);
        }

        /// <summary>Run when the animation cannot be loaded: the view is hidden rather than left empty.</summary>
        public ICommand FailureCommand => _failureCommand ??= new DelegateCommand(() => IsVisible = false);
    }
}
