/*
 * Adds app-side fields, registration checks and copying to the stored user entity. A user counts
 * as registered only when both password and phone are non-blank.
 */
using System;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Entity;
using SQLite;

namespace Shared.Business.Storage.Bo
{
    public partial class User : UserRealmEntity
    {
        public bool IsPayWithCard { get; set; }
        [Obsolete]
        public string Mrs { get; set; }
        public UserOption UserOption { get; set; }

        public bool IsRegister()
        {
            return !string.IsNullOrWhiteSpace(Password) && !string.IsNullOrWhiteSpace(Phone);
        }

        public bool IsPhone()
        {
            return !string.IsNullOrWhiteSpace(Phone);
        }

        public User ShallowCopy()
        {
            return (User) MemberwiseClone();
        }

        /// <summary>
        /// Beyond the shallow copy, only NaCode is copied again; UserOption and any other reference
        /// fields stay shared with the original.
        /// </summary>
        public User DeepCopy()
        {
            var user = this.ShallowCopy();
            user.NaCode = NaCode?.ShallowCopy();

            return user;
        }
    }
}
