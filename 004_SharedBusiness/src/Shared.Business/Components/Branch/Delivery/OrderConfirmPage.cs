namespace Shared.Business.Components.Branch.Delivery
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Business.Base;
    using Business.Config;
    using Business.Components.Branch.DeliveryMulti;
    using Business.Components.Home.Confirm;
    using Business.Components.Home.Main;
    using Business.Components.Search;
    using Business.Languages;
    using Business.Models;
    using Business.Popups;
    using Business.Storage;
    using Business.Storage.Bo;
    using Business.Storage.Constant;
    using Business.Storage.Dao;
    using Business.Utilities;
    using Connect.ApiCore;
    using Connect.Constant;
    using Connect.Controller.OrderTrip;
    using Core.Constant;
    using Core.Dependency;
    using Core.Dialog;
    using Core.Extender;
    using Core.Log;
    using Core.Model;
    using Core.MVVM;
    using Core.Resources;
    using Core.Utilities;
    using Core.Widget;
    using Syncfusion.DataSource.Extensions;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public class OrderConfirmPageViewModel : BaseViewModel
    {
        public ConfirmFragmentParam Param { get; set; }

        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        //state
        public ConfirmOrderProperty Property { get; set; }

        private bool _isAccepted;

        public DelegateCommand AcceptCommand { get; set; }

        public DelegateCommand OpenContactCommand { get; set; }

        public IconTextViewModel AddCardButton { get; set; }

        private CheckPriceAndSaleOffCodeResponseV5 _responseV5;

        private OrderDataSyncResponseV2 _orderDataSyncResponseV2;

        private readonly OrderConfig _orderConfig;

        private ScheduleOrder _scheduleOrder;

        private OrderTrip _oldOrderTrip;

        public OrderConfirmPageViewModel()
        {
            Property = new ConfirmOrderProperty();
            AcceptCommand = new DelegateCommand(AcceptBookNowExecute, 500);
            OpenContactCommand = new DelegateCommand(OpenContactExecute, 500);
            AddCardButton = new IconTextViewModel(AddToCardExecute)
            {
                Text = Strings.BtnAddCard,
                IconText = "\uF217"
            };
            _orderConfig = ConfigParam.GetOrderTripConfig();
        }

        public void UpdateParam(ConfirmFragmentParam param)
        {
            Param = param ?? new ConfirmFragmentParam();
            ActiveBooked.ResetBookingTaxiOfGoods();
            _scheduleOrder = Param.OldScheduleOrder;
            _oldOrderTrip = _scheduleOrder?.OrderTrip;
            AddCardButton.IsVisible = Param.AddToCard != null;
        }

        public override void OnCreateView()
        {
            Property.SrcAddress = new OrderAddressViewModel(ShowViewSFromAddress) {PlaceHolder = Strings.DeliveryFromAddressHolder};
            Property.DstAddress = new OrderAddressViewModel(ShowViewSToAddress) {PlaceHolder = Strings.DeliveryToAddressHolder};
            if (IsEdit())
            {
                AddCardButton.Text = Strings.BtnUpdate;
                AddCardButton.IconText = "\uF07A";
            }
            if (_scheduleOrder is null)
            {
                Property.SrcAddress.Update(ActiveBooked.SrcAddress);
                Property.DstAddress.Update(ActiveBooked.DstAddress);
            }
            else
            {
                Property.SrcAddress.Update(_scheduleOrder.SrcAddress);
                Property.DstAddress.Update(_scheduleOrder.DstAddress);
            }
            Property.RecvFullName = new JEntryRequireViewModel(_orderConfig.IsName, delay: 500)
            {
                Text = _oldOrderTrip?.RecvFullName
            }.SetTextChangeExecuteRequire();
            Property.RecvPhone = new JEntryRequireViewModel(_orderConfig.IsPhone, delay: 500)
            {
                Text = _oldOrderTrip?.RecvPhone,
                Keyboard = Keyboard.Telephone,
                MaxLength = Utils.iOS ? 15 : 11,
            }.SetTextChangeExecuteRequire();
            Property.ApartmentNumber = new LabelViewModel(delay: 500)
            {
                IsVisible = _orderConfig.IsBuild,
                Text = _oldOrderTrip?.ApartmentNumber
            };
            Property.DriverNote = _oldOrderTrip?.DriverNote;
            Property.GoodsNote = _oldOrderTrip?.GoodsNote;
            Property.GoodsType = new SelectedViewModel<ShipGoodsTypeItemV2>
            {
                PopupTitle = Strings.ConfirmOrderRecvGoodsTypeHolder,
                AfterSelectedAction = item => CheckPriceAndSaleOffCodeWaiting()
            };
            Property.GoodsType.InitList(new ObservableCollection<RadioListItem<ShipGoodsTypeItemV2>>
            {
                new RadioListItem<ShipGoodsTypeItemV2>
                {
                    Name = Strings.ConfirmOrderRecvGoodsTypeHolder
                }
            });
            Property.GoodsWeight = new LabelViewModel<double>(ShowSelectWeight, delay: 500)
            {
                Text = _oldOrderTrip?.WeightValue ?? _orderConfig.Weight,
            };
            Property.DebtMoney = new LabelViewModel<double>(() =>
            {
                if (!_orderConfig.IsSenderInputCod)
                {
                    RadioListItem<ShipPaymentTypeItemV2> paymentMethod = Property.PaymentMethod.GetOrSetActive();
                    if (paymentMethod?.Model.GroupType == PaymentGroupTypeEnum.Cod)
                    {
                        Toast.Show(Strings.DeliveryPaymentMethodNotCod, ToastDuration.Long);
                        return;
                    }
                }
                EntryMoneyPopup.Show(new EntryMoneyParam
                {
                    Title = Strings.ConfirmOrderRecvTempMoneyFee,
                    PlaceHolder = Strings.ConfirmOrderRecvTempMoneyFeeInput,
                    Value = Property.DebtMoney.Text,
                    Accept = s =>
                    {
                        if (s == Property.DebtMoney.Text) return;
                        UpdateDebtMoney(s);
                    }
                });
            }, delay: 500)
            {
                Text = _oldOrderTrip?.DebtMoney ?? 0
            };
            Property.GoodsPrice = new LabelViewModel<double>(() =>
            {
                EntryMoneyPopup.Show(new EntryMoneyParam
                {
                    Title = Strings.ConfirmOrderRecvGoodsMoney,
                    PlaceHolder = Strings.ConfirmOrderRecvGoodsMoneyInput,
                    Value = Property.GoodsPrice.Text,
                    BeforeDismiss = s => Property.GoodsPrice.Text = s
                });
            }, delay: 500)
            {
                Text = _oldOrderTrip?.GoodsPrice ?? 0,
                IsVisible = _orderConfig.IsGoodsPrice
            };

            IOrderedEnumerable<VehicleType> vehicles = ActiveBooked.GetVehiclesInRoute()
                .OrderByDescending(type => type.IsActive);
            Property.ServiceType = new SelectedViewModel<OrderVehicleType>
            {
                PopupTitle = Strings.ConfirmOrderRecvServiceType,
                AfterSelectedAction = item => CheckPriceAndSaleOffCodeWaiting()
            };
            Property.ServiceType.InitList(vehicles.Select(type => new RadioListItem<OrderVehicleType>
            {
                Key = type.VehicleId,
                Name = type.GetLangNameByDescription(),
                Model = new OrderVehicleType().MappingByParent(type)
            }).ToObservableCollection(), _oldOrderTrip?.ServiceId ?? 0);

            Property.OrderPromotionPrice = new OrderPromotionViewModel(TappedPromotion);

            Property.PaymentMethod = new SelectedViewModel<ShipPaymentTypeItemV2>(() =>
            {
                RadioListItem<ShipPaymentTypeItemV2> oldActive = Property.PaymentMethod.GetOrSetActive();
                RadioListPopup.Show(new RadioListParams<ShipPaymentTypeItemV2>
                {
                    Title = Property.PaymentMethod.PopupTitle,
                    DataSource = Property.PaymentMethod.DataSource,
                    ItemClick = async item =>
                    {
                        if (item.Key == oldActive.Key) return;

                        if (!_orderConfig.IsSenderInputCod
                            && Property.DebtMoney.Text > 0
                            && item.Model.GroupType == PaymentGroupTypeEnum.Cod)
                        {
                            await PairDialog.Get()
                                .SetMessage(Strings.DeliveryPaymentMethodClearCod)
                                .SetAcceptAction(popup =>
                                {
                                    Property.PaymentMethod.Text = item.Name;
                                    Property.PaymentMethod.SecondText = item.Value;
                                    UpdateDebtMoney();
                                })
                                .Show();
                        }
                        else
                        {
                            Property.PaymentMethod.Text = item.Name;
                            Property.PaymentMethod.SecondText = item.Value;
                        }
                    }
                });
            })
            {
                PopupTitle = Strings.ConfirmOrderRecvPaymentMethod,
                IsVisible = false
            };

            Property.TotalAmount = new LabelLabelViewModel<string, double>(ShowPriceDetail)
            {
                Title = string.Format(Strings.DistanceAb, 0),
                Text = 0
            };

#if DEBUG
            if (_scheduleOrder is null)
            {
                Property.RecvFullName.Text = "Lê Thị Hoa";
                Property.RecvPhone.Text = "0900000001";
                Property.ApartmentNumber = new LabelViewModel(delay: 500)
                {
                    Text = "101 - Sample Tower"
                };
                Property.GoodsWeight.Text = 3;
            }
#endif

            GetOrderDataSync(response =>
            {
                _orderDataSyncResponseV2 = response;

                OrderStore.Current.GoodsTypes = response.GoodsTypes;
                OrderStore.Current.PaymentTypes = response.PaymentTypes;

                Property.GoodsType
                    .InitList(response.GoodsTypes?.Select(item => new RadioListItem<ShipGoodsTypeItemV2>
                    {
                        Key = item.Id,
                        Name = item.GoodsType,
                        Model = item
                    }).ToObservableCollection(), _oldOrderTrip?.GoodsTypeId ?? 0);

                Property.PaymentMethod.IsVisible = response.PaymentTypes != null && response.PaymentTypes.Count != 0;
                if (Property.PaymentMethod.IsVisible)
                {
                    Property.PaymentMethod
                        .InitList(response.PaymentTypes?.Select(item =>
                            new RadioListItem<ShipPaymentTypeItemV2>
                            {
                                Key = item.Id,
                                Name = item.PaymentType,
                                Model = item
                            }).ToObservableCollection(), _oldOrderTrip?.PaymentMethod ?? 0);
                }

                CheckPriceAndSaleOffCode();
            });
        }

        private void UpdateDebtMoney(double s = 0)
        {
            Property.DebtMoney.Text = s;
            UpdateTotalAmount();
            CheckPriceAndSaleOffCodeWaiting();
        }

        private bool IsEdit()
        {
            return !string.IsNullOrWhiteSpace(_scheduleOrder?.BookId)
                   && Param.DataActionType == DataActionType.Edit;
        }

        private void ShowPriceDetail()
        {
            var items = new List<OrderPriceDetailItem>();
            var serviceType = Property.ServiceType.GetActive();
            if (serviceType != null)
            {
                items.Add(new OrderPriceDetailItem
                {
                    Name = serviceType.Name,
                    Value = serviceType.Value.ParseMoney()
                });
            }
            items.Add(new OrderPriceDetailItem
            {
                Name = Strings.ConfirmOrderRecvTempMoney,
                Value = Property.DebtMoney.Text
            });
            items.Add(new OrderPriceDetailItem
            {
                Name = Strings.ConfirmOrderRecvTempMoneyFee,
                Value = GetMoneyTempFee()
            });
            items.Add(new OrderPriceDetailItem
            {
                Name = Strings.ConfirmOrderPromotion,
                Value = Property.OrderPromotionPrice.PromotionStore?.MoneySale ?? 0,
                IsMinus = true,
                TextColor = Color.Orange
            });
            LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
            {
                DataSource = items,
                FixPrice = Property.TotalAmount.Text
            }));
        }

        private void UpdateTotalAmount()
        {
            UpdateTotalDistance();
            RadioListItem<OrderVehicleType> serviceType = Property.ServiceType.GetActive();
            double amount = GetMoneyTempFee() + Utils.ParseMoney(serviceType?.Value);
            int saleCodeValue = Property.OrderPromotionPrice.PromotionStore?.MoneySale ?? 0;
            amount -= saleCodeValue;
            if (amount < 0)
            {
                amount = 0;
            }

            double total = amount + Property.DebtMoney.Text;
            Property.TotalAmount.Text = total;
        }

        private void UpdateTotalDistance()
        {
            if (_responseV5 != null)
            {
                Property.TotalAmount.Title = BookingUtils.FormatDistance(_responseV5.Distance);
            }
        }

        private int GetMoneyTempFee()
        {
            return Property.ServiceType.GetActive()?.Model?.VehicleWithPriceV3?.DebtFee ?? 0;
        }

        private void TappedPromotion()
        {
            void AcceptCallback(PromotionCallbackParam param)
            {
                Logger.Debug("Khuyến mãi =>>", param);
                CheckPriceAndSaleOffCode(new CheckPriceAndSaleOffCodeArgs
                {
                    PromotionType = param.Type,
                    PromotionCode = param.Code,
                    IsWaiting = true,
                    OnError = async args =>
                    {
                        await PairDialog.Get()
                            .SetMessage(Strings.CanNotGetPromotionMoney)
                            .SetAcceptAction(popup =>
                            {
                                args.IsWaiting = true;
                                CheckPriceAndSaleOffCode(args);
                            })
                            .Show();
                    },
                    OnComplete = CheckPromotions
                });
            }

            PageMap.Next(new PromotionPage(new PromotionPageParam
            {
                AcceptCallback = AcceptCallback,
                CancelCallback = AcceptCallback,
                CurrentCode = Property.OrderPromotionPrice.PromotionStore?.Code
            }));
        }

        private void UpdatePromotion(CheckPriceAndSaleOffCodeResponseV5 response, int vehicleId)
        {
            VehicleWithPriceV3 childPrice = response.ChildPrices?.Find(c => c.CarType == vehicleId);
            if (childPrice is null || string.IsNullOrWhiteSpace(childPrice.SuggestSaleCode))
            {
                return;
            }
            Property.OrderPromotionPrice.PromotionStore = new PromotionStore(childPrice);
            Property.OrderPromotionPrice.Text = Property.OrderPromotionPrice.PromotionStore.GetPromotionValueViewByOrder();
            UpdateTotalAmount();
        }

        private void UpdateServiceType(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            if (response.ChildPrices is null || response.ChildPrices.Count == 0)
            {
                return;
            }
            foreach (RadioListItem<OrderVehicleType> service in Property.ServiceType.DataSource)
            {
                VehicleWithPriceV3 childPrice = response.ChildPrices?.Find(item => item.CarType == service?.Key);
                if (childPrice is null) continue;
                service.Value = Utils.FormatMoney(childPrice.DriverPrice);
                service.Model.VehicleWithPriceV3 = childPrice;
            }
            
            RadioListItem<OrderVehicleType> serviceType = Property.ServiceType.GetActive();
            if (serviceType is null) return;
            Property.ServiceType.SetActive(serviceType);
            UpdateTotalAmount();
        }

        private void ShowViewSFromAddress()
        {
            PageMap.ShowSearchAddressPage(new SearchAddressPageParams
            {
                CurrentAddress = Property.SrcAddress.BaAddress,
                Source = SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    Property.SrcAddress.Update(address);
                    if (_responseV5 != null)
                    {
                        _responseV5.Distance = 0;
                    }
                    CheckPriceAndSaleOffCodeWaiting();
                }
            });
        }

        private void ShowViewSToAddress()
        {
            PageMap.ShowSearchAddressPage(new SearchAddressPageParams
            {
                CurrentAddress = Property.DstAddress.BaAddress,
                DefaultAddress = Property.SrcAddress.BaAddress,
                Source = SourceSearch.To,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    Property.DstAddress.Update(address);
                    if (_responseV5 != null)
                    {
                        _responseV5.Distance = 0;
                    }
                    CheckPriceAndSaleOffCodeWaiting();
                }
            });
        }

        private void AcceptBookNowExecute()
        {
            ConfirmScheduleOrder(order =>
            {
                PageMap.Next(new OrderDetailPage(new OrderDetailPageParam
                {
                    Title = Strings.MyShoppingCardConfirmTitle,
                    ScheduleOrder = order,
                    IsAccept = true,
                    UpdateStateAction = (orderStatus, scheduleOrder) =>
                    {
                        if (orderStatus == OrderStatus.ReceiveOrder)
                        {
                            Param.BookNow?.Invoke(scheduleOrder);
                        }
                    }
                }));
            });
        }

        private void AddToCardExecute()
        {
            ConfirmScheduleOrder(order =>
            {
                if (IsEdit())
                {
                    Toast.Show(ScheduleOrderDao.Update(order) ? Strings.EditOrderSuccess : Strings.EditOrderFail, ToastDuration.Long);
                    Param.AddToCard?.Invoke(DataActionType.Edit, order);
                    return;
                }
                Toast.Show(ScheduleOrderDao.Insert(order) ? Strings.AddToCardSuccess : Strings.AddToCardFail, ToastDuration.Long);
                Param.AddToCard?.Invoke(DataActionType.Add, order);
            });
        }

        private async void OpenContactExecute()
        {
            try
            {
                PermissionStatus permission = await Permissions.CheckStatusAsync<Permissions.ContactsRead>();
                if (permission == PermissionStatus.Granted)
                {
                    PickContactAsync();
                    return;
                }
                permission = await Permissions.RequestAsync<Permissions.ContactsRead>();
                if (permission == PermissionStatus.Granted)
                {
                    PickContactAsync();
                    return;
                }
                await UnitDialog.Get()
                    .SetAcceptLabel(Strings.Settings)
                    .SetMessage(Strings.ContactListReadRequest)
                    .SetAcceptAction(p => NativeHelperService.Current.OpenAppSetting(""))
                    .Show();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private async void PickContactAsync()
        {
            try
            {
                var contact = await Contacts.PickContactAsync();
                if (contact == null)
                    return;

                var phone = contact.Phones?.FirstOrDefault()?.PhoneNumber;
                Property.RecvPhone.Text = phone;

                if (string.IsNullOrWhiteSpace(Property.RecvFullName.Text))
                {
                    Property.RecvFullName.Text = UiUtils.GetContactDisplayName(contact);
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
        
        private async void ConfirmScheduleOrder(Action<ScheduleOrder> action)
        {
            if (!IsValidate())
            {
                return;
            }
            RadioListItem<OrderVehicleType> serviceType = Property.ServiceType.GetActive();
            double poTemp = Utils.ParseMoney(serviceType?.Value);
            if (serviceType is null ||  poTemp <= 0)
            {
                await UnitDialog.Get()
                    .SetMessage(Strings.BookCarNotFare)
                    .SetAcceptLabel(Strings.BtnRetry)
                    .SetAcceptAction(p => CheckPriceAndSaleOffCodeWaiting())
                    .Show();
                return;
            }
            RadioListItem<ShipGoodsTypeItemV2> goodsType = Property.GoodsType.GetOrSetActive();
            RadioListItem<ShipPaymentTypeItemV2> paymentMethod = Property.PaymentMethod.GetOrSetActive();
            double po = Property.DebtMoney.Text;
            var order = new ScheduleOrder
            {
                UserId = SessionStore.User.Phone,
                SrcAddress = Property.SrcAddress.BaAddress,
                DstAddress = Property.DstAddress.BaAddress,
                Comment = Property.DriverNote,
                PriceMax = (int) Property.TotalAmount.Text,
                PromotionStore = Property.OrderPromotionPrice.PromotionStore,
                PriceMin = _responseV5.Price < 0 ? 0 : _responseV5.Price,
                Distance = _responseV5.Distance,
                VehicleId = serviceType.Key,
                CompanyId = ActiveBooked.Company.CompanyKey,
                RouteId = ActiveBooked.Route?.RouteId ?? 0,
                LandmarkId = ActiveBooked.ActiveRegion?.LandmarkId ?? 0,
                Polyline = _responseV5.Polyline,
                Polyline2 = _responseV5.OtherPolyline,
                ChildPrices = _responseV5.ChildPrices
            };
            var orderTrip = new OrderTrip
            {
                RecvFullName = Property.RecvFullName.Text?.Trim(),
                RecvPhone = Property.RecvPhone.Text?.Trim(),
                GoodsTypeId = goodsType?.Key ?? 0,
                GoodsTypeName = goodsType?.Name ?? string.Empty,
                WeightId = 0,
                WeightName = Strings.Formats(Strings.KgFormat, Property.GoodsWeight.Text),
                WeightValue = Property.GoodsWeight.Text,
                GoodsNote = Property.GoodsNote,
                DriverNote = Property.DriverNote,
                ApartmentNumber = Property.ApartmentNumber.Text,
                DebtMoney = (int)po,
                DebtMoneyFee = GetMoneyTempFee(),
                GoodsPrice = (int) Property.GoodsPrice.Text,
                ServiceId = serviceType.Key,
                ServiceName = serviceType.Name,
                ServiceFee = (int) poTemp,
                PaymentMethod = paymentMethod?.Key ?? 0,
                PaymentMethodName = paymentMethod?.Name,
                PaymentGroupType = paymentMethod?.Model?.GroupType ?? PaymentGroupTypeEnum.CashMoney,
                OrderOption = string.Empty,
                OrderTypeByTrip = OrderTypeByTrip.Schedule
            };
            if (_scheduleOrder != null)
            {
                order.BookId = !string.IsNullOrWhiteSpace(_scheduleOrder.BookId)
                    ? _scheduleOrder.BookId
                    : Guid.NewGuid().ToString();
                order.Id = _scheduleOrder.Id;
                order.CreateDate = _scheduleOrder.CreateDate;
                order.UpdateDate = _scheduleOrder.UpdateDate;
                orderTrip.BookIdRealm = _scheduleOrder.Id;
                orderTrip.Id = _oldOrderTrip.Id;
                orderTrip.CreateDate = _oldOrderTrip.CreateDate;
                orderTrip.UpdateDate = _oldOrderTrip.UpdateDate;
            }
            else
            {
                order.BookId = Guid.NewGuid().ToString();
            }
            order.OrderTrip = orderTrip;
            order.VehicleInfo = null;
            order.State = BookedStep.Start;
            action.Invoke(order);
        }

        private bool IsValidate()
        {
            if (!BookingUtils.IsValidAccount())
            {
                return false;
            }
            if (!Property.SrcAddress.BaAddress.IsAvailable())
            {
                Toast.Show(Strings.BookAddressFromEmpty, ToastDuration.Long);
                return false;
            }
            if (_orderConfig.IsName && string.IsNullOrWhiteSpace(Property.RecvFullName.Text))
            {
                Toast.Show(Strings.DeliveryValidFullName, ToastDuration.Long);
                return false;
            }
            if (_orderConfig.IsPhone || !string.IsNullOrWhiteSpace(Property.RecvPhone.Text))
            {
                if (!PhoneNumberUtils.IsVnPhoneNumber(Property.RecvPhone.Text))
                {
                    Toast.Show(Strings.DeliveryValidPhone, ToastDuration.Long);
                    return false;
                }
            }
            if (!Property.DstAddress.BaAddress.IsAvailable())
            {
                Toast.Show(Strings.BookAddressToEmpty, ToastDuration.Long);
                return false;
            }
            if (MapUtils.IsBetweenLatLng(
                (double)Property.SrcAddress.BaAddress.Lat,
                (double)Property.SrcAddress.BaAddress.Lng,
                (double)Property.DstAddress.BaAddress.Lat,
                (double)Property.DstAddress.BaAddress.Lng))
            {
                if (ActiveBooked.DstAddress2?.IsEmpty() ?? false)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint, ToastDuration.Long);
                    return false;
                }
                Toast.Show(Strings.ErrorSameRoute, ToastDuration.Long);
                return false;
            }
            if (Property.GoodsWeight.Text <= 0)
            {
                Toast.Show(Strings.DeliveryValidWeight, ToastDuration.Long);
                return false;
            }
            return true;
        }

        public override void OnAppearView()
        {
            _isAccepted = false;
        }

        public override void OnDisappearView()
        {
            if (!_isAccepted)
            {
                ActiveBooked.ResetBookingTaxiOfGoods();
            }
        }

        #region Api

        private void CheckPriceAndSaleOffCodeWaiting()
        {
            CheckPriceAndSaleOffCode(new CheckPriceAndSaleOffCodeArgs
            {
                IsWaiting = true,
                PromotionCode = Property.OrderPromotionPrice.PromotionStore?.Code
            });
        }

        private async void CheckPriceAndSaleOffCode(CheckPriceAndSaleOffCodeArgs args = null)
        {
            args ??= new CheckPriceAndSaleOffCodeArgs();
            RadioListItem<ShipGoodsTypeItemV2> goodsType = Property.GoodsType.GetActive();
            int vehicleType = Property.ServiceType.GetActive()?.Key ?? 0;
            User user = SessionStore.User;
            var request = new CheckPriceAndSaleOffCodeRequestV5
            {
                CompanyId = _scheduleOrder?.CompanyId ?? ActiveBooked.Company?.CompanyKey ?? 0,
                SaleCode = args.PromotionCode,
                UserName = user.Phone,
                Password = user.Password,
                CarTypeId = vehicleType,
                RouterId = _scheduleOrder?.RouteId ?? ActiveBooked.Route?.RouteId ?? 0,
                FromCoordinate = new LatLngFloat5Dot(Property.SrcAddress.BaAddress.Lat, Property.SrcAddress.BaAddress.Lng),
                ToCoordinate = new LatLngFloat5Dot(Property.DstAddress.BaAddress.Lat, Property.DstAddress.BaAddress.Lng),
                DistanceBefore = _responseV5?.Distance ?? ActiveBooked.DistanceAb,
                PromoteUseType = args.PromotionType,
                HighlightAddressId = 0,
                GoodsId = goodsType?.Key ?? 0,
                WeightId = 0,
                DebtMoney = Property.DebtMoney.Text,
                Weight = Property.GoodsWeight.Text,
                ServiceIds = Property.ServiceType.DataSource?.Select(item => item.Key).ToList(),
            };
            args.VehicleTypeId = vehicleType;

            await new CheckPriceAndSaleOffCodeV5Controller()
                .IsWaiting(args.IsWaiting)
                .OnSubscribe(request)
                .OnError(async (i, v4) =>
                {
                    await WaitCircle.Dismiss();
                    if (args.OnError != null)
                    {
                        args.OnError?.Invoke(args);
                        return;
                    }
                    CheckPriceAndSaleOffCodeError(args);
                })
                .OnComplete(async v4 =>
                {
                    await WaitCircle.Dismiss();
                    if (v4 is null)
                    {
                        CheckPriceAndSaleOffCodeError(args);
                        return;
                    }
                    if (v4.SaleCodeStatus == PromotionStatus.MustLogin)
                    {
                        BookingUtils.RequireRegister();
                        return;
                    }
                    if (args.OnComplete != null)
                    {
                        args.OnComplete?.Invoke(v4, args);
                        return;
                    }
                    CheckPriceAndSaleOffCodeComplete(v4, args);
                });
        }

        private async void CheckPriceAndSaleOffCodeError(CheckPriceAndSaleOffCodeArgs args)
        {
            await PairDialog.Get()
                .SetMessage(Strings.DeliveryCheckPriceFail)
                .SetCancelAction(popup => PageMap.Back())
                .SetAcceptAction(popup =>
                {
                    args.IsWaiting = true;
                    CheckPriceAndSaleOffCode(args);
                }).Show();
        }

        private async void CheckPriceAndSaleOffCodeComplete(CheckPriceAndSaleOffCodeResponseV5 response, CheckPriceAndSaleOffCodeArgs args)
        {
            _responseV5 = response;
            UpdateEstimatePrice(response, args.VehicleTypeId);
            if (response.SaleCodeStatus != PromotionStatus.Success)
            {
                await UnitDialog.Get()
                    .SetMessage(response.Message.GetServerString())
                    .Show();
            }
        }

        private void UpdateEstimatePrice(CheckPriceAndSaleOffCodeResponseV5 response, int vehicleId)
        {
            UpdatePromotion(response, vehicleId);
            UpdateServiceType(response);
        }

        private async void CheckPromotions(CheckPriceAndSaleOffCodeResponseV5 response, CheckPriceAndSaleOffCodeArgs args)
        {
            if (response.SaleCodeStatus == PromotionStatus.Success)
            {
                _responseV5 = response;
                UpdateEstimatePrice(response, args.VehicleTypeId);
                PageMap.Back();
            }
            else
            {
                await UnitDialog.Get()
                    .SetMessage((string.IsNullOrEmpty(response.Message) ? Strings.CanNotGetPromotionMoney : response.Message).GetServerString())
                    .Show();
            }
        }

        private class CheckPriceAndSaleOffCodeArgs
        {
            public PromotionActionType PromotionType { get; set; }

            public string PromotionCode { get; set; } = string.Empty;

            public bool IsWaiting { get; set; }

            public Action<CheckPriceAndSaleOffCodeArgs> OnError { get; set; }

            public Action<CheckPriceAndSaleOffCodeResponseV5, CheckPriceAndSaleOffCodeArgs> OnComplete { get; set; }

            public int VehicleTypeId { get; set; }
        }

        private async void GetOrderDataSync(Action<OrderDataSyncResponseV2> onComplete)
        {
            await WaitCircle.Show();
            await new OrderDataSyncV2Controller()
                .IsWaiting(true)
                .IsError(response => response?.Data?.GoodsTypes == null || response.Data.GoodsTypes.Count == 0
                                                                   || response.Data.WeightTypes == null || response.Data.WeightTypes.Count == 0)
                .OnSubscribe(new OrderDataSyncRequestV2
                {
                    CompanyId = _scheduleOrder?.CompanyId ?? ActiveBooked.Company?.CompanyKey ?? 0
                })
                .OnError(async (i, response) =>
                {
                    await WaitCircle.Dismiss();
                    await PairDialog.Get()
                        .SetMessage(Strings.DeliverySyncFail)
                        .SetCancelAction(popup => PageMap.Back())
                        .SetAcceptAction(popup => GetOrderDataSync(onComplete))
                        .Show();
                })
                .OnComplete(onComplete);
        }
        #endregion

        private void ShowSelectWeight()
        {
            var serverWeight = _orderDataSyncResponseV2;
            var min = serverWeight?.WeightTypes.Min(v2 => v2.MinWeight) ?? 0;
            var max = serverWeight?.WeightTypes.Max(v2 => v2.MaxWeight) ?? 0;

            var netUnit = Strings.Kg;

            EntryNumberPopup.Show(new EntryNumberParam
            {
                Title = Strings.ConfirmOrderRecvWeightHolder,
                PlaceHolder = Strings.ConfirmOrderRecvWeightHolder,
                Value = Property.GoodsWeight.Text,
                Unit = netUnit,
                Icon = "\uF5CD",
                MinValue = min,
                MaxValue = max,
                Accept = s =>
                {
                    if (s == Property.GoodsWeight.Text) return;
                    Property.GoodsWeight.Text = s;
                    CheckPriceAndSaleOffCodeWaiting();
                },
                DataSource = new ObservableCollection<EntryNumberItem>
                {
                    new EntryNumberItem
                    {
                        Name = string.Format(Strings.NumberMinMaxAlert, min, netUnit, max, netUnit)
                    }
                }
            });
        }
    }
}
