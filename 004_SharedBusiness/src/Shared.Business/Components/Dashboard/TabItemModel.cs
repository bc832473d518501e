/*
 * Describes one dashboard tab: delegates that produce its title and main layout when invoked,
 * whether its header shows, and its footer menu position, which the constructor leaves at its
 * default.
 */
using System;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
	public class TabItemModel
	{
		private Func<string> Title { get; set; }
		public Func<Layout<View>> MainGrid { get; set; }
		public bool IsVisibleHeader { get; set; }
		public FooterMenuPosition MenuPosition { get; set; }

		public TabItemModel(Func<string> title, Func<Layout<View>> mainGrid, bool isVisibleHeader = true)
		{
			Title = title;
			MainGrid = mainGrid;
			IsVisibleHeader = isVisibleHeader;
		}
	}
}
