/*
 * Static text helpers. One converts China time to Pacific time. Another swaps known error texts
 * for Chinese guidance. Two extension methods translate Cainiao handover state labels into
 * snake_case codes. Each lookup is a plain dictionary, and a miss returns the input unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class Commom
    {
        public static string GetTime(string time)
        {
            if (string.IsNullOrWhiteSpace(time))
            {
                return null;
            }
            // Parses with the current culture, treats the value as China Standard Time and
            // converts it to Pacific Standard Time. For example, 08:00 becomes 16:00 of the
            // previous day in Pacific winter time, which is a 16-hour shift. Blank input returns
            // null, and unparsable text throws.
            return System.TimeZoneInfo.ConvertTime(System.DateTime.Parse(time), System.TimeZoneInfo.FindSystemTimeZoneById("China Standard Time"), System.TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time")).ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// 转换为中文错误信息
        /// </summary>
        /// <returns></returns>
        public static string ErrorCn(string errorEn)
        {
            // Blank input returns an empty string, not null.
            if (string.IsNullOrWhiteSpace(errorEn))
            {
                return string.Empty;
            }
            // dicError starts empty, so the first call fills it with the known messages and later
            // calls reuse it.
            if (dicError == null || !dicError.Any())
            {
                dicError = new Dictionary<string, string>
            {
                {"order can not be extendsGoodsTime ,the order inIssue","订单状态需处于【买家确认收货】及【非纠纷】、【非冻结】”状态,才支持延期,则需要到速卖通后台操作"},
                {"非法或过期的SessionKey参数，请使用有效的SessionKey参数","授权过期,请重新授权，请到速卖通服务市场购买或联系客服沟通授权。qq:100000000  电话:4000000000"}
            };
            }
            // Matching is exact and case-sensitive. A joined text such as "a-b" translates only if
            // that whole text is a key; otherwise it comes back as given.
            if (dicError.ContainsKey(errorEn))
            {
                return dicError[errorEn];
            }
            return errorEn;
        }
        private static Dictionary<string, string> dicError = new Dictionary<string, string>()
        {

        };

        #region 菜鸟打印 翻译

        public static string CainiaoBigHandOverState(this string state)
        {
            // A null state makes ContainsKey throw, and the catch returns that null. Unknown
            // labels come back unchanged, while "Pickup failed" becomes "pickup_failed".
            try
            {
                if (BigDic == null || !BigDic.Any())
                {
                    return state;
                }
                if (BigDic.ContainsKey(state))
                {
                    return BigDic[state];
                }
                return state;
            }
            catch
            {
                return state;
            }
        }

        public static string CainiaoSmallHandOverState(this string state)
        {
            // Same lookup against SmallDic; for example, "Normal storage" becomes
            // "inbound_normal".
            try
            {
                if (SmallDic == null || !SmallDic.Any())
                {
                    return state;
                }
                if (SmallDic.ContainsKey(state))
                {
                    return SmallDic[state];
                }
                return state;
            }
            catch
            {
                return state;
            }
        }

        private static Dictionary<string, string> BigDic = new Dictionary<string, string>()
        {
            {"Draft","draft"},//已建单
            {"Committed","committed"},//已提交
            {"Awaiting tracking number","awaiting_tracking_number"},//待获取物流号
            {"Awaiting pickup","awaiting_pickup"},//待揽件
            {"Pickup","pickup"},//已揽件
            {"Pickup failed","pickup_failed"},//揽件异常
            {"Arrived","arrived"},//已到仓
            {"Signed normal","signed_normal"},//正常签收
            {"Signed abnormal","signed_abnormal"},//异常签收
            {"Signed failed","signed_failed"},//签收失效
            {"Canceling","canceling"},//取消中
            {"Canceled","canceled"},//已取消
            {"Cancel failed","cancel_failure"},//取消失败
        };

        private static Dictionary<string, string> SmallDic = new Dictionary<string, string>()
        {
            {"Initialization","init"},//初始化
            {"Normal storage","inbound_normal"},//正常入库
            {"Abnormal storage","inbound_abnormal"},//异常入库
            {"Canceling","canceling"},//取消中
            {"Canceled","canceled"},//已取消
            {"Closing","closing"},//关闭中
            {"Closed","closed"},//已关闭
        };

        #endregion
    }
}
