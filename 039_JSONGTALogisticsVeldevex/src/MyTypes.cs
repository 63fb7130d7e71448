/*
 * Holds one selectable option as an immutable set of code, Chinese name and English name, fixed at
 * construction because every setter is private.
 */
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.Veldevex
{
    public class MyTypes
    {
        /// <summary>
        /// 中文名称
        /// </summary>
        public string CnName { get; private set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; private set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string EnName { get; private set; }

        /// <summary>
        /// The first argument becomes Code, not one of the names.
        /// </summary>
        public MyTypes(string value,string cnName ,string enName)  {
            CnName = cnName;
            EnName = enName;
            Code = value;
        }
    }
}
