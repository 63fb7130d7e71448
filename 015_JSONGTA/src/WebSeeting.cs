/*
 * Builds a link whose token is signed for the online account, using an HMAC-SHA1 of account,
 * password and expiry under a fixed key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JSON.GTA
{
    public class WebSeeting
    {
        private readonly double _totalSeconds;
        private const string webKey = "YOUR_WEB_KEY";
        public WebSeeting(double totalSeconds)
        {
            _totalSeconds = totalSeconds;
        }

        public string GetUrl()
        {
            long exp;
            // Expiry is five minutes from now plus the constructor's seconds, kept as DateTime
            // ticks; 60 seconds gives six minutes ahead.
            DateTime date = System.DateTime.Now.AddMinutes(5).AddSeconds(_totalSeconds);
            exp = date.Ticks;
            string str;
            str = AppContext.OnlineAccount.Account + "丨" + AppContext.OnlineAccount.Password + "丨" + exp;

            HMACSHA1 hMACSHA = new HMACSHA1(Encoding.UTF8.GetBytes(webKey));
            hMACSHA.ComputeHash(Encoding.UTF8.GetBytes(str));
            str = BitConverter.ToString(hMACSHA.Hash).Replace("-", string.Empty).ToUpper();
            // Id, expiry and uppercase hex hash are joined by 丨 and Base64-encoded, then
            // URL-escaped, since Base64 can contain +, / and =.
            str = Convert.ToBase64String(Encoding.UTF8.GetBytes(AppContext.OnlineAccount.Id + "丨" + exp + "丨" + str));
            return $"https://json.vallaren.net/app/taskmarket/soloAccountAlert/limitv8.aspx?operate=set&token={Uri.EscapeDataString(str)}";
        }
}
}
