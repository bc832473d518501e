/*
 * Static, thread-safe key/value store for home-screen state keyed by MainStoreKey. Typed
 * properties wrap it with per-key defaults; at present it holds only the fuse location connection
 * status.
 */
using System.Collections.Concurrent;
using Shared.Core.JLocation;

namespace Shared.Business.Components.Home.Main
{
    public static class MainStore
    {
        public static void Init()
        {

        }
        
        
        
        #region ============================= Properties ==================================
        private static ConcurrentDictionary<MainStoreKey, object> _properties = new();

        private static ConcurrentDictionary<MainStoreKey, object> Properties
        {
            get
            {
                // Recreates the dictionary if it is null, so callers never get null.
                _properties ??= new ConcurrentDictionary<MainStoreKey, object>();
                return _properties;
            }
        }
        
        private static void SetProperties(MainStoreKey key, object obj)
        {
            Properties[key] = obj;
        }

        /// <summary>
        /// Reading a missing key stores the default and returns it. For example, the first
        /// FuseLocationConnection read with nothing set stores Connected and returns it.
        /// </summary>
        private static T GetProperties<T>(MainStoreKey key, T defaultValue = default(T))
        {
            if (Properties.ContainsKey(key))
            {
                return (T) Properties[key];
            }
            
            Properties[key] = defaultValue;

            return defaultValue;
        }
        
        /// <summary>
        /// After clearing, the next read of each property stores and returns its default again.
        /// </summary>
        public static void Clear()
        {
            Properties.Clear();
        }

        public static FuseLocationStatus FuseLocationConnection
        {
            get => GetProperties(MainStoreKey.ConnectFuseLocation, FuseLocationStatus.Connected);
            set => SetProperties(MainStoreKey.ConnectFuseLocation, value);
        }

        #endregion
    }
}
