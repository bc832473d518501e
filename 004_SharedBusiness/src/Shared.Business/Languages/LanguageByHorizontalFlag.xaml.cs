/*
 * Fills this control's bindable layout with every language from LanguageManager and opens the
 * language list popup when tapped.
 */
using System.Linq;
using Xamarin.Forms;

namespace Shared.Business.Languages
{
    public partial class LanguageByHorizontalFlag
    {
        public LanguageByHorizontalFlag()
        {
            InitializeComponent();
            // ToList takes a snapshot, so the layout lists the languages present at construction.
            var languages = LanguageManager.Languages.ToList();
            BindableLayout.SetItemsSource(this, languages);
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            LanguageListPopup.Show();
        }
    }
}
