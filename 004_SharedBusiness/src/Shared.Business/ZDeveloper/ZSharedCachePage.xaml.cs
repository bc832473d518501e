/*
 * Shows every constant declared on SharedCache next to the value saved under it in Preferences.
 * Each time the page appears, reflection finds the constants and uses each constant's value as a
 * preference key. The key is read as string, int, bool and then long until one read succeeds. The
 * resulting key/value pairs become the list's items.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Shared.Business.Storage.Preference;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZSharedCachePage : ContentPage
    {
        public ZSharedCachePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // IsLiteral without IsInitOnly keeps only const fields, so static readonly fields are
            // skipped.
            var consts = typeof(SharedCache).GetFields(BindingFlags.FlattenHierarchy | 
                                                       BindingFlags.Static | 
                                                       BindingFlags.Public | 
                                                       BindingFlags.NonPublic).Where(fi => fi.IsLiteral && !fi.IsInitOnly).ToList();
            // Select is lazy, so the reads and the log line run only when ToList is called at the
            // end.
            var items = consts.Select(info =>
                {
                    var s = info.GetRawConstantValue().ToString();
                    
                    Logger.Debug("GetRawConstantValue ==="  + s);
                    
                    try
                    {
                        // A missing key yields "No Set" here, so the later typed reads run only
                        // when this read throws.
                        return new Tuple<string, object>(s,
                            Preferences.Get(s, "No Set").ToString());
                    }
                    catch 
                    {
                        
                    }

                    try
                    {
                        return new Tuple<string, object>(s,
                            Preferences.Get(s, 0).ToString());
                    }
                    catch 
                    {
                        
                    }

                    try
                    {
                        return new Tuple<string, object>(s,
                            Preferences.Get(s, false).ToString());
                    }
                    catch 
                    {
                        
                    }
                    
                    try
                    {
                        return new Tuple<string, object>(s,
                            Preferences.Get(s, 0L).ToString());
                    }
                    catch 
                    {
                        
                    }

                    // Reached only when all four typed reads threw.
                    return new Tuple<string, object>(s, "No Type");
                }
            );

            // The list is rebuilt on every appearance, so values changed elsewhere show on
            // returning to the page.
            SfListViewName.ItemsSource = items.ToList();
        }
    }
}
