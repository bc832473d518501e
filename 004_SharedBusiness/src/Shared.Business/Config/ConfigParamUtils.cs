/*
 * Builds a Setting from a config API response by copying its Key, Value and ValueType; a null
 * response fails on the first member access.
 */
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect;
using Shared.Connect.Controller.ApiConfig;
using Shared.Core.Extender;
using Shared.Core.Log;
using System;

namespace Shared.Business.Config
{
    public static class ConfigParamUtils
    {
        public static Setting Convert(GetConfigParamResponse response)
        {
            var setting = new Setting(response.Key, response.Value, response.ValueType);
            return setting;
        }
    }
}
