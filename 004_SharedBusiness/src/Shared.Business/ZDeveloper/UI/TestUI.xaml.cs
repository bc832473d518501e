/*
 * Builds a developer test page that lists labelled actions, each opening a screen, popup or dialog
 * filled with sample data so it can be checked by eye. The constructor fills the list with label
 * and action pairs, and a tap handler runs the action of the tapped row. Some entries write sample
 * values straight into SessionStore.ActiveBooked and SessionStore.Current, so those changes stay
 * in the shared session after the test screen closes. Two helpers build nested searchable menus
 * for the booking and rating screens. Both take their data from CreateActiveBookedStore, which
 * builds a standalone store that is not attached to the session.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Components;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Home.Rating;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.ViewCar.TripInfoView;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Register;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.RalreRio.Rating;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.PartnerComponents.LsJalvoVan.Rating;
using Shared.Business.Popups;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TestUi : ContentPage
	{
		public TestUi()
		{
			InitializeComponent();
			// Each row is a Tuple whose Item1 is the label shown in the list and whose Item2 is
			// the action run by the ItemTapped handler below. Async lambdas here become async void
			// Actions, so the tap handler returns at their first await and does not wait for them.
			SfListViewName.ItemsSource = new List<Tuple<string, Action>>
			{
				new Tuple<string, Action>("Đăng ký tài khoản", () =>
					{
						// Opens the full sign-up flow with an empty phone number, so the phone
						// field starts blank.
						PageMap.Next( new SignUpFullOption(new RegisterParam
						{
							Phone = ""
						})  );
					}
				),
				new Tuple<string, Action>("Bổ sung thông tin tài khoản", () =>
					{
						// The callback only shows a toast, so a test run can confirm that the page
						// reports success without changing anything else.
						PageMap.Next(new AddAccountInfoPage(() =>
						{
							Toast.Show("Bổ sung thông tin tài khoản thành công");
						}));
					}
				),
				new Tuple<string, Action>("Kiểm tra giao diện dialog", () =>
					{
						Navigation.PushAsync(new ZDialogUnitTest());
					}
				),
				new Tuple<string, Action>("Hiện thị font xamarin", () =>
					{
						Navigation.PushAsync(new FontSizeView());
					}
				),
				new Tuple<string, Action>("Giao diện NoResult", () =>
					{
						// TestSubView wraps a single view in a page with the given title, so the
						// view can be seen without its usual parent screen.
						Navigation.PushAsync(new TestSubView(new NoResult(),"Không có kết quả"));
					}
				),
				new Tuple<string, Action>("Giao diện ErrorView", async () =>
					{
						var error = new ErrorView()
						{
							Command = new Command(o =>
							{
								Toast.Show("Vào đây không");
							})
						};
						
						// The page is pushed first and the description is changed three seconds
						// later. This shows whether ErrorView updates its text while it is already
						// on screen.
						await Navigation.PushAsync(new TestSubView(error,"Giao diện lỗi"));
						await Task.Delay(3000);
						error.Description = "Lỗi rồi";
					}
				),
				new Tuple<string, Action>("Giao diện WaitLayout", async () =>
					{
						await Navigation.PushAsync(new WaitLayoutPage());
					}
				),
				new Tuple<string, Action>("Kiểm tra các Widget", async () =>
					{
						await Navigation.PushAsync(new TestWidgetPage());
					}
				),
				new Tuple<string, Action>("Sửa ghi chú", () =>
					{
						// Accept and Cancel both call PageMap.Back, so the edit page closes on
						// either path. Accept also shows a toast with the text that was entered.
						PageMap.ShowEditNotePage(new EditNotePageParams
						{
							Title = Strings.RatingContentNote,
							Text = "Nhập nội dung",
							TextHolder = Strings.DialogRateContentNote,
							Accept = text =>
							{
								Toast.Show("Nội dung nhập: " + text);
								PageMap.Back();
							},
							Cancel = PageMap.Back
						});
					}
				),
				new Tuple<string, Action>("Kiểm tra bản đồ", async () =>
					{
						await Navigation.PushAsync(new ZMapPage());
					}
				),
				new Tuple<string, Action>("Popup cảm ơn sau khi kết thúc cuốc", async () =>
					{
						PageMap.NavigationNextPage.ShowThankPopup(null);
					}
				),
				new Tuple<string, Action>("Popup danh sách hotline", () =>
					{
						PageMap.ShowCallPopup(null);
					}
				),
				new Tuple<string, Action>("Popup Thông tin xe", async () =>
					{
						// Company may be null when the session has no companies, and CompanyId
						// below then falls back to 0.
						var company = SessionStore.Current.Companies.FirstOrDefault();
						var activeBooked = SessionStore.ActiveBooked;
						// The sample other user is set only when ActiveBooked has none, so an
						// existing OtherUser is kept.
						activeBooked.OtherUser ??= new User
						{
							Name = "fake username",
							Phone = "0987654321"
						};
						
						// These assignments replace the vehicle, promotion and address data of the
						// live session booking rather than a copy, so other screens that read
						// ActiveBooked will see the sample values.
						SessionStore.ActiveBooked.VehicleInfo = new Models.VehicleInfo
						{
							VehicleNo = "99A9-999.99",
							VehicleColor = "Đỏ",
							VehicleName = "Toyota",
							TotalMoney = 100000,
							Distance = 1315,
							PercentSale = 10,
							MoneySale = 10_000,
							Price = 90000,
							IsEstimatePrice = true
						};
						SessionStore.ActiveBooked.PromotionStore = new PromotionStore
						{
							PercentSale = 10,
							MoneySale = 10_000,
						};

						SessionStore.ActiveBooked.SrcAddress = new Models.BaAddress
						{
							Lat = 1,
							Lng = 1,
							FormattedAddress = "1 Đường Mẫu, Khu Đô Thị Mẫu 0",
						};

						SessionStore.ActiveBooked.DstAddress = new Models.BaAddress
						{
							Lat = 10,
							Lng = 10,
							FormattedAddress = "1 Đường Mẫu, Khu Đô Thị Mẫu 1",
						};

						SessionStore.ActiveBooked.DstAddress2 = new Models.BaAddress
						{
							Lat = 10,
							Lng = 10,
							FormattedAddress = "1 Đường Mẫu, Khu Đô Thị Mẫu 2",
						};
						
						SessionStore.ActiveBooked.Route.RouteOption.NotifyContent = "Giá cước sẽ tính theo đồng hồ.";
						
						// TripInfoPage gets its own ScheduleOrder with driver and vehicle data,
						// while the trip addresses and prices set above reach it only through the
						// session.
						PageMap.Next(new TripInfoPage(new ScheduleOrder
						{
							DriverInfo = new Models.DriverInfo
							{
								CompanyId = company?.Id ?? 0,
								Name = "Tài Xế Thử",
								Rating = 4.75f,
								Phone = "0987654321",
								DriverCode = "driver01",
								VehicleColor = "Đỏ",
								VehicleName = "Toyota"
							},
							VehicleInfo = new Models.VehicleInfo
							{
								VehicleNo = "99A9-999.99",
								VehicleColor = "Đỏ",
								VehicleName = "Toyota",
							},
							Comment = "comment test "
						}));
					}
				),
				new Tuple<string, Action>("Hiện thị ảnh", () =>
					{
						PageMap.Next(new ImageViewerPage("https://media.example/Media/Uploads/icon_chon_xe/icon_xe-03.png"));
					}
				),
				new Tuple<string, Action>("Gán xe điều theo chỉ định", () =>
					{
						// Companies are collected from every region, regions without a company are
						// dropped, and repeats are removed using Company's own equality. A company
						// shared by two regions therefore shows up once only if its two references
						// compare equal.
						RadioListPopup.Show(new RadioListParams<Company>
						{
							Title = "Chọn công ty",
							DataSource = SessionStore.Current.Regions.Select(pair => pair.Value.Company)
								.Where(company => company != null)
								.Distinct()
								.Select(company => new RadioListItem<Company>
								{
									Model = company,
									Name = company.Name,
									Key = company.CompanyKey
								}).ToObservableCollection(),
							ItemClick = item =>
							{
								// The chosen company is passed as the model of the tapped radio
								// item.
								Navigation.PushAsync(new VehicleOnlinePage(item.Model));
							}
						});
					}
				),
				new Tuple<string, Action>("Giao diện đặt hộ", () =>
					{
						// The callback formats a toast from ActiveBooked.OtherUser, so the popup
						// has to set OtherUser before it invokes the callback.
						LfPopupPage.ShowAsync(new BookCarForOtherUserPopup(() =>
						{
							var user = SessionStore.ActiveBooked;
							Toast.Show(string.Format(Strings.BookOtherUserInitBookComment,user.OtherUser.Name,user.OtherUser.Phone,"Test đặt hộ"));
							//clear thông tin khách đặt sau khi đặt tài

							
							Task.Delay(1000).ContinueWith(task =>
							{
								// giả lập chuẩn bị khởi tạo đơn hàng thì sẽ reset lại OtherUser về mặc định
								SessionStore.ActiveBooked.ResetOtherUser();
							});
						}));
					}
				),
				new Tuple<string, Action>("Kiểm tra hiện thị hình ảnh", () =>
					{
						Navigation.PushAsync(new ZCacheImage(""));
					}
				),
				new Tuple<string, Action>("SmsOtpPopup", () =>
					{
						// The SMS validation page is opened with default parameters, with no phone
						// or other values set.
						PageMap.Next(new ValidateSmsV2Page(new ValidateSmsParam{}));
					}
				),
				new Tuple<string, Action>("Test popup", async () =>
					{
						// Open popups are dismissed before the time check, so even a tap that is
						// blocked below closes them.
						await LfPopupPage.DismissAll();

						// Throttles the dialog using the stored time in seconds. If the last
						// recorded time was 1000 and now is 1008, the difference is 8, which is at
						// most 10, so only a toast appears. At 1011 the difference is 11, so the
						// dialog opens and 1011 is saved.
						if (DateTimeExtender.CurrentSeconds(DateTime.Now) - SessionStore.Current.TimeShowDialog <= 10)
						{
							Toast.Show("chỉ show lại popup sau 10s");
							return;
						}
						// The time is saved before the dialog is shown, so a second tap made while
						// the dialog is open is also blocked.
						SessionStore.Current.TimeShowDialog = DateTimeExtender.CurrentSeconds(DateTime.Now);

						// SetCloseWhenBackgroundIsClicked(false) means the dialog can only be
						// closed with its accept button.
						await UnitDialog.Get().SetMessage("test mesage")
							.SetAcceptAction(popup =>
							{
								
								Toast.Show("callback");
							})
							.SetCloseWhenBackgroundIsClicked(false)
							.SetAcceptLabel(Strings.BtnOk).Show();
					}
				),
				new Tuple<string, Action>("Giao diện quét mã QR", () =>
					{
						Navigation.PushAsync(new QrScannerPage(new QrScannerParam
						{
							Serial = "9999000000000000"
						}));
					}
				),
				new Tuple<string, Action>("Giao diện đặt xe", () =>
					{
						Navigation.PushAsync(CreateViewCarMenu());
					}
				),
				new Tuple<string, Action>("Giao diện Rating", () =>
					{
						Navigation.PushAsync(CreateRatingMenu());
					}
				),
				new Tuple<string, Action>("Giao diện Chọn phương thức thanh toán _ JALBETOR", async () =>
					{
						await Navigation.PushAsync(new ChoosePaymentType(new ChoosePaymentTypeViewModelParam
						{
							CallBack = item =>
							{
								Toast.Show("Phương thức thanh toán được chọn: " + item.Name);
							}
						}));
					}
				),
				
			};

			// The tap handler is attached after ItemsSource is set, and it reads the tuple from
			// the tapped row to run the action.
			SfListViewName.ItemTapped += (sender, args) =>
			{
				// Rows that are not records, such as headers or footers, and rows without data are
				// ignored, so the cast below only meets tuple rows.
				if (args.ItemData == null || args.ItemType != Syncfusion.ListView.XForms.ItemType.Record) return;
				var tuple = (Tuple<string, Action>)args.ItemData;
				// Item2 is checked for null, so a row without an action does nothing when tapped.
				tuple.Item2?.Invoke();
			};
		}

		/// <summary>
		/// Returns a searchable list page. Each entry's Tapped builds its own screen, and
		/// IsAutoBack is false, so the menu stays in the stack after navigation.
		/// </summary>
		private ZListPage CreateViewCarMenu()
		{
			return new ZListPage().LoadHasSearch(new ZListPageParam
			{
				Title = "Danh sách giao diện đặt cuốc",
				DataSource = new List<ZListModel<object>>
				{
					new ZListModel<object>
					{
						Title = "Lý do hủy cuốc",
						Description = "Hiện thị danh sách lý do hủy cuốc",
						Tapped = _ =>
						{
							// A new sample store is created on each tap, so changes made by one
							// TripCancelPage are not carried into the next.
							var store = CreateActiveBookedStore();
							PageMap.Next(new TripCancelPage(new TripCancelPageParam
							{
								ActiveBooked = store
							}));
						},
						IsAutoBack = false
					},
				}
			});
		}

		private ZListPage CreateRatingMenu()
		{
			// A single sample store is created when the menu is built and is shared by every
			// rating entry. Anything one rating view changes on it is still there when another
			// entry is opened from the same menu.
			var activeBooked = CreateActiveBookedStore();
			
			return new ZListPage().LoadHasSearch(new ZListPageParam
			{
				Title = "Các giao diện màn hình đánh giá",
				DataSource = new List<ZListModel<object>>
				{
					new ZListModel<object>
					{
						Title = "Giao diện mặc định",
						Description = "Giao diện hiện thị cho tất cả các hãng",
						Tapped = _ =>
						{
							// ZIncludeViewInPage puts a rating view inside a titled page so it can
							// be pushed on its own. All five entries pass the same RatingParam
							// shape and differ only in the view type.
							Navigation.PushAsync(new ZIncludeViewInPage("Màn hình đánh giá mặc định", new RatingFragment(new RatingParam
							{
								ActiveBooked = activeBooked
							})));
						},
						IsAutoBack = false
					},
					new ZListModel<object>
					{
						Title = "Giao diện JALBETOR",
						Description = "Giao diện hiện thị cho JALBETOR",
						Tapped = _ =>
						{
							Navigation.PushAsync(new ZIncludeViewInPage("Màn hình đánh giá mặc định", new RatingMainGrid(new RatingParam
							{
								ActiveBooked = activeBooked
							})));
						},
						IsAutoBack = false
					},
					new ZListModel<object>
					{
						Title = "Giao diện DORMEVO",
						Description = "Giao diện hiện thị cho DORMEVO",
						Tapped = _ =>
						{
							Navigation.PushAsync(new ZIncludeViewInPage("Màn hình đánh giá mặc định", new RatingMainGridG7(new RatingParam
							{
								ActiveBooked = activeBooked
							})));
						},
						IsAutoBack = false
					},
					new ZListModel<object>
					{
						Title = "Giao diện JalvoVan",
						Description = "Giao diện hiện thị cho JalvoVan",
						Tapped = _ =>
						{
							Navigation.PushAsync(new ZIncludeViewInPage("Đánh giá chuyến đi", new RatingFragmentJalvoVan(new RatingParam
							{
								ActiveBooked = activeBooked
							})));
						},
						IsAutoBack = false
					},
					new ZListModel<object>
					{
						Title = "Giao diện Rating v10302024",
						Description = "Giao diện hiện thị rating mới",
						Tapped = _ =>
						{
							Navigation.PushAsync(new ZIncludeViewInPage("Màn hình đánh giá mặc định", new RatingMainGridG7V5(new RatingParam
							{
								ActiveBooked = activeBooked
							})));
						},
						IsAutoBack = false
					}
				}
			});
		}

		/// <summary>
		/// Public and static, so other developer pages can reuse it. It returns a new store each
		/// time and does not read or write SessionStore.
		/// </summary>
		public static ActiveBookedStore CreateActiveBookedStore()
		{
			// The payment method is stored as the number 8 next to a display name, and the caught
			// time is the moment of the call, so it changes on every build.
			var store = new ActiveBookedStore
			{
				DriverInfo = new Models.DriverInfo
				{
					Name = "0900000001",
					VehicleName = "4 chỗ cao cấp",
					Rating = 4.5f,
					Phone = "0900000002"
				},
				VehicleInfo = new Models.VehicleInfo
				{
					VehicleNo = "99A9-999.99",
					VehicleColor = "Đỏ",
					VehicleName = "Toyota",
					TotalMoney = 100000,
					Distance = 1315,
					PercentSale = 10,
					MoneySale = 10_000,
					Price = 90000,
					IsEstimatePrice = true
				},
				BookCode = "987654321",
				OrderTrip = new OrderTrip
				{
					PaymentMethod = 8,
					PaymentMethodName = "Thẻ KH DORMEVO",
				},
				CaughtTime = DateTimeOffset.Now,
				SrcAddress = new Models.BaAddress
				{
					Lat = 1,
					Lng = 1,
					FormattedAddress = "10 Đường Mẫu, Quận Mẫu, Hà Nội ",
				},
				DstAddress = new Models.BaAddress
				{
					Lat = 1,
					Lng = 1,
					FormattedAddress = "Lô 1 Đường Thử,Quận Thử, Hà Nội",
				}
			};
			// The distance is set through UpdateDistance after construction, not in the
			// initializer, and the store returned carries that value.
			store.UpdateDistance(1000);
			return store;
		}
	}
}
