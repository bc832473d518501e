/*
 * Stores a highlighted place as a local IRealmEntity record with its server id, address, float
 * coordinates, sale-off value, image and group. It carries two sort keys, GroupSort for its group
 * and Sort for the place itself.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
	public class HighLightAddress : IRealmEntity
	{
		public int Id { get; set; }
		public DateTimeOffset? CreateDate { get; set; }
		public DateTimeOffset? UpdateDate { get; set; }
		public int ServerId { get; set; }
		public string Name { get; set; }
		public string Address { get; set; }
		public string Description { get; set; }
		public float Lat { get; set; }
		public float Lng { get; set; }
		public int SaleOff { get; set; }
		public string ImageLink { get; set; }
		public int GroupId { get; set; }
		public string GroupName { get; set; }
		public int GroupSort { get; set; }
		public int Sort { get; set; }
		public string ExtendJson { get; set; }
	}
}
