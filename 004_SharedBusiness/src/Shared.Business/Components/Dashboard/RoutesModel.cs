/*
 * Wraps a Route as a selectable image item for the dashboard and fills its display fields from the
 * model through chained Init methods, each of which returns the same instance. InitSource picks
 * the icon in order: a valid image link, then an icon name found in Images.MapRouteIcon, and
 * otherwise the default icon tinted with the primary color.
 */
using System;

using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Storage.Bo;
using Xamarin.Forms;
using System.Linq;

namespace Shared.Business.Components.Dashboard
{
	public class RoutesModel : ImageViewModel<Route>
	{
		public string RouteName { get; set; }
		public ImageSource Banner { get; set; }
		public string LoadingBanner { get; set; }

		public RoutesModel(Route route) : base(null, 500L)
		{
			Model = route;
		}

		public RoutesModel InitRouteName()
		{
			var value = Model.RouteName;
			RouteName = value.Trim().CapitalizeFirstChar();

			return this;
		}

		public RoutesModel InitActiveRoute(int activeRouteId)
		{
			IsSelected = activeRouteId == Model.RouteId;
			// Routes that are not selected are dimmed to half opacity; for example, active id 3
			// against RouteId 5 gives 0.5.
			Opacity = IsSelected ? 1.0 : 0.5;

			return this;
		}

		public RoutesModel InitSource()
		{
			if (Utils.IsValidImagePath(Model.RouteOption.ImageLink))
			{
				Source = Model.RouteOption.ImageLink;
				TintColor = Color.Transparent;
			}
			else
			{
				var icon = Model.RouteOption.IconName;
				if (!string.IsNullOrWhiteSpace(icon))
				{
					var result = Images.MapRouteIcon.FirstOrDefault(s => s == Model.RouteOption.IconName);
					if (!string.IsNullOrWhiteSpace(result))
					{
						Source = Model.RouteOption.IconName;
						TintColor = Color.Transparent;
					}
					else
					{
						Source = Images.IcRouteDefault;
						TintColor = Colors.Primary;
					}
				}
				else
				{
					Source = Images.IcRouteDefault;
					TintColor = Colors.Primary;
				}
			}

			return this;
		}

		public RoutesModel InitBanner()
		{
			// Only LoadingBanner depends on RouteType; when no ImageBanner is set, Banner falls
			// back to the taxi banner whatever the type.
			LoadingBanner = Model.RouteType == RouteType.Airport ? Images.IcRouteAirportBanner : Images.IcRouteTaxiBanner;

			Banner = !string.IsNullOrWhiteSpace(Model.RouteOption?.ImageBanner)
				? Model.RouteOption.ImageBanner
				: Images.IcRouteTaxiBanner;

			return this;
		}
	}
}
