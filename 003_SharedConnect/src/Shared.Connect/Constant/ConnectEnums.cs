/*
 * Numeric codes shared by requests and responses: server environment, OS, value types, address
 * kinds, booking, payment, promotion, rating, discount, news, advertising, scheduling, fee and QR
 * kinds. Several enums give one value more than one name, so compare these values numerically.
 * Enum.ToString, or name-based JSON, on such a value may yield any of its names.
 */
namespace Shared.Connect.Constant
{
    /// <summary>
    /// Production is 0, so an unset value means production.
    /// </summary>
    public enum ConnectionEnvType
    {
        Production = 0,
        Staging = 1,
        Test = 2,
        GoLive = 3,
        Stage = 4,
        Backup = 5,
        Go = 6,
        Press = 7,
        Owner = 8,
        OwnerBackup = 9,
        DevQa = 10,
        Customer = 11,
        BackupServer = 12,
    }

    /// <summary>
    /// Starts at 1, so default(OsType), 0, has no name.
    /// </summary>
    public enum OsType
    {
        Android = 1,
        Ios = 2,
    }

    public enum DataType
    {
        String = 0,
        Int = 1,
        Bool = 2,
        Float = 3,
        Json = 4,
    }

    /// <summary>
    /// Similar-looking names are distinct values: Favorite is 2, Favourite is 10 and FAVORITE is
    /// 11, so they never match one another.
    /// </summary>
    public enum AddressHistoryType
    {
        Default = 0,
        History = 1,
        Favorite = 2,
        Home = 3,
        Work = 4,
        School = 5,
        Recent = 6,
        UnSave = 7,
        SearchAddress = 8,
        Augment = 9,
        Favourite = 10,
        FAVORITE = 11,
        HOME = 12,
        WORKING = 13,
        SCHOOL = 14,
        HISTORY = 15,
        WORK = 16,
        OTHERS = 17,
        HomeAddressHistoryType = 18,
        WorkingAddressHistoryType = 19,
        EducationAddressHistoryType = 20,
    }

    /// <summary>
    /// Names reuse numbers: ChuyenHangChuyenDi equals Unknown (0), CategoryDefault equals RideNow
    /// (1) and Public equals Dropoff (2).
    /// </summary>
    public enum BookTripType
    {
        Unknown = 0,
        RideNow = 1,
        Dropoff = 2,
        ChuyenHangChuyenDi = 0,
        CategoryDefault = 1,
        Public = 2,
        Free = 3,
        FixApp = 4,
        TaxiRoute = 5,
        Now = 6,
        Urgent = 7,
    }

    public enum CustSyncState
    {
        Updating = 0,
        UpdateNotify = 1,
        BeingUpdated = 2,
        Locked = 3,
    }

    /// <summary>
    /// Every member has an explicit number, so a payment app's wire value does not depend on member
    /// order.
    /// </summary>
    public enum PaymentAppId
    {
        Cash = 0,
        Taxi = 1,
        Member = 2,
        Wallet = 3,
        Zalopay = 4,
        VietQrZalo = 5,
        MomoWallet = 6,
        Momo = 7,
        VTPay = 8,
        VNPay = 9,
        VnpGW = 10,
        VnpAppDocker = 11,
        Foody = 12,
        Paymufin = 13,
        Bookme = 14,
        COMPANY_WALLET = 15,
    }

    /// <summary>
    /// ByMoney and MONEY equal Money (0), and PERCENT equals Percent (1).
    /// </summary>
    public enum PromoteType
    {
        Money = 0,
        Percent = 1,
        Zalo = 2,
        ByMoney = 0,
        MONEY = 0,
        PERCENT = 1,
    }

    public enum PromotionActionType
    {
        Normal = 0,
        NomalAddress = 1,
        Accept = 2,
        SearchPlace = 3,
        BookVehicle = 4,
        CheckPrice = 5,
        Voucher = 6,
        Apply = 7,
        Live = 8,
        Validate = 9,
        UnInitApply = 10,
        Cancel = 11,
        Remove = 12,
        ShowAll = 13,
    }

    /// <summary>
    /// OK, Success, Normal and OutOfHour all equal 0, so a status of 0 cannot tell them apart.
    /// </summary>
    public enum PromotionStatus
    {
        OK = 0,
        Success = 0,
        Normal = 0,
        OutOfHour = 0,
        ErrorCardCode = 1,
        CardIsNotActive = 2,
        NotEnoughBalance = 3,
        HasNotPhone = 4,
        MustLogin = 5,
        RequireRegister = 6,
    }

    public enum QrcodeSourceGenerator
    {
        None = 0,
        App = 1,
        Driver = 2,
        Company = 3,
    }

    /// <summary>
    /// Each value equals its number of stars; None is 0.
    /// </summary>
    public enum RatingStarType
    {
        None = 0,
        OneStar = 1,
        TwoStar = 2,
        ThreeStar = 3,
        FourStar = 4,
        FiveStar = 5,
    }

    public enum StateDiscount
    {
        Disable = 0,
        Enable = 1,
        Used = 2,
        StateDiscountApplicable = 3,
    }

    public enum NewsType
    {
        Text = 0,
        Image = 1,
        Advertisement = 2,
    }

    public enum AdvertiseEnum
    {
        ADVERTISE = 0,
        RECOMMEND = 1,
        ADVERTISE_DASHBOARD_SALE = 2,
        Bonus = 3,
        InteractiveMap = 4,
        ImageView = 5,
    }

    public enum PromoteSortType
    {
        /// <summary>
        /// Home and HOME are both 0.
        /// </summary>
        Home = 0,
        HOME = 0,
    }

    public enum GetScheduleStatus
    {
        None = 0,
        Available = 1,
    }

    public enum WeightFeeType
    {
        None = 0,
        ByWeight = 1,
        ByDistance = 2,
    }

    public enum ValidateCode
    {
        /// <summary>
        /// ResultOk equals VALIDATE_SUCCESS (0), and ResultHaveCert equals
        /// VALIDATE_SUCCESS_MISS_INFO (1).
        /// </summary>
        ResultOk = 0,
        ResultHaveCert = 1,
        VALIDATE_SUCCESS = 0,
        VALIDATE_SUCCESS_MISS_INFO = 1,
    }

    public enum BookingScheduleStatus
    {
        Success = 0,
        Fail = 1,
        Existed = 2,
    }

    public enum BookingScheduleCancelStatus
    {
        Success = 0,
        Fail = 1,
        NotFound = 2,
    }

    public enum DriverQrCodeAction
    {
        None = 0,
        PaidByCustomer = 1,
        WalletCash = 2,
    }

    /// <summary>
    /// SearchOption of InitBook: how the operator looks for a company
    /// </summary>
    public enum CompanyFindState : byte
    {
        /// <summary>
        /// Byte-backed, so the value takes a single byte; Auto is the zero default.
        /// </summary>
        Auto = 0,
        Limited = 1,
    }
}
