/*
 * Builds a read-only viewer page for the records of one Realm entity type, described by the Table
 * passed to the constructor. The constructor uses reflection to pick the property columns once.
 * Each time the page appears, Reload fetches all records of that type by matching the type name,
 * then chooses a layout by record count: a name/value list for a single record, or a grid with a
 * header row and one row per record. Both layouts build their cells through Create, and tapping a
 * cell shows its column name and full value in an alert.
 */
using Newtonsoft.Json;
using Realms;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Data;
using Shared.Data.RealmEntity;
using Syncfusion.ListView.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.Storage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableView : ContentPage
	{
        /// <summary>
        /// Describes the table being shown; its Title and Type give the page title, the reflected
        /// columns and the Reload branch.
        /// </summary>
        private readonly Table _item;
        /// <summary>
        /// Snapshot of the loaded records, replaced on every Reload; it stays null until the first
        /// load assigns it.
        /// </summary>
        private List<RealmObject> _list;
        /// <summary>
        /// Columns to display, fixed at construction and shared by both layouts; their order is the
        /// order reflection returns.
        /// </summary>
        private readonly List<PropertyInfo> _members;
        public TableView (Table item)
		{
			InitializeComponent ();
            // For example, Title "Users" with type UserRealm gives the page title "Users
            // (UserRealm)".
            Title = item.Title + " (" + item.Type.Name + ")";
            _item = item;
            // DeclaredOnly leaves out properties inherited from base classes, so only those the
            // entity type itself declares are candidates.
            PropertyInfo[] members = _item.Type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // Id, CreateDate and UpdateDate are dropped; a type declaring Id, Name and CreateDate
            // ends up with the single column Name.
            _members = members.Where(info => !info.Name.Equals("Id") && !info.Name.Equals("CreateDate") && !info.Name.Equals("UpdateDate")).ToList();
            BindingContext = this;
		}

        /// <summary>
        /// Builds one cell: a fixed-height label over a vertical divider, with a horizontal divider
        /// below. Header cells are CadetBlue with white text, data cells white with black text, and
        /// value.Item2 is the text shown.
        /// </summary>
        private StackLayout Create(Tuple<string, string> value, bool isHeader = false)
        {
            // The whole tuple is the command parameter, so OnClicked gets both the column name and
            // the cell text.
            var click = new TapGestureRecognizer
            {
                Command = new DelegateCommand<Tuple<string, string>>(OnClicked, 500),
                CommandParameter = value
            };
            StackLayout stack = new StackLayout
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
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        Spacing = 0,
                        Padding = 0,
                        Margin = 0,
                        Orientation = StackOrientation.Vertical,
                        HeightRequest = 100,
                        Children =
                        {
                            new Label
                            {
                                HorizontalOptions = LayoutOptions.CenterAndExpand,
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                Text = value.Item2,
                                HorizontalTextAlignment = TextAlignment.Center,
                                VerticalTextAlignment = TextAlignment.Center,
                                TextColor = isHeader ? Color.White : Color.Black
                            },
                            new VDivider()
                        }
                    },
                    new HDivider()
                }
            };
            // The tap gesture is attached to the outer stack, so a tap anywhere in the cell,
            // dividers included, opens the alert.
            stack.GestureRecognizers.Add(click);
            return stack;
        }

        /// <summary>
        /// Alert title is the column name (Item1) and the message is the cell text (Item2), so
        /// values that are too long for the cell can be read in full; it has a single dismiss
        /// button.
        /// </summary>
        private async void OnClicked(Tuple<string, string> value)
        {
            await DisplayAlert(value.Item1, value.Item2, "Bỏ Qua");
        }

        /// <summary>
        /// Lays out every record as a table. ItemsSource holds one placeholder item, so the
        /// template runs once and returns a single cell that holds the whole grid inside a
        /// horizontal ScrollView.
        /// </summary>
        private void ShowMultiColumn(List<RealmObject> list)
        {
            // Both counts are captured before the template runs, so the grid reflects the list as
            // passed in, not later changes to _list.
            var columnNumber = _members.Count;
            var rowSize = list.Count;
            var listView = new SfListView
            {
                AutoFitMode = AutoFitMode.Height,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect,
                Margin = 0,
                Padding = 0,
                ItemTemplate = new DataTemplate(() =>
                {
                    Grid grid = new Grid
                    {
                        RowSpacing = 0,
                        ColumnSpacing = 0,
                        ColumnDefinitions = new ColumnDefinitionCollection()
                    };
                    // Each column is 100 units wide with its header in row 0; for example, 3
                    // columns and 2 records give a 3x3 grid with headers in row 0 and records in
                    // rows 1 and 2.
                    for (int i = 0; i < columnNumber; i++)
                    {
                        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)100 });
                        var member = _members[i];
                        var value = new Tuple<string, string>(member.Name, member.Name);
                        StackLayout stack = Create(value, isHeader: true);
                        stack.SetValue(Grid.RowProperty, 0);
                        stack.SetValue(Grid.ColumnProperty, i);
                        grid.Children.Add(stack);
                    }
                    // Row 0 is the 50-unit header row; the loop below adds one auto-height row per
                    // record.
                    grid.RowDefinitions.Add(new RowDefinition { Height = 50 });
                    for (int j = 0; j < rowSize; j++)
                    {
                        grid.RowDefinitions.Add(new RowDefinition
                        {
                            Height = (GridLength)
                            GridLength.Auto
                        });
                    }
                    // Grid rows start at 1 because row 0 holds the headers, hence list[j - 1] for
                    // the record.
                    for (int j = 1; j < rowSize + 1; j++)
                    {
                        RealmObject motel = list[j - 1];
                        for (int i = 0; i < columnNumber; i++)
                        {
                            var data = "";
                            var member = _members[i];
                            try
                            {
                                // The property is looked up by name on the record's runtime type;
                                // if it is not found, item is null.
                                var item = motel.GetType().GetProperty(member.Name)?.GetValue(motel);
                                // Values that Utils.IsPrimitiveType accepts are shown as their
                                // JSON text; other values use ToString, and a null value gives
                                // null text.
                                if(item != null && Utils.IsPrimitiveType(item.GetType()))
                                {
                                    data = JsonConvert.SerializeObject(item);
                                } else
                                {
                                    data = item?.ToString();
                                }
                            }
                            catch (Exception e)
                            {
                                // A failing read is only logged; data keeps its empty-string
                                // start, so the cell is still added and the grid stays aligned.
                                Console.WriteLine(e);
                            }
                            var value = new Tuple<string, string>(member.Name, data);
                            StackLayout stack = Create(value, isHeader: false);
                            stack.SetValue(Grid.RowProperty, j);
                            stack.SetValue(Grid.ColumnProperty, i);
                            grid.Children.Add(stack);
                        }
                    }
                    // Horizontal scrolling lets a table wider than the screen be panned, since
                    // each column has a fixed width.
                    return new ViewCell
                    {
                        View = new ScrollView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = ScrollOrientation.Horizontal,
                            Content = grid
                        }
                    };
                }),
                ItemsSource = new List<Action>
                {
                    () =>
                    {
                        
                    },
                }
            };
            Content = listView;
        }

        /// <summary>
        /// Lays out one record vertically, with column names in column 0 and values in column 1,
        /// each on its own row. With no item only the names are shown.
        /// </summary>
        private void ShowOneColumn(object item = null)
        {
            var columnNumber = _members.Count;
            var listView = new SfListView
            {
                AutoFitMode = AutoFitMode.Height,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.SingleDeselect,
                Margin = 0,
                Padding = 0,
                ItemTemplate = new DataTemplate(() =>
                {
                    Grid grid = new Grid
                    {
                        RowSpacing = 0,
                        ColumnSpacing = 0,
                        ColumnDefinitions = new ColumnDefinitionCollection()
                    };
                    // Runs exactly once, declaring a single auto-width column.
                    for (int i = 0; i < 1; i++)
                    {
                        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    }
                    // Row j gets the header for _members[j], so the value loop below can reuse the
                    // same index for its row.
                    for (int j = 0; j < columnNumber; j++)
                    {
                        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        var member = _members[j];
                        var value = new Tuple<string, string>(member.Name, member.Name);
                        StackLayout stack = Create(value, isHeader: true);
                        stack.SetValue(Grid.RowProperty, j);
                        stack.SetValue(Grid.ColumnProperty, 0);
                        grid.Children.Add(stack);
                    }
                    // Values are added only when an item is given; each goes to the row of its
                    // matching header.
                    if(item != null)
                    {
                        for (int i = 0; i < columnNumber; i++)
                        {
                            var data = "";
                            var member = _members[i];
                            try
                            {
                                // A missing property yields null through the null-conditional
                                // chain, while a property whose value is null throws at ToString;
                                // the catch then leaves the cell empty.
                                data = item.GetType().GetProperty(member.Name)?.GetValue(item).ToString();
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e);
                            }
                            var value = new Tuple<string, string>(member.Name, data);
                            StackLayout stack = Create(value, isHeader: false);
                            stack.SetValue(Grid.RowProperty, i);
                            stack.SetValue(Grid.ColumnProperty, 1);
                            grid.Children.Add(stack);
                        }
                    }                    
                    return new ViewCell
                    {
                        View = new ScrollView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = ScrollOrientation.Horizontal,
                            Content = grid
                        }
                    };
                }),
                ItemsSource = new List<Action>
                {
                    () =>
                    {

                    },
                }
            };
            Content = listView;
        }

        /// <summary>
        /// Reloads on every appearance, so returning to this page re-queries the store and rebuilds
        /// the content.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Reload();
        }

        /// <summary>
        /// Loads all records of the table's type and swaps in a new layout; the wait indicator
        /// covers the whole load.
        /// </summary>
        private async Task Reload()
        {
            await WaitCircle.Show();
            try
            {
                // The type is matched by name against a fixed set of entity types, and each branch
                // copies all records into a list of RealmObject. A name that matches no branch
                // leaves _list as it was; on a first load that is null, so the Count check throws
                // and the catch only logs it, leaving the page without data.
                if (_item.Type.Name == "AddressHistoryRealm")
                {
                    _list = BaseRepository.Instance.All<AddressHistoryRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "BookedHistoryRealm")
                {
                    _list = BaseRepository.Instance.All<BookedHistoryRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "CompanyRealm")
                {
                    _list = BaseRepository.Instance.All<CompanyRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "SettingRealm")
                {
                    _list = BaseRepository.Instance.All<SettingRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "LandmarkRealm")
                {
                    _list = BaseRepository.Instance.All<LandmarkRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "PriceRealm")
                {
                    _list = BaseRepository.Instance.All<PriceRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "RateNoteRealm")
                {
                    _list = BaseRepository.Instance.All<RateNoteRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "RouteRealm")
                {
                    _list = BaseRepository.Instance.All<RouteRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "RouteVehicleRealm")
                {
                    _list = BaseRepository.Instance.All<RouteVehicleRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "UserRealm")
                {
                    _list = BaseRepository.Instance.All<UserRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "VehicleTypeRealm")
                {
                    _list = BaseRepository.Instance.All<VehicleTypeRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "HighlightAddressRealm")
                {
                    _list = BaseRepository.Instance.All<HighlightAddressRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "VersionDataRealm")
                {
                    _list = BaseRepository.Instance.All<VersionDataRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "ScheduleRealm")
                {
                    _list = BaseRepository.Instance.All<ScheduleRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "OrderTripRealm")
                {
                    _list = BaseRepository.Instance.All<OrderTripRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                else if (_item.Type.Name == "ScheduleOrderRealm")
                {
                    _list = BaseRepository.Instance.All<ScheduleOrderRealm>().Select(realm => (RealmObject)realm).ToList();
                }
                // One record gets the vertical name/value layout, several get the table, and an
                // empty table falls back to the one-column layout.
                if(_list.Count == 1)
                {
                    ShowOneColumn(_list[0]);
                } else if(_list.Count == 0)
                {
                    ShowOneColumn(_members);
                } else
                {
                    ShowMultiColumn(_list);
                }
                
            }
            catch (Exception e)
            {
                // Errors from loading or layout are logged and swallowed, so the page keeps
                // whatever content it had before.
                Console.WriteLine(e);
            }

            // Runs after both the normal path and the caught-error path, so the wait indicator is
            // dismissed either way.
            await WaitCircle.Dismiss();
        }
	}
}
