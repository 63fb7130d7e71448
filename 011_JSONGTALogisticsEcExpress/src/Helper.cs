/*
 * Static helpers for the EcExpress account and API. They provide the service base address, read
 * the stored login triple, compute a lowercase MD5 hex digest, run a login check that falls back
 * to the login dialog, and translate the service's status codes into Chinese messages. GetAccount
 * and ValidationLogin both rely on the stored credentials that LoginWindow writes.
 */
using System;

namespace JSON.GTA.Logistics.EcExpress
{
    /// <summary>
    /// X5 系统帮助类（与 DalviTia 同一接口）。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 接口地址，后接 productKindService、createOrderService、printService。
        /// </summary>
        public static readonly string ServerUrl = "http://203.0.113.99:9030/api/";

        /// <summary>
        /// 从本地返回当前登录帐号。如果帐号存在则返回帐号信息，否则返回 null。
        /// </summary>
        /// <returns>如果登录成功则包含 [loginName] [token] [md5Key] 的数组，否则为 null。</returns>
        public static string[] GetAccount()
        {
            var infos = LogisticsClientHelper.Read(LogisticsCompany.EcExpress);
            // The stored record must hold exactly three entries, in the order LoginWindow saves
            // them: login name, token, MD5 key. Anything else, including nothing stored, counts as
            // not logged in.
            if (infos != null && infos.Length == 3)
            {
                return infos;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 小写 md5
        /// </summary>
        public static string Getmd5(string param)
        {
            // HashPasswordForStoringInConfigFile returns the digest as uppercase hex, so ToLower
            // produces the lowercase form.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(param, "md5").ToLower();
        }

        /// <summary>
        /// 验证 x5 系统是否已登录。如果登陆过了则返回 true，否则返回登录框。
        /// </summary>
        public static bool ValidationLogin()
        {
            // When no valid account is stored, the login dialog is shown and its result decides.
            // The dialog saves the account before returning true, so a later GetAccount call finds
            // it.
            if (GetAccount() != null)
            {
                return true;
            }
            else
            {
                return LoginWindow.ShowWindow();
            }
        }

        /// <summary>
        /// 根据x5接口错误返回信息
        /// </summary>
        public static string GetErrorStr(string stuts)
        {
            // Unknown or null codes fall to the default message, so the result is never null.
            switch (stuts)
            {
                case "9092401":
                    return "没有传入data参数！";
                case "9092402":
                    return "请求的数据格式不正确";
                case "9092403":
                    return "没有传入token参数";
                case "9092404":
                    return "没有传入密文参数";
                case "9092405":
                    return "无效的 token！";
                case "9092406":
                    return "参数与密文信息不匹配！";
                case "9092407":
                    return "找不到相应的客户信息！";
                case "9092408":
                    return "服务器发生内部错误！";
                case "9092409":
                    return "数据格式错误！";
                case "9092410":
                    return "业务数据校验不通过！";
                case "9092411":
                    return "没有传入登录名参数！";
                case "9092412":
                    return "订单数量超过单次提交限制！";
                case "9092413":
                    return "登录人信息不匹配！";
                case "9092414":
                    return "创建预报订单错误！";
                case "9092415":
                    return "服务商单号已用完！";
                case "9092416":
                    return "订单状态不允许取消！";
                case "9092417":
                    return "问题件已处理！";
                default:
                    return "未知错误！";
            }
        }
    }
}
