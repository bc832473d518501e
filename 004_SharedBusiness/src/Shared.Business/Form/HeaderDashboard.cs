/*
 * A content view that shows one bold, vertically centred label whose text and colour follow the
 * view's Title and TitleColor bindable properties.
 */
using Xamarin.Forms;

namespace Shared.Business.Form
{
    public class HeaderDashboard : ContentView
    {
        /// <summary>
        /// Defaults to null, so the label is blank until Title is set.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(HeaderDashboard), null);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(HeaderDashboard), Color.Default);

        public HeaderDashboard()
        {
            var title = new Label
            {
                FontAttributes = FontAttributes.Bold,
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(20, 10)
            };
            // The binding's source is the view itself, so the label tracks Title even when a
            // parent gives the view another BindingContext.
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            title.SetBinding(Label.TextColorProperty, new Binding(nameof(TitleColor), source: this));
            Content = title;
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TitleColor
        {
            get => (Color)GetValue(TitleColorProperty);
            set => SetValue(TitleColorProperty, value);
        }
    }
}
