// Stand-in for Syncfusion.SfImageEditor.XForms: toolbar items and the editor's events; nothing is drawn, and the
// Save item saves the source file unedited.
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfImageEditor.XForms
{
    public enum PanningMode
    {
        SingleFinger,
        TwoFinger
    }

    public class ToolbarItem
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public ImageSource Icon { get; set; }

        public double IconHeight { get; set; }
    }

    public class HeaderToolbarItem : ToolbarItem
    {
    }

    public class ToolbarItemSelectedEventArgs : EventArgs
    {
        public ToolbarItemSelectedEventArgs(ToolbarItem toolbarItem)
        {
            ToolbarItem = toolbarItem;
        }

        public ToolbarItem ToolbarItem { get; }
    }

    /// <summary>
    /// This stub has no Cancel flag, so a handler cannot stop the save. The library's ImageSaving
    /// args let a handler cancel the default save.
    /// </summary>
    public class ImageSavingEventArgs : EventArgs
    {
        public ImageSavingEventArgs(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; }
    }

    public class ImageSavedEventArgs : EventArgs
    {
        public ImageSavedEventArgs(string location)
        {
            Location = location;
        }

        public string Location { get; }
    }

    public class ToolbarSettings : BindableObject
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(ToolbarSettings), true);

        public event EventHandler<ToolbarItemSelectedEventArgs> ToolbarItemSelected;

        internal void Select(ToolbarItem item) => ToolbarItemSelected?.Invoke(this, new ToolbarItemSelectedEventArgs(item));

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        /// <summary>
        /// Only these four header items exist by default here. The library's toolbar also carries
        /// its editing items, such as crop, text and shapes.
        /// </summary>
        public ObservableCollection<ToolbarItem> ToolbarItems { get; } = new ObservableCollection<ToolbarItem>
        {
            new HeaderToolbarItem { Name = "Reset", Text = "Reset" },
            new HeaderToolbarItem { Name = "Undo", Text = "Undo" },
            new HeaderToolbarItem { Name = "Redo", Text = "Redo" },
            new HeaderToolbarItem { Name = "Save", Text = "Save" }
        };
    }

    public class SfImageEditor : View
    {
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SfImageEditor), null);

        public static readonly BindableProperty ToolbarSettingsProperty = BindableProperty.Create(nameof(ToolbarSettings),
            typeof(ToolbarSettings), typeof(SfImageEditor), null, defaultValueCreator: b => new ToolbarSettings());

        public static readonly BindableProperty EnableZoomingProperty =
            BindableProperty.Create(nameof(EnableZooming), typeof(bool), typeof(SfImageEditor), true);

        public static readonly BindableProperty MaximumZoomLevelProperty =
            BindableProperty.Create(nameof(MaximumZoomLevel), typeof(double), typeof(SfImageEditor), 4d);

        public static readonly BindableProperty PanningModeProperty =
            BindableProperty.Create(nameof(PanningMode), typeof(PanningMode), typeof(SfImageEditor), PanningMode.TwoFinger);

        public event EventHandler<ImageSavingEventArgs> ImageSaving;

        public event EventHandler<ImageSavedEventArgs> ImageSaved;

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public ToolbarSettings ToolbarSettings { get => (ToolbarSettings)GetValue(ToolbarSettingsProperty); set => SetValue(ToolbarSettingsProperty, value); }

        public bool EnableZooming { get => (bool)GetValue(EnableZoomingProperty); set => SetValue(EnableZoomingProperty, value); }

        public double MaximumZoomLevel { get => (double)GetValue(MaximumZoomLevelProperty); set => SetValue(MaximumZoomLevelProperty, value); }

        public PanningMode PanningMode { get => (PanningMode)GetValue(PanningModeProperty); set => SetValue(PanningModeProperty, value); }

        /// <summary>
        /// A tap on a toolbar item, as on the phone; Save writes the image (the source file, nothing is edited here)
        /// beside it and raises ImageSaving with its bytes, then ImageSaved with where it went.
        /// </summary>
        public void Tap(ToolbarItem item)
        {
            ToolbarSettings.Select(item);
            // Only a file source is saved here, so a stream or URI source raises
            // ToolbarItemSelected but neither saving event.
            if (item.Name != "Save" || !(Source is FileImageSource file))
            {
                return;
            }

            var bytes = File.ReadAllBytes(file.File);
            ImageSaving?.Invoke(this, new ImageSavingEventArgs(new MemoryStream(bytes)));
            // For example, /data/a.png is written as /data/edited_a.png; the library picks its own
            // save location.
            var location = Path.Combine(Path.GetDirectoryName(file.File), "edited_" + Path.GetFileName(file.File));
            File.WriteAllBytes(location, bytes);
            ImageSaved?.Invoke(this, new ImageSavedEventArgs(location));
        }
    }
}
