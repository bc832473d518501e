/*
 * Grid-based layout that exposes a URL, a button caption, a command and a button colour as plain
 * properties, and binds its own XAML to them by being its own BindingContext. Each setter stores
 * the value and raises PropertyChanged with its own name through CallerMemberName, so the bound
 * elements refresh. The event fires even when the new value equals the old one.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedWebviewLayout : Grid, INotifyPropertyChanged
    {
        string _url;

        string _positiveTextBtn;

        ICommand _positiveCommand;

        Color _positiveBackground;

        public string Url
        {
            get => _url;
            set
            {
                _url = value;
                NotifyPropertyChanged();
            }
        }

        public string PositiveTextBtn
        {
            get => _positiveTextBtn;
            set
            {
                _positiveTextBtn = value;
                NotifyPropertyChanged();
            }
        }

        public ICommand PositiveCommand
        {
            get => _positiveCommand;
            set
            {
                _positiveCommand = value;
                NotifyPropertyChanged();
            }
        }

        public Color PositiveBackground
        {
            get => _positiveBackground;
            set
            {
                _positiveBackground = value;
                NotifyPropertyChanged();
            }
        }

        public ExtendedWebviewLayout()
        {
            InitializeComponent();

            // This is set after InitializeComponent and replaces any context inherited from the
            // parent. As a result, bindings inside the layout resolve against these properties
            // rather than against a page view model.
            BindingContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
