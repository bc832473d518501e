/*
 * Adds a bindable TintColor to Image, defaulting to transparent and bound one-way.
 */
using System.ComponentModel;
using MagicGradients;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public partial class JImage : Image, INotifyPropertyChanged
    {
        public static readonly BindableProperty TintColorProperty = BindableProperty.Create(
            nameof(TintColor), typeof(Color),typeof(JImage),Color.Transparent,BindingMode.OneWay);
        public new Color TintColor
        {
            get => (Color) GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }
}
