/*
 * Wraps XmlSerializer to turn objects into XML and back, with pairs of methods for strings, for
 * XmlWriter/XmlReader and for files. Overloads without extraTypes build a new XmlSerializer for
 * typeof(T). Overloads with extraTypes go through GetSerializer, which keeps one serializer per
 * type and extra-type list. The file methods call the XmlWriter/XmlReader methods, while the
 * string methods create their own StringWriter or StringReader and close it themselves.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;

namespace JSON.GTA.Utilities {

    /// <summary>
    /// 主要用于各种形式的Xml序列化和反序列化
    /// </summary>
    public class GenericSerializer {

        /// <summary>
        /// Shared by all callers and guarded by a lock in GetSerializer; entries are added but
        /// never removed.
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> serializerCache = new Dictionary<string, XmlSerializer>();

        /// <summary>
        /// The framework reuses generated serializer assemblies only for its simplest constructors,
        /// so building XmlSerializer(type, extraTypes) on every call would generate a new assembly
        /// each time; caching avoids that. The key is the type's assembly-qualified name followed
        /// by '|' and each extra type's name. Because of that, [A, B] and [B, A] get separate
        /// entries, and a null extra adds an empty segment.
        /// </summary>
        private static XmlSerializer GetSerializer(Type type, Type[] extraTypes) {
            StringBuilder key = new StringBuilder(type.AssemblyQualifiedName);
            if (extraTypes != null) {
                foreach (Type extra in extraTypes) {
                    key.Append('|').Append(extra == null ? string.Empty : extra.AssemblyQualifiedName);
                }
            }
            string cacheKey = key.ToString();
            // The lookup and the add happen under one lock, so two threads asking for the same key
            // cannot both add it.
            lock (serializerCache) {
                XmlSerializer ser;
                if (!serializerCache.TryGetValue(cacheKey, out ser)) {
                    ser = new XmlSerializer(type, extraTypes);
                    serializerCache.Add(cacheKey, ser);
                }
                return ser;
            }
        }

        # region 字符格式的方法

        /// <summary>
        /// 将对象序列化成Xml字符格式。
        /// </summary>
        /// <typeparam name="T">要序列化的对象的数据类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>返回序列化后的Xml</returns>
        public static string Serialize<T>(T obj) {

            // The serializer is built for the static type T, not the object's runtime type, so a
            // derived instance needs the extraTypes overload or an XmlInclude on T. Text produced
            // through a StringWriter declares utf-16 in its XML declaration.
            StringWriter stringWriter = null;
            try {
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                stringWriter = new StringWriter();
                xmlSer.Serialize(stringWriter, obj);
                stringWriter.Flush();
                return stringWriter.ToString();
            }
            catch (Exception e) {
                throw e;
            }
            finally {
                if (stringWriter != null) {
                    stringWriter.Close();
                    stringWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// 将对象序列化成Xml字符格式。
        /// </summary>
        /// <typeparam name="T">要序列化的对象的数据类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <param name="extraTypes">指定额外编写的类型。</param>
        /// <returns>返回序列化后的Xml</returns>
        public static string Serialize<T>(T obj, Type[] extraTypes) {

            StringWriter stringWriter = null;
            try {
                XmlSerializer xmlSer = GetSerializer(typeof(T), extraTypes);
                stringWriter = new StringWriter();
                xmlSer.Serialize(stringWriter, obj);
                stringWriter.Flush();
                return stringWriter.ToString();
            }
            catch (Exception e) {
                throw e;
            }
            finally {
                if (stringWriter != null) {
                    stringWriter.Close();
                    stringWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据Xml字符反序列化成对象
        /// </summary>
        /// <typeparam name="T">要反序列化的对象的数据类型</typeparam>
        /// <param name="XML">包含Xml数据的字符串</param>
        /// <returns>返回反序列化后的对象</returns>
        public static T Deserialize<T>(string XML) {

            // A null or empty string yields default(T) instead of an exception; whitespace-only
            // text still goes to the serializer.
            if ((XML == null) || (XML == string.Empty)) {
                return default(T);
            }
            StringReader stringReader = null;
            try {
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                stringReader = new StringReader(XML);
                return (T)xmlSer.Deserialize(stringReader);
            }
            catch (Exception e) {
                throw e;
            }
            finally {
                if (stringReader != null) {
                    stringReader.Close();
                    stringReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 根据Xml字符反序列化成对象
        /// </summary>
        /// <typeparam name="T">要反序列化的对象的数据类型</typeparam>
        /// <param name="XML">包含Xml数据的字符串</param>
        /// <param name="extraTypes">指定额外编写的类型。</param>
        /// <returns>返回反序列化后的对象</returns>
        public static T Deserialize<T>(string XML, Type[] extraTypes) {

            if ((XML == null) || (XML == string.Empty)) {
                return default(T);
            }
            StringReader stringReader = null;
            try {
                XmlSerializer xmlSer = GetSerializer(typeof(T), extraTypes);
                stringReader = new StringReader(XML);
                return (T)xmlSer.Deserialize(stringReader);
            }
            catch (Exception e) {
                throw e;
            }
            finally {
                if (stringReader != null) {
                    stringReader.Close();
                    stringReader.Dispose();
                }
            }
        }

        #endregion

        #region Xml流格式的方法

        /// <summary>
        /// 将对象序列化成Xml流格式。
        /// </summary>
        /// <typeparam name="T">要序列化的对象的数据类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <param name="writer">写入到的Xml流</param>
        public static void Serialize<T>(T obj, XmlWriter writer) {

            // The writer is neither flushed nor closed here; the caller owns it.
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));
            xmlSer.Serialize(writer, obj);
        }

        /// <summary>
        /// 将对象序列化成Xml流格式。
        /// </summary>
        /// <typeparam name="T">要序列化的对象的数据类型</typeparam>
        /// <param name="obj">要序列化的对象</param>
        /// <param name="writer">写入到的Xml流</param>
        /// <param name="extraTypes">指定额外编写的类型。</param>
        public static void Serialize<T>(T obj, XmlWriter writer, Type[] extraTypes) {

            XmlSerializer xmlSer = GetSerializer(typeof(T), extraTypes);
            xmlSer.Serialize(writer, obj);
        }

        /// <summary>
        /// 根据Xml流反序列化成对象
        /// </summary>
        /// <typeparam name="T">要反序列化的对象的数据类型</typeparam>
        /// <param name="reader">包含Xml数据的Xml流</param>
        /// <returns>返回反序列化后的对象</returns>
        public static T Deserialize<T>(XmlReader reader) {

            // Reads from the reader's current position; the caller owns and closes the reader.
            XmlSerializer xmlSer = new XmlSerializer(typeof(T));
            return (T)xmlSer.Deserialize(reader);
        }

        /// <summary>
        /// 根据Xml流反序列化成对象
        /// </summary>
        /// <typeparam name="T">要反序列化的对象的数据类型</typeparam>
        /// <param name="reader">包含Xml数据的Xml流</param>
        /// <param name="extraTypes">指定额外编写的类型。</param>
        /// <returns>返回反序列化后的对象</returns>
        public static T Deserialize<T>(XmlReader reader, Type[] extraTypes) {

            XmlSerializer xmlSer = GetSerializer(typeof(T), extraTypes);
            return (T)xmlSer.Deserialize(reader);
        }

        #endregion

        #region Xml文件格式的方法

        /// <summary>
        /// 将对象以XML文件格式保存到指定的路径中。
        /// </summary>
        /// <typeparam name="T">要保存到文件中对象的数据类型</typeparam>
        /// <param name="Obj">要保存的对象</param>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        /// <param name="encoding">指定保存文件时使用的编码</param>
        /// <param name="extraTypes">指定额外编写的类型</param>
        public static void SaveAs<T>(T Obj, string FileName, Encoding encoding, Type[] extraTypes) {

            // An existing file is deleted first and then created again by XmlWriter.Create.
            if (File.Exists(FileName)) {
                File.Delete(FileName);
            }
            // FileName must include a folder part, since Path.GetDirectoryName of a bare name
            // gives an empty string, which DirectoryInfo rejects.
            DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(FileName));
            if (!di.Exists) {
                di.Create();
            }
            XmlDocument xmlDoc = new XmlDocument();
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.Encoding = encoding;
            // CloseOutput makes disposing the writer close the file, and CheckCharacters false
            // lets characters that are invalid in XML be written without a check.
            setting.CloseOutput = true;
            setting.CheckCharacters = false;
            using (XmlWriter writer = XmlWriter.Create(FileName, setting)) {
                // A null extraTypes selects the uncached overload, while an empty array still goes
                // through the cache.
                if (extraTypes != null) {
                    GenericSerializer.Serialize<T>(Obj, writer, extraTypes);
                }
                else {
                    GenericSerializer.Serialize<T>(Obj, writer);
                }
                writer.Flush();
                xmlDoc.Save(writer);
            }
        }

        /// <summary>
        /// 将对象以XML文件格式保存到指定的路径中。
        /// </summary>
        /// <typeparam name="T">要保存到文件中对象的数据类型</typeparam>
        /// <param name="Obj">要保存的对象</param>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        /// <param name="extraTypes">指定额外编写的类型</param>
        public static void SaveAs<T>(T Obj, string FileName, Type[] extraTypes) {
            // Fixes the encoding to UTF-8 and passes the extra types through.
            SaveAs<T>(Obj, FileName, Encoding.UTF8, extraTypes);
        }

        /// <summary>
        /// 将对象以XML文件格式保存到指定的路径中。
        /// </summary>
        /// <typeparam name="T">要保存到文件中对象的数据类型</typeparam>
        /// <param name="Obj">要保存的对象</param>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        /// <param name="encoding">指定保存文件时使用的编码</param>
        public static void SaveAs<T>(T Obj, string FileName, Encoding encoding) {
            // Passes null extra types, which routes to the uncached serializer for T.
            SaveAs<T>(Obj, FileName, encoding, null);
        }

        /// <summary>
        /// 将对象以XML文件格式保存到指定的路径中，采用UTF8编码。
        /// </summary>
        /// <typeparam name="T">要保存到文件中对象的数据类型</typeparam>
        /// <param name="Obj">要保存的对象</param>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        public static void SaveAs<T>(T Obj, string FileName) {
            // Encoding.UTF8 writes a byte order mark at the start of the file.
            SaveAs<T>(Obj, FileName, Encoding.UTF8);
        }

        /// <summary>
        /// 打开指定的XML文件，并将XML文件转换成对象。
        /// </summary>
        /// <typeparam name="T">要将XML文件转换成的对象的数据类型</typeparam>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        /// <param name="extraTypes">指定额外编写的类型。</param>
        /// <returns>返回从XML文件转换成的对象</returns>
        public static T Open<T>(string FileName, Type[] extraTypes) {

            // A missing file returns default(T), which is null for reference types, instead of
            // throwing.
            T t = default(T);

            if (File.Exists(FileName)) {

                XmlReaderSettings xrs = new XmlReaderSettings();
                // CloseInput lets disposing the reader close the file, and CheckCharacters false
                // lets invalid XML characters through instead of failing the read.
                xrs.CloseInput = true;
                xrs.CheckCharacters = false;
                using (XmlReader reader = XmlReader.Create(FileName, xrs)) {
                    reader.ReadOuterXml();
                    if (extraTypes != null) {
                        t = GenericSerializer.Deserialize<T>(reader, extraTypes);
                    }
                    else {
                        t = GenericSerializer.Deserialize<T>(reader);
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// 打开指定的XML文件，并将XML文件转换成对象。
        /// </summary>
        /// <typeparam name="T">要将XML文件转换成的对象的数据类型</typeparam>
        /// <param name="FileName">指定的文件(包括绝对路径)</param>
        /// <returns>返回从XML文件转换成的对象</returns>
        public static T Open<T>(string FileName) {
            // Delegates with null extra types, so the uncached serializer for T is used.
            return Open<T>(FileName, null);
        }

        #endregion

    }
}
