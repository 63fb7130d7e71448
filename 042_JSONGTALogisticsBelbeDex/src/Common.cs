/*
 * Static settings shared by the carrier plugin. They cover the per-company order endpoint
 * template, the per-company client id and token pair stored through LogisticsClientHelper, and a
 * yes/no upload-images flag kept as text in a file under the settings folder. CheckAccount guards
 * every call that needs credentials, and IsUpload reads back what Writes last stored.
 */
using System;
using System.IO;

namespace JSON.GTA.Logistics.BelbeDex
{
    /// <summary>
    /// 公共类：各物流商的接口地址、账号和“上传图片”设置
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// 保存“上传图片”勾选状态（True/False）的文件
        /// </summary>
        public static readonly string path = Path.Combine(LogisticsHelper.SettingPath, "BelbeDexIsUpload.txt");

        /// <summary>
        /// 获取oms提交地址，{0}为接口方法名
        /// </summary>
        public static String GetSubmitUri(LogisticsCompany company)
        {
            // Returns a format template whose {0} must be filled with the interface method name,
            // e.g. string.Format(template, name). Each supported company maps to its own host.
            switch (company)
            {
                case LogisticsCompany.BelbeDex: return "http://belbedex.example/PostOrderInterface?method={0}";
                case LogisticsCompany.无锡三三: return "http://carrier-wxss.example/PostOrderInterface?method={0}";
                case LogisticsCompany.深圳邮限: return "http://carrier-szyx.example/PostOrderInterface?method={0}";
                case LogisticsCompany.东莞邮政: return "http://carrier-dgyz.example/PostOrderInterface?method={0}";
                case LogisticsCompany.深圳新邦: return "http://carrier-szxb.example/PostOrderInterface?method={0}";
                case LogisticsCompany.上海AEsop: return "http://carrier-shaesop.example/PostOrderInterface?method={0}";
                case LogisticsCompany.潮州新邦: return "http://carrier-czxb.example/PostOrderInterface?method={0}";
                case LogisticsCompany.深圳香港邮政: return "http://carrier-szxgyz.example/PostOrderInterface?method={0}";
                case LogisticsCompany.广州明悦: return "http://carrier-gzmy.example/PostOrderInterface?method={0}";
                case LogisticsCompany.贵州广邮: return "http://carrier-gzgy.example/PostOrderInterface?method={0}";
                // Any company without a case here fails at once, so supporting another carrier
                // needs a new case.
                default: throw new Exception(string.Format("未实现{0}的地址匹配", company.GetDisplayName()));
            }
        }

        /// <summary>
        /// 获取登录凭证：[0] 客户编号 clientid，[1] 验证码 authtoken；未保存时为 null
        /// </summary>
        public static string[] GetAccount(LogisticsCompany company)
        {
            // The array comes back exactly as stored. Callers index [0] and [1], so CheckAccount
            // should pass before they do.
            return LogisticsClientHelper.Read(company);
        }

        /// <summary>
        /// 保存登录凭证
        /// </summary>
        public static void SetAccount(LogisticsCompany company, string clientId, string authToken)
        {
            // Whitespace-only values are rejected the same as null, so this method never saves a
            // blank id or token.
            if (String.IsNullOrWhiteSpace(clientId))
            {
                throw new ArgumentNullException("clientId");
            }

            if (String.IsNullOrWhiteSpace(authToken))
            {
                throw new ArgumentNullException("authToken");
            }

            // Order matters: index 0 is the client id and index 1 the token, matching the layout
            // GetAccount callers expect.
            LogisticsClientHelper.Save(company, new string[] { clientId, authToken });
        }

        /// <summary>
        /// 检查是否填写了客户编号和验证码
        /// </summary>
        public static Boolean CheckAccount(LogisticsCompany company)
        {
            var values = GetAccount(company);
            // A missing array, one with fewer than two entries, or one with a blank entry all
            // count as not configured. Entries beyond the second are ignored.
            return values != null && values.Length >= 2 && !String.IsNullOrWhiteSpace(values[0]) && !String.IsNullOrWhiteSpace(values[1]);
        }

        /// <summary>
        /// 是否随订单上传产品图片
        /// </summary>
        public static bool IsUpload
        {
            // A missing file means false, and the file is not opened. Otherwise the first line
            // must parse as a boolean such as "True" or "false". Boolean.Parse throws on any other
            // text, and also on an empty file, where ReadLine returns null.
            get { return File.Exists(path) && Boolean.Parse(GetReadLine()); }
        }

        /// <summary>
        /// 读取设置文件的第一行
        /// </summary>
        public static string GetReadLine()
        {
            // Only the first line is read, and the reader is disposed before returning, so the
            // file is closed when Writes later replaces it.
            using (var reader = new StreamReader(path))
            {
                return reader.ReadLine();
            }
        }

        /// <summary>
        /// 写入设置文件
        /// </summary>
        public static void Writes(string value)
        {
            // Replaces the whole file, creating it if absent. IsUpload expects the text to be a
            // boolean in the form Boolean.ToString() produces.
            File.WriteAllText(path, value);
        }
    }
}
