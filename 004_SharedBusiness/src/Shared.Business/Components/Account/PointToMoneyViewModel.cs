/*
 * Screen logic for exchanging reward points into money. On creation it loads the user's point info
 * by phone number, then fills the fixed offers and the starting amount. Picking an offer or
 * dragging the slider changes ValueExchange, whose setter re-runs Validate to flag bad amounts and
 * work out the money. Confirm validates again and posts the exchange. On success it passes the new
 * balance to Callback and goes back. PointToMoneyItem is one selectable offer whose colors follow
 * its selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Storage;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.Components.Account
{
    public class PointToMoneyItem : BindableBase
    {
        private bool _isSelected;

        public int Point { get; set; }
        public int Money { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // SetProperty returns false when the value is unchanged, so the color
                // notifications fire only on a real change. Both colors derive from IsSelected and
                // would not refresh in the view without these notifications.
                if (!SetProperty(ref _isSelected, value)) return;
                RaisePropertyChanged(nameof(BgColor));
                RaisePropertyChanged(nameof(TextColor));
            }
        }

        public Color BgColor => IsSelected ? Shared.Core.Resources.Colors.Primary : Color.White;

        public Color TextColor => IsSelected ? Color.White : Shared.Core.Resources.Colors.Primary;
    }

    public class PointToMoneyViewModel : WaitViewViewModel
    {
        private string _content;
        private double _valueExchange;
        private int _resultExchange;
        private int _maxPoint;
        private int _currentPoint;
        private bool _isHaveError;
        /// <summary>
        /// Money per point, used when the amount matches no fixed offer. It is set only from the
        /// server response.
        /// </summary>
        private double _ratio;
        /// <summary>
        /// Lowest amount allowed. Validate flags anything below it.
        /// </summary>
        private int _minimumPoint;
        private ObservableCollection<PointToMoneyItem> _pointToMoneyList = new ObservableCollection<PointToMoneyItem>();

        public PointToMoneyViewModel()
        {
            TapExchangePointToMoneyCommand = new DelegateCommand<object>(TapExchangeExecute, 300);
            // When a drag ends, the amount is rounded to a whole number. The setter then
            // re-validates if the value changed.
            DragCompletedCommand = new DelegateCommand(() => ValueExchange = Math.Round(ValueExchange), 0);
            OnTextChangeCommand = new DelegateCommand(Validate, 0);
            ConfirmPointToMoneyCommand = new DelegateCommand(ConfirmExecute, 1000);
        }

        public Action<int> Callback { get; set; }

        public DelegateCommand<object> TapExchangePointToMoneyCommand { get; }
        public DelegateCommand DragCompletedCommand { get; }
        public DelegateCommand OnTextChangeCommand { get; }
        public DelegateCommand ConfirmPointToMoneyCommand { get; }

        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public ObservableCollection<PointToMoneyItem> PointToMoneyList
        {
            get => _pointToMoneyList;
            set
            {
                if (SetProperty(ref _pointToMoneyList, value))
                    RaisePropertyChanged(nameof(SfListViewModel));
            }
        }

        /// <summary>
        /// Alias of PointToMoneyList. The list setter raises its change too, so bindings to either
        /// name refresh.
        /// </summary>
        public ObservableCollection<PointToMoneyItem> SfListViewModel => PointToMoneyList;

        public double ValueExchange
        {
            get => _valueExchange;
            set
            {
                // Every real change of the amount re-runs Validate, which keeps IsHaveError and
                // ResultExchange in step with the slider.
                if (SetProperty(ref _valueExchange, value))
                    Validate();
            }
        }

        public int ResultExchange
        {
            get => _resultExchange;
            set => SetProperty(ref _resultExchange, value);
        }

        public int MaxPoint
        {
            get => _maxPoint;
            set => SetProperty(ref _maxPoint, value);
        }

        public int CurrentPoint
        {
            get => _currentPoint;
            set
            {
                if (SetProperty(ref _currentPoint, value))
                    RaisePropertyChanged(nameof(CurrentPointStr));
            }
        }

        public string CurrentPointStr => $"{CurrentPoint:N0}";

        public bool IsHaveError
        {
            get => _isHaveError;
            set => SetProperty(ref _isHaveError, value);
        }

        public override async void OnCreateView()
        {
            base.OnCreateView();
            // Without network the view shows the no-network state and sends no request.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            SetWaiting();
            await new ExchangeGetPointInfoController()
                .OnSubscribe(new GetExchangePointInfoRequest { PhoneNumber = SessionStore.User.Phone })
                .OnError((i, response) => SetError())
                .OnComplete(response =>
                {
                    Content = response.Content;
                    CurrentPoint = response.CurrentPoints;
                    // MaxPoint is the whole current balance, so at most all current points can be
                    // exchanged.
                    MaxPoint = response.CurrentPoints;
                    _ratio = response.Ratio;
                    _minimumPoint = response.MinimumPoint;
                    // A missing offer list in the response yields an empty collection rather than
                    // null.
                    PointToMoneyList = new ObservableCollection<PointToMoneyItem>((response.PointToMoneys ?? Enumerable.Empty<PointToMoneyModel>())
                        .Select(model => new PointToMoneyItem { Point = model.Point, Money = model.Money }));
                    // Set after the ratio, minimum, maximum and offers so that Validate uses them.
                    // If ExchangePoint equals the current value (0 on a first load), the setter
                    // skips Validate.
                    ValueExchange = response.ExchangePoint;
                    SetSuccess();
                });
        }

        private void TapExchangeExecute(object args)
        {
            // The argument may be the item itself, or an event-args object that exposes it through
            // an ItemData property, read by reflection. Anything else is ignored.
            var item = args as PointToMoneyItem ?? args?.GetType().GetProperty("ItemData")?.GetValue(args) as PointToMoneyItem;
            if (item == null) return;
            // Only the tapped offer, matched by reference, ends up selected. All the others are
            // cleared.
            foreach (var other in PointToMoneyList)
                other.IsSelected = ReferenceEquals(other, item);
            // Setting the amount runs Validate, which finds the first offer with this point value
            // and sets its money. The next line then sets the tapped item's money directly.
            ValueExchange = item.Point;
            ResultExchange = item.Money;
        }

        private void Validate()
        {
            // The cast truncates toward zero, e.g. 149.7 becomes 149.
            var point = (int)ValueExchange;
            // Example: with MaxPoint 500 and minimum 100, the amounts 50 and 600 are errors and
            // 100 to 500 pass. Zero and negative amounts always fail.
            IsHaveError = point <= 0 || point > MaxPoint || point < _minimumPoint;
            var fixedItem = PointToMoneyList.FirstOrDefault(item => item.Point == point);
            // A fixed offer with the same point value wins. Otherwise the money is point times
            // ratio, rounded; e.g. 150 points at ratio 10.5 gives 1575.
            ResultExchange = fixedItem?.Money ?? (int)Math.Round(point * _ratio);
        }

        private async void ConfirmExecute()
        {
            // Re-validates before sending, so the request carries the amount and money that match
            // the current value. An error stops it here.
            Validate();
            if (IsHaveError) return;

            // Sends the truncated point amount with the money that Validate computed.
            await new ExchangePointToMoneyController().IsWaiting(true)
                .OnSubscribe(new ExchangePointToMoneyRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    ExchangePoint = (int)ValueExchange,
                    ExchangeMoney = ResultExchange
                })
                .OnError((i, response) => Toast.Show(response?.Message))
                .OnComplete(response =>
                {
                    // When a response arrives but reports a non-success status, only its message
                    // is shown. The balance and the page stay as they are.
                    if (response.Status != ExchangeStatus.Success)
                    {
                        Toast.Show(response.Message);
                        return;
                    }

                    // On success the new balance updates this view and goes to the caller through
                    // Callback before the page closes.
                    CurrentPoint = response.NewReward;
                    Callback?.Invoke(response.NewReward);
                    PageMap.Back();
                });
        }
    }
}
