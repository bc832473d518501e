/*
 * Shows a request object and a response object on one page, laid out each time the page appears.
 * The constructor stores both objects and sets the title. OnAppearing calls Reload, which calls
 * ShowOneColumn once per object and then puts the two grids under labelled headers in a
 * ScrollView. ShowOneColumn uses reflection to make one row per property, with the property name
 * on the left and its value on the right, and builds every cell through Create. Tapping a cell
 * pushes ZRealDataDetail for that name and value; exceptions are only written to the console.
 */
#pragma warning disable XLS0411 // Undeclared event
#pragma warning disable AvoidAsyncVoid
#pragma warning disable XLS0410 // Wrong argument Preserve Sig
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.MVVM;
using Shared.Core.Widget;

namespace Shared.Business.ZDeveloper.Http
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZApiView : ContentPage
    {
        /// <summary>
        /// Kept as passed and read again on every Reload. If it is null, GetType in ShowOneColumn
        /// throws, Reload catches and logs it, and the page keeps its previous Content.
        /// </summary>
        private readonly object _request;
        private readonly object _response;

        public ZApiView(string apiName, object request, object response)
        {
            InitializeComponent();
            Title = apiName;
            _request = request;
            _response = response;
            // Any bindings in this page's XAML resolve against the page instance itself.
            BindingContext = this;
        }

        /// <summary>
        /// Item1 is the name that goes to the detail page and Item2 is the object shown as label
        /// text. Header cells get a CadetBlue background with white text, and value cells get white
        /// with black text.
        /// </summary>
        private StackLayout Create(Tuple<string, object> value, bool isHeader = false)
        {
            // The whole cell is tappable through this recognizer. The 500 is passed to
            // DelegateCommand as given.
            var tap = new TapGestureRecognizer
            {
                Command = new DelegateCommand<Tuple<string, object>>(OnClicked, 500),
                CommandParameter = value
            };

            var cell = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = 0,
                Margin = 0,
                BackgroundColor = isHeader ? Color.CadetBlue : Color.White,
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions= LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Spacing = 0,
                        Padding = 0,
                        Margin= 0,
                        Orientation = StackOrientation.Horizontal,
                        HeightRequest = 30,
                        Children =
                        {
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = value.Item2?.ToString(),
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                TextColor = isHeader ? Color.White : Color.Black
                            },

                            new VDivider()
                        }
                    },

                    new HDivider()
                },
                GestureRecognizers = { tap }
            };
            return cell;
        }

        /// <summary>
        /// Tuple members go straight to the detail page, so a header cell opens it with the
        /// property name as both title and value.
        /// </summary>
        private async void OnClicked(Tuple<string, object> value)
        {
            await Navigation.PushAsync(new ZRealDataDetail(value.Item1, value.Item2));
        }

        private View ShowOneColumn(object item)
        {
            // DeclaredOnly leaves out inherited properties, so a response type whose fields sit in
            // a base class shows only the members it declares itself.
            var properties = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            var rowCount = properties.Length;

            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = GridLength.Star},
                    new ColumnDefinition {Width = GridLength.Star}
                }
            };

            // One auto-height row per property. A type with no declared public properties gives an
            // empty two-column grid.
            for (var i = 0; i < rowCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }


            for (var i = 0; i < rowCount; i++)
            {
                var p = properties[i];
                // The name is used as both key and display text, so the detail page for a header
                // shows the name.
                var keyView = Create(new Tuple<string, object>(p.Name, p.Name), true);
                keyView.SetValue(Grid.RowProperty, i);
                keyView.SetValue(Grid.ColumnProperty, 0);
                grid.Children.Add(keyView);
            }


            for (var i = 0; i < rowCount; i++)
            {
                object temp = null;
                var p = properties[i];
                try
                {
                    // The property is looked up again by name on the runtime type. Indexers fail
                    // here because no index arguments are given, and GetValue throws; the
                    // exception is logged and the cell shows blank.
                    temp = item.GetType().GetProperty(p.Name)?.GetValue(item, null);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }

                if (temp == null)
                {
                    // Null values and failed reads both become an empty string. This gives the
                    // value cell blank text and passes "" to the detail page.
                    temp = string.Empty;
                }

                var valueView = Create(new Tuple<string, object>(p.Name, temp));
                valueView.SetValue(Grid.RowProperty, i);
                valueView.SetValue(Grid.ColumnProperty, 1);
                grid.Children.Add(valueView);
            }

            return grid;
        }

        /// <summary>
        /// Runs again when the page returns from ZRealDataDetail, so both grids are rebuilt from
        /// the objects' current property values.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Reload();
        }

        private async System.Threading.Tasks.Task Reload()
        {
            try
            {
                // Both grids are built before Content is replaced, so an exception in either
                // leaves the old content in place.
                var request = ShowOneColumn(_request);
                var response = ShowOneColumn(_response);
                Content = new ScrollView
                {
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Fill,
                        Children =
                        {
                            new StackLayout
                            {
                                HorizontalOptions= LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Spacing = 0,
                                Padding = 0,
                                Margin= 0,
                                Orientation = StackOrientation.Horizontal,
                                HeightRequest = 30,
                                BackgroundColor = Color.Brown,
                                Children =
                                {
                                    new Label
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        Text = "Thông tin gửi lên server",
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        TextColor = Color.White
                                    }
                                }
                            },

                            request,

                            new StackLayout
                            {
                                HorizontalOptions= LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Spacing = 0,
                                Padding = 0,
                                Margin= 0,
                                Orientation = StackOrientation.Horizontal,
                                HeightRequest = 30,
                                BackgroundColor = Color.Brown,
                                Children =
                                {
                                    new Label
                                    {
                                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                                        VerticalOptions = LayoutOptions.CenterAndExpand,
                                        Text = "Thông tin trả về",
                                        HorizontalTextAlignment = TextAlignment.Center,
                                        VerticalTextAlignment = TextAlignment.Center,
                                        TextColor = Color.White
                                    }
                                }
                            },

                            response
                        }
                    }
                };
            }
            catch (Exception e)
            {
                // Failures are only logged. On the first appearance, the page keeps whatever
                // InitializeComponent set up.
                Console.WriteLine(e);
            }

        }
    }
}
