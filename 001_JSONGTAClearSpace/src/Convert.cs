/*
 * Static extension helpers with no shared state. Lenient converters turn any object into an int,
 * double, long, DateTime, enum or bool by parsing its ToString() text. Instead of throwing, they
 * fall back to zero, false, null or a default the caller supplies. An enum value's display text is
 * read from a DisplayAttribute on its member, and when a resource type is named, a ResourceManager
 * supplies the text. Predicate-based Contains, FirstOrDefault and IndexOf stop at the first
 * matching item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Resources;
 
using System.Web.Security;

namespace JSON.GTA.ClearSpace
{
    /// <summary>
    /// Because the class is static and non-generic, its this-parameter methods work as extension
    /// methods. Inside this namespace, the name Convert resolves to this class before
    /// System.Convert, so a call such as Convert.ToBool reaches these helpers.
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// 獲取密碼的MD5雜湊值
        /// </summary>
        /// <param name="str">原始密碼</param>
        /// <returns></returns>
        public static string GetPassWord(string str)
        {
            // The digest comes back as hex text, so its length is fixed whatever the length of the
            // input password.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5");
        }

        /// <summary>  
        /// 返回整型，错误返回0  
        /// </summary>  
        /// <param name="t"></param>  
        /// <returns></returns>  
        public static int ToInt(this object t)
        {
            // Zero is both the null result and the value TryParse writes on failure. So "abc",
            // "3.5", an empty string and an out-of-range "3000000000" all give 0, the same as "0"
            // does.
            int i = 0;
            if (t != null)
            {
                // Parsing goes through ToString(), so a boxed long 5 becomes "5" and parses as 5.
                int.TryParse(t.ToString(), out i);
            }
            return i;
        }
        /// <summary>  
        /// 返回double类型，错误返加0  
        /// </summary>  
        /// <param name="t"></param>  
        /// <returns></returns>  
        public static double ToDouble(this object t)
        {
            double d = 0;
            if (t != null)
            {
                // Parsing uses the current culture, so how a string such as "1.5" is read depends
                // on that culture's decimal and group separators.
                double.TryParse(t.ToString(), out d);
            }
            return d;
        }
        /// <summary>  
        /// 返回long类型，错误返加0  
        /// </summary>  
        /// <param name="t"></param>  
        /// <returns></returns>  
        public static long ToLong(this object t)
        {
            long l = 0;
            if (t != null)
            {
                // This uses the same fallback as ToInt but the Int64 range, so "3000000000" parses
                // here where ToInt returns 0.
                long.TryParse(t.ToString(), out l);
            }
            return l;
        }
        /// <summary>  
        /// 返回DateTime类型，错误返加默认日期  
        /// </summary>  
        /// <param name="t"></param>  
        /// <param name="defaultValue"></param>  
        /// <returns></returns>  
        public static DateTime ToDateTime(this object t, DateTime defaultValue)
        {
            DateTime result;
            // The short-circuit keeps ToString() from running on null, and both null and text that
            // DateTime.TryParse rejects return the caller's default.
            if (t != null && DateTime.TryParse(t.ToString(), out result))
            {
                return result;
            }
            return defaultValue;
        }
        /// <summary>  
        /// 返回DateTime类型，错误返回null  
        /// </summary>  
        /// <param name="t"></param>  
        /// <returns></returns>  
        public static DateTime? ToDateTime(this object t)
        {
            DateTime o = DateTime.Now;
            if (t != null && DateTime.TryParse(t.ToString(), out o))
            {
                return o;
            }
            // Failure is marked by null rather than by a sentinel date, so callers can tell a
            // missing value from a real one.
            return null;
        }
        /// <summary>  
        /// 返回枚举类T的值，错误则返回默认值  
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <param name="t"></param>  
        /// <param name="defaultValue"></param>  
        /// <returns></returns>  
        public static T ToEnum<T>(this object t, T defaultValue)
        {
            if (t != null)
            {
                try
                {
                    // Enum.Parse accepts a member name, case-sensitively, or numeric text. An
                    // unknown name, or a T that isn't an enum, throws, the exception is swallowed,
                    // and defaultValue is kept. Numeric text that names no member still parses, so
                    // "99" becomes (T)99.
                    defaultValue = (T)Enum.Parse(typeof(T), t.ToString());
                }
                catch
                {
                }
            }
            return defaultValue;
        }
        /// <summary>  
        /// 返回布尔值，字符串如果是true返回true,否则返回false  
        /// </summary>  
        /// <param name="t"></param>  
        /// <returns></returns>  
        public static bool ToBool(this object t)
        {
            bool result = false;
            if (t != null)
            {
                // bool.TryParse accepts only "true" or "false" in any letter case, with whitespace
                // around them allowed, so "1", "yes" and null all give false.
                bool.TryParse(t.ToString(), out result);
            }
            return result;
        }
        /// <summary>
        /// 枚举的DisplayName名称
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetDisplayName(this Enum value)
        {
            var type = value.GetType();
            // For a defined value, ToString() gives the member name used to find the field. An
            // undefined 99 or a combined flags value such as "A, B" matches no member, so that
            // text is returned as it is.
            var name = value.ToString();
            return GetDisplayName(type, name);
        }

        private static string GetDisplayName(Type type, string memberName)
        {
            DisplayAttribute da;
            // When both a resource type and a name are set, the name is used as a resource key.
            // Otherwise GetName() supplies the text, and a member without the attribute falls back
            // to its own name.
            if (TryGetCustomAttribute(type, memberName, out da))
            {
                // determine resource type at runtime, so we don't
                // need to specify in declaration
                if (da.ResourceType != null && !string.IsNullOrEmpty(da.Name))
                    return GetValue<string>(da.ResourceType, da.Name);
                else
                    return da.GetName(); // may or may not actually use resourceType
            }
            return memberName;
        }

        private static bool TryGetCustomAttribute<T>(Type type, string propertyName, out T attr) where T : Attribute
        {
            // Only the first member matching the name is checked, and inherit=true lets attributes
            // from base members count.
            var members = type.GetMember(propertyName);
            if (members != null && members.Length > 0)
                attr = members[0].GetCustomAttributes(typeof(T), true).FirstOrDefault() as T;
            else
                attr = null;
            // The out value is set on both paths, so the return value only reports whether an
            // attribute of type T was found.
            return attr != null;
        }

        private static T GetValue<T>(Type resourceType, string resourceName)
        {
            if (resourceType == null)
                throw new ArgumentNullException("resourceType");
            if (string.IsNullOrWhiteSpace(resourceName))
                throw new ArgumentNullException("resourceName");
            // A new ResourceManager is built on each call, from the resource type's assembly and
            // full name, and GetObject reads with the current UI culture.
            var resManager = new ResourceManager(resourceType);
            object result = resManager.GetObject(resourceName);
            if (result != null)
                return (T)result;
            return default(T);
        }




        /// <summary>
        /// 类型来扩展集合的方法，判断是否包含
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool Contains<T>(this IEnumerable<T> items, Predicate<T> predicate)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            // The loop stops at the first match, so the predicate doesn't run on later items, and
            // an empty sequence returns false.
            foreach (T item in items)
            {
                if (predicate(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 类型来扩展集合的方法，返回条件匹配的第一个，如果没有找到则返回类型的默认值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static T FirstOrDefault<T>(this IEnumerable<T> items, Predicate<T> predicate)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            foreach (T item in items)
            {
                if (predicate(item))
                {
                    return item;
                }
            }

            // default(T) comes back both when nothing matches and when the matching item is itself
            // null or 0, so the result alone can't tell these apart.
            return default(T);
        }

        public static int IndexOf<T>(this IEnumerable<T> items, Predicate<T> predicate)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }
            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }
            // The index counts every item visited. For {a, b, c} with a predicate matching b, the
            // method returns 1, and -1 means no match.
            int index = 0;
            foreach (T item in items)
            {
                if (predicate(item))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        public static int IndexOf<T>(this IEnumerable<T> items, T value)
        {
            // Unlike the predicate overload, this one returns -1 for a null sequence instead of
            // throwing.
            if (items != null)
            {
                int index = 0;
                foreach (T item in items)
                {
                    // Equals is called on the element, so a null element throws
                    // NullReferenceException, while a null value just compares unequal to non-null
                    // items.
                    if (item.Equals(value))
                    {
                        return index;
                    }
                    index++;
                }
            }
            return -1;
        }
    }
}
