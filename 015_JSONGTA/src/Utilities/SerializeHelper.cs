/*
 * Converts objects to and from XML, JSON or binary form over a stream, with string and file
 * overloads layered on top of the stream methods. As strings, XML and JSON pass through UTF-8 text
 * and binary passes through Base64. DeserializeString reverses exactly that mapping, so a string
 * from Serialize(obj, type) must be read back with the same type. Any SerializeType value other
 * than Binary or Json is treated as XML.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 序列化：Xml（XmlSerializer）、Json（Json.NET）、Binary（BinaryFormatter，字符串形式为 Base64）。
    /// 文本按 UTF-8 读写；不指定类型时为 Xml。
    /// </summary>
    public static class SerializeHelper
    {
        /// <summary>
        /// 序列化为字符串
        /// </summary>
        public static string Serialize<T>(this T obj, SerializeType type)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(obj, stream, type);
                // The stream is read after Serialize returns, which is why the XML writer must
                // leave it open. Base64 keeps the binary bytes intact inside a string.
                return type == SerializeType.Binary ? Convert.ToBase64String(stream.ToArray()) : Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// 序列化到文件（覆盖）
        /// </summary>
        public static void Serialize<T>(this T obj, string fileName, SerializeType type = SerializeType.Xml)
        {
            // FileMode.Create truncates an existing file, so a shorter result leaves no old bytes
            // behind.
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Serialize(obj, stream, type);
            }
        }

        /// <summary>
        /// 序列化到流
        /// </summary>
        public static void Serialize<T>(T obj, Stream stream, SerializeType type)
        {
            switch (type)
            {
                case SerializeType.Binary:
                    new BinaryFormatter().Serialize(stream, obj);
                    break;
                case SerializeType.Json:
                    // UTF8Encoding(false) writes no byte order mark, so the output begins with the
                    // first JSON character.
                    var bytes = new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(obj));
                    stream.Write(bytes, 0, bytes.Length);
                    break;
                default:
                    // The last argument, true, keeps the caller's stream usable after the writer
                    // is disposed. XmlSerializer is built for the static type T, not the object's
                    // runtime type.
                    using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                    {
                        new XmlSerializer(typeof(T)).Serialize(writer, obj);
                    }
                    break;
            }
        }

        /// <summary>
        /// 从文件反序列化
        /// </summary>
        public static T Deserialize<T>(this string fileName, SerializeType type = SerializeType.Xml)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                return Deserialize<T>(stream, type);
            }
        }

        /// <summary>
        /// 从流反序列化
        /// </summary>
        public static T Deserialize<T>(Stream stream, SerializeType type)
        {
            switch (type)
            {
                case SerializeType.Binary:
                    return (T)new BinaryFormatter().Deserialize(stream);
                case SerializeType.Json:
                    // Disposing this reader also closes the passed stream, so that stream cannot
                    // be used again after a JSON or XML read.
                    using (var reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                    }
                default:
                    using (var reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                    }
            }
        }

        /// <summary>
        /// 从 Serialize(obj, type) 得到的字符串反序列化
        /// </summary>
        public static T DeserializeString<T>(string content, SerializeType type)
        {
            // This must mirror the string overload of Serialize: Base64 is decoded back to bytes
            // for Binary, and every other type uses the UTF-8 bytes of the text.
            byte[] bytes = type == SerializeType.Binary ? Convert.FromBase64String(content) : Encoding.UTF8.GetBytes(content);
            using (var stream = new MemoryStream(bytes))
            {
                return Deserialize<T>(stream, type);
            }
        }
    }
}
