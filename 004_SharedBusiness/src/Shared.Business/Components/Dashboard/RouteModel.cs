/*
 * Holds four strings for a route popup; the constructor sets them all together, and they stay
 * mutable afterwards.
 */
namespace Shared.Business.Components.Dashboard
{
	public class RoutePopupModel
	{
		public RoutePopupModel(string image, string phone, string link, string content)
		{
			Image = image;
			Phone = phone;
			Link = link;
			Content = content;
		}

		public string Image { get; set; }
		public string Phone { get; set; }
		public string Link { get; set; }
		public string Content { get; set; }
	}
}
