/*
 * A property counts as static when its getter, or its setter if it has no getter, is static; with
 * neither, the result is false.
 */
using System.Reflection;

namespace Shared.Business.ZDeveloper.UI
{
    public static class PropertyInfoExtender
    {
        public static bool IsStatic(this PropertyInfo info)
        {
            return (info.GetMethod ?? info.SetMethod)?.IsStatic == true;
        }
    }
}
