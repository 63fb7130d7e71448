/*
 * Reads a named static property, public or not, from a resource class by reflection.
 */
using System;
using System.Reflection;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 资源读取
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// 读取资源类（Designer 生成的类）的静态属性值
        /// </summary>
        public static T GetValue<T>(Type resourceType, string name)
        {
            // NonPublic is included because generated resource properties are internal. A missing
            // name throws with the name as the parameter name, and a wrong T throws on the cast.
            PropertyInfo property = resourceType.GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (property == null)
                throw new ArgumentOutOfRangeException(name);
            return (T)property.GetValue(null, null);
        }
    }
}
