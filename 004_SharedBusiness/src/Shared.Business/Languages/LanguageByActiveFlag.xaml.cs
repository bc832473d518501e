/*
 * Shows the active language's flag, set once at construction, and opens the language list popup
 * when tapped.
 */
using Syncfusion.XForms.Border;

namespace Shared.Business.Languages
{
    public partial class LanguageByActiveFlag
    {
        public LanguageByActiveFlag()
        {
            InitializeComponent();
            LanguageFlag.Source = LanguageManager.Active.Flag;
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            LanguageListPopup.Show();
        }
    }
}
