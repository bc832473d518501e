/*
 * Query sent through RealTimeCarInfo4Controller: the caller's position as two floats, a car type
 * and company id, lists of favourite and denied company ids, a route id and a byte IsOnlyFavorite
 * flag, indexed 0 to 7.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public  class CarNearRequest
	{
		[PropertyIndex(Index = 0)]
		public float CurrentLatLocation { get; set; }
		
		[PropertyIndex(Index = 1)]
		public float CurrentLongLocation { get; set; }
		
		[PropertyIndex(Index = 2)]
		public int CarTypeId { get; set; }
		
		[PropertyIndex(Index = 3)]
		public int CompanyId { get; set; }
		
		/// <summary>
		/// Both id lists are reference types, so a list that is never assigned stays null rather
		/// than empty.
		/// </summary>
		[PropertyIndex(Index = 4)]
		public List<int> CompanyIdsFavorite { get; set; }
		
		[PropertyIndex(Index = 5)]
		public List<int> CompanyIdsDeny { get; set; }
		
		[PropertyIndex(Index = 6)]
		public int RouterId { get; set; }
		
		[PropertyIndex(Index = 7)]
		public byte IsOnlyFavorite { get; set; }
	}
}
