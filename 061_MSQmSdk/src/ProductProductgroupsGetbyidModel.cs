/*
 * Maps the product group tree: a list of top-level groups, each with a name, an id and a list of
 * child groups one level down. Child groups carry no list of their own, so the tree read here is
 * at most two levels deep.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.product.productgroups.getbyid
    /// 
    /// </summary>
    public class ProductProductgroupsGetbyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public ProductProductgroupsGetbyidModel.Result result { get; set; }

        /// <summary>
        /// 返回结果集
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Wrapper and items share the name target_list; an absent wrapper leaves this null.
            /// </summary>
            [XmlArray("target_list")]
            [XmlArrayItem("target_list")]
            public ProductProductgroupsGetbyidModel.Target_List[] target_list { get; set; }
        }

        /// <summary>
        /// 分组列表
        /// </summary>
        public class Target_List
        {
            /// <summary>
            /// Same-named wrapper and items; a group with no children leaves this null.
            /// </summary>
            [XmlArray("child_group_list")]
            [XmlArrayItem("child_group_list")]
            public ProductProductgroupsGetbyidModel.Child_Group_List[] child_group_list { get; set; }

            [XmlElement("group_name")]
            public string group_name { get; set; }

            [XmlElement("group_id")]
            public long group_id { get; set; }
        }

        /// <summary>
        /// 子分组列表
        /// </summary>
        public class Child_Group_List
        {
            [XmlElement("group_name")]
            public string group_name { get; set; }

            /// <summary>
            /// Reads 0 when absent.
            /// </summary>
            [XmlElement("group_id")]
            public long group_id { get; set; }
        }


    }
}
