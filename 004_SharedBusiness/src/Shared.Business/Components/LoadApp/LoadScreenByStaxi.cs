/*
 * Provides the default load-screen steps that subclasses override: moving straight to the next
 * page, reading the stored version record, and filling the active booking's source address from
 * the last known location.
 */
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Xamarin.Essentials;

namespace Shared.Business.Components.LoadApp
{
	public class LoadScreenByStaxi
	{
		protected LoadScreenViewModel _viewModel;

		public LoadScreenByStaxi(LoadScreenViewModel viewModel)
		{
			_viewModel = viewModel;
		}

		public virtual void ShowNextPage(User user)
		{
			_viewModel.ShowNextPage();
		}

		public virtual bool IsEnableGateWay => true;

		/// <summary>
		/// On the first launch of a new build, all stored version records are deleted and an empty
		/// one is returned; otherwise it returns the last stored record, or a new one when none
		/// exists.
		/// </summary>
		public virtual VersionData GetVersionData()
		{
			if (VersionTracking.IsFirstLaunchForCurrentBuild)
			{
				VersionDataDao.DeleteAll();
				return new VersionData();
			}

			return VersionDataDao.GetLastOrDefault() ?? new VersionData();
		}

		public virtual async Task UpdateSrcAddress()
		{
			var tripCacheModel = SessionStore.ActiveBooked;

			// Location permission is checked only when IsOrigin() is true; otherwise no location
			// is read.
			var isLocationPermission = SessionStore.IsOrigin();
			if (isLocationPermission)
			{
				isLocationPermission = await PermissionUtils.IsLocationPermission();
			}

			if (isLocationPermission)
			{
				var mFusedLocationService = await Geolocation.GetLastKnownLocationAsync();
				// A null location leaves the previous SessionStore.LastLocation in place.
				if (mFusedLocationService != null)
				{
					SessionStore.LastLocation = mFusedLocationService;
				}
			}

			if (SessionStore.IsOrigin())
			{
				tripCacheModel.SrcAddress = new BaAddress(SharedCache.LastLocation);
			}
			else
			{
				//web trip
				tripCacheModel.InitSrcAddress(SessionStore.LastLocation);
			}
		}
	}
}
