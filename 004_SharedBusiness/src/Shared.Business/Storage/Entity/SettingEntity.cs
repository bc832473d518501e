/*
 * Realm key/value setting that inherits RealmEntity's id and timestamps; ValueType records what
 * type the string Value holds.
 */
using System;
using Realms;
using Shared.Connect.Constant;

namespace Shared.Business.Storage.Entity
{
    public class SettingEntity : RealmEntity
    {
        public string Key { get; set; }
        
        public string Value { get; set; }
        
        public DataType ValueType { get; set; }
    }
}
