/*
 * Lists icon font families in a Syncfusion list view, where each row pairs a family name with an
 * action that pushes a FontAwasomeIconPage for that family, and tapping a row runs that action.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Shared.Core.ZDeveloper.FontAwasome
{
    public partial class FontAwasomePage : ContentPage
    {
        public FontAwasomePage()
        {
            InitializeComponent();

            // Each tuple carries its own navigation closure, so adding a family means adding one
            // entry with a matching closure here.
            SfListViewName.ItemsSource = new List<Tuple<string, Action>>
            {
                new Tuple<string, Action>(FontFamilyCore.FontAwesome5ProLight,
                    () => { Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome5ProLight)); }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome5Solid,
                    () => { Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome5Solid)); }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome6ProLight,
                    () => { Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome6ProLight)); }),
                new Tuple<string, Action>(FontFamilyCore.FontAwesome6Solid,
                    () => { Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontAwesome6Solid)); }),
                new Tuple<string, Action>(FontFamilyCore.FontIconUserHandUp,
                    () => { Navigation.PushAsync(new FontAwasomeIconPage(FontFamilyCore.FontIconUserHandUp)); })
            };

            SfListViewName.ItemTapped += (sender, args) =>
            {
                // Taps on rows that aren't data records, or that carry no data, are ignored, so
                // the cast below only meets the tuples from ItemsSource.
                if (args.ItemData == null || args.ItemType != ItemType.Record)
                {
                    return;
                }

                ((Tuple<string, Action>)args.ItemData).Item2?.Invoke();
            };
        }
    }
}
