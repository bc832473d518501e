namespace Shared.Core.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class MultiLingualStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Good afternoon.
        /// </summary>
        internal static string GoodAfternoonTitle {
            get {
                return ResourceManager.GetString("GoodAfternoonTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Good morning.
        /// </summary>
        internal static string GoodMorningTitle {
            get {
                return ResourceManager.GetString("GoodMorningTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Good night.
        /// </summary>
        internal static string GoodNightTitle {
            get {
                return ResourceManager.GetString("GoodNightTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Good Utility On Car.
        /// </summary>
        internal static string GoodUtilityOnCar {
            get {
                return ResourceManager.GetString("GoodUtilityOnCar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ứng dụng cho phép thiết bị cấp quyền vị trí nhằm tạo thuận lợi đặt chuyến, đồng thời cải thiện chất lượng phục vụ và an toàn cho DVỤ.
        ///
        ///Vui lòng chọn Cài đặt &gt; Ứng dụng &gt; Quyền Hạn &gt; Vị trí &gt; Luôn Cho phép.
        /// </summary>
        internal static string GpsAlertLoadscreen {
            get {
                return ResourceManager.GetString("GpsAlertLoadscreen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS &amp; Network Not Enabled Open Location Settings.
        /// </summary>
        internal static string GpsNetworkNotEnabled {
            get {
                return ResourceManager.GetString("GpsNetworkNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network Not Enabled Open Location Settings.
        /// </summary>
        internal static string GpsNetworkNotGetLocation {
            get {
                return ResourceManager.GetString("GpsNetworkNotGetLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS Not Enabled Open Location Settings.
        /// </summary>
        internal static string GpsNotEnabled {
            get {
                return ResourceManager.GetString("GpsNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hello!
        ///
        ///I&apos;m here to help you..
        /// </summary>
        internal static string Hello {
            get {
                return ResourceManager.GetString("Hello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hello!.
        /// </summary>
        internal static string HelloTitle {
            get {
                return ResourceManager.GetString("HelloTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version of app.
        /// </summary>
        internal static string HelpAboutVersionApp {
            get {
                return ResourceManager.GetString("HelpAboutVersionApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Booking.&lt;br&gt; &lt;br&gt; &lt;table class=&quot;center&quot; style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt;It&apos;s quick and easy&lt;/td&gt; &lt;td&gt; Simply choose a time, pickup and destination locations, and your browser will guide you to a taxi driver&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; Whenever you need a taxi you&apos;ll find our company.&lt;/td&gt; &lt;td&gt; With a reliable taxi service you&apos;ll get the confidence of where exactly you want to go and exactly how you want to get there.&lt;/td&gt; &lt;/tr&gt; 
        ///
        ///&lt;tr&gt; &lt;td&gt; time and locations of every journey are collected and calculated&lt;/td&gt; &lt;td&gt; route / location and driv [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpBookTaxi {
            get {
                return ResourceManager.GetString("HelpBookTaxi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel order?.
        /// </summary>
        internal static string HelpBookTaxiFiveHeader {
            get {
                return ResourceManager.GetString("HelpBookTaxiFiveHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;table class=&quot;center&quot; style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt; It&apos;s quick and easy as 1 2 3 .. &lt;/td&gt; &lt;/tr&gt; 
        ///
        ///On top right corner you can refined your searching based on time, locations etc.. &lt;tr&gt; &lt;td&gt; Tap Destination bar to get list of all locations in the system database. It&apos;s better to fill destination where possible in order to give driver a better preparation for your trip.&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; You can enter pickup location bey fill details in detail layout &lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpBookTaxiFour {
            get {
                return ResourceManager.GetString("HelpBookTaxiFour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Refine your results better.
        /// </summary>
        internal static string HelpBookTaxiFourHeader {
            get {
                return ResourceManager.GetString("HelpBookTaxiFourHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To make a taxi booking, you may  &lt;table style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt; Choose appropriate pickup and destination locations.&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; Define your pickup calendar where you want to depature and destination. You may need to take taxi for longer terms than 1 time, then you may decide  to schedule on what day, time or repeat schedule at Book now Later collapsede.&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; You can even fill booking details for your guest.&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; Make your order by touching button. It&apos;s that eas [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpBookTaxiOne {
            get {
                return ResourceManager.GetString("HelpBookTaxiOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Booking made quick &amp; easy.
        /// </summary>
        internal static string HelpBookTaxiOneHeader {
            get {
                return ResourceManager.GetString("HelpBookTaxiOneHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locations Here you can see categories of locations you need for taxi:   PICKUP: You can choose from saved card of location from your member account, favourite list to frequently use locations, or use current GPS location based. You can search address by enter street name &amp; suburb to search in the system database. This database is saving and increasing after every search..   DESTINATION: You can use similar locations from pickup location list. You can search address by enter street name &amp; suburb to search in the system database. This database is saving and increasing after ev [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpBookTaxiThree {
            get {
                return ResourceManager.GetString("HelpBookTaxiThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pitcking up &amp; dopping off address.
        /// </summary>
        internal static string HelpBookTaxiThreeHeader {
            get {
                return ResourceManager.GetString("HelpBookTaxiThreeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;table class=&quot;center&quot; style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt; Right after you touch Confirm order, your order will be sent to all nearby drivers . Within about 10 seconds a driver will confirm your order. Driver info is sent to your mobile&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; You has 1 minute to Cancel. But for your statisfaction &amp; the drivers&apos;s concern, we recommend that you should keep your order unless necessary (if any). Because 1 cancelation will be calculated as a point. Too much points will make you unable to use the system [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpBookTaxiTwo {
            get {
                return ResourceManager.GetString("HelpBookTaxiTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send order to all nearby drivers.
        /// </summary>
        internal static string HelpBookTaxiTwoHeader {
            get {
                return ResourceManager.GetString("HelpBookTaxiTwoHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel Booking.&lt;br&gt; &lt;tr&gt; &lt;td&gt; Canceled Note&lt;/td&gt; &lt;td&gt;If after 5 minutes, no driver responded, your booking will be expired and you can retry booking.&lt;/td&gt;&lt;/tr&gt; 
        ///
        ///&lt;tr&gt; &lt;td&gt; Date of Cancel&lt;/td&gt; With a reliable taxi service you&apos;ll get the confidence of where exactly you want to go and exactly how you want to get there.&lt;/td&gt; &lt;/tr&gt; 
        ///
        ///&lt;tr&gt; &lt;td&gt; Time of Cancel&lt;/td&gt; &lt;td&gt; Time at which the cancelation took place&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt; &lt;td&gt; Driver&lt;/td&gt; &lt;td&gt; Driver Car Rego to whom booking had been assigned to&lt;/td&gt; &lt;/tr&gt; &lt;tr&gt;  [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpCancelBook {
            get {
                return ResourceManager.GetString("HelpCancelBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reason of canceling.
        /// </summary>
        internal static string HelpCancelBookOne {
            get {
                return ResourceManager.GetString("HelpCancelBookOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Have bad conditions such as: .
        /// </summary>
        internal static string HelpCancelBookOneHeader {
            get {
                return ResourceManager.GetString("HelpCancelBookOneHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;table class=&quot;center&quot; style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt;You will receive a cash discount to fill out a survey Cancelation&lt;/td&gt; &lt;td&gt; We welcome all feedbacks to improve our quality of service. Please FILL in as many details as possible. Cancellations may occur occasionally but to improve reduction of overall canceled rate, it is important that we have full history of records where appropriate if possible .&lt;/td&gt;&lt;/tr&gt; &lt;/table&gt; &lt;style&gt; table, th, td { border: 0px;} &lt;/style&gt;.
        /// </summary>
        internal static string HelpCancelBookThree {
            get {
                return ResourceManager.GetString("HelpCancelBookThree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill out Cancelation survey.
        /// </summary>
        internal static string HelpCancelBookThreeHeader {
            get {
                return ResourceManager.GetString("HelpCancelBookThreeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;table class=&quot;center&quot; style=&quot;width:100%&quot;&gt; &lt;tr&gt; &lt;td&gt; Canceled reasons are different from each other like:&lt;/td&gt;&lt;/tr&gt; &lt;tr&gt;&lt;td&gt; 1. While waiting a driver confirms an order, you  &quot;n&quot; minutes to cancel &amp; not get the cancel point. You won&apos;t be charged booking fee and you don&apos;t need to fill out a survey for this case.&lt;/td&gt;&lt;/tr&gt; &lt;tr&gt;&lt;td&gt;2. In the case your driver can not arrive you or he canceled your booking or waiting time too long. You won&apos;t be charged booking fee and you don&apos;t need to fill out a survey for this case.&lt;/td&gt;&lt;/tr&gt; &lt;tr&gt;&lt;t [rest of string was truncated]&quot;;.
        /// </summary>
        internal static string HelpCancelBookTwo {
            get {
                return ResourceManager.GetString("HelpCancelBookTwo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancellation Incident Report Regulation.
        /// </summary>
        internal static string HelpCancelBookTwoHeader {
            get {
                return ResourceManager.GetString("HelpCancelBookTwoHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Common errors.
        /// </summary>
        internal static string HelpManagerTitle {
            get {
                return ResourceManager.GetString("HelpManagerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WARNING NOTICE: Passenger must have present classes and copies of ID card where required for all trips. Day &amp; Special tours must have a VOUCHER SIGNED BY LEGAL MANAGER where required..
        /// </summary>
        internal static string HelpManagerWarrning {
            get {
                return ResourceManager.GetString("HelpManagerWarrning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Here.
        /// </summary>
        internal static string Here {
            get {
                return ResourceManager.GetString("Here", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide driver information.
        /// </summary>
        internal static string HideDriverInformation {
            get {
                return ResourceManager.GetString("HideDriverInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Location Found.
        /// </summary>
        internal static string HighLightNoLocation {
            get {
                return ResourceManager.GetString("HighLightNoLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}, Date: {1:yyyy/MM/dd}.
        /// </summary>
        internal static string HistoryAddressDate {
            get {
                return ResourceManager.GetString("HistoryAddressDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;From&lt;/b&gt;.
        /// </summary>
        internal static string HistoryAddressFrom {
            get {
                return ResourceManager.GetString("HistoryAddressFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}, Date: Not defined.
        /// </summary>
        internal static string HistoryAddressNotDefine {
            get {
                return ResourceManager.GetString("HistoryAddressNotDefine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;To&lt;/b&gt;.
        /// </summary>
        internal static string HistoryAddressTo {
            get {
                return ResourceManager.GetString("HistoryAddressTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;To&lt;/b&gt;:.
        /// </summary>
        internal static string HistoryAddressToSmall {
            get {
                return ResourceManager.GetString("HistoryAddressToSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Bonus point.
        /// </summary>
        internal static string HistoryBonusPointEmpty {
            get {
                return ResourceManager.GetString("HistoryBonusPointEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Airport.
        /// </summary>
        internal static string HistoryBookAirport {
            get {
                return ResourceManager.GetString("HistoryBookAirport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to km.
        /// </summary>
        internal static string HistoryBookKm {
            get {
                return ResourceManager.GetString("HistoryBookKm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Promotion.
        /// </summary>
        internal static string HistoryBookPromotion {
            get {
                return ResourceManager.GetString("HistoryBookPromotion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Taxi.
        /// </summary>
        internal static string HistoryBookTaxiShx {
            get {
                return ResourceManager.GetString("HistoryBookTaxiShx", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        internal static string HistoryBookTotalTime {
            get {
                return ResourceManager.GetString("HistoryBookTotalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History Booking Dashboard.
        /// </summary>
        internal static string HistoryDashboard {
            get {
                return ResourceManager.GetString("HistoryDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h ago.
        /// </summary>
        internal static string HistoryDaysAgo {
            get {
                return ResourceManager.GetString("HistoryDaysAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete booking history?.
        /// </summary>
        internal static string HistoryDeleteAlert {
            get {
                return ResourceManager.GetString("HistoryDeleteAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An system error while deleting history. Please try again!.
        /// </summary>
        internal static string HistoryDeleteError {
            get {
                return ResourceManager.GetString("HistoryDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted all booking history. Application will be restart!.
        /// </summary>
        internal static string HistoryDeleteFinish {
            get {
                return ResourceManager.GetString("HistoryDeleteFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted all booking history.
        /// </summary>
        internal static string HistoryDeleteScheduleFinish {
            get {
                return ResourceManager.GetString("HistoryDeleteScheduleFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An system error while deleting booking history. Please try again!.
        /// </summary>
        internal static string HistoryDeleteShceduleError {
            get {
                return ResourceManager.GetString("HistoryDeleteShceduleError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Booking status .
        /// </summary>
        internal static string HistoryFilterTitle {
            get {
                return ResourceManager.GetString("HistoryFilterTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h ago.
        /// </summary>
        internal static string HistoryHoursAgo {
            get {
                return ResourceManager.GetString("HistoryHoursAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No booking.
        /// </summary>
        internal static string HistoryNotBooking {
            get {
                return ResourceManager.GetString("HistoryNotBooking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to See more..
        /// </summary>
        internal static string HistoryOrderSeeMore {
            get {
                return ResourceManager.GetString("HistoryOrderSeeMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History points.
        /// </summary>
        internal static string HistoryPointTitle {
            get {
                return ResourceManager.GetString("HistoryPointTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recent booking history .
        /// </summary>
        internal static string HistoryRecent {
            get {
                return ResourceManager.GetString("HistoryRecent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry booking.
        /// </summary>
        internal static string HistoryRetryBookAb {
            get {
                return ResourceManager.GetString("HistoryRetryBookAb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry booking.
        /// </summary>
        internal static string HistoryRetryBookBa {
            get {
                return ResourceManager.GetString("HistoryRetryBookBa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Booking.
        /// </summary>
        internal static string HistoryTabBook {
            get {
                return ResourceManager.GetString("HistoryTabBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limousine booking History.
        /// </summary>
        internal static string HistoryTabLimousineTitle {
            get {
                return ResourceManager.GetString("HistoryTabLimousineTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Booking History.
        /// </summary>
        internal static string HistoryTabTitle {
            get {
                return ResourceManager.GetString("HistoryTabTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To see more order list, please visit your &lt;a href=&quot;/{0}&quot;&gt;Info&gt;Booking history&lt;/a&gt;.
        /// </summary>
        internal static string HistoryTitle {
            get {
                return ResourceManager.GetString("HistoryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yesterday.
        /// </summary>
        internal static string HistoryYesterday {
            get {
                return ResourceManager.GetString("HistoryYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Profile.
        /// </summary>
        internal static string HomeAboutTitle {
            get {
                return ResourceManager.GetString("HomeAboutTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alerts.
        /// </summary>
        internal static string HomeAlertTitle {
            get {
                return ResourceManager.GetString("HomeAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cards Info.
        /// </summary>
        internal static string HomeCardTitle {
            get {
                return ResourceManager.GetString("HomeCardTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        internal static string HomeDashboard {
            get {
                return ResourceManager.GetString("HomeDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feedback.
        /// </summary>
        internal static string HomeFeedbackTitle {
            get {
                return ResourceManager.GetString("HomeFeedbackTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contract bookings.
        /// </summary>
        internal static string HomeFixedContract {
            get {
                return ResourceManager.GetString("HomeFixedContract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Route bookings.
        /// </summary>
        internal static string HomeFixedRoute {
            get {
                return ResourceManager.GetString("HomeFixedRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Truck bookings.
        /// </summary>
        internal static string HomeFixedTruck {
            get {
                return ResourceManager.GetString("HomeFixedTruck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        internal static string HomeHelpTitle {
            get {
                return ResourceManager.GetString("HomeHelpTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History.
        /// </summary>
        internal static string HomeHistoryTitle {
            get {
                return ResourceManager.GetString("HomeHistoryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string HomeLanguageTitle {
            get {
                return ResourceManager.GetString("HomeLanguageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Promotion news.
        /// </summary>
        internal static string HomePromotionTitle {
            get {
                return ResourceManager.GetString("HomePromotionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main screen.
        /// </summary>
        internal static string HomeScreenTitle {
            get {
                return ResourceManager.GetString("HomeScreenTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How was your trip?.
        /// </summary>
        internal static string HowWasYourTrip {
            get {
                return ResourceManager.GetString("HowWasYourTrip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If not receive any OTP code. Please check your phone and network connection an resend!.
        /// </summary>
        internal static string IfNotReceiveOTP {
            get {
                return ResourceManager.GetString("IfNotReceiveOTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z1 Group: Debit.
        /// </summary>
        internal static string IncreseGroupDebit {
            get {
                return ResourceManager.GetString("IncreseGroupDebit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z3 Group: Main Landmark.
        /// </summary>
        internal static string IncreseGroupLandmark {
            get {
                return ResourceManager.GetString("IncreseGroupLandmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z0 Group: None.
        /// </summary>
        internal static string IncreseGroupNone {
            get {
                return ResourceManager.GetString("IncreseGroupNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z4 Group: Others.
        /// </summary>
        internal static string IncreseGroupOther {
            get {
                return ResourceManager.GetString("IncreseGroupOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z1 Group: Product Type.
        /// </summary>
        internal static string IncreseGroupProductType {
            get {
                return ResourceManager.GetString("IncreseGroupProductType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        internal static string IncreseGroupTime {
            get {
                return ResourceManager.GetString("IncreseGroupTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z1 Group: Weather.
        /// </summary>
        internal static string IncreseGroupWeather {
            get {
                return ResourceManager.GetString("IncreseGroupWeather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Z0 Group: Weight.
        /// </summary>
        internal static string IncreseGroupWeight {
            get {
                return ResourceManager.GetString("IncreseGroupWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter amount of cash deposit..
        /// </summary>
        internal static string InputMoney {
            get {
                return ResourceManager.GetString("InputMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal card total amount.
        /// </summary>
        internal static string InternalCardTotalMoney {
            get {
                return ResourceManager.GetString("InternalCardTotalMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter or Scan Code of your Member Card..
        /// </summary>
        internal static string IntroduceCodeHint {
            get {
                return ResourceManager.GetString("IntroduceCodeHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid &lt;%DATA%&gt;.
        /// </summary>
        internal static string InvalidData {
            get {
                return ResourceManager.GetString("InvalidData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App was found a problem &lt;br&gt; Method: {0} {1}.
        /// </summary>
        internal static string IssueWithApp {
            get {
                return ResourceManager.GetString("IssueWithApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issue with car you traveled.
        /// </summary>
        internal static string IssueWithCar {
            get {
                return ResourceManager.GetString("IssueWithCar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Issue with driver.
        /// </summary>
        internal static string IssueWithDriver {
            get {
                return ResourceManager.GetString("IssueWithDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you drive a car, join our exclusive Driver App..
        /// </summary>
        internal static string JoinDriverApp {
            get {
                return ResourceManager.GetString("JoinDriverApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kg.
        /// </summary>
        internal static string Kg {
            get {
                return ResourceManager.GetString("Kg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kg.
        /// </summary>
        internal static string KgFormat {
            get {
                return ResourceManager.GetString("KgFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Km.
        /// </summary>
        internal static string Km {
            get {
                return ResourceManager.GetString("Km", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply to Driver&apos;s Card.
        /// </summary>
        internal static string LabelScanQrCode {
            get {
                return ResourceManager.GetString("LabelScanQrCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English.
        /// </summary>
        internal static string LanguageEnLabel {
            get {
                return ResourceManager.GetString("LanguageEnLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose app&apos;s language.
        /// </summary>
        internal static string LanguageEnLabelBy {
            get {
                return ResourceManager.GetString("LanguageEnLabelBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Japanese.
        /// </summary>
        internal static string LanguageJaLabel {
            get {
                return ResourceManager.GetString("LanguageJaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose app&apos;s language.
        /// </summary>
        internal static string LanguageJaLabelBy {
            get {
                return ResourceManager.GetString("LanguageJaLabelBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Korean.
        /// </summary>
        internal static string LanguageKoLabel {
            get {
                return ResourceManager.GetString("LanguageKoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose app&apos;s language.
        /// </summary>
        internal static string LanguageKoLabelBy {
            get {
                return ResourceManager.GetString("LanguageKoLabelBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tiếng Việt.
        /// </summary>
        internal static string LanguageViLabel {
            get {
                return ResourceManager.GetString("LanguageViLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chọn ngôn ngữ hiển thị.
        /// </summary>
        internal static string LanguageViLabelBy {
            get {
                return ResourceManager.GetString("LanguageViLabelBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chinese.
        /// </summary>
        internal static string LanguageZhLabel {
            get {
                return ResourceManager.GetString("LanguageZhLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose app&apos;s language.
        /// </summary>
        internal static string LanguageZhLabelBy {
            get {
                return ResourceManager.GetString("LanguageZhLabelBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Multiple Member Card Together.
        /// </summary>
        internal static string LinkMemberCard {
            get {
                return ResourceManager.GetString("LinkMemberCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADD&amp;SAVE.
        /// </summary>
        internal static string LinkMemberCardButton {
            get {
                return ResourceManager.GetString("LinkMemberCardButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Your Member Card.
        /// </summary>
        internal static string LinkMemberCardTitle {
            get {
                return ResourceManager.GetString("LinkMemberCardTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link other sponsors&apos; card methods.
        /// </summary>
        internal static string LinkMethods {
            get {
                return ResourceManager.GetString("LinkMethods", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location sharing not supported by your device!.
        /// </summary>
        internal static string LinkNotSupport {
            get {
                return ResourceManager.GetString("LinkNotSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link your member&apos;s cards Together….
        /// </summary>
        internal static string ListAssociateCard {
            get {
                return ResourceManager.GetString("ListAssociateCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Book for others.
        /// </summary>
        internal static string ListBookForOther {
            get {
                return ResourceManager.GetString("ListBookForOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        internal static string LockedStatus {
            get {
                return ResourceManager.GetString("LockedStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main wallet.
        /// </summary>
        internal static string MainAccount {
            get {
                return ResourceManager.GetString("MainAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main wallet.
        /// </summary>
        internal static string MainAccount2 {
            get {
                return ResourceManager.GetString("MainAccount2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance of the account.
        /// </summary>
        internal static string MainAccountBalance {
            get {
                return ResourceManager.GetString("MainAccountBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Male.
        /// </summary>
        internal static string Male {
            get {
                return ResourceManager.GetString("Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get photo from album.
        /// </summary>
        internal static string ManagerSelecterAlbum {
            get {
                return ResourceManager.GetString("ManagerSelecterAlbum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set avatar.
        /// </summary>
        internal static string ManagerSelecterAvatar {
            get {
                return ResourceManager.GetString("ManagerSelecterAvatar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take photo by camera.
        /// </summary>
        internal static string ManagerSelecterCamera {
            get {
                return ResourceManager.GetString("ManagerSelecterCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are here.
        /// </summary>
        internal static string MarkerTitleCatcherUser {
            get {
                return ResourceManager.GetString("MarkerTitleCatcherUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum money is 5 000 000 VND.
        /// </summary>
        internal static string MaxMoneyStr {
            get {
                return ResourceManager.GetString("MaxMoneyStr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recharge account via MBbank.
        /// </summary>
        internal static string MBBankTitle {
            get {
                return ResourceManager.GetString("MBBankTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transaction info.
        /// </summary>
        internal static string MemberCardHistory {
            get {
                return ResourceManager.GetString("MemberCardHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cards Information.
        /// </summary>
        internal static string MemberCardInfo {
            get {
                return ResourceManager.GetString("MemberCardInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card expired.
        /// </summary>
        internal static string MemberCardInValid {
            get {
                return ResourceManager.GetString("MemberCardInValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card is locked.
        /// </summary>
        internal static string MemberCardLock {
            get {
                return ResourceManager.GetString("MemberCardLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card does not exist in the system!.
        /// </summary>
        internal static string MemberCardNotExist {
            get {
                return ResourceManager.GetString("MemberCardNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card does not match.
        /// </summary>
        internal static string MemberCardNotSuitable {
            get {
                return ResourceManager.GetString("MemberCardNotSuitable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Member card phone number is required.
        /// </summary>
        internal static string MemberCardPhoneRequired {
            get {
                return ResourceManager.GetString("MemberCardPhoneRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance.
        /// </summary>
        internal static string MemberCardRemainMoney {
            get {
                return ResourceManager.GetString("MemberCardRemainMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card state.
        /// </summary>
        internal static string MemberCardStatus {
            get {
                return ResourceManager.GetString("MemberCardStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Card has expired.
        /// </summary>
        internal static string MemberCardTimeNotValid {
            get {
                return ResourceManager.GetString("MemberCardTimeNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total amount in the card.
        /// </summary>
        internal static string MemberCardTotalMoney {
            get {
                return ResourceManager.GetString("MemberCardTotalMoney", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Member card name is required.
        /// </summary>
        internal static string MemberNameRequired {
            get {
                return ResourceManager.GetString("MemberNameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privileges.
        /// </summary>
        internal static string MembershipPerk {
            get {
                return ResourceManager.GetString("MembershipPerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Membership Privileges.
        /// </summary>
        internal static string MembershipPerkTitle {
            get {
                return ResourceManager.GetString("MembershipPerkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return Destination.
        /// </summary>
        internal static string MenuRouteReturn {
            get {
                return ResourceManager.GetString("MenuRouteReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Destination.
        /// </summary>
        internal static string MenuRouteStart {
            get {
                return ResourceManager.GetString("MenuRouteStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menu.
        /// </summary>
        internal static string MenuStateTitle {
            get {
                return ResourceManager.GetString("MenuStateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miss driver.
        /// </summary>
        internal static string MissDriver {
            get {
                return ResourceManager.GetString("MissDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Miss driver&apos;s order.
        /// </summary>
        internal static string MissDriverOrder {
            get {
                return ResourceManager.GetString("MissDriverOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount.
        /// </summary>
        internal static string MoneyNumber {
            get {
                return ResourceManager.GetString("MoneyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More infomation required to use this promotion..
        /// </summary>
        internal static string MoreInfomationRequiredToUseThisPromotion {
            get {
                return ResourceManager.GetString("MoreInfomationRequiredToUseThisPromotion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mr.
        /// </summary>
        internal static string Mr {
            get {
                return ResourceManager.GetString("Mr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mrs.
        /// </summary>
        internal static string Mrs {
            get {
                return ResourceManager.GetString("Mrs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My activities.
        /// </summary>
        internal static string MyActivities {
            get {
                return ResourceManager.GetString("MyActivities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My discount code.
        /// </summary>
        internal static string MyDiscount {
            get {
                return ResourceManager.GetString("MyDiscount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My order list.
        /// </summary>
        internal static string MyOrderCod {
            get {
                return ResourceManager.GetString("MyOrderCod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete products confirm.
        /// </summary>
        internal static string MyShoppingCardConfirmTitle {
            get {
                return ResourceManager.GetString("MyShoppingCardConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All products in your cart will be deleted. Do you want to continue?.
        /// </summary>
        internal static string MyShoppingCardDeleteNoOrderAlert {
            get {
                return ResourceManager.GetString("MyShoppingCardDeleteNoOrderAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Products in your shopping cart can&apos;t be recovered after you click Delete. Do you really want to continue?.
        /// </summary>
        internal static string MyShoppingCardDeleteOrderAlert {
            get {
                return ResourceManager.GetString("MyShoppingCardDeleteOrderAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected All.
        /// </summary>
        internal static string MyShoppingCardSelectAll {
            get {
                return ResourceManager.GetString("MyShoppingCardSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My shopping cart.
        /// </summary>
        internal static string MyShoppingCardTitle {
            get {
                return ResourceManager.GetString("MyShoppingCardTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cod Weight.
        /// </summary>
        internal static string MyShoppingCardWeight {
            get {
                return ResourceManager.GetString("MyShoppingCardWeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Need support?.
        /// </summary>
        internal static string NeedSupport {
            get {
                return ResourceManager.GetString("NeedSupport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No addresses in promotions..
        /// </summary>
        internal static string NewsPromotionEmpty {
            get {
                return ResourceManager.GetString("NewsPromotionEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address promotion news.
        /// </summary>
        internal static string NewsPromotionTitle {
            get {
                return ResourceManager.GetString("NewsPromotionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No address.
        /// </summary>
        internal static string NoAddress {
            get {
                return ResourceManager.GetString("NoAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No car in {0} minutes. Checkout our opening hours and book again by manual fare..
        /// </summary>
        internal static string NoCarBookACar {
            get {
                return ResourceManager.GetString("NoCarBookACar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are no cars with &lt;b&gt;{0}&lt;/b&gt; right now, you can book other car type or wait time.
        /// </summary>
        internal static string NoCarPopupContent {
            get {
                return ResourceManager.GetString("NoCarPopupContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No car available of &lt;b&gt;{0}&lt;/b&gt; right now, please try again or Book now..
        /// </summary>
        internal static string NoCarWithFavoriteCompany {
            get {
                return ResourceManager.GetString("NoCarWithFavoriteCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination is required. Do you want to continue?.
        /// </summary>
        internal static string NoDestinationBookNotify {
            get {
                return ResourceManager.GetString("NoDestinationBookNotify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No phone number.
        /// </summary>
        internal static string NoPhoneNumber {
            get {
                return ResourceManager.GetString("NoPhoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results.
        /// </summary>
        internal static string NoResult {
            get {
                return ResourceManager.GetString("NoResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results are found.
        /// </summary>
        internal static string NoSearchResult {
            get {
                return ResourceManager.GetString("NoSearchResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No applicable service types..
        /// </summary>
        internal static string NoServiceTypeToOrder {
            get {
                return ResourceManager.GetString("NoServiceTypeToOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Don&apos;t cancel.
        /// </summary>
        internal static string NotCancel {
            get {
                return ResourceManager.GetString("NotCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected to the server, please check your internet connection.
        /// </summary>
        internal static string NotConnectedServer {
            get {
                return ResourceManager.GetString("NotConnectedServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected to the server, please check internet connection and try again later..
        /// </summary>
        internal static string NotConnectedServerRetryBook {
            get {
                return ResourceManager.GetString("NotConnectedServerRetryBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        internal static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note required..
        /// </summary>
        internal static string NoteIsRequired {
            get {
                return ResourceManager.GetString("NoteIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount not sufficient.
        /// </summary>
        internal static string NotEnoughBalance {
            get {
                return ResourceManager.GetString("NotEnoughBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount not sufficient.
        /// </summary>
        internal static string NotEnoughBalance2 {
            get {
                return ResourceManager.GetString("NotEnoughBalance2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not entered reference code..
        /// </summary>
        internal static string NotEnteredReferenceCode {
            get {
                return ResourceManager.GetString("NotEnteredReferenceCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balance of Card: {0}.
        /// </summary>
        internal static string NotePaymentCard {
            get {
                return ResourceManager.GetString("NotePaymentCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Time of schedule pickup.
        /// </summary>
        internal static string NoteSchedule {
            get {
                return ResourceManager.GetString("NoteSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information of notes.
        /// </summary>
        internal static string NotesTitle {
            get {
                return ResourceManager.GetString("NotesTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Good.
        /// </summary>
        internal static string NotGood {
            get {
                return ResourceManager.GetString("NotGood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [{0}] Member Card system will be offcial activated at June 3rd.
        ///
        ///We will keep you up to date with our progress!.
        /// </summary>
        internal static string NotHaveCardFeatureYet {
            get {
                return ResourceManager.GetString("NotHaveCardFeatureYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string NotificationDetailNotBooking {
            get {
                return ResourceManager.GetString("NotificationDetailNotBooking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information of booking.
        /// </summary>
        internal static string NotificationDetailOldBooking {
            get {
                return ResourceManager.GetString("NotificationDetailOldBooking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string NotificationDetailTitle {
            get {
                return ResourceManager.GetString("NotificationDetailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alerts.
        /// </summary>
        internal static string Notify {
            get {
                return ResourceManager.GetString("Notify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification dashboard.
        /// </summary>
        internal static string NotifyDashboard {
            get {
                return ResourceManager.GetString("NotifyDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Network.
        /// </summary>
        internal static string NotNetwork {
            get {
                return ResourceManager.GetString("NotNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system is down!.
        /// </summary>
        internal static string NotServerInfor {
            get {
                return ResourceManager.GetString("NotServerInfor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No service utility with type name {0} is found!.
        /// </summary>
        internal static string NoUtility {
            get {
                return ResourceManager.GetString("NoUtility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number is {0}.
        /// </summary>
        internal static string NumberMaxAlert {
            get {
                return ResourceManager.GetString("NumberMaxAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum number is {0}.
        /// </summary>
        internal static string NumberMinAlert {
            get {
                return ResourceManager.GetString("NumberMinAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number must between {0} and {1}.
        /// </summary>
        internal static string NumberMinMaxAlert {
            get {
                return ResourceManager.GetString("NumberMinMaxAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to by.
        /// </summary>
        internal static string OfApplication {
            get {
                return ResourceManager.GetString("OfApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date of birth.
        /// </summary>
        internal static string OpenDate {
            get {
                return ResourceManager.GetString("OpenDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image error when you update from Camera.
        ///
        ///Please check your Camera permission!.
        /// </summary>
        internal static string OperatorFeeDetailSaveImage {
            get {
                return ResourceManager.GetString("OperatorFeeDetailSaveImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image Fail.
        ///
        ///You need open your permission for app in Setting app!.
        /// </summary>
        internal static string OperatorFeeDetailSaveImageFail {
            get {
                return ResourceManager.GetString("OperatorFeeDetailSaveImageFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save Image success. Open your gallery to show image..
        /// </summary>
        internal static string OperatorFeeDetailSaveImageSuccess {
            get {
                return ResourceManager.GetString("OperatorFeeDetailSaveImageSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel order.
        /// </summary>
        internal static string OrderCancelBtn {
            get {
                return ResourceManager.GetString("OrderCancelBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel order.
        /// </summary>
        internal static string OrderCancelContent {
            get {
                return ResourceManager.GetString("OrderCancelContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to cancel the order.
        /// </summary>
        internal static string OrderCancelTitle {
            get {
                return ResourceManager.GetString("OrderCancelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order code.
        /// </summary>
        internal static string OrderCode {
            get {
                return ResourceManager.GetString("OrderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping fee.
        /// </summary>
        internal static string OrderDeliveryFee {
            get {
                return ResourceManager.GetString("OrderDeliveryFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Receipt.
        /// </summary>
        internal static string OrderDetailTitle {
            get {
                return ResourceManager.GetString("OrderDetailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View driver information.
        /// </summary>
        internal static string OrderDriverInfoBtn {
            get {
                return ResourceManager.GetString("OrderDriverInfoBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver needs to pick up and bring your goods back to departing.
        /// </summary>
        internal static string OrderDriverNote {
            get {
                return ResourceManager.GetString("OrderDriverNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No orders.
        /// </summary>
        internal static string OrderEmpty {
            get {
                return ResourceManager.GetString("OrderEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No vehicle information.
        /// </summary>
        internal static string OrderNotCarInfo {
            get {
                return ResourceManager.GetString("OrderNotCarInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The driver will be travelling without your goods on-board..
        /// </summary>
        internal static string OrderNotCarInfoTitle {
            get {
                return ResourceManager.GetString("OrderNotCarInfoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No processing orders.
        /// </summary>
        internal static string OrderProcessingEmpty {
            get {
                return ResourceManager.GetString("OrderProcessingEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping price.
        /// </summary>
        internal static string OrderReturnedFee {
            get {
                return ResourceManager.GetString("OrderReturnedFee", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We are transporting your package to the receiver.
        /// </summary>
        internal static string OrderStatusDelivering {
            get {
                return ResourceManager.GetString("OrderStatusDelivering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver cancelled order manually..
        /// </summary>
        internal static string OrderStatusDriverCancel {
            get {
                return ResourceManager.GetString("OrderStatusDriverCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We are picking up the package from the sender.
        /// </summary>
        internal static string OrderStatusDriverReceived {
            get {
                return ResourceManager.GetString("OrderStatusDriverReceived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Driver failed to double confirm the order after 3 minutes..
        /// </summary>
        internal static string OrderStatusDriverTimeout {
            get {
                return ResourceManager.GetString("OrderStatusDriverTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unconfirmed order.
        /// </summary>
        internal static string OrderStatusNone {
            get {
                return ResourceManager.GetString("OrderStatusNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The delivery is unsuccessful, we are unable to deliver your product. The goods and delivery point are sent back to a determined location..
        /// </summary>
        internal static string OrderStatusReturned {
            get {
                return ResourceManager.GetString("OrderStatusReturned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The delivery is unsuccessful, we are transporting your package to a determined location and return to your place..
        /// </summary>
        internal static string OrderStatusReturning {
            get {
                return ResourceManager.GetString("OrderStatusReturning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In progress.
        /// </summary>
        internal static string OrderTabAlert {
            get {
                return ResourceManager.GetString("OrderTabAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        internal static string OrderTabComplete {
            get {
                return ResourceManager.GetString("OrderTabComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None confirmed.
        /// </summary>
        internal static string OrderTabNone {
            get {
                return ResourceManager.GetString("OrderTabNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping.
        /// </summary>
        internal static string OrderTabPerform {
            get {
                return ResourceManager.GetString("OrderTabPerform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total order value.
        /// </summary>
        internal static string OrderTotalAmount {
            get {
                return ResourceManager.GetString("OrderTotalAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total number received.
        /// </summary>
        internal static string OrderTotalPrice {
            get {
                return ResourceManager.GetString("OrderTotalPrice", resourceCulture);
            }
        }
    }
}
