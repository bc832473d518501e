/*
 * Fills the order detail popup of a delivery trip. The caller passes an OrderDetailParam through
 * UpdateParam before OnCreateView runs. OnCreateView copies addresses, receiver, goods, fees,
 * promotion, payment and total from the booked trip into OrderDetailProperty, and shows optional
 * rows only when they have text. ShareCommand sends a one-line order summary through the platform
 * share sheet. TimeDuration describes the timed status row at the top.
 */
using System;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Shared.Business.Components.Home.Main;

using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace Shared.Business.Components.Branch.Delivery
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderDriverInfoDetailPage : LfPopupPage
	{
	}

	/// <summary>
	/// View model of the popup. It reads the booked trip from the param and exposes the display
	/// values through Property.
	/// </summary>
	public class OrderDriverInfoDetailViewModel : ViewModel
	{
		/// <summary>
		/// Set only by UpdateParam. OnCreateView and the shortcuts below read it without a null
		/// check, so UpdateParam must run first.
		/// </summary>
		private OrderDetailParam _param;

		/// <summary>
		/// Shortcuts into the param. Each access reads the current param's booked trip and its
		/// order trip.
		/// </summary>
		private ActiveBookedStore ActiveBooked => _param.BookedHistory;
		private OrderTrip OrderTrip => ActiveBooked.OrderTrip;
		public OrderDetailProperty Property { get; set; }
		public DelegateCommand ShareCommand { get; set; }


		public OrderDriverInfoDetailViewModel()
		{
			// The four optional rows start hidden. OnCreateView turns each one on only when it has
			// data.
			Property = new OrderDetailProperty()
			{
				ShippingMark = new LabelViewModel { IsVisible = false },
				TimeDuration = new LabelLabelViewModel { IsVisible = false },
				DriverNote = new LabelViewModel { IsVisible = false },
				GoodsNote = new LabelViewModel { IsVisible = false }
			};
			ShareCommand = new DelegateCommand(ShareExecute);
		}

		public void UpdateParam(OrderDetailParam param)
		{
			// A null param is replaced by an empty one, so _param itself is never null after this
			// call.
			_param = param ?? new OrderDetailParam();
		}

		public override void OnCreateView()
		{
			// Without TimeDuration the row stays hidden, as the constructor left it.
			if (_param.TimeDuration != null)
			{
				Property.TimeDuration.Title = _param.TimeDuration.Title;
				// A time on today's date shows only hour and minute, e.g. 14:05. Any other day
				// adds day, month and year after the time.
				if (_param.TimeDuration.DateTime.Date == DateTime.Now.Date)
				{
					Property.TimeDuration.Text = _param.TimeDuration.DateTime.ToString("HH:mm");
				}
				else
				{
					Property.TimeDuration.Text = _param.TimeDuration.DateTime.ToString("HH:mm dd/MM/yyyy");
				}
				Property.StateDuration = _param.TimeDuration.Status;
				Property.TimeDuration.IsVisible = true;
			}

			if (!string.IsNullOrWhiteSpace(OrderTrip.ShippingMark))
			{
				Property.ShippingMark.Text = OrderTrip.ShippingMark;
				Property.ShippingMark.IsVisible = true;
			}
			// The destination starts as the formatted address. When an apartment number exists, it
			// is prefixed to the address, e.g. "A12, " followed by the address.
			Property.SrcAddress = ActiveBooked.SrcAddress.FormattedAddress;
			Property.DstAddress = ActiveBooked.DstAddress.FormattedAddress;
			if (!string.IsNullOrWhiteSpace(OrderTrip.ApartmentNumber))
			{
				Property.DstAddress = OrderTrip.ApartmentNumber + ", " + ActiveBooked.DstAddress.FormattedAddress;
			}
			Property.RecvFullName = OrderTrip.RecvFullName;
			Property.RecvPhone = OrderTrip.RecvPhone;
			Property.GoodsType = OrderTrip.GoodsTypeName;
			Property.GoodsWeight = OrderTrip.WeightName;

			if (!string.IsNullOrWhiteSpace(ActiveBooked.Comment))
			{
				Property.DriverNote.Text = ActiveBooked.Comment;
				Property.DriverNote.IsVisible = true;
			}
			if (!string.IsNullOrWhiteSpace(OrderTrip.GoodsNote))
			{
				Property.GoodsNote.Text = OrderTrip.GoodsNote;
				Property.GoodsNote.IsVisible = true;
			}
			// Amounts are cast to double so that a single FormatMoney formatter renders each of
			// them.
			Property.TempMoney = ((double)OrderTrip.DebtMoney).FormatMoney();
			Property.GoodsPrice = ((double)OrderTrip.GoodsPrice).FormatMoney();
			Property.ServiceType = new LabelLabelViewModel
			{
				Title = OrderTrip.ServiceName,
				Text = ((double)OrderTrip.ServiceFee).FormatMoney()
			};

			// Without a promotion store, the promotion shows a formatted zero instead of being
			// left empty.
			Property.OrderPromotionPrice = ActiveBooked.PromotionStore?.GetPromotionValueViewByOrder() ??
			                               0d.FormatMoney();
			// The payment row is hidden when the method name is blank. The method name is passed
			// through GetLang before display.
			Property.PaymentMethod = new LabelLabelViewModel
			{
				Title = OrderTrip.PaymentMethodName.GetLang(),
				IsVisible = !string.IsNullOrWhiteSpace(OrderTrip.PaymentMethodName)
			};
			// Text stays unset for a zero or negative sender payment, so the row then shows only
			// the method name.
			if (OrderTrip.SenderPayment > 0)
			{
				Property.PaymentMethod.Text = ((double)OrderTrip.SenderPayment).FormatMoney();
			}
			// Tapping the total opens the price breakdown of this trip. The title is the distance,
			// taken from the vehicle info when present and otherwise from the booked trip's
			// DistanceAb.
			Property.TotalAmount = new LabelLabelViewModel(() =>
				{
					OrderUtils.ShowPriceDetail(OrderTrip);
				})
			{
				Title = (ActiveBooked.VehicleInfo?.Distance ?? ActiveBooked.DistanceAb).FormatDistance(),
				Text = ((double)OrderUtils.GetTotalMoney(OrderTrip, ActiveBooked.PromotionStore)).FormatMoney()
			};
		}

		private async void ShareExecute()
		{
			// Nothing is shared when there is no order trip.
			if (OrderTrip == null)
			{
				return;
			}

			// A slash-separated summary: code, receiver name, phone, total, goods type and weight.
			// The total uses the same calculation as the total row.
			var content =
				$"{Strings.OrderCode}: {OrderTrip.ShippingMark}/{OrderTrip.RecvFullName}/{OrderTrip.RecvPhone}/{((double)OrderUtils.GetTotalMoney(OrderTrip, ActiveBooked.PromotionStore)).FormatMoney()}/{OrderTrip.GoodsTypeName}/{OrderTrip.WeightName}";

			// The same text goes into both the title and the body of the share request.
			await Share.RequestAsync(new ShareTextRequest
			{
				Title = content,
				Text = content,
			});
		}
	}

	/// <summary>
	/// Input of the popup: an optional timed status and the booked trip whose order is shown.
	/// </summary>
	public class OrderDetailParam
	{
		public TimeDuration TimeDuration { get; set; }
		public ActiveBookedStore BookedHistory { get; set; }
	}

	/// <summary>
	/// Bindable values shown by the popup. Each setter raises a change notification only when the
	/// value really changes, through SetProperty.
	/// </summary>
	public class OrderDetailProperty : BindableBase
	{
		private string _apartmentNumber;
		private string _recvFullName;
		private string _recvPhone;
		private LabelViewModel _driverNote;
		private LabelViewModel _goodsNote;
		private string _goodsType;
		private string _goodsWeight;
		private string _tempMoney;
		private string _goodsPrice;
		private LabelLabelViewModel _serviceType;
		private string _orderPromotionPrice;
		private LabelLabelViewModel _paymentMethod;
		private LabelLabelViewModel _totalAmount;
		private LabelLabelViewModel _timeDuration;
		private string _orderCode;
		private string _dstAddress;
		private string _srcAddress;
		private string _stateDuration;
		private LabelViewModel _shippingMark;

		public LabelLabelViewModel TimeDuration
		{
			get => _timeDuration;
			set => SetProperty(ref _timeDuration, value);
		}

		public string StateDuration
		{
			get => _stateDuration;
			set => SetProperty(ref _stateDuration, value);
		}
		
		public string RecvFullName
		{
			get => _recvFullName;
			set => SetProperty(ref _recvFullName, value);
		}

		public string RecvPhone
		{
			get => _recvPhone;
			set => SetProperty(ref _recvPhone, value);
		}

		public string ApartmentNumber
		{
			get => _apartmentNumber;
			set => SetProperty(ref _apartmentNumber, value);
		}

		public LabelViewModel DriverNote
		{
			get => _driverNote;
			set => SetProperty(ref _driverNote, value);
		}

		public LabelViewModel GoodsNote
		{
			get => _goodsNote;
			set => SetProperty(ref _goodsNote, value);
		}

		public string GoodsType
		{
			get => _goodsType;
			set => SetProperty(ref _goodsType, value);
		}

		public string GoodsWeight
		{
			get => _goodsWeight;
			set => SetProperty(ref _goodsWeight, value);
		}

		public string TempMoney
		{
			get => _tempMoney;
			set => SetProperty(ref _tempMoney, value);
		}

		public string GoodsPrice
		{
			get => _goodsPrice;
			set => SetProperty(ref _goodsPrice, value);
		}

		public LabelLabelViewModel ServiceType
		{
			get => _serviceType;
			set => SetProperty(ref _serviceType, value);
		}

		public string OrderPromotionPrice
		{
			get => _orderPromotionPrice;
			set => SetProperty(ref _orderPromotionPrice, value);
		}

		public LabelLabelViewModel PaymentMethod
		{
			get => _paymentMethod;
			set => SetProperty(ref _paymentMethod, value);
		}

		public LabelLabelViewModel TotalAmount
		{
			get => _totalAmount;
			set => SetProperty(ref _totalAmount, value);
		}

		public string OrderCode
		{
			get => _orderCode;
			set => SetProperty(ref _orderCode, value);
		}

		public string DstAddress
		{
			get => _dstAddress;
			set => SetProperty(ref _dstAddress, value);
		}

		public string SrcAddress
		{
			get => _srcAddress;
			set => SetProperty(ref _srcAddress, value);
		}

		public LabelViewModel ShippingMark
		{
			get => _shippingMark;
			set => SetProperty(ref _shippingMark, value);
		}
	}
	
	/// <summary>
	/// Title, time and status text of the timed row. OnCreateView compares the time's date with
	/// today's to choose the format.
	/// </summary>
	public class TimeDuration
	{
		public string Title { get; set; }
		public DateTime DateTime { get; set; }
		public string Status { get; set; }
	}
}
