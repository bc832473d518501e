/*
 * Builds a page header in code: a row with a 32-pixel icon on the left, a title and an optional
 * right-hand grid, plus a gray bottom strip under the row that can be slid open and shut. Init
 * creates the child views once, and binds the row background and the title text and color to this
 * control's own properties. OnPropertyChanged also copies IconName, Title and TextColor into the
 * children whenever they change. ShowActionButton and HideActionButton share the
 * IsShowBottomAction flag, which ToggleActionBottom reads to pick one of them. SizeChanged copies
 * the rendered height into CHeight.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using MagicGradients;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public class JHeader : StackLayout, INotifyPropertyChanged
    {
        /// <summary>
        /// The default icon is Images.IcAboutLogo, and Init reads it as the left image's initial
        /// source.
        /// </summary>
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(
            nameof(IconName), typeof(string), typeof(JHeader), Images.IcAboutLogo, BindingMode.OneWay );

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title), typeof(string), typeof(JHeader), default(string),BindingMode.OneWay );

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(JHeader), Color.Default,BindingMode.OneWay );

        /// <summary>
        /// These children are created in Init, so they are null while the constructor sets the
        /// colors before calling it.
        /// </summary>
        private Label _titleView;
        private Grid _right;
        private JImage _leftImage;
        private StackLayout _rootStackLayout;
        private StackLayout _leftLayout;
        private StackLayout _bottomContainer;
        private TapGestureRecognizer _recognizer;
        
        public JHeader()
        {
            // Setting TextColor here runs OnPropertyChanged before Init has created _titleView,
            // which is why the TextColor branch there checks for null.
            TextColor = Color.White;
            IconColor = Color.White;
            Init();
            // Each resize writes the new height into CHeight, so anything bound to CHeight follows
            // the header as the bottom strip opens and closes.
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            CHeight  = ((JHeader) sender).Height;
        }

        private void Init()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Spacing = 0;
            BackgroundColor = Color.White;
            // Row with a fixed height request of 55. Its background is bound below, so changing
            // the header's BackgroundColor also recolors the row.
            _rootStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 55,
                Orientation = StackOrientation.Horizontal
            };
            _rootStackLayout.SetBinding(BackgroundColorProperty, new Binding(nameof(BackgroundColor), source: this));
            _leftLayout = new StackLayout
            {
                Padding = new Thickness(16, 0,16,0),
                HeightRequest = 56
            };
            // The source is read from IconName once here; later changes reach the image through
            // OnPropertyChanged.
            _leftImage = new JImage
            {
                WidthRequest = 32,
                HeightRequest = 32,
                Source = IconName,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            _leftLayout.Children.Add(_leftImage);
            _rootStackLayout.Children.Add(_leftLayout);
            _titleView = new Label()
            {
                FontSize = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            _titleView.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            _titleView.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this)); 
            _titleView.Margin = new Thickness(0,0,16,0);
            _rootStackLayout.Children.Add(_titleView);
            Children.Add(_rootStackLayout);
            
            // Starts with a height request of 0 so the strip takes no space until ShowActionButton
            // animates it open.
            _bottomContainer = new StackLayout
            {
                BackgroundColor = Color.Gray,
                HeightRequest = 0,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Children.Add(_bottomContainer);
        }

        public string IconName
        {
            get => (string) GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Each assignment adds the recognizer to the icon area without removing earlier ones, so
        /// the getter returns only the last one assigned.
        /// </summary>
        public TapGestureRecognizer MenuTapGestureRecognizer
        {
            get => _recognizer;
            set
            {
                _recognizer = value;
                _leftLayout.GestureRecognizers.Add(value);
            }
        }
        /// <summary>
        /// The grid is always stored, but it joins the row only if it already has children when
        /// assigned. An empty grid stays out of the row and keeps its own layout options.
        /// </summary>
        public Grid Right
        {
            get => _right;
            set
            {
                _right = value;
                if ( value.Children.Count <= 0) return;
                value.HorizontalOptions = LayoutOptions.EndAndExpand;
                value.VerticalOptions = LayoutOptions.CenterAndExpand;
                _rootStackLayout.Children.Add(value);
            }
        }
        /// <summary>
        /// Write-only: each assignment appends another view to the bottom strip, the same as
        /// AddBottom.
        /// </summary>
        public View Bottom
        {
            set => _bottomContainer.Children.Add(value);
        }

        public Color TextColor
        {
            get => (Color) GetValue (TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Plain field rather than a bindable property, so IconColor cannot be a binding target;
        /// the setter raises PropertyChanged by hand.
        /// </summary>
        private Color _iconColor;
        public Color IconColor
        {
            get => _iconColor;
            set
            {
                _iconColor = value;
                HandlePropertyChanged(nameof(IconColor));
            }
        } 

        /// <summary>
        /// Tracks whether the bottom strip is open. Both show and hide set it before their first
        /// await, so a second call during the animation sees the new state.
        /// </summary>
        public bool IsShowBottomAction { get; set; }

        /// <summary>
        /// Raises the PropertyChanged event declared in this class, which OnPropertyChanged also
        /// calls for every bindable property change.
        /// </summary>
        private void HandlePropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void AddBottom(Layout<View> layout)
        {
            _bottomContainer.Children.Add(layout);
        }

        /// <summary>
        /// Because this is async void, it returns to the caller at the first await, and the caller
        /// cannot wait for the animation to finish.
        /// </summary>
        public async void ToggleActionBottom(Action<bool> onClose = null)
        {
            if (!IsShowBottomAction) await ShowActionButton(onClose);
            else await HideActionButton(onClose);
        }

        /// <summary>
        /// Does nothing if already closed. It shrinks the strip to 0 over 100 ms, then lowers
        /// HeightRequest by 40 from the height measured at call time (95 becomes 55), hides the
        /// strip and passes true to the callback.
        /// </summary>
        public async Task HideActionButton(Action<bool> onClose = null)
        {
            if (!IsShowBottomAction) return;
            IsShowBottomAction = false;
            var bottomContainerMaxHeight = 40 ;
            var rootHeight = Height - bottomContainerMaxHeight;
            var toY = 0;
            await _bottomContainer.LayoutTo(new Rectangle(_bottomContainer.X,
                _bottomContainer.Y, _bottomContainer.Width, toY),100,Easing.Linear); 
            HeightRequest = rootHeight;
            _bottomContainer.IsVisible = false;
            
            onClose?.Invoke(true);
        }
        
        /// <summary>
        /// Does nothing if already open. It shows the strip and raises HeightRequest by 40 before
        /// animating (a 55-high header requests 95), then grows the strip to 40 over 100 ms and
        /// passes false to the callback.
        /// </summary>
        public async Task ShowActionButton(Action<bool> onClose = null)
        {
            if (IsShowBottomAction)  return;
            IsShowBottomAction = true;
            var bottomContainerMaxHeight = 40 ;
            var rootHeight = Height + bottomContainerMaxHeight;
            var toY = bottomContainerMaxHeight;
            _bottomContainer.IsVisible = true;
            HeightRequest = rootHeight;
            await _bottomContainer.LayoutTo(new Rectangle(_bottomContainer.X,
                _bottomContainer.Y, _bottomContainer.Width, toY), 100,Easing.Linear);
           
            onClose?.Invoke(false);
        }
        
        /// <summary>
        /// The base call runs first so the bindable value is already stored when the children read
        /// it back.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            HandlePropertyChanged(propertyName);
            if (propertyName == IconNameProperty.PropertyName)
            {
                _leftImage.Source = IconName;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                _titleView.Text = Title;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                if (_titleView != null) _titleView.TextColor = TextColor;
            }
        }

        public static readonly BindableProperty CHeightProperty = BindableProperty.Create(
            propertyName : nameof(CHeight),
            returnType : typeof(double),
            declaringType : typeof(JFrame),
            defaultValue: default(double),
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Bound TwoWay by default, so a bound source receives the height that OnSizeChanged
        /// writes.
        /// </summary>
        public double CHeight
        {
            get => (double) GetValue(CHeightProperty);
            set => SetValue(CHeightProperty, value);
        }
    }
}
