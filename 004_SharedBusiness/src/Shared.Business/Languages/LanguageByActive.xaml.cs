/*
 * Shows the active language's flag and native name, and opens the language list popup when the
 * control is tapped.
 */
using Syncfusion.XForms.Border;

namespace Shared.Business.Languages
{
    public partial class LanguageByActive
    {
        public LanguageByActive()
        {
            InitializeComponent();
            // The flag and name are set only here, from the language active when the control is
            // built.
            var currentLanguage = LanguageManager.Active;
            LanguageFlag.Source = currentLanguage.Flag;
            LanguageName.Text = currentLanguage.Native;
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            LanguageListPopup.Show();
        }
    }
}
