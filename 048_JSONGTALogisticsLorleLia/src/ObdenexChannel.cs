/*
 * Immutable record of one delivery method. The constructor copies its six strings unchanged and
 * without checks into properties with private setters, so no value can change after construction
 * and null arguments stay null.
 */
namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 派送方式
    /// </summary>
    public class ObdenexChannel
    {
        public ObdenexChannel(string id, string pkCode, string cnName, string cnShortName, string enName, string enShortName)
        {
            Id = id;
            PkCode = pkCode;
            CnName = cnName;
            CnShortName = cnShortName;
            EnName = enName;
            EnShortName = enShortName;
        }

        public string Id { get; private set; }

        /// <summary>
        /// 派送方式代码，下单时提交
        /// </summary>
        public string PkCode { get; private set; }

        public string CnName { get; private set; }

        public string CnShortName { get; private set; }

        public string EnName { get; private set; }

        public string EnShortName { get; private set; }
    }
}
