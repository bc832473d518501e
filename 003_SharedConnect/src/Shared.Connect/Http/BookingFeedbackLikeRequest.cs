/*
 * Request body for LikeDriverController: the caller's mobile and password, the booking and driver
 * identifiers, a company id, a byte Like value and a free-text comment, indexed 0 to 6.
 */
using System;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class BookingFeedbackLikeRequest
	{
		[PropertyIndex(Index = 0)]
		public string Mobile { get; set; }

		[PropertyIndex(Index = 1)]
		public string Password { get; set; }

		[PropertyIndex(Index = 2)]
		public string BookId { get; set; }

		[PropertyIndex(Index = 3)]
		public string DriverCode { get; set; }
		
		[PropertyIndex(Index = 4)]
		public int CompanyId { get; set; }
		
		[PropertyIndex(Index = 5)]
		public byte Like { get; set; }

		[PropertyIndex(Index = 6)]
		public string Comment { get; set; } 
	}
}
