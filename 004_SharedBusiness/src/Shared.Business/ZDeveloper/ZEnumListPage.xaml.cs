/*
 * Lists every value of enum T in a Syncfusion list, then pops the page and passes the tapped value
 * to a callback. Load binds the rows, hooks the tap and returns the page for chaining.
 */
using System;
using System.Linq;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZEnumListPage : ContentPage
    {
        public ZEnumListPage()
        {
            InitializeComponent();
        }

        public ZEnumListPage Load<T>(Action<T> action)
        where T: Enum
        {
            // Each row is a tuple of the value's text, its integer form and the value itself. The
            // tap handler reads Item3 back.
            var source = Enum.GetValues(typeof(T))
                    .Cast<T>()
                    .Select(v => new Tuple<string, int, T>(
                        $"{v}",
                        Convert.ToInt32(v),
                        v
                    )).ToList();

            SfListViewName.ItemsSource      = source;

            SfListViewName.ItemTapped += (object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e) =>
            {
                // The page is popped before the callback runs.
                this.Navigation.PopAsync();

                var tuple = (Tuple<string, int, T>) e.ItemData;
                action?.Invoke(tuple.Item3);
            };

            return this;
        }
    }
}
