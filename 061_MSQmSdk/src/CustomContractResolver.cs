/*
 * Lets Json.NET reuse the XML serialization names declared on these models, so one set of
 * attributes drives both formats. Each property starts from the default contract and then takes
 * its name from an XmlElement or XmlArray attribute when one is present.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    public class CustomContractResolver : DefaultContractResolver
    {
        /// <summary>
        /// One shared instance; Json.NET resolvers cache contracts per instance, so reusing it
        /// avoids rebuilding them.
        /// </summary>
        public static readonly CustomContractResolver Instance = new CustomContractResolver();

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            if (Attribute.IsDefined(member, typeof(XmlElementAttribute), true))
            {

                object[] elements = member.GetCustomAttributes(typeof(XmlElementAttribute), false);

                if (elements != null)
                {
                    property.PropertyName = ((XmlElementAttribute)elements.FirstOrDefault()).ElementName.ToString();
                }
            }
            // Checked after XmlElement, so a member carrying both attributes ends with the
            // XmlArray name. XmlArrayItem names play no part, so an array maps straight to a JSON
            // array under its wrapper name, such as sub_item_list.
            if (Attribute.IsDefined(member, typeof(XmlArrayAttribute), true))
            {
                object[] elements = member.GetCustomAttributes(typeof(XmlArrayAttribute), false);

                if (elements != null)
                {
                    property.PropertyName = ((XmlArrayAttribute)elements.FirstOrDefault()).ElementName.ToString();
                }
            }

            return property;
        }
    }
}
