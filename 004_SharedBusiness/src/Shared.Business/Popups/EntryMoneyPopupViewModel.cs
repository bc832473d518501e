/*
 * Drives a popup where the user types a money amount or taps one of three suggested amounts.
 * UpdateParam must run before OnCreateView, since it stores the caller's EntryMoneyParam and
 * builds the numeric entry. Each text change in that entry feeds UpdateList, which refills
 * DataTempSet with suggestions. Tapping a suggestion writes it into the entry and accepts at once.
 * Accepting parses the entry text, calls BeforeDismiss, closes the popup, waits, then calls Accept
 * with the same value.
 */
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Threading.Tasks;
using Shared.Core.Extender;
using Shared.Core.Interface;

namespace Shared.Business.Popups
{
    public class EntryMoneyPopupViewModel : ViewModel, IUpdateParam<EntryMoneyParam>
    {
        #region  Variable

        private EntryViewModel _entryViewModel;

        /// <summary>
        /// Three formatted suggestion strings, rebuilt by UpdateList from the current amount.
        /// </summary>
        private Tuple<string, string, string> _dataTempSet;

        /// <summary>
        /// Set by a tap so the next OnTextChange call skips rebuilding the suggestions; that call
        /// clears it again.
        /// </summary>
        private bool _isSelected;

        #endregion

        #region Command
        public DelegateCommand DismissCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }
        #endregion

        #region Properties

        public EntryViewModel EntryViewModel
        {
            get => _entryViewModel;
            set
            {
                SetProperty(ref _entryViewModel, value);
            }
        }

        public DelegateCommand<string> ListViewTapCommand { get; set; }

        public Tuple<string, string, string> DataTempSet
        {
            get => _dataTempSet;
            set
            {
                SetProperty(ref _dataTempSet, value);
            }
        }

        #endregion

        #region Contructor
        public EntryMoneyPopupViewModel()
        {
            DismissCommand = new DelegateCommand(() =>
            {
                LfPopupPage.DismissAsync();
            }, 500);

            AcceptCommand = new DelegateCommand(AcceptExecute, 500);

            ListViewTapCommand = new DelegateCommand<string>(ItemTappedExecute, 500);
        }

        #endregion

        #region Implement

        public EntryMoneyParam Param { get; set; }

        public void UpdateParam(EntryMoneyParam t)
        {
            Param = t;
            var entryViewModel = new EntryViewModel(null, 500);
            entryViewModel.FormatType = EntryFormatType.Number;
            entryViewModel.TextChangeExecute = new Action<string>(OnTextChange);
            entryViewModel.Placeholder = t.PlaceHolder;
            EntryViewModel = entryViewModel;
        }

        /// <summary>
        /// Only a positive Value prefills the entry text, but the suggestion list is built from
        /// Value either way.
        /// </summary>
        public override void OnCreateView()
        {
            if (Param.Value > 0)
            {
                EntryViewModel.Text = Utils.FormatNumber(Param.Value);
            }
            UpdateList(Param.Value);
            EntryViewModel.IsFocused = true;
        }

        #endregion
        #region Method

        private void SetDataTempDefault()
        {
            DataTempSet = new Tuple<string, string, string>(Utils.FormatNumber(200000), Utils.FormatNumber(500000), Utils.FormatNumber(1000000));
        }

        private void OnTextChange(string text)
        {
            if (!_isSelected)
            {
                double value = EntryViewModel.FormatMoney(text);
                UpdateList(value);
            }
            _isSelected = false;
        }

        /// <summary>
        /// Zero falls back to fixed defaults. A whole multiple of 1000 is divided by 1000 first, so
        /// 5000 becomes 5 and gives 5000, 50000 and 500000. Otherwise the value is kept, so 1234
        /// gives 1234000, 12340000 and 123400000.
        /// </summary>
        private void UpdateList(double value)
        {
            if (value == 0)
            {
                SetDataTempDefault();
                return;
            }
            if (value % 1000 == 0)
            {
                value /= 1000;
            }
            DataTempSet = new Tuple<string, string, string>(Utils.FormatNumber(value * 1000), Utils.FormatNumber(value * 10000), Utils.FormatNumber(value * 100000));
        }

        private void ItemTappedExecute(string t)
        {
            _isSelected = true;
            EntryViewModel.Text = t;
            AcceptExecute();
        }

        /// <summary>
        /// BeforeDismiss runs while the popup is still open. Accept runs only after dismissal and a
        /// 300 ms pause. Both receive the value parsed from the entry text.
        /// </summary>
        private async void AcceptExecute()
        {
            double value = EntryViewModel.Text.ParseMoney();
            Param.BeforeDismiss?.Invoke(value);
            await LfPopupPage.DismissAsync();
            await Task.Delay(300);
            Param.Accept?.Invoke(value);
        }

        #endregion
    }

    /// <summary>
    /// Supplied by the caller: the placeholder, the starting amount and the two callbacks that
    /// receive the accepted amount.
    /// </summary>
    public class EntryMoneyParam
    {
        public string PlaceHolder { get; set; }

        public double Value { get; set; }

        public Action<double> Accept { get; set; }

        public Action<double> BeforeDismiss { get; set; }

        public string Title { get; set; }
    }
}
