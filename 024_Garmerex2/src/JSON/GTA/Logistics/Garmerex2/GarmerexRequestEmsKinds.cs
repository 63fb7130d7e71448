/*
 * Asks the carrier for its channel list under request name EmsKindList. Because Post signs the
 * call, a successful list also confirms the account.
 */
using System.Linq;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 获取渠道（快递类别）列表，也用于检验授权账号
    /// </summary>
    public class GarmerexRequestEmsKinds : GarmerexRequest
    {
        public GarmerexRequestEmsKinds()
            : base("EmsKindList")
        {
        }

        /// <summary>
        /// 渠道名称；应答代码不大于0时视为授权账号不正确
        /// </summary>
        public string[] Request(LogisticsCompany company, long id, string secretKey)
        {
            var json = Post(company, id, secretKey);
            if (json.Value<int>("ReturnValue") > 0)
            {
                // Each List entry contributes its oName, in reply order.
                return json["List"].Select(t => t.Value<string>("oName")).ToArray();
            }
            throw new UnlicensedException("用户Id或授权密钥不正确!");
        }
    }
}
