/*
 * A tappable frame that, when tapped, calls the company-list function given at construction and
 * opens a FavoriteCompanyPage with that list through PageMap.Next.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JFrame = Shared.Core.Widget.JFrame;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCompanyButton : JFrame
    {
        private readonly Func<List<Storage.Bo.Company>> _action;

        public SelectCompanyButton(Func<List<Storage.Bo.Company>> action)
        {
            InitializeComponent();
            _action = action;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // The function runs on each tap, so the page gets the list as it is at that moment; if
            // no function was given, the page receives null.
            PageMap.Next(new FavoriteCompanyPage(_action?.Invoke()));
        }
    }
}
