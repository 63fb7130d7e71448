using System;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    ///<summary>
    ///结果标签
    ///</summary>
    public class MyTypes
    {
        ///<summary> 
        ///名称
        ///</summary> 
        public String Name { get; set; }
        ///<summary> 
        ///变量
        ///</summary> 
        public String Value { get; set; }
    }
}
