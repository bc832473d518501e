// Stand-in for Syncfusion.SfNavigationDrawer.XForms: the main view and the drawer views stay in the tree, the drawer
// is visible only while open; ToggleDrawer (or setting IsOpen) opens and closes it and raises Toggled.
using System;
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public class ToggledEventArgs : EventArgs
    {
    }

    public class SfNavigationDrawer : ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool),
            typeof(SfNavigationDrawer), false, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).OnIsOpenChanged((bool)n));

        public static readonly BindableProperty ContentViewProperty = BindableProperty.Create(nameof(ContentView), typeof(View),
            typeof(SfNavigationDrawer), null, propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).Arrange());

        public static readonly BindableProperty DrawerHeaderViewProperty = BindableProperty.Create(nameof(DrawerHeaderView), typeof(View),
            typeof(SfNavigationDrawer), null, propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).Arrange());

        public static readonly BindableProperty DrawerContentViewProperty = BindableProperty.Create(nameof(DrawerContentView), typeof(View),
            typeof(SfNavigationDrawer), null, propertyChanged: (b, o, n) => ((SfNavigationDrawer)b).Arrange());

        /// <summary>
        /// Stored only: the header is not sized by this value and no swipe opens the drawer here.
        /// The library sizes the header area by it and opens on a swipe when EnableSwipeGesture is
        /// true.
        /// </summary>
        public static readonly BindableProperty DrawerHeaderHeightProperty =
            BindableProperty.Create(nameof(DrawerHeaderHeight), typeof(double), typeof(SfNavigationDrawer), 100d);

        public static readonly BindableProperty DrawerFooterHeightProperty =
            BindableProperty.Create(nameof(DrawerFooterHeight), typeof(double), typeof(SfNavigationDrawer), 0d);

        public static readonly BindableProperty EnableSwipeGestureProperty =
            BindableProperty.Create(nameof(EnableSwipeGesture), typeof(bool), typeof(SfNavigationDrawer), true);

        private readonly Grid _host = new Grid();
        private readonly StackLayout _drawer = new StackLayout { IsVisible = false };

        public SfNavigationDrawer()
        {
            Content = _host;
        }

        public event EventHandler<ToggledEventArgs> Toggled;

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

        public View ContentView { get => (View)GetValue(ContentViewProperty); set => SetValue(ContentViewProperty, value); }

        public View DrawerHeaderView { get => (View)GetValue(DrawerHeaderViewProperty); set => SetValue(DrawerHeaderViewProperty, value); }

        public View DrawerContentView { get => (View)GetValue(DrawerContentViewProperty); set => SetValue(DrawerContentViewProperty, value); }

        public double DrawerHeaderHeight { get => (double)GetValue(DrawerHeaderHeightProperty); set => SetValue(DrawerHeaderHeightProperty, value); }

        public double DrawerFooterHeight { get => (double)GetValue(DrawerFooterHeightProperty); set => SetValue(DrawerFooterHeightProperty, value); }

        public bool EnableSwipeGesture { get => (bool)GetValue(EnableSwipeGestureProperty); set => SetValue(EnableSwipeGestureProperty, value); }

        public void ToggleDrawer() => IsOpen = !IsOpen;

        private void OnIsOpenChanged(bool isOpen)
        {
            _drawer.IsVisible = isOpen;
            Toggled?.Invoke(this, new ToggledEventArgs());
        }

        /// <summary>
        /// The drawer is added last so it sits over the main view in the Grid. It appears at once,
        /// without the library's sliding animation.
        /// </summary>
        private void Arrange()
        {
            _drawer.Children.Clear();
            if (DrawerHeaderView != null) _drawer.Children.Add(DrawerHeaderView);
            if (DrawerContentView != null) _drawer.Children.Add(DrawerContentView);
            _host.Children.Clear();
            if (ContentView != null) _host.Children.Add(ContentView);
            _host.Children.Add(_drawer);
        }
    }
}
