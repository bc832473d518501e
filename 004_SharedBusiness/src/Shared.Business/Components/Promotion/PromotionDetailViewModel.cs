/*
 * Backs a promotion detail screen by copying a PromotionDetailParam into bindable title, expiry,
 * banner and action-visibility properties. Its commands send taps to the param's Confirm or Cancel
 * callbacks, to PageMap.Back, or clear IsBanner. UpdateData must run before ApplyPromotion or
 * RemovePromotion, because both read _param and nothing else assigns it.
 */
using System;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Promotion
{
    public class PromotionDetailViewModel : ViewModel
    {
        public DelegateCommand ApplyPromotionCommand { get; set; }
    
        public DelegateCommand OnBackCommand { get; set; }
        
        public DelegateCommand RemovePromotionCommand { get; set; }
        
        public DelegateCommand OnErrorCommand { get; set; }
        
        /// <summary>
        /// The image fills the device width.
        /// </summary>
        public int WidthImage { get; set; } = Utils.DeviceWidth;

        /// <summary>
        /// The height is half the width, using integer division, so a width of 375 gives 187.
        /// </summary>
        public int HeightImage { get; set; } = Utils.DeviceWidth / 2;

        private string _title;
        public string TitlePromotion
        {
            get =>  _title;
            set => SetProperty(ref _title, value);
        }

        private string _expireDate;
        public string ExpirePromotion
        {
            get => _expireDate;
            set => SetProperty(ref _expireDate, value);
        }

        private bool _isShowAction;
        public bool IsShowAction
        {
            get => _isShowAction;
            set => SetProperty(ref _isShowAction, value);
        }

        private string _imageBanner;
        public string ImageBanner
        {
            get => _imageBanner;
            set => SetProperty(ref _imageBanner, value);
        }

        /// <summary>
        /// This starts true and UpdateData only ever sets it to false. A banner hidden by one call
        /// stays hidden on later calls.
        /// </summary>
        private bool _isBanner = true;
        public bool IsBanner
        {
            get => _isBanner;
            set => SetProperty(ref _isBanner, value);
        }
        
        private PromotionDetailParam _param;

        public PromotionDetailViewModel()
        {
            ApplyPromotionCommand = new DelegateCommand(ApplyPromotion);
            RemovePromotionCommand = new DelegateCommand(RemovePromotion);
            OnBackCommand = new DelegateCommand(OnBack);
            OnErrorCommand = new DelegateCommand(OnError);
        }

        public void UpdateData(PromotionDetailParam param)
        {
            // A null param is replaced with an empty one so later reads need no null check. An
            // empty param gives a null title and a TimeEnd of 0.
            _param = param ?? new PromotionDetailParam(null);
            TitlePromotion = _param.PromotionItemViewModel?.Name;
            // A missing item passes 0 to the converter, and a null result becomes an empty string.
            ExpirePromotion = Utils.ConvertLongToDayHour(_param.PromotionItemViewModel?.TimeEnd ?? 0) ?? "";
            // The action buttons show only when both callbacks are set, never just one.
            IsShowAction = _param.Confirm != null && _param.Cancel != null;
             
            // A null or empty banner hides the image and returns early. ImageBanner keeps whatever
            // value it held before.
            if (string.IsNullOrEmpty(_param.PromotionItemViewModel?.Banner))
            {
                IsBanner = false;
                return;
            }
            ImageBanner = _param.PromotionItemViewModel?.Banner;
        }
        
        private void ApplyPromotion()
        {
            // A null Confirm does nothing.
            _param.Confirm?.Invoke();
        }

        private void RemovePromotion()
        {
            // A null Cancel does nothing.
            _param.Cancel?.Invoke();
        }

        private void OnBack()
        {
            PageMap.Back();
        }

        private void OnError()
        {
            // This hides the banner in the same way as an empty banner URL.
            IsBanner = false;
        }
    }

    /// <summary>
    /// Carries the item to show plus optional Cancel and Confirm callbacks, which the caller sets
    /// after construction.
    /// </summary>
    public class PromotionDetailParam
    {
        public PromotionItemViewModel PromotionItemViewModel { get; set; }
        
        public Action Cancel { get; set; }
        
        public Action Confirm { get; set; }

        public PromotionDetailParam(PromotionItemViewModel promotionItemViewModel)
        {
            PromotionItemViewModel = promotionItemViewModel;
        }
    }
}
