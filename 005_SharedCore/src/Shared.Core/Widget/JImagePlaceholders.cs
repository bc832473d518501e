/*
 * Adds three bindable options to the partial JImage class: a flag for downsampling to the view
 * size, and two image sources for the loading and failure states. The properties only store their
 * values; no changed callback is attached to any of them here.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>The cached image's options that a page's XAML sets on a JImage.</summary>
    public partial class JImage
    {
        /// <summary>
        /// Defaults to false, and both placeholders default to null, meaning no placeholder image
        /// unless a page sets one.
        /// </summary>
        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(JImage), false);

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(JImage), null);

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(JImage), null);

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        /// <summary>Shown while the source loads.</summary>
        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        /// <summary>Shown when the source cannot be loaded.</summary>
        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }
    }
}
