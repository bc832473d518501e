/*
 * Exposes the DataConfig member with the greatest underlying value as the current version.
 */
using System;
using System.Linq;

namespace Shared.Data
{
    public static class DataConfigUtils
    {
        /// <summary>
        /// GetValues orders members by underlying value, compared as unsigned, so Last picks the
        /// greatest, and an enum with no members throws.
        /// </summary>
        public static DataConfig Version => Enum.GetValues(typeof(DataConfig)).Cast<DataConfig>().ToList().Last();
    }
}
