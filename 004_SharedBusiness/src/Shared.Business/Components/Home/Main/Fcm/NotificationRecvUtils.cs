/*
 * Handles incoming push notifications by reading an integer kind from the "type" data key and
 * routing on it. Start subscribes the handler; removing it first means repeated calls leave one
 * subscription. For background notifications, Load first lets the two ref-code kinds navigate
 * without a payload. Any other kind needs a "datas" JSON payload, deserialized to DataOptionModel.
 * On the main thread, that model goes either to tap handlers (opening pages or a dialog) or to
 * foreground handlers (updating the stored scheduled booking).
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Promotion;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace Shared.Business.Components.Home.Main.Fcm
{
	public static class NotificationRecvUtils
	{
		public static void Start()
		{
			NotificationManager.Current.NotificationReceived -= NotificationReceived;
			NotificationManager.Current.NotificationReceived += NotificationReceived;
		}

		private static void NotificationReceived(object sender, EventArgs eventArgs)
		{
			// A direct cast, so event args of any other type throw InvalidCastException.
			Load((NotificationEventArgs) eventArgs);
		}

		private static DataOptionModel GetDataOptionModel(NotificationEventArgs args)
		{
			// Returns null for missing or empty data or a blank "datas" value. JSON errors from
			// deserialization reach the caller.
			if (args?.Data == null || args.Data.Count == 0) return null;

			var requestJson = args.Data.TryGet("datas");
			if (!string.IsNullOrWhiteSpace(requestJson))
			{
				return JsonConvert.DeserializeObject<DataOptionModel>(requestJson);
			}

			return null;
		}

		private static NotificationType GetNotificationType(NotificationEventArgs args)
		{
			if (args?.Data == null || args.Data.Count == 0) return NotificationType.None;

			var typeString = args.Data.TryGet("type");
			if (!string.IsNullOrWhiteSpace(typeString))
				return (NotificationType) typeString.ParseInt();
			return NotificationType.None;
		}

		public static void Load(NotificationEventArgs args, bool isLoad = false, Action<NotificationType, object> action = null)
		{
			var type = GetNotificationType(args);
			if (type == NotificationType.None)
			{
				// The optional caller callback receives None whenever there is nothing to handle.
				action?.Invoke(NotificationType.None, null);
				return;
			}
			
			if (!args.IsForeground)
			{
				if (ShowNotificationNoDatas(type, args)) return;
			}

			var model = GetDataOptionModel(args);
			if (model == null)
			{
				action?.Invoke(NotificationType.None, null);
				return;
			}

			// The handlers are queued on the main thread, so the stored args below are cleared
			// before they run.
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (!args.IsForeground)
				{
					ShowNotificationTappedNotificationBar(type, model, action, isLoad);
				}
				else
				{
					ProcessNotificationWhenForeground(type, model, action, isLoad);
				}
			});

			CoreStore.Current.NotificationEventArgs = null;
		}

		private static bool ShowNotificationNoDatas(NotificationType type, NotificationEventArgs args)
		{
			Logger.WriteFile("ShowNotificationNoDatas NotificationType:" + type);
			switch (type)
			{
				// Returns true only for these two kinds, after queueing their navigation.
				case NotificationType.RefCodeConfirm:
				{
					Xamarin.Forms.Device.BeginInvokeOnMainThread(PageMap.ShowConfirmRefPage);
					return true;
				}
				case NotificationType.RefCodeConfirmed:
				{
					Xamarin.Forms.Device.BeginInvokeOnMainThread(PageMap.NavigationNextPage.ShowAccountEditPage);
					return true;
				}
				default:
					return false;
			}
		}

		private static void ProcessNotificationWhenForeground(NotificationType type, DataOptionModel model, Action<NotificationType, object> action = null, bool isLoad = false)
		{
			Logger.Debug("NotificationRecvUtils: foreground --" + type, null);
			switch (type)
			{
				// In the foreground only these three kinds act. Success and cancel both clear the
				// stored scheduled booking.
				case NotificationType.DriverInfoBookSchedule:
				{
					UpdateDataBookScheduler(model);
					break;
				}
				case NotificationType.BookScheduleCancel:
				{
					BookSchedulerCancel();
					break;
				}
				case NotificationType.BookScheduleSuccess:
				{
					BookSchedulerCancel();
					break;
				}
			}
		}

		private static async void ShowNotificationTappedNotificationBar(NotificationType type, DataOptionModel model, Action<NotificationType, object> action = null, bool isLoad = false)
		{
			Logger.Debug("NotificationRecvUtils: background --" + type, null);
			// Runs for notifications received in the background, and kinds not listed here are
			// ignored.
			switch (type)
			{
				case NotificationType.DoneTrip:
				{
					NotifyDoneTrip(model);
					break;
				}
				case NotificationType.Notification:
				{
					ShowNotificationDetail(model);
					break;
				}
				case NotificationType.Promotion:
				{
					ShowPromotionDetail(model);
					break;
				}
				case NotificationType.News:
				{
					ShowNewsDetail(model);
					break;
				}
				case NotificationType.UpdateSenderFee:
				{
					await UnitDialog.Get().SetMessage(string.Format(Strings.SenderPaymentAlertSuccess, ((double) model.SenderPayment).FormatMoney(), model.ShippingMark)).SetAcceptLabel(Strings.HistoryOrderSeeMore).SetAcceptAction(popup =>
					{
						// When isLoad is true, the book id is stored under the UpdateSenderFee key
						// and the model is handed to the caller's action. Otherwise the order
						// driver detail opens, flagged by whether the active booking has caught a
						// car.
						if (isLoad)
						{
							ParameterStore.Set(Shared.Business.Storage.Constant.ParameterStoreKey.UpdateSenderFee, model.BookId);
							action?.Invoke(type, model);
						}
						else
						{
							OrderUtils.ShowOrderDriverInfoDetail(SessionStore.ActiveBooked.State == Shared.Business.Storage.Constant.BookedStep.CaughtCar);
						}
					}).Show();
					break;
				}
			}
		}

		// Mở activity thông báo khi đã hoàn thành chuyến xe
		private static void NotifyDoneTrip(DataOptionModel model)
		{
			var bookId = model.BookId;
			// Nothing opens when the book id is blank.
			if (string.IsNullOrWhiteSpace(bookId)) return;
			PageMap.Next(new NotificationDetailPage(bookId));
		}

		private static void ShowNotificationDetail(DataOptionModel model)
		{
			var title = model.Title;
			var link = model.LinkNotify;
			// Both the link and the title are needed before the web page opens.
			if (string.IsNullOrWhiteSpace(link) || string.IsNullOrWhiteSpace(title)) return;
			PageMap.Next(new WebViewPage(new WebViewPageParams
			{
				Title = title,
				Header = Strings.NotifyDashboard,
				IsVisibleTitle = true,
				TextIcon = "\uF0F3",
				VisibleIcon = true,
				WebUrl = link
			}));
		}

		private static void ShowNewsDetail(DataOptionModel model)
		{
			var title = model.Title;
			var link = model.LinkNotify;
			var image = model.LinkImage;
			if (string.IsNullOrWhiteSpace(link) || string.IsNullOrWhiteSpace(title)) return;
			PageMap.Next(new WebViewPage(new WebViewPageParams
			{
				Title = title,
				Header = Strings.NewsPromotionTitle,
				IsVisibleTitle = true,
				ImageSource = image,
				VisibleImage = true,
				TintColor = Color.Transparent,
				VisibleIcon = false,
				WebUrl = link
			}));
		}

		private static async void ShowPromotionDetail(DataOptionModel model)
		{
			var title = model.Title;
			var promotionCode = model.PromotionCode;
			if (string.IsNullOrWhiteSpace(promotionCode) || string.IsNullOrWhiteSpace(title)) return;
			var promotionItemViewModel = await GetListPromotionCodes(promotionCode);
			// The detail opens only when the lookup produced a view model with a non-empty Name.
			if (!string.IsNullOrEmpty(promotionItemViewModel.Name))
			{
				PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionItemViewModel)));
			}
		}

		private static void UpdateDataBookScheduler(DataOptionModel model)
		{
			// Only an existing active schedule is updated: its driver fields are replaced, it is
			// saved, put in the session and broadcast as "UpdateBookSchedule" so subscribers
			// refresh.
			var bookScheduler = BookScheduleDao.GetActive();
			if (bookScheduler == null) return;
			bookScheduler.VehiclePlate = model.VehiclePlate;
			bookScheduler.PrivateCode = model.PrivateCode;
			bookScheduler.DriverName = model.DriverName;
			bookScheduler.DriverMobile = model.DriverMobile;
			BookScheduleDao.Insert(bookScheduler);
			SessionStore.Current.BookSchedule = bookScheduler;
			MessagingCenter.Send(bookScheduler, "UpdateBookSchedule");
		}

		private static void BookSchedulerCancel()
		{
			var bookScheduler = BookScheduleDao.GetActive();
			// The session schedule is cleared in both branches. The message is sent only when a
			// stored schedule existed, and it carries the deleted object.
			if (bookScheduler == null)
			{
				SessionStore.Current.BookSchedule = null;
			}
			else
			{
				BookScheduleDao.Delete();
				SessionStore.Current.BookSchedule = null;
				MessagingCenter.Send(bookScheduler, "UpdateBookSchedule");
			}
		}

		public static async Task<PromotionItemViewModel> GetListPromotionCodes(string promotionCode)
		{
			var result = new PromotionItemViewModel();

			// Built from the active booking, so its source and destination addresses must be set.
			// A missing company gives 0.
			var request = new GetSaleOffCodeV5Request
			{
				PhoneNumber = SessionStore.User.Phone,
				Password = SessionStore.User.Password,
				CoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
				CoordinateLong = SessionStore.ActiveBooked.SrcAddress.Lng,
				ToCoordinateLat = SessionStore.ActiveBooked.DstAddress.Lat,
				ToCoordinateLong = SessionStore.ActiveBooked.DstAddress.Lng,
				Distance = SessionStore.ActiveBooked.DistanceAb,
				CompanyId = SessionStore.ActiveBooked.Company?.CompanyKey ?? 0
			};
			await new GetSaleOffCodeV5Controller().OnSubscribe(request)
				.IsError(response => { return response.Data?.PromotionList.Count == 0; })
				.OnError((i, response) => { })
				.OnComplete(response =>
				{
					// The code must match exactly; with no match, result stays the default view
					// model.
					var promotionCodeResponse = response.PromotionList.FirstOrDefault(x => x.PromotionModel != null && x.PromotionModel.Code == promotionCode);
					if (promotionCodeResponse != null)
					{
						result = new PromotionItemViewModel(promotionCodeResponse);
					}
				});

			return result;
		}

		public static string GetBookId(NotificationEventArgs args)
		{
			// Returns an empty string when there is no payload or no book id.
			return GetDataOptionModel(args)?.BookId ?? string.Empty;
		}
	}
}
