/*
 * Realm record for the signed-in user: contact and account fields, referral codes, profile image
 * and login state. Birth is the stored date, and DateOfBirth is a numeric seconds view over it
 * that converts both ways through DateTimeExtender.
 */
using System;
using Realms;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.Account.Model;
using Shared.Core.Extender;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Entity
{
    public class UserRealmEntity : IRealmEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// Implemented explicitly, so CreateDate can only be reached through an IRealmEntity
        /// reference and not through UserRealmEntity itself.
        /// </summary>
        DateTimeOffset? IRealmEntity.CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string ClientId { get; set; }
        public Country NaCode { get; set; }
        public long LiftBanTime { get; set; }
        public string Password { get; set; }
        public string MyRefId { get; set; }
        public string ReferUser { get; set; }
        public string ReferCode { get; set; }
        public ReferCodeStatus ReferCodeStatus { get; set; }
        public string RefIdTemp { get; set; }
        public bool IsActive { get; set; }
        public long CreateTime { get; set; }
        public bool IsCheckRule { get; set; }
        public string ProfileImageLocal { get; set; } // profile image Local
        public string ProfileImageBase64 { get; set; }
        public string Uuid { get; set; }
        public GenderType Gender { get; set; }
        public double DateOfBirth
        {
            // A null Birth reads as 0 instead of throwing.
            get => Birth.HasValue ? DateTimeExtender.CurrentSeconds(Birth.Value) : 0;
            // The cast to long drops fractional seconds before conversion, so setting 1.9 or 1.0
            // gives the same Birth.
            set => Birth = DateTimeExtender.Second2DateTime((long) value);
        }
        public DateTime? Birth { get; set; }
        /// <summary>
        /// Trạng thái đăng nhập.
        /// </summary>
        public int State { get; set; }
    }
}
