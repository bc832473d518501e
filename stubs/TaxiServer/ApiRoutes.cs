// Stand-in for the taxi back end: the side menu's and the member card's settings, and the fixed routes, trucks and contract cars of each company.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace TaxiServer
{
    /// <summary>
    /// A car on a fixed route, a truck of a commune or a contract car, registered for the day with a company.
    /// </summary>
    public class FixedCar
    {
        public int Id { get; set; }

        public int CompanyId { get; set; }

        public string Plate { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Route name (fixed route), or district and commune (truck); null for a contract car.
        /// </summary>
        public string Route { get; set; }

        public string Commune { get; set; }

        public string Start { get; set; }

        public string Return { get; set; }
    }

    public partial class Server
    {
        /// <summary>
        /// Whether the sync sends the MENU and MENU_MEMBERCARD_BONUSPOINT settings with every item on (unless the operator's settings name them).
        /// </summary>
        public bool MenuItems { get; set; } = true;

        public List<FixedCar> FixedRoutes { get; } = new List<FixedCar>
        {
            new FixedCar { Id = 1, CompanyId = 1, Plate = "29A-123.45", Phone = "0912000001", Route = "Hà Nội - Hải Phòng", Start = "06:00", Return = "14:00" },
            new FixedCar { Id = 2, CompanyId = 1, Plate = "29A-678.90", Phone = "0912000002", Route = "Hà Nội - Nội Bài", Start = "05:30", Return = "09:00" },
            new FixedCar { Id = 3, CompanyId = 2, Plate = "51G-111.22", Phone = "0912000003", Route = "Quận 1 - Vũng Tàu", Start = "07:00", Return = "16:00" },
        };

        public List<FixedCar> FixedTrucks { get; } = new List<FixedCar>
        {
            new FixedCar { Id = 1, CompanyId = 1, Plate = "29C-555.01", Phone = "0913000001", Route = "Hoàn Kiếm", Commune = "Tràng Tiền" },
            new FixedCar { Id = 2, CompanyId = 1, Plate = "29C-555.02", Phone = "0913000002", Route = "Đống Đa", Commune = "Văn Miếu" },
        };

        public List<FixedCar> ContractCars { get; } = new List<FixedCar>
        {
            new FixedCar { Id = 1, CompanyId = 1, Plate = "30H-246.80", Phone = "0914000001" },
            new FixedCar { Id = 2, CompanyId = 2, Plate = "51H-135.79", Phone = "0914000002" },
        };

        private void RegisterRoutes()
        {
            On("GetFixedRoute", c => new
            {
                List = FixedRoutes.Where(r => r.CompanyId == c.Int("CompanyId"))
                    .Select(r => new { FixedRouteId = r.Id, r.CompanyId, RouteName = r.Route, VehiclePlate = r.Plate, StartDepartureTime = r.Start, ReturnDepartureTime = r.Return, r.Phone }).ToList(),
            });
            On("GetFixedTruck", c => new
            {
                List = FixedTrucks.Where(r => r.CompanyId == c.Int("CompanyId"))
                    .Select(r => new { FixedTruckId = r.Id, r.CompanyId, District = r.Route, r.Commune, VehiclePlate = r.Plate, r.Phone }).ToList(),
            });
            On("GetFixedCar", c => new
            {
                List = ContractCars.Where(r => r.CompanyId == c.Int("CompanyId"))
                    .Select(r => new { FixedCarId = r.Id, r.CompanyId, VehiclePlate = r.Plate, PhoneNumber = r.Phone }).ToList(),
            });
        }

        /// <summary>
        /// The menu (MenuConfig) and member card (MemberCardAndBonusPointConfig) settings, every item on; the operator's own settings of these keys win.
        /// The support items (help, feedback, about) go to the account page rather than the menu (IsSupportInMenu false): so the
        /// header of the NewUi drawer opens that page (AccountPage), with the member card and points, instead of the personal details.
        /// </summary>
        private IEnumerable<object> MenuSettings()
        {
            var menu = new Dictionary<string, object>
            {
                ["MENU"] = new { IsFixedRoute = true, IsFixedContract = true, IsFixedTruck = true, IsPromotion = true, IsArticle = true, IsSupportInMenu = false, IsSwitchBoard = true },
                ["MENU_MEMBERCARD_BONUSPOINT"] = new { UseMemberCard = true, UseBonusPoint = true, UseGiftMoneyFeature = true, IsScanQr = true, IsAssociateApp = true, IsAdd = true, IsAssociate = true, IsChangePin = true, PinLength = 4 },
            };
            return MenuItems ? menu.Where(m => !Settings.ContainsKey(m.Key)).Select(m => Setting(m.Key, JsonConvert.SerializeObject(m.Value), "Json")) : Enumerable.Empty<object>();
        }
    }
}
