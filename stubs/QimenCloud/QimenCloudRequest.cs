// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Written from what 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API ask of a request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QimenCloud.Api
{
    /// <summary>
    /// Base of every gateway request; T is the reply type the request is answered with.
    /// </summary>
    public abstract class QimenCloudRequest<T> where T : QimenCloudResponse
    {
        /// <summary>
        /// Identity of the shop the call is made for.
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// The gateway method name of this request.
        /// </summary>
        public abstract string GetApiName();

        /// <summary>
        /// The request's set properties under their wire names: plain values as text, domain
        /// objects as JSON.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            var parameters = new Dictionary<string, string>();
            var properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !Attribute.IsDefined(p, typeof(XmlIgnoreAttribute)));
            foreach (var property in properties)
            {
                var value = property.GetValue(this, null);
                if (value == null)
                {
                    continue;
                }
                parameters[WireName(property)] = ToText(value);
            }
            return parameters;
        }

        private static string WireName(PropertyInfo property)
        {
            var element = (XmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(XmlElementAttribute));
            if (element != null && !string.IsNullOrEmpty(element.ElementName))
            {
                return element.ElementName;
            }
            return property.Name.TrimEnd('_').ToLowerInvariant();
        }

        /// <summary>
        /// A domain object as the JSON text the gateway takes.
        /// </summary>
        protected static string ToJson(object value)
        {
            return value == null ? null : JsonConvert.SerializeObject(value, JsonSettings);
        }

        private static string ToText(object value)
        {
            if (value is string text)
            {
                return text;
            }
            if (value is bool flag)
            {
                return flag ? "true" : "false";
            }
            if (value is DateTime date)
            {
                return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is IConvertible convertible && !(value is Enum))
            {
                return convertible.ToString(CultureInfo.InvariantCulture);
            }
            return ToJson(value);
        }

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new WireNameContractResolver(),
            DateFormatString = "yyyy-MM-dd HH:mm:ss"
        };

        /// <summary>
        /// Writes domain objects under their XmlElement names.
        /// </summary>
        private class WireNameContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var element = (XmlElementAttribute)Attribute.GetCustomAttribute(member, typeof(XmlElementAttribute));
                if (element != null && !string.IsNullOrEmpty(element.ElementName))
                {
                    property.PropertyName = element.ElementName;
                }
                return property;
            }
        }
    }
}
