/*
 * Maps the result of moving products between groups: a success flag, error fields, a time stamp
 * and a list of target ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.setgroups
    /// 
    /// </summary>
    public class SetgroupsModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public SetgroupsModel.Result result { get; set; }

        /// <summary>
        /// 批量移动产品分组
        /// </summary>
        public class Result
        {
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            /// <summary>
            /// Targets are read as plain strings from repeated number items inside target_list.
            /// </summary>
            [XmlArray("target_list")]
            [XmlArrayItem("number")]
            public string[] target_list { get; set; }

            [XmlElement("time_stamp")]
            public string time_stamp { get; set; }
        }

        public class Target_List
        {
            /// <summary>
            /// Maps one number element as a string.
            /// </summary>
            [XmlElement("number")]
            public string number { get; set; }
        }
    }

   

}
