/*
 * Shows any given view as the whole content of its own page, with an optional page title.
 */
using System;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestSubView : ContentPage
    {
        public TestSubView(View view, String title = null)
        {
            InitializeComponent();

            // Assigned after InitializeComponent, so the passed view replaces any content the XAML
            // set.
            Content = view;
            Title = title;
        }
    }
}
