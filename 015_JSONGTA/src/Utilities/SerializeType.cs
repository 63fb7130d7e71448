/*
 * Names three serialization kinds, Xml, Binary and Json, as 0, 1 and 2, and adds alias names that
 * share those values.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 序列化类型
    /// </summary>
    public enum SerializeType
    {
        /// <summary>
        /// Xml序列化
        /// </summary>
        Xml = 0,

        /// <summary>
        /// An alias is the same value, so XML == Xml and Enum.Parse accepts either name.
        /// </summary>
        XML = Xml,

        /// <summary>
        /// 二进制序列化
        /// </summary>
        Binary = 1,

        BinaryFormatter = Binary,

        /// <summary>
        /// Json序列化
        /// </summary>
        Json = 2,

        JSON = Json,

        ToJson = Json
    }
}
