/*
 * Implements the ILogistics2 contract for one franchise chosen at construction. The constructor
 * turns the company and join text into the shared Helper.Company value, and every later Helper
 * call reads that value. Order creation is handed to the CreateOrder dialog. Label printing
 * gathers tracking numbers, checks stored credentials through Helper.ValidationLogin, posts a
 * signed XML request to Helper.PrintUrl and saves a returned PDF through a save dialog. Tracking
 * queries are not supported, and Dispose has nothing to release.
 */
using JSON.GTA.API.Contract;
using System.IO;
using System.Windows.Documents;
using JSON.GTA.ControlLibrary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using System.Net;
using System.Text;

namespace JSON.GTA.Logistics.CDEKSystem
{
    public class CDEKSystemLogistics : ILogistics2
    {
        public CDEKSystemLogistics(LogisticsCompany company, string cdekJoin)
        {
            this.Company = company;
            CDEKBusinessCompany cs;
            // The enum name is the company's ToString followed by cdekJoin, so company X with join
            // Y must match a CDEKBusinessCompany member named exactly XY; this overload of
            // Enum.TryParse is case-sensitive.
            if (Enum.TryParse<CDEKBusinessCompany>(string.Format("{0}{1}", company.ToString(), cdekJoin), out cs))
            {
                // Helper.Company is static, so building a second instance for another franchise
                // switches the credentials and rates that all existing instances use.
                Helper.Company = cs;
            }
            else
            {
                throw new Exception("未能找到对应的CDEK加盟商,请联系交易助手客服");
            }
        }
        public LogisticsCompany Company { get; private set; }


        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // Any failure, such as a cancelled login or a non-PDF reply thrown from Print, is
            // shown to the user and returned as false rather than propagated.
            try
            {
                var tracknums = new List<string>();
                foreach (var l in packageList)
                {
                    tracknums.Add(l.TrackingNumber);
                }

                Print(tracknums.ToArray());

                return true;
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Needs valid stored credentials, and ValidationLogin may open the login window first. It
        /// throws when login is refused, when the upload fails, or when the reply is not a PDF; in
        /// that last case the reply body becomes the message.
        /// </summary>
        void Print(string[] trackNums)
        {
            if (!Helper.ValidationLogin())
            {
                throw new Exception("账户不存在");
            }
            using (var client = new WebClient())
            {
                var bytes = new byte[] { };
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded"; //采取POST方式必须加的Header 
                    // The body is one form field named xml_request, and its value is the XML built
                    // by getPrintXmlStr.
                    bytes = client.UploadData(Helper.PrintUrl, "POST", Encoding.UTF8.GetBytes("xml_request=" + getPrintXmlStr(trackNums)));
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }

                // Only a first Content-Type value exactly equal to application/pdf counts as
                // success; a value carrying a charset or other parameter falls to the error
                // branch.
                if (client.ResponseHeaders.GetValues("Content-Type")[0] == "application/pdf")
                {
                    var file = new Microsoft.Win32.SaveFileDialog();
                    file.DefaultExt = "*.pdf";
                    file.Filter = "txt files(*.pdf)|*.pdf";
                    file.RestoreDirectory = true;
                    file.FileName = DateTime.Now.ToString("yyyyMMddhhmmss");
                    // If the user cancels the save dialog, nothing is written and the method still
                    // returns normally, so GetPrintLabels reports true.
                    if (file.ShowDialog() == true)
                    {
                        using (var fstream = new FileStream(file.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            fstream.Write(bytes, 0, bytes.Length);
                        }
                        LogisticsClientHelper.OpenFile(file.FileName);
                    }
                }
                else
                {
                    throw new Exception(Encoding.UTF8.GetString(bytes));
                }
            }
        }

        /// <summary>
        /// Account is the first stored credential line. Secure is the lowercase hex MD5 of the UTC
        /// timestamp, an ampersand and the second stored line. OrderCount equals the number of
        /// Order elements that follow.
        /// </summary>
        static string getPrintXmlStr(string[] trackNums)
        {
            StringBuilder stringBuilder = new StringBuilder(512);
            // Index 0 is the stored user id and index 1 the password, the order in which
            // LoginWindow saves them.
            var datas = Helper.CusIdAndToken();
            var date = Helper.DateUtcTostring(DateTime.UtcNow);
            stringBuilder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            stringBuilder.AppendFormat(
                "<OrdersPrint Date=\"{0}\" Account =\"{1}\" Secure =\"{2}\" OrderCount =\"{3}\" >",
                date,
                datas[0],
                Helper.GenMD5(date + "&" + datas[1], Encoding.UTF8),
                trackNums.Length);
            foreach (var item in trackNums)
            {
                // Emits one Order element per tracking number, in the order given.
                stringBuilder.AppendFormat("<Order DispatchNumber=\"{0}\" />", item);
            }
            stringBuilder.AppendFormat("</OrdersPrint>");
            return stringBuilder.ToString();
        }

        public void Dispose()
        {
        }


        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Every call throws, so callers must not rely on tracking queries for this provider.
            throw new NotSupportedException();
        }
    }
}
