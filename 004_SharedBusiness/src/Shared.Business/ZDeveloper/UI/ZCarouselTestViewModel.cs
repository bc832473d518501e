/*
 * A test view model that fills a carousel slide with two fixed advertisement entries and sizes it
 * to the screen. The constructor creates the slide, starts the data load without awaiting it, then
 * sets the carousel size. The load sends a sale-off-code request with the session user's phone and
 * password, then replaces the slide's items. Rotation starts only when more than one item is
 * present and stops when the view disappears.
 */
using System.Linq;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using Syncfusion.Licensing;

namespace Shared.Business.ZDeveloper.UI
{
    public class ZCarouselTestViewModel : ViewModel
    {
        private SlideInfoViewModel _recommendSlide;
        public SlideInfoViewModel RecommendSlide
        {
            get => _recommendSlide;
            set => SetProperty(ref _recommendSlide, value);
        }

        /// <summary>
        /// GetData is async void and not awaited here, so the size may be set before any data
        /// arrives.
        /// </summary>
        public ZCarouselTestViewModel()
        {
            RecommendSlide = new SlideInfoViewModel(5);

            GetData();

            CalculateSizeCarousel();
        }

        public async void GetData()
        {
            // Internet
            if (!Utils.IsNetConnected())
            {
                // Shows the no-network state but does not return, so the request is still sent.
                new WaitViewViewModel().SetNotNetwork();
            }

            // Get data
            var request = new GetSaleOffCodeV5Request
            {
                PhoneNumber = Business.Storage.SessionStore.User.Phone,
                Password = Business.Storage.SessionStore.User.Password,
            };
            var controller = new GetSaleOffCodeV5Controller();

            // A null response is treated as an error, and the error handler takes no action.
            await controller
                .OnSubscribe(request)
                .IsError((response) => response == null)
                .OnError((i, response) => { })
                .OnComplete(UpdateDataV5);

            // Rotation needs at least two items; a single item or a null set leaves the carousel
            // still.
            if (RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 1)
            {
                RecommendSlide.Start();
            }
        }
        public override void OnDisappearView()
        {
            // Pairs with Start in GetData.
            RecommendSlide.Stop();
        }
        
        /// <summary>
        /// The response is not read; the slide always gets the same two entries, each wrapped in a
        /// DashboardBonusViewModel.
        /// </summary>
        private void UpdateDataV5(GetSaleOffCodeV5Response response)
        {
            var availableAdvertiseModels = new System.Collections.Generic.List<AdvertiseModelV2>
            {
                new AdvertiseModelV2
                {
                    Title = "demo.user",
                    LinkWeb = "https://media.example/uploads/dashboard/banner-1-768x576.jpg",
                    Image = "https://media.example/uploads/dashboard/banner-1-768x576.jpg"
                },
                new AdvertiseModelV2
                {
                    Title = "demo.user",
                    LinkWeb = "https://media.example/uploads/2022/03/banner-2-768x515.jpg",
                    Image = "https://media.example/uploads/2022/03/banner-2-768x515.jpg"
                }
            };
            
            RecommendSlide.DataSet = availableAdvertiseModels
                .Select((model) => new DashboardBonusViewModel(model))
                .ToObservableCollection();
        }
        
        protected void CalculateSizeCarousel()
        {
            // Leaves a 20-unit margin and keeps a 2:1 ratio, e.g. a device width of 400 gives 380
            // by 190.
            RecommendSlide.CarouselWidth = Utils.DeviceWidth - 20;
            RecommendSlide.CarouselHeight = (RecommendSlide.CarouselWidth / 2);
        }
        
    }
}
