/*
 * Stores the signed-in user as a single UserRealm record through BaseRepository.Instance and maps
 * between the User model and that record. Insert clears every stored user before adding, so
 * GetLastOrDefault reads the one record left. Update writes a freshly mapped record through the
 * repository. ModelToData and DataToModel are the two halves of the mapping: nested objects are
 * stored as JSON text, enums as integers and Birth as text.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account.Model;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Data;
using Shared.Data.Interface;
using Shared.Data.RealmEntity;
using Shared.Connect.Tcp.Reader;
using Realms;

namespace Shared.Business.Storage.Dao
{
    public static class UserDao
    {
        /// <summary>
        /// Returns the Id of the added record, or 0 when Add gives back null.
        /// </summary>
        public static int Insert(User user)
        {
            BaseRepository.Instance.DeleteAll<UserRealm>(); // chỉ cho phép save 1 user
            return BaseRepository.Instance.Add(ModelToData(user))?.Id ?? 0;
        }

        public static void DeleteAll()
        {
            BaseRepository.Instance.DeleteAll<UserRealm>();
        }

        /// <summary>
        /// Any exception while reading or mapping is caught and turned into null, so callers cannot
        /// tell a failure from an empty store.
        /// </summary>
        public static User GetLastOrDefault()
        {
            try
            {
                var last = BaseRepository.Instance.All<UserRealm>()?.LastOrDefault();
                return last == null
                    ? null
                    : DataToModel(last);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Extension form, so callers write user.Update(); the record passed on is built anew from
        /// every mapped field of the model.
        /// </summary>
        public static UserRealm Update(this User user)
        {
            var data = ModelToData(user);
            return BaseRepository.Instance.Update(data);
        }

        /// <summary>
        /// NaCode and UserOption become JSON text through ToJsonString, Gender and ReferCodeStatus
        /// become their integer values, and Birth becomes its ToString text, or null when unset.
        /// </summary>
        private static UserRealm ModelToData(User model)
        {
            Logger.Debug("Save Data");
            var data = new UserRealm
            {
                Id = model.Id,
                CreateTime = model.CreateTime,
                Phone = model.Phone,
                RefId = model.MyRefId,
                ReferUser = model.ReferUser,
                ReferCode = model.ReferCode,
                ClientId = model.ClientId,
                NaCode = model.NaCode.ToJsonString(),
                LiftBanTime = model.LiftBanTime,
                Password = model.Password,
                RefIdTemp = model.RefIdTemp,
                IsActive = model.IsActive,
                IsCheckRule = model.IsCheckRule,
                ProfileImageLocal = model.ProfileImageLocal,
                ProfileImageBase64 = model.ProfileImageBase64,
                Uuid = model.Uuid,
                Email = model.Email,
                Name = model.Name,
                Address = model.Address,
                Gender = (int) model.Gender,
                Birth = model.Birth?.ToString(),
                DateOfBirth = model.DateOfBirth,
                State = model.State,
                UserOption = model.UserOption.ToJsonString(),
                ReferCodeStatus = (int) model.ReferCodeStatus
            };
            return data;
        }

        /// <summary>
        /// Reverses ModelToData: the JSON fields are read back with DeserializeJson and the
        /// integers are cast back to GenderType and ReferCodeStatus, so a stored integer with no
        /// matching member still casts without error.
        /// </summary>
        private static User DataToModel(UserRealm data)
        {
            var user = new User
            {
                Id = data.Id,
                CreateTime = data.CreateTime,
                Phone = data.Phone,
                MyRefId = data.RefId,
                ReferUser = data.ReferUser,
                ReferCode = data.ReferCode,
                ClientId = data.ClientId,
                LiftBanTime = data.LiftBanTime,
                Password = data.Password,
                RefIdTemp = data.RefIdTemp,
                IsActive = data.IsActive,
                IsCheckRule = data.IsCheckRule,
                ProfileImageLocal = data.ProfileImageLocal,
                ProfileImageBase64 = data.ProfileImageBase64,
                Uuid = data.Uuid,
                Email = data.Email,
                Name = data.Name,
                Address = data.Address,
                Gender = (GenderType) data.Gender,
                State = data.State,
                UserOption = data.UserOption.DeserializeJson<UserOption>(),
                NaCode = data.NaCode.DeserializeJson<Country>(),
                ReferCodeStatus = (ReferCodeStatus) data.ReferCodeStatus
            };
            // Birth and DateOfBirth are set only when the stored Birth text is not blank;
            // DateTime.Parse reads the text that ToString wrote, both using the current culture,
            // and if it throws, GetLastOrDefault returns null.
            if (!string.IsNullOrWhiteSpace(data.Birth))
            {
                user.Birth = DateTime.Parse(data.Birth);
                user.DateOfBirth = data.DateOfBirth;
            }

            return user;
        }
    }
}
