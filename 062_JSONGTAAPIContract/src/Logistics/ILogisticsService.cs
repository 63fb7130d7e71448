/*
 * WCF service contract for logistics rules, addresses and accounts. Reads are filtered by shop
 * type, by address type or by carrier number; saves take the whole object; deletes take its SeqId.
 */
using System.ServiceModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 物流服务：物流规则、物流地址和物流账号
    /// </summary>
    [ServiceContract]
    public interface ILogisticsService
    {
        [OperationContract]
        LogisticsRule[] GetRules(ShopType shopType);

        [OperationContract]
        void UpdateRule(LogisticsRule rule);

        [OperationContract]
        void DeleteRule(long seqId);

        [OperationContract]
        LogisticsAddress[] GetAddresses(LogisticsAddressType type);

        [OperationContract]
        void SaveAddress(LogisticsAddress address);

        [OperationContract]
        void DeleteAddress(long seqId);

        /// <summary>
        /// logisticsCompany is the numeric value of LogisticsCompany, the same value the
        /// LogisticsClientAccount(int) constructor casts.
        /// </summary>
        [OperationContract]
        LogisticsClientAccount[] GetAccounts(int logisticsCompany);

        [OperationContract]
        void SaveAccount(LogisticsClientAccount account);

        [OperationContract]
        void DeleteAccount(long seqId);
    }
}
