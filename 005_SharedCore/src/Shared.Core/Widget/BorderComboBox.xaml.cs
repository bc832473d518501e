/*
 * Wraps a Syncfusion combo box in a bordered control, so pages can bind data and selection to it.
 * Each bindable property change is copied into the inner combo box from OnPropertyChanged. The
 * inner combo box's selection events flow back out through SelectedItem and an optional command.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BorderComboBox : SfBorder, INotifyPropertyChanged
    {
        public BorderComboBox()
        {
            // Builds the XAML tree, including SfComboBoxName, which OnPropertyChanged writes to
            // whenever a forwarded property changes.
            InitializeComponent();
        }

        public static readonly BindableProperty DataSourceProperty =
            BindableProperty.Create("DataSource", typeof(IEnumerable<object>), typeof(BorderComboBox));

        public IEnumerable<object> DataSource
        {
            get => (IEnumerable<object>) GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        /// <summary>
        /// TwoWay, so selections written back in SfComboBoxName_OnSelectionChanged reach the bound
        /// source.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(object), typeof(BorderComboBox), null,
                BindingMode.TwoWay);

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// The default of -1 means nothing is selected.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create("SelectedIndex", typeof(int), typeof(BorderComboBox), -1);

        public int SelectedIndex
        {
            get => (int) GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public static readonly BindableProperty SelectionChangedCommandProperty =
            BindableProperty.Create("SelectionChangedCommand", typeof(ICommand), typeof(BorderComboBox), null, 
                BindingMode.OneWay);

        public ICommand SelectionChangedCommand
        {
            get => (ICommand)GetValue(SelectionChangedCommandProperty);
            set => SetValue(SelectionChangedCommandProperty, value);
        }

        public static readonly BindableProperty DisplayMemberPathProperty =
            BindableProperty.Create("DisplayMemberPath", typeof(string), typeof(BorderComboBox));

        public string DisplayMemberPath
        {
            get => (string) GetValue(DisplayMemberPathProperty);
            set => SetValue(DisplayMemberPathProperty, value);
        }

        /// <summary>
        /// Hides the base event, so subscribers through this type get a second notification raised
        /// alongside the base one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only four property names are mirrored into the inner combo box. SelectionChangedCommand
        /// is read only when a selection happens.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            // Runs first so the base notification and binding updates happen before this event and
            // the forwarding.
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == SelectedItemProperty.PropertyName)
            {
                SfComboBoxName.SelectedItem = SelectedItem;
            }
            else if (propertyName == SelectedIndexProperty.PropertyName)
            {
                SfComboBoxName.SelectedIndex = SelectedIndex;
            }
            else if (propertyName == DataSourceProperty.PropertyName)
            {
                SfComboBoxName.DataSource = DataSource;
            }
            else if (propertyName == DisplayMemberPathProperty.PropertyName)
            {
                SfComboBoxName.DisplayMemberPath = DisplayMemberPath;
            }
        }

        /// <summary>
        /// Setting SelectedItem first means the bound value is already updated when the command
        /// runs. The value is then also copied back into SfComboBoxName through OnPropertyChanged.
        /// </summary>
        private void SfComboBoxName_OnSelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            SelectedItem = e.Value;
            if (SelectionChangedCommand == null)
            {
                return;
            }
            // The command receives the newly selected item as its parameter and is skipped when
            // CanExecute returns false.
            if (SelectionChangedCommand.CanExecute(e.Value))
            {
                SelectionChangedCommand.Execute(e.Value);
            }
        }
    }
}
