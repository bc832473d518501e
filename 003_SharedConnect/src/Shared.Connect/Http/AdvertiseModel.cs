/*
 * Data shape for one advertisement entry: an id, an owning company id, a title, a web link and an
 * image string, at property indexes 0 to 4.
 */
using System;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class AdvertiseModel
	{
		[PropertyIndex(Index = 0)]
		public int PK_AdvertiseId { get; set; }

		[PropertyIndex(Index = 1)]
		public int FK_CompanyId { get; set; }

		[PropertyIndex(Index = 2)]
		public string Title { get; set; }

		[PropertyIndex(Index = 3)]
		public string LinkWeb { get; set; }

		[PropertyIndex(Index = 4)]
		public string Image { get; set; }
	}
}
