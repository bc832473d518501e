// Stand-in for Xamarin.Forms: OnPlatform/On pick the value for Device.RuntimePlatform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms
{
    [ContentProperty(nameof(Platforms))]
    public class OnPlatform<T>
    {
        public IList<On> Platforms { get; } = new List<On>();

        public T Default { get; set; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            foreach (var on in onPlatform.Platforms)
            {
                if (on.Platform != null && on.Platform.Contains(Device.RuntimePlatform))
                {
                    if (BindableProperty.TryConvert(on.Value, typeof(T), out var value))
                        return (T)value;
                }
            }
            return onPlatform.Default;
        }
    }

    [ContentProperty(nameof(Value))]
    public sealed class On
    {
        [TypeConverter(typeof(ListStringTypeConverter))]
        public IList<string> Platform { get; set; }

        public object Value { get; set; }
    }

    public class ListStringTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value) =>
            value?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
    }
}
