/*
 * Provides a tappable frame that shows a single label and copies each bindable text property onto
 * that label whenever it changes. The constructor loads the XAML-defined label, then sets padding,
 * shadow, text size, background and corner radius. The text size assignment already runs through
 * the change handler. The handler dispatches on property name: the text and caps settings decide
 * the label's string, the style properties map one-to-one onto label properties, and a new command
 * rebuilds the tap gesture.
 */
using System;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TextButton : JFrame, System.ComponentModel.INotifyPropertyChanged{

		public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(TextButton), string.Empty, BindingMode.OneWay);
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(TextButton), Color.Black, BindingMode.OneWay);
		public static readonly BindableProperty TextSizeProperty = BindableProperty.Create( "TextSize", typeof(double), typeof(TextButton), null, BindingMode.OneWay);
		public static readonly BindableProperty AllCapsProperty = BindableProperty.Create( "AllCaps", typeof(bool), typeof(TextButton), false, BindingMode.OneWay );
		public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create( "TextAttributes", typeof(FontAttributes), typeof(TextButton), FontAttributes.None, BindingMode.OneWay );
		public static readonly BindableProperty TextWidthRequestProperty = BindableProperty.Create( "TextWidthRequest", typeof(double), typeof(TextButton), null, BindingMode.OneWay );
		public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(TextButton), null, BindingMode.OneWay);
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public TextButton(){
			// This must run before any property assignment below, because those setters reach
			// OnPropertyChanged, which writes to the XLabel created here.
			InitializeComponent();

			this.Padding = new Thickness(0,0,0,0);
			this.HasShadow = false;
		    this.TextSize = FontDimen.Medium;
		    this.BackgroundColor = Color.White;
		    // Corner radius is 5 on iOS and 30 on every other platform.
		    this.CornerRadius = Device.RuntimePlatform==Device.iOS ? 5 : 30f;
		}

	    public double TextSize{
	        get => (double)GetValue( TextSizeProperty );
	        set => SetValue( TextSizeProperty, value );
	    }

		public string Text{
			get => (string)GetValue( TextProperty );
		    set => SetValue( TextProperty, value );
		}

		public double TextWidthRequest{
			get => (double)GetValue( TextWidthRequestProperty );
		    set => SetValue( TextWidthRequestProperty, value );
		}

		public Color TextColor{
			get => (Color)GetValue( TextColorProperty );
		    set => SetValue( TextColorProperty, value );
		}

		public FontAttributes TextAttributes{
			get => (FontAttributes)GetValue( TextAttributesProperty );
		    set => SetValue( TextAttributesProperty, value );
		}

		public bool AllCaps{
			get => (bool)GetValue( AllCapsProperty );
		    set => SetValue( AllCapsProperty, value );
		}

		public ICommand Command{
			get => (ICommand)GetValue( CommandProperty );
		    set => SetValue( CommandProperty, value );
		}

		/// <summary>
		/// Property names not matched below leave the label untouched.
		/// </summary>
		protected override void OnPropertyChanged( string propertyName = null ){
			base.OnPropertyChanged( propertyName );

			// Blank or whitespace-only text clears the label; otherwise the text is uppercased
			// when AllCaps is already true, so "ok" shows "OK" and "  " shows nothing.
			if(propertyName==TextProperty.PropertyName){
				if(!string.IsNullOrWhiteSpace( this.Text )){
					XLabel.Text = this.AllCaps ? this.Text?.ToUpper() : this.Text;
				} else{
					XLabel.Text = string.Empty;
				}
			} else if(propertyName==TextColorProperty.PropertyName){
				XLabel.TextColor = this.TextColor;

			} else if(propertyName==TextSizeProperty.PropertyName){
			    XLabel.FontSize = this.TextSize;

			} else if(propertyName==TextAttributesProperty.PropertyName){
				XLabel.FontAttributes = this.TextAttributes;

			} else if(propertyName==TextWidthRequestProperty.PropertyName){
				XLabel.WidthRequest = this.TextWidthRequest;

			} else if(propertyName==AllCapsProperty.PropertyName){
				// Changing AllCaps re-renders non-blank text in upper case; blank text is left as
				// it is.
				if(!string.IsNullOrWhiteSpace( Text )){
					XLabel.Text = Text.ToUpper();
				}

			} else if(propertyName==TextButton.CommandProperty.PropertyName){
				// Clearing first keeps exactly one tap recognizer, so assigning a new Command
				// replaces the previous one instead of adding another.
				this.GestureRecognizers.Clear();
				this.GestureRecognizers.Add( new TapGestureRecognizer(){Command = this.Command} );

			}
		}
	}
}
