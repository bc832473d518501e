/*
 * Builds the dashboard's place-card view and a view model that fills promotion lists and two
 * sliding carousels from one sale-off response. GetData sends a request built from the session
 * user and ActiveBooked's addresses. UpdateDataV5 then sends highlighted promotions to
 * PromotionHighLightList, and other promotions plus Bonus advertises to DashboardBonus.
 * InteractiveMap advertises go to RecommendSlide and ImageView advertises to AdvertiseSlide. A
 * slide is shown with at least one item and started only with more than one. The tab appear,
 * update and disappear hooks pass through to both slides, which get their CarouselViews only
 * through UpdateParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Business.Components.Account;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewGalteTix : Grid
    {
        /// <summary>
        /// Returns a card with the image filling the star row and one-line name and address labels
        /// below it, wrapped in a rounded, shadowed SfBorder. ImageLink, Name and Address bind
        /// against the item's context.
        /// </summary>
        private static View CreatePlaceItemView()
        {
            var content = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Caches to disk, downsamples to the view's size, and falls back to the about logo if
            // loading fails.
            var image = new CachedImage
            {
                DownsampleToViewSize = true,
                BitmapOptimizations = true,
                Aspect = Aspect.AspectFill,
                CacheType = CacheType.Disk,
                ErrorPlaceholder = Shared.Core.Resources.Images.IcAboutLogo
            };
            image.SetBinding(CachedImage.SourceProperty, "ImageLink");
            Grid.SetRow(image, 0);
            content.Children.Add(image);

            var nameLabel = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0),
                FontSize = Shared.Core.Resources.FontDimen.Small,
                TextColor = Color.Black,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            Grid.SetRow(nameLabel, 1);
            content.Children.Add(nameLabel);

            var addressLabel = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 10),
                FontSize = Shared.Core.Resources.FontDimen.Micro,
                TextColor = Color.Gray,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            addressLabel.SetBinding(Label.TextProperty, "Address");
            Grid.SetRow(addressLabel, 2);
            content.Children.Add(addressLabel);

            // The right and bottom margins of 10 space neighbouring cards apart.
            return new SfBorder
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 10),
                BorderColor = Color.LightGray,
                HasShadow = true,
                ShadowColor = Color.LightGray,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BorderWidth = 0.5,
                CornerRadius = new Thickness(8),
                Content = content
            };
        }
    }

    public class DashboardTabViewGalteTixViewModel : DashboardTabViewViewModel
    {
        private Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel _recommendSlide;
        private Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel _advertiseSlide;          
        public Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel RecommendSlide
        {
            get => _recommendSlide;
            set => SetProperty(ref _recommendSlide, value);
        }
        public Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel AdvertiseSlide
        {
            get => _advertiseSlide;
            set => SetProperty(ref _advertiseSlide, value);
        }
            
        /// <summary>
        /// The slides must exist before CalculateSizeCarousel runs, since it writes their sizes;
        /// both are built with the same DashboardConfig.SliderTime.
        /// </summary>
        public DashboardTabViewGalteTixViewModel()
        {
            RecommendSlide = new Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel( DashboardConfig.SliderTime );
            AdvertiseSlide = new Business.PartnerComponents.WeldeMex.Dashboard.SlideInfoViewModel( DashboardConfig.SliderTime );
            
            CalculateSizeCarousel();
        }
        
        /// <summary>
        /// Until the view calls this, neither slide has a CarouselView to drive.
        /// </summary>
        public void UpdateParam(CarouselView advertiseCarouselView, CarouselView recommendCarouselView)
        {
            AdvertiseSlide.CarouselView = advertiseCarouselView;
            RecommendSlide.CarouselView = recommendCarouselView;
        }  

        private void UpdateDataV5(GetSaleOffCodeV5Response response)
        {
            // Highlighted promotions become PromotionItemViewModel items, with null as the second
            // argument.
            PromotionHighLightList.DataSet =
                response.PromotionList.Where(c => c.Highlight)
                    .Select(c => new PromotionItemViewModel(c, null))
                    .ToObservableCollection();
            
            // Non-highlighted promotions are merged with Bonus-type advertises; for example, 3
            // promotions and 2 bonus advertises give 5 items. If Advertises is null, listAdvertise
            // is null and only promotions remain.
            var listBonus = response.PromotionList.Where(c => !c.Highlight)
                .Select(c => new DashboardBonusModel(c)).ToList();
            
            var listAdvertise = response.Advertises?.Where(model => model.Type == AdvertiseEnum.Bonus).Select(c => new DashboardBonusModel(c)).ToList();
            if (listAdvertise != null && listAdvertise.Any())
            {
                listBonus.AddRange(listAdvertise);
            }
            DashboardBonus.DataSet = listBonus.ToObservableCollection();
            CalcWidthPromotion();
            
            // If Advertises is null, DataSet becomes null and the slide is hidden below.
            RecommendSlide.DataSet = response.Advertises?.Where(
                model => model.Type == AdvertiseEnum.InteractiveMap).Select(
                model => new Business.PartnerComponents.WeldeMex.Dashboard.DashboardBonusViewModel(model)).ToObservableCollection();
            
            // With 1 item the slide shows but does not start; with 3 it shows and starts; with 0
            // or null it is hidden.
            if (RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 1)
            {
                RecommendSlide.Start();
            }
            RecommendSlide.IsVisible = RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 0;
            
            AdvertiseSlide.DataSet = response.Advertises?.Where(
                model => model.Type == AdvertiseEnum.ImageView).Select(
                model => new Business.PartnerComponents.WeldeMex.Dashboard.DashboardBonusViewModel(model)).ToObservableCollection();
            
            if (AdvertiseSlide.DataSet != null && AdvertiseSlide.DataSet.Count > 1)
            {
                AdvertiseSlide.Start();
            }
            AdvertiseSlide.IsVisible = AdvertiseSlide.DataSet != null && AdvertiseSlide.DataSet.Count > 0;
        }
        
         
        /// <summary>
        /// For example, Width 380 makes both carousels 360 wide, with the recommend one 180 high
        /// (half) and the advertise one 90 high (quarter). Width is read only when the constructor
        /// calls this.
        /// </summary>
        protected void CalculateSizeCarousel()
        {
            RecommendSlide.CarouselWidth = Width - 20;
            RecommendSlide.CarouselHeight = RecommendSlide.CarouselWidth / 2;
            
            AdvertiseSlide.CarouselWidth = Width - 20;
            AdvertiseSlide.CarouselHeight = AdvertiseSlide.CarouselWidth / 4;
        }
        
        /// <summary>
        /// Both tab update and tab appear call the base first and then OnAppearView on both slides.
        /// </summary>
        public override void OnTabUpdate()
        {
            base.OnTabUpdate();
            
            RecommendSlide.OnAppearView();
            AdvertiseSlide.OnAppearView();
        }

        public override void OnTabAppearView()
        {
            base.OnTabAppearView();
            RecommendSlide.OnAppearView();
            AdvertiseSlide.OnAppearView();
        }

        /// <summary>
        /// When offline, a WaitViewViewModel is marked as not networked, but execution still
        /// continues to the request.
        /// </summary>
        protected override async void GetData()
        {
            if (!Utils.IsNetConnected())
            {
                var wv = new WaitViewViewModel();
                wv.SetNotNetwork();
            }
            
            // CompanyId falls back to 0 when no company is selected.
            var request = new GetSaleOffCodeV5Request()
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = ActiveBooked.SrcAddress.Lat,
                CoordinateLong = ActiveBooked.SrcAddress.Lng,
                ToCoordinateLat = ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = ActiveBooked.DstAddress.Lng,
                AppStep = PromoteSortType.Home,
                CompanyId = ActiveBooked.Company?.CompanyKey ?? 0
            };

            // A null response counts as an error, and the error handler does nothing, so the lists
            // keep their previous contents; only non-error responses reach UpdateDataV5.
            await new GetSaleOffCodeV5Controller().OnSubscribe(request)
                .IsError(response => response == null)
                .OnError((i, response) =>
                {
                })
                .OnComplete(UpdateDataV5);
        }

        /// <summary>
        /// Pairs with the appear hooks: calls the base first, then OnDisappearView on both slides.
        /// </summary>
        public override void OnTabDisappearView()
        {
            base.OnTabDisappearView();
            RecommendSlide.OnDisappearView();
            AdvertiseSlide.OnDisappearView();
        }

        /// <summary>
        /// Tapping a highlight opens the home booking page with a null argument.
        /// </summary>
        protected override void NextHomeBookingPageWhenHighLightTapped()
        {
            ShowHomeBookingPage(null);
        }
        protected override void AccountExecute()
        {
            PageMap.NavigationNextPage.ShowAccountDetailPage();
        }
    }
}
