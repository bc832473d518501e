/*
 * Keeps three bindable address rows (source, first destination and an optional second destination)
 * in step with the active booking, the map markers and the address search screens. The tap handler
 * picks one of three flows: swap the two destinations, search for a first destination, or search
 * for a second one. Each search callback updates row text and icons, draws the matching end
 * marker, then runs the caller's action. Second-destination icon handling and adding a second
 * destination are gated by a config flag that is read once at construction. The three view models
 * start null, so they must be assigned before any setter here is called.
 */
using System;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.Components.Home.Book
{
	public class BookingAddressProperty : BindableBase
	{
		private AddressLayoutViewModel _srcAddressVm;
		private AddressLayoutViewModel _dstAddressVm;
		private AddressLayoutViewModel _dstAddressVm2;

		public AddressLayoutViewModel SrcAddressVm
		{
			get => _srcAddressVm;
			set => SetProperty(ref _srcAddressVm, value);
		}

		public AddressLayoutViewModel DstAddressVm
		{
			get => _dstAddressVm;
			set => SetProperty(ref _dstAddressVm, value);
		}

		public AddressLayoutViewModel DstAddressVm2
		{
			get => _dstAddressVm2;
			set => SetProperty(ref _dstAddressVm2, value);
		}

		/// <summary>
		/// Read once from the "MODULE_ADD_DST_ADDRESS" config key, defaulting to false; it stops
		/// SetDstAddressTextAndRightIcon after the text and makes AddDstAddress2 do nothing.
		/// </summary>
		public bool IsConfigDstAddress2 { get; }

		/// <summary>
		/// Protected, so only subclasses construct it; the address view model properties are still
		/// null afterwards and are dereferenced by every text setter below.
		/// </summary>
		protected BookingAddressProperty()
		{
			IsConfigDstAddress2 = ConfigParam.GetBoolean("MODULE_ADD_DST_ADDRESS", false);
		}

		public BookingAddressProperty SetToAddressText(string s)
		{
			DstAddressVm.Text = s;
			// Right-button visibility follows the session store's current destination, not the
			// text just set, so a placeholder string can still leave the button shown.
			DstAddressVm.IsVisibleRight = SessionStore.ActiveBooked.IsValidDstAddress();
			return this;
		}

		public void SetFromAddressText(string s)
		{
			SrcAddressVm.Text = s;
		}

		public BookingAddressProperty SetDstAddress2Text(string s)
		{
			DstAddressVm2.Text = s;
			DstAddressVm2.IsVisibleRight = SessionStore.ActiveBooked.IsValidDstAddress2();
			return this;
		}

		public void SetDstAddressTextAndRightIcon(string toAddress)
		{
			DstAddressVm.Text = toAddress;
			if (!IsConfigDstAddress2)
			{
				return;
			}

			// One glyph is used while the second-destination row is empty and the other once it is
			// filled; SetDstAddress2TextAndRightIcon applies the same pair.
			DstAddressVm.RightIcon = DstAddressVm2.IsEmpty() ? "\uF067" : "\uF883";
			// The button is hidden when the row is empty or still shows the "select destination"
			// label.
			DstAddressVm.IsVisibleRight = !DstAddressVm.IsEmpty() && !toAddress.Equals(Strings.BookSelectedAddressToBtn);
		}

		public void SetDstAddress2TextAndRightIcon(string toAddress)
		{
			DstAddressVm2.Text = toAddress;
			// An empty string, as ClearDstAddress2 passes, hides the second row and resets the
			// first row's marker and left icons to the single-destination look.
			DstAddressVm2.IsVisible = !DstAddressVm2.IsEmpty();
			if (DstAddressVm2.IsVisible)
			{
				DstAddressVm.Marker = Images.IcMarkerEnd1;
				DstAddressVm.RightIcon = "\uF883";
			}
			else
			{
				DstAddressVm.Marker = string.Empty;
				DstAddressVm.RightIcon = "\uF067";
				DstAddressVm.LeftIconOver = string.Empty;
				DstAddressVm.LeftIcon = "\uF3C5";
			}
		}

		/// <summary>
		/// Thay đổi điểm đến hoặc đổi chỗ 2 điểm đến cho nhau
		/// </summary>
		public void TapRightDstAddressExecute(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			// Swapping takes priority whenever a second destination exists and is not at origin.
			// Otherwise an absent or origin first destination opens its search, and a set one
			// leads on to adding a second.
			if (activeBooked.DstAddress2 != null && !activeBooked.DstAddress2.IsOrigin())
			{
				SwapAddress1ToAddress2(manager, activeBooked, action);
				return;
			}

			if (activeBooked.DstAddress == null || activeBooked.DstAddress.IsOrigin())
			{
				ShowSearchDstAddress(manager, activeBooked, action);
			}
			else
			{
				AddDstAddress2(manager, activeBooked, action);
			}
		}

		/// <summary>
		/// Thêm điềm đến 2
		/// </summary>
		public void AddDstAddress2(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			if (!IsConfigDstAddress2)
			{
				return;
			}

			// When IsBetweenLatLng holds for the source and first destination, a toast replaces
			// the search; its text depends on whether the stored second destination is empty.
			if (MapUtils.IsBetweenLatLng(activeBooked.SrcAddress.Lat, activeBooked.SrcAddress.Lng, activeBooked.DstAddress.Lat, activeBooked.DstAddress.Lng))
			{
				if (activeBooked.DstAddress2?.IsEmpty() == true)
				{
					Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
				}
				else
				{
					Toast.Show(Strings.ErrorSameRoute);
				}

				return;
			}

			ShowSearchDstAddress2(manager, activeBooked, action);
		}

		/// <summary>
		/// Đổi chỗ 2 điểm đến cho nhau
		/// </summary>
		public void SwapAddress1ToAddress2(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			(activeBooked.DstAddress, activeBooked.DstAddress2) = (activeBooked.DstAddress2, activeBooked.DstAddress);
			// The first marker is drawn with DstAddressVm.Marker, which the second-row update just
			// set, so these two UI calls must run before the markers are redrawn.
			SetDstAddressTextAndRightIcon(activeBooked.DstAddress.GetDisplayAddress());
			SetDstAddress2TextAndRightIcon(activeBooked.DstAddress2.GetDisplayAddress());
			manager.DrawEndMarker(activeBooked.DstAddress, activeBooked.DstAddress.Name, DstAddressVm.Marker);
			manager.DrawEndMarker2(activeBooked.DstAddress2, activeBooked.DstAddress2.Name);

			action?.Invoke();
		}

		/// <summary>
		/// Xóa địa chỉ đến 2
		/// </summary>
		public void RemoveDstAddress2Execute(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			// The store is reset first, which also empties the first row's marker, so the redrawn
			// first end marker uses the single-destination marker before the camera recentres on
			// the source.
			ClearDstAddress2(activeBooked);
			manager.ResetDstAddress2();
			manager.DrawEndMarker(activeBooked.DstAddress, activeBooked.DstAddress.Name, DstAddressVm.Marker);
			manager.MoveCenterCamera(activeBooked.SrcAddress);
			action?.Invoke();
		}

		public void ClearDstAddress2(ActiveBookedStore activeBooked)
		{
			activeBooked.ResetDstAddress2();
			SetDstAddress2TextAndRightIcon(string.Empty);
		}

		/// <summary>
		/// Tìm kiếm địa chỉ 2 và vẽ marker
		/// </summary>
		public void ShowSearchDstAddress2(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			// The caller's action runs even when ShowDstAddress2 returns early on an unusable
			// address.
			BookingUtils.SearchToAddress2(address =>
			{
				ShowDstAddress2(address, activeBooked.DstAddress, manager);
				action?.Invoke();
			});
		}

		public void ShowDstAddress2(BaAddress dstAddress2, BaAddress dstAddress, MapManager manager = null)
		{
			// Both addresses need a usable location; otherwise nothing changes, not even the row
			// text.
			if (dstAddress2?.IsAvailableLocation() != true)
			{
				return;
			}

			if (dstAddress?.IsAvailableLocation() != true)
			{
				return;
			}

			SetDstAddress2TextAndRightIcon(dstAddress2.GetDisplayAddress());
			manager?.DrawEndMarker2(dstAddress2, dstAddress2.Name);

			// With a null manager only the row icons change and no markers are drawn.
			if (DstAddressVm != null)
			{
				DstAddressVm.LeftIconOver = "1";
				DstAddressVm.LeftIcon = "\uF041";
				manager?.DrawEndMarker(dstAddress, dstAddress.Name, DstAddressVm.Marker);
			}
		}

		/// <summary>
		/// Tìm địa chỉ và vẽ marker
		/// </summary>
		public void ShowSearchDstAddress(MapManager manager, ActiveBookedStore activeBooked, Action action)
		{
			BookingUtils.SearchToAddress(address =>
			{
				ShowDstAddress(address, activeBooked, manager);
				action?.Invoke();
			});
		}

		/// <summary>
		/// Hiển thị UI và vẽ marker
		/// </summary>
		public void ShowDstAddress(BaAddress address, ActiveBookedStore activeBooked, MapManager manager = null)
		{
			// A null or unusable address puts the store's placeholder label back and leaves
			// existing markers untouched.
			if (address?.IsAvailableLocation() != true)
			{
				SetToAddressText(activeBooked.Resource.BookSelectAddressToBtn);
				return;
			}

			SetToAddressText(address.GetDisplayAddress());
			// The marker image is empty unless a second destination has set it.
			manager?.DrawEndMarker(address, address.Name, DstAddressVm.Marker);
		}
	}
}
