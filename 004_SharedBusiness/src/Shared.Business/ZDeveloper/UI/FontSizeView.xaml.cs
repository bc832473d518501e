/*
 * Builds a developer page that compares font sizes side by side: for each Xamarin.Forms named
 * size, it shows the size the platform reports for a Label next to the matching FontDimen value.
 * The rows are built once in the constructor and handed to the XAML-defined list view.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontSizeView : ContentPage
    {
        /// <summary>
        /// A plain pair of strings, a name and its value.
        /// </summary>
        public class ApplicationInfoModel
        {
            public string Name { get; set; }

            public string Value { get; set; }
        }
        public FontSizeView()
        {
            // This has to run first, because it creates SfListViewName from the XAML; assigning
            // ItemsSource before it would hit a null field.
            InitializeComponent();
            // Each row holds the name, then the platform size, then the FontDimen value. The casts
            // to int truncate, so a platform size of 14.5 shows as 14. Rows appear in the order
            // listed here.
            SfListViewName.ItemsSource = new List<Tuple<string, int, int>>
            {
                new Tuple<string, int, int>("Default", (int)Device.GetNamedSize(NamedSize.Default, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Default),
                new Tuple<string, int, int>("Micro", (int)Device.GetNamedSize(NamedSize.Micro, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Micro),
                new Tuple<string, int, int>("Small", (int)Device.GetNamedSize(NamedSize.Small, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Small),
                new Tuple<string, int, int>("Medium", (int)Device.GetNamedSize(NamedSize.Medium, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Medium),
                new Tuple<string, int, int>("Large", (int)Device.GetNamedSize(NamedSize.Large, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Large),
                new Tuple<string, int, int>("Body", (int)Device.GetNamedSize(NamedSize.Body, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Body),
                new Tuple<string, int, int>("Header", (int)Device.GetNamedSize(NamedSize.Header, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Header),
                new Tuple<string, int, int>("Title", (int)Device.GetNamedSize(NamedSize.Title, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Title),
                new Tuple<string, int, int>("Subtitle", (int)Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Subtitle),
                new Tuple<string, int, int>("Caption", (int)Device.GetNamedSize(NamedSize.Caption, typeof(Label)), (int)Shared.Core.Resources.FontDimen.Caption),
            };
        }
    }
}
