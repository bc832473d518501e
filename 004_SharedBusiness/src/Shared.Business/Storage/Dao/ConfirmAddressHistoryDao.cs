/*
 * Records the addresses the user confirmed and returns the most recently updated ones for display.
 * Rows are keyed by a repository-assigned Id. The insert and update methods report that Id, or 0
 * or -1 when given null. InsertAddressHistory skips an address whose formatted text is already
 * stored, and GetAddressHistory filters, orders and caps what it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
	public class ConfirmAddressHistoryDao
	{
		/// <summary>
		/// Carries CreateDate and UpdateDate out to the model. ModelToData does not copy them back,
		/// so dates on written rows are not taken from the model.
		/// </summary>
		private static ConfirmAddressHistory DataToModel(ConfirmAddressHistoryRealm data)
		{
			return new ConfirmAddressHistory
			{
				Id = data.Id,
				CreateDate = data.CreateDate,
				UpdateDate = data.UpdateDate,
				AddressName = data.AddressName,
				AddressLatitude = data.AddressLatitude,
				AddressLongitude = data.AddressLongitude,
				FormatAddress = data.FormatAddress
			};
		}

		private static ConfirmAddressHistoryRealm ModelToData(ConfirmAddressHistory model)
		{
			return new ConfirmAddressHistoryRealm
			{
				Id = model.Id,
				AddressName = model.AddressName,
				AddressLatitude = model.AddressLatitude,
				AddressLongitude = model.AddressLongitude,
				FormatAddress = model.FormatAddress
			};
		}

		/// <summary>
		/// Returns at most 5 entries, newest UpdateDate first. Rows with a blank FormatAddress, or
		/// with coordinates that Utils.IsOrigin reports as the origin, are skipped. Any exception
		/// during the query returns null, so callers must treat null and an empty list separately.
		/// </summary>
		public static List<ConfirmAddressHistory> GetAddressHistory()
		{
			try
			{
				var realms = BaseRepository.Instance.All<ConfirmAddressHistoryRealm>();
				if (realms == null)
				{
					return null;
				}

				var query = from c in realms
					where !string.IsNullOrWhiteSpace(c.FormatAddress) && !Utils.IsOrigin(c.AddressLatitude, c.AddressLongitude)
					orderby c.UpdateDate descending
					select c;
				return query.Take(5).Select(DataToModel).ToList();
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static void DeleteAll()
		{
			BaseRepository.Instance.DeleteAll<ConfirmAddressHistoryRealm>();
		}

		public static void Delete(int id)
		{
			BaseRepository.Instance.Delete<ConfirmAddressHistoryRealm>(id);
		}

		/// <summary>
		/// Returns the Id of the added row, or 0 when address is null and nothing is written.
		/// </summary>
		public static int Insert(ConfirmAddressHistory address)
		{
			if (address != null)
			{
				var data = ModelToData(address);
				return BaseRepository.Instance.Add(data).Id;
			}

			return 0;
		}

		/// <summary>
		/// An empty list leaves the stored history untouched instead of clearing it. Otherwise the
		/// whole table is replaced by the given entries.
		/// </summary>
		public static void DeleteAndInsertAll(List<ConfirmAddressHistory> address)
		{
			if (address.Empty())
			{
				return;
			}

			BaseRepository.Instance.DeleteAll<ConfirmAddressHistoryRealm>();
			BaseRepository.Instance.AddRange(address, ModelToData);
		}

		/// <summary>
		/// Deduplicates by exact FormatAddress text. For example, if "12 Main St" is stored and the
		/// same string arrives, nothing is added, while "12 main st" would still be added because
		/// == is case-sensitive.
		/// </summary>
		public static void InsertAddressHistory(BaAddress address)
		{
			if (address == null)
			{
				return;
			}

			var dbRealm = BaseRepository.Instance.All<ConfirmAddressHistoryRealm>().ToArray();
			if (dbRealm.Any() && dbRealm.FirstOrDefault(c => c.FormatAddress == address.FormattedAddress) != null)
			{
				return;
			}

			var data = ModelToData(new ConfirmAddressHistory
			{
				AddressLatitude = address.Lat,
				AddressLongitude = address.Lng,
				AddressName = address.Name,
				FormatAddress = address.FormattedAddress
			});

			BaseRepository.Instance.Add(data);
		}

		/// <summary>
		/// Returns the updated row's Id, or -1 for a null argument. The row is built directly here
		/// rather than through ModelToData, with the same fields.
		/// </summary>
		public static int Update(ConfirmAddressHistory address)
		{
			if (address != null )
			{
				var data = new ConfirmAddressHistoryRealm
				{
					Id = address.Id,
					AddressName = address.AddressName,
					AddressLatitude = address.AddressLatitude,
					AddressLongitude = address.AddressLongitude,
					FormatAddress = address.FormatAddress
				};
				return BaseRepository.Instance.Update(data).Id;
			}

			return (-1);
		}

		/// <summary>
		/// Unlike InsertAddressHistory, this adds the address without checking for an existing
		/// FormatAddress, so duplicates can be stored. It returns -1 for null input.
		/// </summary>
		public static int InsertAddress(BaAddress address)
		{
			if (address == null )
			{
				return (-1);
			}
			var data = new ConfirmAddressHistoryRealm()
			{
				AddressName = address.Name,
				AddressLatitude = address.Lat,
				AddressLongitude = address.Lng,
				FormatAddress = address.FormattedAddress
			};
			return BaseRepository.Instance.Add(data).Id;
		}

		/// <summary>
		/// Returns every stored row unfiltered and unsorted, or null when the repository yields no
		/// collection.
		/// </summary>
		public static List<ConfirmAddressHistory> GetAll()
		{
			var realms = BaseRepository.Instance.All<ConfirmAddressHistoryRealm>();
			return realms?.Select(DataToModel).ToList();
		}
	}
}
