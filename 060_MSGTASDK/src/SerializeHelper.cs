/*
 * Holds the caller-supplied serialization delegates. Their getters are private, so use goes only
 * through the two methods, which throw when the matching delegate was never set.
 */
using System;

namespace MS.GTA.SDK
{
    internal class SerializeHelper
    {
        internal Func<object, string> _SerializeObject { private get; set; }
        internal Func<string, Type, object> _DeserializeObject { private get; set; }

        internal string SerializeObject(object model)
        {
            if (_SerializeObject != null)
            {
                return _SerializeObject(model);
            }

            throw new Exception("未配置序列化器");
        }

        internal T DeserializeObject<T>(string json)
        {
            if (_DeserializeObject != null)
            {
                // The delegate's result is cast to T, so it must return an object of the requested
                // type.
                return (T)_DeserializeObject(json, typeof(T));
            }

            throw new Exception("未配置反序列化器");
        }
    }
}
