/*
 * Stores one utility service as a local record linked to a booking by local id and code. It holds
 * a unit price, an amount and a separately stored total price.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
	public class UtilitiesService : IRealmEntity
	{
		public int Id { get; set; }
		public DateTimeOffset? CreateDate { get; set; }
		public DateTimeOffset? UpdateDate { get; set; }
		public int ServerId { get; set; }
		public string Name { get; set; }
		public double Price { get; set; }
		public double TotalPrice { get; set; }
		public string Details { get; set; }
		public int Amount { get; set; }
		public int BookIdRealm { get; set; }
		public string BookCode { get; set; }
    }
}
