/*
 * A Xamarin.Forms grid control that shows a left icon, a value label and an optional right icon
 * area, each driven by its own bindable property. Any value set from XAML, a binding or code
 * arrives in OnPropertyChanged, which copies it onto the matching named child element (XIcon,
 * XValue, XRightLable, VDivider, RightLayout) created by InitializeComponent. Those child elements
 * only change when a property value actually changes, so the defaults declared here are not copied
 * onto them until something assigns a different value. Tap commands are attached as new
 * TapGestureRecognizer instances that replace the previous one.
 */
using Shared.Core.Resources;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddressLayout : Grid, INotifyPropertyChanged
	{
		public static readonly BindableProperty IconNameProperty
		   = BindableProperty.Create(nameof(IconName), typeof(string), typeof(AddressLayout), string.Empty, BindingMode.OneWay);

		public static readonly BindableProperty IconColorProperty
		   = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(AddressLayout), Color.Black, BindingMode.OneWay);

		public static readonly BindableProperty IconFontFamilyProperty
		   = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(AddressLayout), null, BindingMode.OneWay);

		/// <summary>
		/// The 50 default is not applied to XIcon until IconSize is set to another value.
		/// </summary>
		public static readonly BindableProperty IconSizeProperty
		  = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(AddressLayout), 50d, BindingMode.OneWay);

		public static readonly BindableProperty TextProperty
		   = BindableProperty.Create(nameof(Text), typeof(string), typeof(AddressLayout), string.Empty, BindingMode.OneWay);

		public static readonly BindableProperty TextColorProperty
		   = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AddressLayout), Color.Black, BindingMode.OneWay);

		public static readonly BindableProperty RightIconProperty
		   = BindableProperty.Create(nameof(RightIcon), typeof(string), typeof(AddressLayout), default(string), BindingMode.OneWay);

		public static readonly BindableProperty RightIconColorProperty
		   = BindableProperty.Create(nameof(RightIconColor), typeof(Color), typeof(AddressLayout), Color.Red, BindingMode.OneWay);

		public static readonly BindableProperty RightIconFamilyProperty
		   = BindableProperty.Create(nameof(RightIconFamily), typeof(string), typeof(AddressLayout), null, BindingMode.OneWay);

		/// <summary>
		/// Defaults to true, but the constructor sets it to false, so the right area starts hidden.
		/// </summary>
		public static readonly BindableProperty IsVisibleRightProperty
		   = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(AddressLayout), true, BindingMode.OneWay);

		public static readonly BindableProperty RightCommandProperty
		  = BindableProperty.Create(nameof(RightCommand), typeof(ICommand), typeof(AddressLayout), null, BindingMode.OneWay);

		public static readonly BindableProperty CommandProperty
		  = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AddressLayout), null, BindingMode.OneWay);

		/// <summary>
		/// The -1.0 default is replaced in the constructor by FontDimen.Medium.
		/// </summary>
		public static readonly BindableProperty FontSizeProperty
			= BindableProperty.Create(nameof(FontSize), typeof(double), typeof(AddressLayout), -1.0, BindingMode.OneWay);

		/// <summary>
		/// Raised through HandlePropertyChanged for every property name that reaches
		/// OnPropertyChanged, after the base notification.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public AddressLayout()
		{
			// Must run before the assignments below, because each assignment triggers
			// OnPropertyChanged, which writes to child elements that only exist after this call.
			InitializeComponent();

			// The chained assignment gives both icon families the same font; each assignment
			// counts as a change from the null default, so it reaches XIcon and XRightLable.
			RightIconFamily = IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
			// This changes the value from its true default, which makes OnPropertyChanged hide
			// RightLayout.
			IsVisibleRight = false;
			// This reaches XValue only if FontDimen.Medium differs from the -1.0 default.
			FontSize = FontDimen.Medium;

		}

		public string IconName
		{
			get => (string)GetValue(IconNameProperty);
			set => SetValue(IconNameProperty, value);
		}

		public Color IconColor
		{
			get => (Color)GetValue(IconColorProperty);
			set => SetValue(IconColorProperty, value);
		}

		public string IconFontFamily
		{
			get => (string)GetValue(IconFontFamilyProperty);
			set => SetValue(IconFontFamilyProperty, value);
		}

		public double IconSize
		{
			get => (double)GetValue(IconSizeProperty);
			set => SetValue(IconSizeProperty, value);
		}

		public string RightIconFamily
		{
			get => (string)GetValue(RightIconFamilyProperty);
			set => SetValue(RightIconFamilyProperty, value);
		}

		public string RightIcon
		{
			get => (string)GetValue(RightIconProperty);
			set => SetValue(RightIconProperty, value);
		}

		public Color RightIconColor
		{
			get => (Color)GetValue(RightIconColorProperty);
			set => SetValue(RightIconColorProperty, value);
		}

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		public Color TextColor
		{
			get => (Color)GetValue(TextColorProperty);
			set => SetValue(TextColorProperty, value);
		}

		public bool IsVisibleRight
		{
			get => (bool)GetValue(IsVisibleRightProperty);
			set => SetValue(IsVisibleRightProperty, value);
		}

		public ICommand Command
		{
			get => (ICommand)GetValue(CommandProperty);
			set => SetValue(CommandProperty, value);
		}

		public ICommand RightCommand
		{
			get => (ICommand)GetValue(RightCommandProperty);
			set => SetValue(RightCommandProperty, value);
		}

		public double FontSize
		{
			get => (double)GetValue(FontSizeProperty);
			set => SetValue(FontSizeProperty, value);
		}

		private void HandlePropertyChanged(string prop)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			// The base call comes first so that bindings and the inherited notification see the
			// new value before the child elements are updated.
			base.OnPropertyChanged(propertyName);
			HandlePropertyChanged(propertyName);

			// Only one branch runs per call; names that match none of these properties, such as
			// inherited Grid properties, only raise the notifications above.
			if (propertyName == TextProperty.PropertyName)
				XValue.Text = Text;
			else if (propertyName == TextColorProperty.PropertyName)
				XValue.TextColor = TextColor;
			else if (propertyName == FontSizeProperty.PropertyName)
				XValue.FontSize = FontSize;
			else if (propertyName == RightIconProperty.PropertyName)
				XRightLable.Text = RightIcon;
			else if (propertyName == RightIconFamilyProperty.PropertyName)
				XRightLable.FontFamily = RightIconFamily;
			else if (propertyName == RightIconColorProperty.PropertyName)
			{
				XRightLable.TextColor = RightIconColor;
				// The divider takes the right icon's color, so one property styles both.
				VDivider.Color = RightIconColor;
			}
			else if (propertyName == IsVisibleRightProperty.PropertyName)
				RightLayout.IsVisible = IsVisibleRight;
			else if (propertyName == IconNameProperty.PropertyName)
				XIcon.TextIcon = IconName;
			else if (propertyName == IconColorProperty.PropertyName)
				XIcon.TextColor = IconColor;
			else if (propertyName == IconFontFamilyProperty.PropertyName)
				XIcon.FontFamily = IconFontFamily;
			else if (propertyName == IconSizeProperty.PropertyName)
				XIcon.FontSize = IconSize;
			else if (propertyName == CommandProperty.PropertyName)
			{
				// Clearing first keeps repeated Command assignments from stacking recognizers on
				// the grid; a null Command still adds a recognizer, which holds a null command.
				GestureRecognizers.Clear();
				GestureRecognizers.Add(new TapGestureRecognizer() { Command = Command });
			}
			else if (propertyName == RightCommandProperty.PropertyName)
			{
				// The recognizer is attached to RightLayout, not the whole grid, so RightCommand
				// is wired only to the right area, and it is also cleared first so that
				// recognizers don't stack up.
				RightLayout.GestureRecognizers.Clear();
				RightLayout.GestureRecognizers.Add(new TapGestureRecognizer() { Command = RightCommand });
			}
		}
	}
}
