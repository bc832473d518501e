/*
 * Lists the constant fields of a type, each as a tuple of field name, constant value as text and
 * font family, as the items of a list view. The constructor stores the font family (also used as
 * the page title) and an optional type. OnAppearing falls back to FontAwesomeKey when no type was
 * given, reads its constants by reflection and binds them.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Shared.Core.Log;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.ZDeveloper.FontAwasome
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontAwasomeIconPage : ContentPage
    {
        private string _fontFamily;
        private Type _type;

        public FontAwasomeIconPage(string fontFamily, Type type = null)
        {
            InitializeComponent();
            _fontFamily = fontFamily;
            _type = type;
            Title = fontFamily;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The fallback is stored in the field, so later appearances reuse FontAwesomeKey.
            if (_type == null)
            {
                _type = typeof(FontAwesomeKey);
            }

            // IsLiteral without IsInitOnly matches const fields only, not static readonly ones;
            // FlattenHierarchy also brings in public and protected constants of base types.
            var list = _type.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static |
                                       BindingFlags.FlattenHierarchy)
                            .Where(fi => fi.IsLiteral && !fi.IsInitOnly)
                            .ToList()
                            .Select(info =>
                            {
                                Logger.Debug("GetRawConstantValue ===" + info.GetRawConstantValue());
                                return new Tuple<string, string, string>(info.Name, info.GetRawConstantValue().ToString(), _fontFamily);
                            })
                            .ToList();
            // A new list is built on every appearance and replaces the previous items.
            SfListViewName.ItemsSource = list;
        }
    }
}
