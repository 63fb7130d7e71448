using System.Collections.Generic;
using System.Runtime;

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// A shipping channel; a channel without print types has no label template to print with.
    /// </summary>
    public class SzyysChannels
    {
        /// <summary>
        /// 渠道代码
        /// </summary>
        public string Key { set; get; }
        /// <summary>
        /// 渠道名称
        /// </summary>
        public string Name { set; get; }

        public List<SzyysPrintType> PrintTypes { set; get; }
    }

    public class SzyysPrintType
    {
        /// <summary>
        /// 打印模板代码
        /// </summary>
        public string Key { set; get; }
        /// <summary>
        /// 打印模板名称
        /// </summary>
        public string Name { set; get; }
    }
}
