/*
 * Fetches the fixed routes for the active booking's company, landmark and route, and shows them as
 * a searchable, sortable list. Opening the view sets the waiting state and then fetches. A refresh
 * runs the same fetch. With no network it shows the no-network state. A null list shows the
 * no-result error. Otherwise each entry becomes a FixedRouteModel whose command dials that route's
 * phone.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Shared.Connect.ApiCore;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using System.Linq;
using Shared.Business.Storage;
using Newtonsoft.Json;
using Shared.Core.Interface;
using static Shared.Core.Utilities.Utils;

namespace Shared.Business.Components.FixedRoute
{
	public class FixedRouteViewModel : SearchWaitListViewViewModel<FixedRouteModel>
	{
		public override async void OnCreateView()
		{
			SetWaiting();
			await GetFixedRoutes();
		}

		protected override async Task RefreshRequest()
		{
			await GetFixedRoutes();
		}

		private async Task GetFixedRoutes()
		{
			if (!IsNetConnected())
			{
				SetNotNetwork();
				return;
			}

			FixedRouteRequest request = new FixedRouteRequest
			{
				CompanyId = SessionStore.ActiveBooked.Company.CompanyKey,
				LandmarkId = SessionStore.ActiveBooked.GetLandmark().LandmarkId,
				RouteId = SessionStore.ActiveBooked.Route.RouteId,
			};

			// IsError treats a null List as a failure, so OnComplete can use response.List without
			// checking it again.
			await new GetFixedRouteController()
				  .OnSubscribe(request)
				  .IsError(response => response.List == null)
				  .OnError((i, response) => SetError(Strings.SNoSearchResult))
				  .OnFinish(RefreshComplete)
				  .OnComplete(response =>
				  {
					  // Sorting on lowercased names ignores case, so "alpha" comes before "Bravo".
					  ObservableCollection<FixedRouteModel> list = response.List.Select(c => new FixedRouteModel(c)).OrderBy(model => model.RouteName.ToLower()).ToObservableCollection();
					  SetSuccess(list);
				  });
		}
	}

	public class FixedRouteModel : ITextSearched
	{
		public DelegateCommand CallingCommand { get; set; }
		public string RouteName { get; set; }
		public string VehiclePlate { get; set; }
		public string StartDepartureTime { get; set; }
		public string ReturnDepartureTime { get; set; }
		public string Phone { get; set; }
		/// <summary>
		/// Phone, plate and route name are lowercased and joined with spaces, e.g. "0901", "AB-12",
		/// "Route 1" give "0901 ab-12 route 1".
		/// </summary>
		public string TextSearched => Phone.ToLower() + " " + VehiclePlate.ToLower() + " " + RouteName.ToLower();

		public FixedRouteModel(FixedRouteParser model)
		{
			// Only the route name is trimmed; the other fields are kept as received.
			RouteName = model.RouteName.Trim();
			VehiclePlate = model.VehiclePlate;
			StartDepartureTime = model.StartDepartureTime;
			ReturnDepartureTime = model.ReturnDepartureTime;
			Phone = model.Phone;
			CallingCommand = new DelegateCommand(OnCalling, 500);
		}

		private void OnCalling()
		{
			CallPhone(Phone);
		}
	}
}
