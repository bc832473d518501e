using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    /// <summary>
    /// Holds no state of its own: everything it sets lives in SessionStore.Option or in ResValue.
    /// </summary>
    public static class ZenmeRo7Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null option is replaced with a freshly constructed one, so the two assignments
            // below never dereference null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            // Only a delegate to the private method is stored here; the per-language strings are
            // not built until the option calls it.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            // Assigned after the option is chosen, so it overwrites any system type the caller had
            // already set on a passed-in option.
            SessionStore.Option.SystemType = SystemType.ZENMERO7Taxi_Passenger;

            ResValue.Add("AboutCopyright", "©2023 DORMEVO Taxi");
            ResValue.Add(AppValueKeys.LogFolder, "CALVIRIO_Customer");
            // Default map position, given as latitude then longitude; it is registered next to the
            // default address text below.
            ResValue.Add(AppValueKeys.DefaultLocation, new Position(21.06698563076788, 105.79509970003362));
            ResValue.Add(AppValueKeys.DefaultAddress, "DORMEVO Taxi Hà Nội");
            // The logo is registered as a ready view model: a 120 by 60 image with a 500
            // millisecond animation time and a transparent tint, so the image keeps its own
            // colors.
            ResValue.Add("DashboardLogo", new ImageViewModel(null, animationTimeInMilisecond: 500)
            {
                WidthRequest = 120,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = Shared.Business.Resources.Images.DashBoardLogo
            });

            // Behaviour flags for this partner: the React Native variant is switched on and
            // vehicle tinting is switched off.
            ResValue.Add(AppValueKeys.IsReactNativeVersion, true);
            ResValue.Add(AppValueKeys.IsVehicleTintColor, false);
            ResValue.Add(AppValueKeys.Primary, Color.FromHex("#2b6fc2"));
            ResValue.Add(AppValueKeys.Second, Color.FromHex("#EC1C24"));
            ResValue.Add(KeyValue.ConfirmPromotionTextColor, Color.Red);
            // The route icon is stored as a resource name string, while the history car icon below
            // is an image from the shared Images class.
            ResValue.Add(KeyValue.IcRouteDefault, "ic_route_default_taxi");
            ResValue.Add(KeyValue.IcHistoryCar, Shared.Business.Resources.Images.LogoAbout);
            ResValue.Add(KeyValue.FeedbackReasonInactiveColor, Color.Transparent);
        }

        private static void InitStringByLanguage()
        {
            // Each inner array holds the lines for one language, in the same Vietnamese, English,
            // Chinese, Japanese, Korean order as the GetDefaultString arguments further down. All
            // five arrays have four lines, so the same line index means the same sentence in every
            // language.
            var slogan = StringResourceUtils.GetDefaultStrings(new[]
            {
                new[]
                {
                    "DORMEVO Taxi góp nhặt niềm tin yêu của Quý Khách hàng;",
                    "Lái xe phục vụ bằng cả trái tim, tận tâm, chuyên nghiệp;",
                    "Xe chất lượng đồng đều - Giá cước phù hợp;",
                    "Quý Khách có thể:"
                },
                new[]
                {
                    "DORMEVO Taxi collects the trust and love of customers;",
                    "Drive to serve with all your heart, dedication, and professionalism;",
                    "Vehicles of uniform quality - Reasonable prices;",
                    "You can:"
                },
                new[]
                {
                    "G7出租车凝聚了顾客的信任与喜爱",
                    "全心全意、尽心尽力、专业敬业地服务",
                    "车辆质量均匀 - 价格合理",
                    "你可以:"
                },
                new[]
                {
                    "G7タクシーは顧客の信頼と愛を集めています",
                    "心を込めて、献身的に、プロ意識を持って奉仕する",
                    "均一な品質の車両 - リーズナブルな価格",
                    "あなたはできる:"
                },
                new[]
                {
                    "G7택시는 고객님들의 신뢰와 사랑을 모아",
                    "온 마음과 헌신, 전문성을 다해 봉사에 임하세요",
                    "균일한 품질의 차량 - 합리적인 가격",
                    "당신은 할 수 있습니다:"
                }
            });
            
            // Same layout as the slogan: five language arrays, each with five lines that match
            // index for index.
            var aboutContentAll = StringResourceUtils.GetDefaultStrings(new[]
            {
                new[]
                {
                    "Theo dõi xe đến đón, biết trước lộ trình;",
                    "Dự kiến giá cước chuyến đi hoặc có thể chọn giải pháp thanh toán theo App và biết trước số tiền sẽ thanh toán;",
                    "Dễ dàng tương tác với Tổng đài để được hỗ trợ tốt nhất;",
                    "Đặt lịch trước với DORMEVO Taxi cho chuyến đi của bạn;",
                    "Lưu lại lịch sử chuyến đi để phản hồi hoặc tìm đồ thất lạc;"
                },
                new[]
                {
                    "Track the car coming to pick you up, know the route in advance;",
                    "Estimate the trip price or you can choose the payment solution by App and know in advance the amount you will pay;",
                    "Easily interact with the Call Center to get the best support;",
                    "Book in advance with DORMEVO Taxi for your trip;",
                    "Save trip history to provide feedback or find lost items;"
                },
                new[]
                {
                    "追踪来接你的车辆，提前了解路线",
                    "估算行程价格，或者您可以选择通过 App 付款，并提前知道需要支付的金额",
                    "轻松与呼叫中心互动以获得最佳支持",
                    "提前通过 DORMEVO Taxi 预订您的行程",
                    "保存行程历史记录以提供反馈或查找丢失的物品"
                },
                new[]
                {
                    "迎えに来る車を追跡し、事前にルートを把握します",
                    "旅行代金を見積もったり、アプリで支払い方法を選択して、支払う金額を事前に把握したりできます。",
                    "コールセンターと簡単にやり取りして、最高のサポートを受けることができます",
                    "ご旅行の際はG7タクシーで事前にご予約ください",
                    "旅行履歴を保存してフィードバックを提供したり、紛失したアイテムを探したりします"
                },
                new[]
                {
                    "픽업을 위해 오는 차량을 추적하고 미리 경로를 파악하세요",
                    "여행 가격을 추산하거나 앱으로 결제 솔루션을 선택하여 지불할 금액을 미리 알 수 있습니다.",
                    "콜센터와 쉽게 상호 작용하여 최상의 지원을 받으세요",
                    "DORMEVO 택시로 여행을 미리 예약하세요",
                    "피드백을 제공하거나 분실된 품목을 찾기 위해 여행 내역을 저장하세요"
                }
            });


            // Arguments follow the fixed language order, so this yields "Mr." for both Vietnamese
            // and English.
            ResValue.Add(KeyValue.Mr, Strings.GetDefaultString("Mr.", "Mr.", "男", "兄", "형"));
            ResValue.Add(KeyValue.Mrs, Strings.GetDefaultString("Ms.", "Ms.", "女", "姉", "언니"));
            ResValue.Add(nameof(AppValueKeys.AboutContentAll), slogan);
            ResValue.Add(nameof(AppValueKeys.AboutTextView), aboutContentAll);
            ResValue.Add(nameof(AppValueKeys.AboutThanks), Strings.GetDefaultString(
                "Xin trân trọng cảm ơn!",
                "Thank you very much!",
                "非常感谢", "どうもありがとうございます。", "매우 감사합니다")
            );
            ResValue.Add(nameof(KeyValue.UserSignInTitle), 
                Strings.GetDefaultString(
                "Chuẩn taxi chính thống",
                "Official taxi standard",
                "官方出租车标准", 
                "公式タクシー基準",
                "공식 택시 표준")
            );
            // The Vietnamese and English texts start with a space, which keeps them apart from any
            // text placed before them. The Chinese, Japanese and Korean texts have no leading
            // space.
            ResValue.Add(nameof(KeyValue.OfApplication), 
                Strings.GetDefaultString(
                    " của ứng dụng DORMEVO",
                    " of DORMEVO application",
                    "G7应用程序" , "アプリの", "앱의")
            );
            ResValue.Add(nameof(KeyValue.CallHotlineText),
                Strings.GetDefaultString(
                    "Tổng đài DORMEVO Taxi", 
                    "DORMEVO Taxi hotline",
                    "DORMEVO Taxi 热线",
                    "DORMEVO Taxi ホットライン",
                    "DORMEVO Taxi 핫라인"
                ));
            ResValue.Add(nameof(KeyValue.BookConfirmPromotion),
                Strings.GetDefaultString(
                    "ƯU ĐÃI",
                    "PROMOTION",
                    "促销",
                    "促销",
                    "엔다우"
                ));
            ResValue.Add(nameof(KeyValue.BookConfirmPromotion),
                Strings.GetDefaultString(
                    "ƯU ĐÃI",
                    "PROMOTION",
                    "促销",
                    "促销",
                    "엔다우"
                ));
            // Uses an existing entry from the Strings class instead of building five language
            // texts inline.
            ResValue.Add(nameof(KeyValue.BookOtherPaymentMethodCard), Strings.BookOtherPaymentMethodCardG7);
            
            // Built with named per-language properties rather than positional arguments, so the
            // language of each text is explicit. GetAnyLanguageString is applied before storing,
            // so the value added is its result and not the AnyLanguage object.
            ResValue.Add(nameof(KeyValue.ReLoginFailOperatorCancelNotCarInfo), 
                new Core.Language.AnyLanguage<string>
                {
                    Vi = "Cảm ơn Quý Khách đã tín nhiệm DORMEVO Taxi ! Hiện tại DORMEVO taxi chưa có xe gần điểm để phục vụ Quý Khách. Xin lỗi vì sự bất tiện này, xin Quý Khách vui lòng đặt lại sau.",
                    En = "Thank you for trusting DORMEVO Taxi! Currently, DORMEVO Taxi does not have a car near the location to serve you. Sorry for the inconvenience, please book again later.",
                    Zh = "感谢您信任 DORMEVO Taxi! 目前, DORMEVO Taxi 附近没有车辆为您服务. 抱歉给您带来不便，请稍后再预订",
                    Ja = "G7タクシーをご利用いただきありがとうございます。現在、G7タクシーはお客様の近くに車を配備しておりません。ご不便をおかけしますが、後ほど再度ご予約ください。",
                    Ko = "DORMEVO 택시를 신뢰해주셔서 감사합니다! 현재 DORMEVO 택시는 해당 위치 근처에 서비스를 제공할 차량이 없습니다. 불편을 끼쳐드려 죄송합니다. 나중에 다시 예약해 주세요."
                }
                .GetAnyLanguageString());
        }
    }
}
