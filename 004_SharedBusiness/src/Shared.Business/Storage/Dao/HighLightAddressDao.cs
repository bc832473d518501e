/*
 * Replaces the locally stored highlighted addresses with each sync response and reads them back as
 * HighLightAddress models. Every Sync overload deletes all rows before adding the new ones, so the
 * table always reflects only the latest response. The three response shapes differ in how much
 * they carry: V2 also fills the extend JSON, group and sort columns, while the other two leave
 * those at their defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
	public class HighLightAddressDao
	{
		/// <summary>
		/// The delete comes before AddRange, so an empty response list leaves the table empty.
		/// </summary>
		public static void Sync(List<HighlightAddressSyncV2> responses)
		{
			BaseRepository.Instance.DeleteAll<HighlightAddressRealm>();
			BaseRepository.Instance.AddRange(responses.Select(ModelV2ToData));
		}

		public static void Sync(List<HighlightAddressSync> responses)
		{
			BaseRepository.Instance.DeleteAll<HighlightAddressRealm>();
			BaseRepository.Instance.AddRange(responses.Select(ModelToData));
		}

		public static void Sync(List<HighlightAddressSyncV7> responses)
		{
			BaseRepository.Instance.DeleteAll<HighlightAddressRealm>();
			BaseRepository.Instance.AddRange(responses.Select(ModelToDataV7));
		}

		public static void DeleteAll()
		{
			BaseRepository.Instance.DeleteAll<HighlightAddressRealm>();
		}

		public static List<HighLightAddress> All()
		{
			var realms = BaseRepository.Instance.All<HighlightAddressRealm>();
			return realms?.Select(DataToModel).ToList();
		}

		/// <summary>
		/// A null Group gives a null GroupName and 0 for both GroupId and GroupSort. The server's
		/// Id goes into ServerId, and the local Id is left for the repository to assign.
		/// </summary>
		private static HighlightAddressRealm ModelV2ToData(HighlightAddressSyncV2 model)
		{
			return new HighlightAddressRealm
			{
				ServerId = model.Id,
				Name = model.Name,
				Address = model.Address,
				Description = model.Description,
				Lat = model.Lat,
				Lng = model.Lng,
				SaleOff = model.SaleOff,
				ImageLink = model.ImageLink,
				ExtendJson = model.ExtendJson,
				GroupName = model.Group?.GroupName,
				GroupId = model.Group?.GroupId ?? 0,
				GroupSort = model.Group?.Sort ?? 0,
				Sort = model.Sort
			};
		}

		/// <summary>
		/// Only the base fields are copied, so ExtendJson, GroupName, GroupId, GroupSort and Sort
		/// stay at their defaults.
		/// </summary>
		private static HighlightAddressRealm ModelToData(HighlightAddressSync model)
		{
			return new HighlightAddressRealm
			{
				ServerId = model.Id,
				Name = model.Name,
				Address = model.Address,
				Description = model.Description,
				Lat = model.Lat,
				Lng = model.Lng,
				SaleOff = model.SaleOff,
				ImageLink = model.ImageLink
			};
		}

		/// <summary>
		/// Copies the same base fields as the non-versioned mapping, so group, sort and extend data
		/// are not stored for V7 responses.
		/// </summary>
		private static HighlightAddressRealm ModelToDataV7(HighlightAddressSyncV7 model)
		{
			return new HighlightAddressRealm
			{
				ServerId = model.Id,
				Name = model.Name,
				Address = model.Address,
				Description = model.Description,
				Lat = model.Lat,
				Lng = model.Lng,
				SaleOff = model.SaleOff,
				ImageLink = model.ImageLink
			};
		}

		/// <summary>
		/// Exposes both the local Id and the server's ServerId, plus the group and sort columns,
		/// which are only filled for rows synced from V2 responses.
		/// </summary>
		private static HighLightAddress DataToModel(HighlightAddressRealm model)
		{
			return new HighLightAddress
			{
				Id = model.Id,
				ServerId = model.ServerId,
				Name = model.Name,
				Address = model.Address,
				Description = model.Description,
				Lat = model.Lat,
				Lng = model.Lng,
				SaleOff = model.SaleOff,
				ImageLink = model.ImageLink,
				ExtendJson = model.ExtendJson,
				GroupName = model.GroupName,
				GroupId = model.GroupId,
				GroupSort = model.GroupSort,
				Sort = model.Sort
			};
		}
	}
}
