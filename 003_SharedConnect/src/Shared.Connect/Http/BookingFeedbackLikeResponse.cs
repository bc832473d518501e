/*
 * Reply to LikeDriverController, holding a single Success flag at index 0.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
	public class BookingFeedbackLikeResponse
	{
		[PropertyIndex(Index = 0)]
		public bool Success { get; set; }
	}
}
