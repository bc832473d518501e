/*
 * Prepares the app's load screen for one build and may register the stored user with the server
 * before moving on. GetVersionData keeps the base rule for resetting on a new build, then forces
 * three fields of the record to int.MaxValue. When the user carries the BackupFromZalmerex state
 * flag and is not yet registered, ShowNextPage sends a login-on-sign request built from the user
 * and the device. On success, RegisterComplete copies the request and response into the stored
 * user before showing the next page. UpdateSrcAddress repeats the base logic but guards the
 * location read.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;
using Shared.Core.Binary;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;

namespace Shared.Business.Components.LoadApp
{
	public class LoadScreenByG7 : LoadScreenByStaxi
	{
		public LoadScreenByG7(LoadScreenViewModel viewModel) : base(viewModel)
		{
		}

		public override bool IsEnableGateWay => true;

		public override VersionData GetVersionData()
		{
			VersionData version;
			if (VersionTracking.IsFirstLaunchForCurrentBuild)
			{
				VersionDataDao.DeleteAll();
				version = new VersionData();
			}
			else
			{
				version = VersionDataDao.GetLastOrDefault() ?? new VersionData();
			}

			// These fields are set on every path, so a fresh record and one read from storage both
			// leave with int.MaxValue here.
			version.HighLight = int.MaxValue;
			version.Price = int.MaxValue;
			version.FeedbackType = int.MaxValue;
			return version;
		}

		public override async void ShowNextPage(User user)
		{
			// Registration runs only when both conditions hold: the state bitmask has the
			// BackupFromZalmerex flag and IsRegister() is false; otherwise the view model moves on
			// directly.
			if (BitUtils.IsFlag(UserState.BackupFromZalmerex, user.State) &&
				!user.IsRegister())
			{
				await _viewModel.ShowWaiting();
				// The generated key is sent as Password and later saved on the user in
				// RegisterComplete, so the stored password matches what the server received.
				var key = Shared.Core.Utilities.Utils.CreateKeys(20, 30);
				SharedCache.RegisterUuid = user.Uuid;
				// Item2 of the device-key tuple is sent as Imei, and NetworkOperatorName is sent
				// empty.
				var v5Request = new CustLoginOnSignRequest()
				{
                    Language = (short)LanguageCultureUtils.LanguageNumber,
                    Phone = user.Phone,
					Name = user.Name,
					Email = user.Email,
					Uuid = user.Uuid,
					Model = DeviceInfo.Model,
					Manufacture = DeviceInfo.Manufacturer,
					VersionRelease = DeviceInfo.VersionString,
					NetworkOperatorName = "",
					Device = DeviceInfo.Name,
					Imei = NativeHelperService.Current.GetDeviceKey().Item2,
					CountryCode = "84",
					Reference = user.RefIdTemp,
					Password = key
				};
				await new CustLoginOnSignController()
					.OnSubscribe(v5Request)
					.OnError(async (code, response) =>
					{
						// Open popups are closed first, and the failure dialog cannot be closed by
						// tapping outside it, which leaves restart, stop, or the title action that
						// opens the developer page.
						await LfPopupPage.DismissAll();
						PairDialog
							.Get()
							.SetCloseWhenBackgroundIsClicked(false)
							.SetTitle(Strings.Alert)
							.SetTitleAction(popup => { PageMap.ToDeveloper(); })
							.SetMessage(Strings.SyncDataFailByZalmerex)
							.SetAcceptLabel(Strings.BtnRestart)
							.SetAcceptAction(popup => { UiUtils.RestartApp(); })
							.SetCancelLabel(Strings.BtnFinish)
							.SetCancelAction(popup => { NativeHelperService.StopApp(); })
							.ShowAsync();
					})
					.OnComplete(response =>
					{
						RegisterComplete(v5Request, response);
					})
                    ;
			}
			else
			{
				_viewModel.ShowNextPage();
			}
		}

		/// <summary>
		/// Reuses the session's user and creates one only when none exists, then fills it from the
		/// response (mobile, referral id, refer-code fields) and the request (name, email, uuid,
		/// reference, password). Create time and lift-ban time are both set to the current
		/// milliseconds, and the user is saved through UserDao before the session is updated and
		/// the next page shown.
		/// </summary>
		private void RegisterComplete(CustLoginOnSignRequest v5Request, CustLoginOnSignResponse response)
		{
			var user = SessionStore.User ?? new User();
			user.Phone = response.Mobile;
			user.Name = v5Request.Name;
			user.Email = v5Request.Email;
			user.MyRefId = response.RefId;
			user.RefIdTemp = v5Request.Reference;
			user.Gender = v5Request.Gender;
			user.DateOfBirth = v5Request.DateOfBirth;
			user.IsActive = true;
			user.CreateTime = DateTime.Now.CurrentMillis();
			user.Uuid = v5Request.Uuid;
            user.IsCheckRule = true;
            user.LiftBanTime = DateTime.Now.CurrentMillis();
            //server
            user.ReferUser = response.ReferUser;
            user.ReferCode = response.ReferCode;
            user.ReferCodeStatus = response.ReferCodeStatus;
            user.Password = v5Request.Password;
			UserDao.Update(user);
			SessionStore.User = user;
			_viewModel.ShowNextPage();
		}

		public override async Task UpdateSrcAddress()
		{
			var tripCacheModel = SessionStore.ActiveBooked;

			var isLocationPermission = SessionStore.IsOrigin();
			if (isLocationPermission)
			{
				isLocationPermission = await PermissionUtils.IsLocationPermission();
			}

			if (isLocationPermission)
			{
				// An exception while reading the last known location is only logged, so the source
				// address below is still initialised.
				try
				{
					var mFusedLocationService = await Geolocation.GetLastKnownLocationAsync();
					if (mFusedLocationService != null)
					{
						SessionStore.LastLocation = mFusedLocationService;
					}
				}
				catch (Exception e)
				{
					Logger.Debug(
						$"FuseLocationService GetLocationAsync Exception = {e}"
					);
				}
			}

			if (SessionStore.IsOrigin())
			{
				// The origin case builds the address from SharedCache.LastLocation, while the
				// other case uses SessionStore.LastLocation, which the step above may have just
				// refreshed.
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
