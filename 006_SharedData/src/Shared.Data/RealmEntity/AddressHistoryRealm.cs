using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// 戸建に使用したことのある住所保存用Entity 
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AddressHistoryRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// id
        /// </summary>
        [PrimaryKey]
        [Preserve]
        [DoNotNotify]
        public int Id { get; set; }

        /// <summary>
        /// 作成日
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        /// <summary>
        /// 更新日
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// アドレス名
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public string AddressName { get; set; }

        /// <summary>
        /// カスタム名
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public string CustomName { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public float AddressLatitude { get; set; }

        /// <summary>
        /// 経度
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public float AddressLongitude { get; set; }

        /// <summary>
        /// フォーマットaddress
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public string FormatAddress { get; set; }

        /// <summary>
        /// 形式
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public int AddressType { get; set; }

        /// <summary>
        /// 使用回数
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public int UsedCount { get; set; }
    }
}
