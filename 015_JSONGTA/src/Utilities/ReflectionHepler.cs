/*
 * Reads one attribute of type T from a named member, such as an enum field, of a given type.
 */
using System;
using System.Reflection;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 反射工具
    /// </summary>
    public static class ReflectionHepler
    {
        /// <summary>
        /// 取类型的成员（如枚举项、属性）上的特性；成员不存在或没有该特性时返回 false
        /// </summary>
        public static bool TryGetCustomAttribute<T>(Type type, string memberName, out T attribute) where T : Attribute
        {
            attribute = null;
            MemberInfo[] members = type.GetMember(memberName);
            if (members.Length > 0)
            {
                // When the name matches several members, as with overloads, only the first one is
                // inspected. Inherited attributes are included.
                attribute = (T)Attribute.GetCustomAttribute(members[0], typeof(T), true);
            }
            return attribute != null;
        }
    }
}
