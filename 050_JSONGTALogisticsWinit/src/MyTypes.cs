using JSON.GTA.Logistics;
using JSON.GTA.Utilities;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.Winit
{
    /// <summary>
    /// 交寄方式或申报类型
    /// </summary>
    public class MyTypes
    {
        /// <summary>
        /// 显示值
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 具体值
        /// </summary>
        public String Value { get; set; }
    }
}
