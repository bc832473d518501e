/*
 * Toggling IsVisible adds the item to, or removes it from, the ToolbarItems of the last page that
 * was its parent. Contains checks keep it from being added twice or removed when absent.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A toolbar item with a bindable IsVisible: hidden, it leaves its page's toolbar; shown again, it comes back.</summary>
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool),
            typeof(BindableToolbarItem), true, propertyChanged: (b, o, n) => ((BindableToolbarItem)b).UpdateVisibility());

        private Page _page;

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent is Page page)
            {
                // _page is kept when Parent later changes to something that is not a page, so a
                // removed item can still put itself back.
                _page = page;
                if (!IsVisible)
                {
                    // Posted rather than run now, so the removal happens after the parent
                    // assignment has finished.
                    Device.BeginInvokeOnMainThread(UpdateVisibility);
                }
            }
        }

        private void UpdateVisibility()
        {
            if (_page == null)
            {
                return;
            }
            var items = _page.ToolbarItems;
            if (IsVisible && !items.Contains(this))
            {
                items.Add(this);
            }
            else if (!IsVisible && items.Contains(this))
            {
                items.Remove(this);
            }
        }
    }
}
