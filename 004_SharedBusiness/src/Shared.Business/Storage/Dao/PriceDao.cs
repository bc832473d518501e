/*
 * Replaces the stored price table with synced prices and reads it back as Price objects. The store
 * holds the vehicle type list as one string, joined with commas on write and split back into ints
 * on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class PriceDao
    {
        public static void Sync(List<PriceSync> responses)
        {
            // Clearing first makes Sync a full replacement of the price records.
            BaseRepository.Instance.DeleteAll<PriceRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<Price> All()
        {
            var realms = BaseRepository.Instance.All<PriceRealm>();
            // Returns null rather than an empty list when All yields null.
            return realms?.Select(DataToModel).ToList();
        }

        private static PriceRealm ModelToData(PriceSync model)
        {
            // A ListVehicleTypes of [1, 4, 7] is stored as "1,4,7", and an empty list is stored as
            // an empty string.
            return new PriceRealm
            {
                PriceId = model.PriceId,
                CompanyId = model.CompanyId,
                ListVehicleTypes = string.Join(",", model.ListVehicleTypes),
                PriceApplyDate = model.PriceApplyDate,
                PriceEndDate = model.PriceEndDate,
                PriceFormula = model.PriceFormula,
                DownPercent2Ways = model.DownPercent2Ways,
                BeginKm2Ways = model.BeginKm2Ways,
                PriceFormulaJson = model.PriceFormulaJson,
                PriceJson = model.PriceJson
            };
        }

        private static Price DataToModel(PriceRealm model)
        {
            // Splitting drops empty entries, so an empty stored string reads back as an empty list
            // and "1,4,7" reads back as [1, 4, 7]. Any entry that is not an int makes int.Parse
            // throw FormatException.
            return new Price
            {
                CompanyId = model.CompanyId,
                ListVehicleTypes = model.ListVehicleTypes.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
                PriceApplyDate = model.PriceApplyDate,
                PriceEndDate = model.PriceEndDate,
                PriceFormula = model.PriceFormula,
                DownPercent2Ways = model.DownPercent2Ways,
                BeginKm2Ways = model.BeginKm2Ways,
                PriceFormulaJson = model.PriceFormulaJson,
                PriceJson = model.PriceJson
            };
        }
    }
}
