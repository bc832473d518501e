/*
 * Backs a popup that asks for a number. UpdateParam stores the caller's EntryNumberParam and
 * builds the entry and list data, and it must run before OnCreateView, which reads Param and
 * EntryViewModel. On accept, the entered text is parsed and checked against MinValue and MaxValue.
 * A value out of range shows a toast and keeps the popup open; otherwise BeforeDismiss runs, the
 * popup closes, and after a 300 ms pause Accept receives the text parsed again.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading.Tasks;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Popups
{
    public class EntryNumberViewModel : BindableLayoutViewModel<EntryNumberItem>, IUpdateParam<EntryNumberParam>
    {
        #region command

        public DelegateCommand DismissCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        #endregion

        #region property

        private EntryViewModel _entryViewModel;

        private string _icon;

        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        public string Unit { get; set; }

        public EntryNumberViewModel()
        {
            DismissCommand = new DelegateCommand(async () => { await LfPopupPage.DismissAsync(); }, 500);

            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
        }

        public EntryViewModel EntryViewModel
        {
            get { return _entryViewModel; }
            set { SetProperty(ref _entryViewModel, value); }
        }

        #endregion

        #region IUpdateParam<EntryNumberParam>

        public EntryNumberParam Param { get; set; }

        public void UpdateParam(EntryNumberParam t)
        {
            Param = t;

            // Sets the default glyph on the caller's own parameter object, so whoever passed it
            // sees the change.
            if (string.IsNullOrWhiteSpace(Param.Icon))
            {
                Param.Icon = "\uF084";
            }

            Icon = Param.Icon;

            Unit = Param.Unit;

            // Routes every text change in the entry through OnTextChange.
            EntryViewModel = new EntryViewModel
            {
                TextChangeExecute = OnTextChange,
                Placeholder = t.PlaceHolder
            };

            DataSet = Param.DataSource;
        }

        #endregion

        #region override 

        public override void OnCreateView()
        {
            // Only positive values prefill the entry; zero or a negative value leaves it empty, so
            // the placeholder shows.
            if (Param.Value > 0)
            {
                var t = Param.Value.ToString(CultureInfo.InvariantCulture);
                // Invariant formatting gives a dot, which is swapped for a comma, e.g. 2.5 becomes
                // "2,5".
                t = t.Replace(".", ",");
                EntryViewModel.Text = t;
            }

            EntryViewModel.IsFocused = true;
        }

        #endregion

        #region action

        private void OnTextChange(string text)
        {
            // Writes the trimmed text back into the entry, e.g. " 12 " becomes "12".
            EntryViewModel.Text = text.Trim();
        }

        private async void AcceptExecute()
        {
            var value = EntryViewModel.Text.Parse();

            if (value < Param.MinValue)
            {
                Toast.Show(string.Format(Strings.NumberMinAlert, Param.MinValue, Param.Unit), ToastDuration.Short);
                return;
            }

            // A MaxValue of zero or less turns off the upper bound; the default double.MaxValue
            // leaves practically no limit either.
            if (value > Param.MaxValue && Param.MaxValue > 0)
            {
                var str = string.Format(
                    Strings.NumberMaxAlert, Param.MaxValue, Param.Unit);
                Toast.Show(str, ToastDuration.Short);
                return;
            }

            // Runs while the popup is still showing, before it is dismissed.
            Param.BeforeDismiss?.Invoke(value);

            await LfPopupPage.DismissAsync();

            // Accept fires only after the dismissal and this delay.
            await Task.Delay(300);

            // Parses the text again instead of reusing value.
            Param.Accept?.Invoke(EntryViewModel.Text.Parse());
        }

        #endregion
    }

    public class EntryNumberParam
    {
        public string PlaceHolder { get; set; }

        public double Value { get; set; }

        public Action<double> Accept { get; set; }

        public Action<double> BeforeDismiss { get; set; }

        public string Title { get; set; }

        public string Unit { get; set; }

        public string Icon { get; set; }

        public double MinValue { get; set; }

        /// <summary>
        /// Defaults to no practical upper limit.
        /// </summary>
        public double MaxValue { get; set; } = double.MaxValue;

        /// <summary>
        /// UpdateParam assigns this to DataSet as the popup's list items.
        /// </summary>
        public ObservableCollection<EntryNumberItem> DataSource { get; set; }
    }

    public class EntryNumberItem
    {
        public string Name { get; set; }

        public double Value { get; set; }
    }
}
