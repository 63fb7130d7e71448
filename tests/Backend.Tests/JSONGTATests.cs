/*
 * Unit tests for the JSON.GTA back end. They cover setting files, signed API addresses, Excel and
 * CSV import and export, zip packing, XML and DES round trips, price adjustment, distributor and
 * logistics calls, validation, and shop purchase checks. Network calls go to a local HttpListener
 * started by Listen, whose callback records each request and returns a fixed status and JSON body.
 * Most tests write files under AppUtility.SettingsPath, AppUtility.DataPath or a fresh temp
 * folder, and remove them in a finally block. Tests that change static state on AppContext or
 * WebRequest restore it there too, so later tests start from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Distributor;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Excel;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The C# compiler recognises ModuleInitializerAttribute by its full name, so declaring it here
    /// lets the module initializer below work on a target framework that does not ship the type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Backend.Tests
{
    internal static class JSONGTATestSetup
    {
        /// <summary>
        /// JSON.GTA.AppContext's static constructor starts an AsyncOperation on the current synchronization context
        /// (the UI thread's in the program) and keeps it for the program's life. Under xunit the current context of a
        /// test counts such operations and waits for them to end, so a test that touched AppContext first would hang.
        /// It is therefore run once when the test assembly loads, with no context current.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void InitAppContext()
        {
            // The caller's context is kept so it can be put back after the static constructor has
            // run.
            var context = SynchronizationContext.Current;
            // With no context current, the AsyncOperation that AppContext's static constructor
            // starts is not bound to any test's context.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                // RunClassConstructor runs the static constructor at most once, so later uses of
                // AppContext in tests do not start it again.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(JSON.GTA.AppContext).TypeHandle);
            }
            finally
            {
                // Restoring in finally leaves the loader's context as it was even if the static
                // constructor throws.
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }

    /// <summary>
    /// Tests share process-wide state: setting and data files, AppContext, and
    /// WebRequest.DefaultWebProxy. Each test that changes this state puts it back before it ends.
    /// </summary>
    public class JSONGTATests
    {
        /// <summary>
        /// A GUID suffix gives each call its own folder, so tests never share temp files. Callers
        /// delete the folder recursively when they finish.
        /// </summary>
        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "JSONGTATests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Computes the expected signature: HMAC-SHA1 over the UTF-8 bytes, written as hex with
        /// BitConverter's uppercase digits and its dashes removed.
        /// </summary>
        private static string Hmac(string key, string text)
        {
            using (var h = new HMACSHA1(Encoding.UTF8.GetBytes(key)))
                return BitConverter.ToString(h.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
        }

        /// <summary>Answers every request with the reply of <paramref name="answer"/>; returns the port.</summary>
        private static HttpListener Listen(Func<HttpListenerRequest, string, Tuple<int, string>> answer, out int port)
        {
            // Binding to port 0 lets the OS pick a free port, which is read back and then released
            // so the HttpListener can claim it.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // Stop() makes GetContext throw, which ends the serving thread.
                    try { ctx = listener.GetContext(); } catch { return; }
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // The callback runs on this background thread, so any variables it sets are
                    // written off the test thread.
                    var reply = answer(ctx.Request, body);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2);
                    ctx.Response.StatusCode = reply.Item1;
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// ReadForSetting on a file that does not exist is expected to return an empty string, not
        /// to throw. Saved text and dictionaries, including non-ASCII values, must read back
        /// unchanged.
        /// </summary>
        [Fact]
        public void SettingFiles_RoundTrip()
        {
            string name = "JSONGTATests_" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.Equal(string.Empty, AppUtility.ReadForSetting(name + ".txt"));
                AppUtility.SaveForSetting(name + ".txt", "值 1");
                Assert.Equal("值 1", AppUtility.ReadForSetting(name + ".txt"));

                Assert.True(AppUtility.SaveDictionaryForSetting(name + ".xml", new Dictionary<string, string> { { "a", "1" }, { "b", "二" } }));
                var read = AppUtility.ReadDictionaryForSetting(name + ".xml");
                Assert.Equal(2, read.Count);
                Assert.Equal("二", read["b"]);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup is safe even if a save
                // failed.
                File.Delete(Path.Combine(AppUtility.SettingsPath, name + ".txt"));
                File.Delete(Path.Combine(AppUtility.SettingsPath, name + ".xml"));
            }
        }

        /// <summary>
        /// The signature covers the URL path followed by each key and value pair in sorted key
        /// order. Here access_tokentk comes before orderId1 2. Values are signed raw, but in the
        /// query string the space is encoded as "+", and the pairs keep their insertion order after
        /// _aop_signature.
        /// </summary>
        [Fact]
        public void SmtApiUri_IsSignedOverPathAndSortedPairs_OnTheChosenHost()
        {
            string file = Path.Combine(AppUtility.SettingsPath, "UserForSmtApi.txt");
            try
            {
                var parameters = new Dictionary<string, string> { { "orderId", "1 2" }, { "access_token", "tk" } };
                string uri = SmtApiHelper.GenApiUri("api.findOrderById", parameters);

                string path = "param2/1/aliexpress.open/api.findOrderById/" + SmtApiHelper.AppKey;
                string sign = Hmac(SmtApiHelper.AppSecret, path + "access_tokentk" + "orderId1 2");
                Assert.Equal("http://hzapi.alibaba.com/openapi/" + path + "?_aop_signature=" + sign + "&orderId=1+2&access_token=tk", uri);

                SmtApiHelper.SaveAccessMethod("usapi.alibaba.com");
                Assert.StartsWith("http://usapi.alibaba.com/openapi/", SmtApiHelper.GenApiUri("api.x"));
                // The old gateway names are mapped back to the default host.
                SmtApiHelper.SaveAccessMethod("gw.api.alibaba.com");
                Assert.StartsWith("http://hzapi.alibaba.com/openapi/", SmtApiHelper.GenApiUri("api.x"));
            }
            finally
            {
                // Removes the settings file so that the host saved by SaveAccessMethod does not
                // carry into other runs.
                File.Delete(file);
            }
        }

        /// <summary>
        /// A plain row type used by the Excel export test. Skus is a child collection, so one
        /// product can span several sheet rows.
        /// </summary>
        public class ExportRow
        {
            public string Name { get; set; }
            public double Price { get; set; }
            public string[] Skus { get; set; }
        }

        [Fact]
        public void ExcelExport_ReadsBackWithNpoi_ChildItemsTakeExtraRows()
        {
            // The third column has ChildObj set and a second selector, which turns each SKU into
            // its own row under the product row.
            var sheet = new ExcelSheet<ExportRow>("订单",
                new ExcelColumn<ExportRow>(new ExportColumn(ExcelColumnType.String) { Title = "名称", Height = 20 }, r => r.Name),
                new ExcelColumn<ExportRow>(new ExportColumn(ExcelColumnType.Numeric) { Title = "价格", Height = 20 }, r => r.Price),
                new ExcelColumn<ExportRow>(new ExportColumn(ExcelColumnType.String) { Title = "SKU", Height = 20, ChildObj = (ChildType)1 }, r => r.Skus, s => s));
            var workbook = ExcelUtility.CreateWorkbook(".xlsx");
            // Passed by ref to Export, which may add entries to it. No pictures are exported here.
            var pictures = new Dictionary<string, int>();
            sheet.Export(workbook, new[]
            {
                new ExportRow { Name = "手机", Price = 9.5, Skus = new[] { "A1", "A2" } },
                new ExportRow { Name = "耳机", Price = 3, Skus = new string[0] },
            }, ref pictures);

            // The workbook is written to bytes and read back through a new XSSFWorkbook, so the
            // asserts check the saved file rather than the in-memory objects.
            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                workbook.Write(ms);
                bytes = ms.ToArray();
            }
            var read = new XSSFWorkbook(new MemoryStream(bytes)).GetSheet("订单");
            Assert.Equal("名称", read.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("手机", read.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal(9.5, read.GetRow(1).GetCell(1).NumericCellValue);
            Assert.Equal("A1", read.GetRow(1).GetCell(2).StringCellValue);
            // The second SKU takes row 2, and the product cells on that row are left uncreated, so
            // GetCell returns null.
            Assert.Equal("A2", read.GetRow(2).GetCell(2).StringCellValue);
            Assert.Null(read.GetRow(2).GetCell(0));
            // An empty child list still takes one row.
            Assert.Equal("耳机", read.GetRow(3).GetCell(0).StringCellValue);
            // LastRowNum is zero-based: a header, two rows for the first product and one for the
            // second give 3.
            Assert.Equal(3, read.LastRowNum);
        }

        [Fact]
        public void ProductExcelColumns_PricePropertyChildrenTakeTenTimesNumbers()
        {
            // Every ProductExcelColumn value is passed in, so the check covers all defined
            // columns.
            var columns = ExportColumn.CreateItems((ProductExcelColumn[])Enum.GetValues(typeof(ProductExcelColumn)));

            // Product-level columns run 1 to 54; the price-property columns take ten-times numbers from 530 up.
            Assert.All(columns.Where(c => c.ChildObj == ChildType.Product), c => Assert.True(c.Id >= 530 && c.Id % 10 == 0, c.Title + " " + c.Id));
        }

        [Fact]
        public void ZipPackAndUnpack_RoundTripsAFolder()
        {
            string dir = NewTempDir();
            try
            {
                Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
                File.WriteAllText(Path.Combine(dir, "src", "a.txt"), "甲");
                File.WriteAllText(Path.Combine(dir, "src", "sub", "b.txt"), "乙");
                string zip = Path.Combine(dir, "out.zip");

                // The source has a nested folder, so the round trip also checks that relative
                // paths inside the archive are kept.
                Assert.True(FileUtility.PackFiles(zip, Path.Combine(dir, "src")));
                Assert.True(FileUtility.UnpackFiles(zip, Path.Combine(dir, "dst")));

                Assert.Equal("甲", File.ReadAllText(Path.Combine(dir, "dst", "a.txt")));
                Assert.Equal("乙", File.ReadAllText(Path.Combine(dir, "dst", "sub", "b.txt")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CsvExport_BecomesDataTable()
        {
            string dir = NewTempDir();
            try
            {
                string file = Path.Combine(dir, "orders.csv");
                // The file is written as UTF-16 with LF line ends. It has two lines before the
                // tab-separated header, and the header is expected to supply the column names.
                File.WriteAllText(file, "version 1.00\ntitle 订单\n订单号\t金额\n1001\t9.90\n1002\t3.50\n", Encoding.Unicode);

                DataTable table = CSVHelper.ToDataTable2(file);

                Assert.Equal("订单号", table.Columns[0].ColumnName);
                // Rows are picked by their first cell rather than by position, so the test does
                // not depend on how many other rows the table holds. Values stay as strings such
                // as "9.90".
                var rows = table.Rows.Cast<DataRow>().Where(r => (string)r[0] == "1001" || (string)r[0] == "1002").ToArray();
                Assert.Equal(2, rows.Length);
                Assert.Equal("9.90", rows[0][1]);
                Assert.Equal("3.50", rows[1][1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void XmlSerialisationAndDes_RoundTrip()
        {
            string dir = NewTempDir();
            try
            {
                string file = Path.Combine(dir, "currency.xml");
                // DefaultFractionDigits is a uint, so the expected value is cast before comparing.
                GenericSerializer.SaveAs(new Currency { CurrencyCode = "USD", Symbol = "$", DefaultFractionDigits = 2 }, file);
                var back = GenericSerializer.Open<Currency>(file);
                Assert.Equal("USD", back.CurrencyCode);
                Assert.Equal((uint)2, back.DefaultFractionDigits);

                // The plain text mixes Chinese and ASCII, so the round trip checks non-ASCII text
                // as well.
                string cipher = DESHelper.Encrypt("密码 secret");
                Assert.NotEqual("密码 secret", cipher);
                Assert.Equal("密码 secret", DESHelper.Decrypt(cipher));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PriceAdjustmentAndRates_ComeFromTheCachedDataFiles()
        {
            // Multiply gives 10 × 1.5 = 15. Divide by 0 is expected to return the input 10
            // unchanged. Add on a nullable decimal gives 10 + 2.5 = 12.5.
            Assert.Equal(15, AdjustHelper.Calc(10d, AdjustWay.Multiply, 1.5));
            Assert.Equal(10, AdjustHelper.Calc(10d, AdjustWay.Divide, 0));
            Assert.Equal(12.5m, AdjustHelper.Calc((decimal?)10m, AdjustWay.Add, 2.5));
            Assert.Equal("乘", AdjustHelper.GetAdjustWayTitle(AdjustWay.Multiply));

            string rateFile = Path.Combine(AppUtility.DataPath, "ExchangeRate.xml");
            string categoryFile = Path.Combine(AppUtility.DataPath, "CategoryRate.xml");
            // The cached files are written before the helpers are first read, and the asserts
            // below expect exactly these entries.
            File.WriteAllText(rateFile, "<?xml version=\"1.0\"?><ArrayOfExchangeRate><ExchangeRate><CurrencyCode>USD</CurrencyCode><Rate>6.5</Rate></ExchangeRate></ArrayOfExchangeRate>");
            File.WriteAllText(categoryFile, "<Root><Items Id=\"200003482\" Rate=\"0.08\" /><Items Id=\"7\" Rate=\"0.05\" /></Root>");

            // Both helpers also refresh from the server in the background; here that goes to a local proxy that refuses.
            int requests = 0;
            int port;
            var oldProxy = WebRequest.DefaultWebProxy;
            // Every request is counted and answered with 500. Interlocked is used because the
            // count is raised on the listener's thread.
            var listener = Listen((req, body) => { Interlocked.Increment(ref requests); return Tuple.Create(500, "{}"); }, out port);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                var rates = ExchangeRateHelper.ExchangeRate;
                Assert.Equal("USD", rates.Single().CurrencyCode);
                Assert.Equal(6.5, rates.Single().Rate);

                var categoryRates = AliCategoryRate.CateGoryRate;
                Assert.Equal(0.08, categoryRates.Single(k => k.Key == 200003482).Value);

                // Waits up to 100 × 100 ms = 10 s for at least two requests, one from each helper.
                // The extra 300 ms then gives the failed replies time to be handled before the
                // cached rate is checked again.
                for (int i = 0; i < 100 && Volatile.Read(ref requests) < 2; i++)
                    Thread.Sleep(100);
                Thread.Sleep(300);
                // The failed refresh keeps the cached data.
                Assert.Equal(6.5, ExchangeRateHelper.ExchangeRate.Single().Rate);
            }
            finally
            {
                // The default proxy is global, so it is restored before the listener stops.
                WebRequest.DefaultWebProxy = oldProxy;
                listener.Stop();
                File.Delete(rateFile);
                File.Delete(categoryFile);
            }
        }

        [Fact]
        public void Distributor_GetProductList_SignsTheRequestAndMapsTheReply()
        {
            // The settings file holds two lines, each pointing at the local listener.
            string config = Path.Combine(AppUtility.SettingsPath, "DRPAPI.txt");
            string path = null, signature = null, unsigned = null;
            int port;
            var listener = Listen((req, body) =>
            {
                path = req.Url.AbsolutePath;
                // Removing _aop_signature and re-serialising compactly rebuilds the body that was
                // signed. The signature assert holds only if the client's JSON text matches
                // Newtonsoft's compact output.
                var jo = JObject.Parse(body);
                signature = jo.Value<string>("_aop_signature");
                jo.Remove("_aop_signature");
                unsigned = JsonConvert.SerializeObject(jo);
                return Tuple.Create(200, "{\"Count\":5,\"Data\":[{\"Name\":\"Phone\",\"Images\":\"i.jpg\",\"ProductId\":\"p1\",\"EnterpriseId\":\"e1\","
                    + "\"ProductSpecifications\":[{\"Stock\":3,\"SalePrice\":62,\"DistributorMinSalePrice\":31,\"PurchasePrice\":12.4,\"SkuCode\":\"S1\"}]}]}");
            }, out port);
            try
            {
                File.WriteAllText(config, "http://127.0.0.1:" + port + "\r\nhttp://127.0.0.1:" + port + "\r\n");
                int count;
                var products = new FindProducts().GetProductList(2, "phone", "", 20, out count);

                Assert.Equal("/api/v1/Product/GetProductList/YOUR_CLIENT_ID", path);
                Assert.Equal(Hmac("YOUR_API_KEY", path + unsigned), signature);
                // The page number is sent as the string "2".
                Assert.Equal("2", JObject.Parse(unsigned).Value<string>("pageNumber"));
                // count comes from the reply's Count of 5, not from the single item in Data.
                Assert.Equal(5, count);
                var p = products.Single();
                Assert.Equal("Phone", p.Subject);
                Assert.Equal("S1", p.SkuCode);
                // The expected 10 and 2 are not any of the raw prices in the specification row, so
                // the mapping changes them.
                Assert.Equal(10m, p.MaxPrice);
                Assert.Equal(2m, p.Price);
            }
            finally
            {
                listener.Stop();
                File.Delete(config);
            }
        }

        [Fact]
        public void Distributor_GetProductList_ListsAProductWithoutSpecifications()
        {
            string config = Path.Combine(AppUtility.SettingsPath, "DRPAPI.txt");
            int port;
            // An empty ProductSpecifications array must still yield one product, with zero stock
            // and price.
            var listener = Listen((req, body) => Tuple.Create(200, "{\"Count\":1,\"Data\":[{\"Name\":\"Case\",\"ProductId\":\"p2\",\"ProductSpecifications\":[]}]}"), out port);
            try
            {
                File.WriteAllText(config, "http://127.0.0.1:" + port + "\r\nhttp://127.0.0.1:" + port + "\r\n");
                int count;
                var p = new FindProducts().GetProductList(1, "", "", 20, out count).Single();

                Assert.Equal("Case", p.Subject);
                Assert.Equal(0, p.IpmSkuStock);
                Assert.Equal(0m, p.Price);
            }
            finally
            {
                listener.Stop();
                File.Delete(config);
            }
        }

        [Fact]
        public void Distributor_FindLogistics_ReportsAServerError()
        {
            string config = Path.Combine(AppUtility.SettingsPath, "DRPAPI.txt");
            int port;
            var listener = Listen((req, body) => Tuple.Create(500, "{}"), out port);
            // A product token is set before the call and cleared in finally, so later tests do not
            // see it.
            JSON.GTA.AppContext.SetProductToken(new JSON.GTA.Entity.Distributor { Access_token = "tk" });
            try
            {
                File.WriteAllText(config, "http://127.0.0.1:" + port + "\r\nhttp://127.0.0.1:" + port + "\r\n");
                var records = new FindProducts().FindLogistics("1001");

                // A 500 reply is expected to give one record with status Error rather than an
                // exception.
                Assert.Equal(DeliveryStatu.Error, records.Single().DeliveryStatus);
            }
            finally
            {
                JSON.GTA.AppContext.ClerProductToken();
                listener.Stop();
                File.Delete(config);
            }
        }

        [Fact]
        public void DeclareSpread_LinesWithNoDeclaredValueStayAtZero()
        {
            // Both lines have a declared value of 0 and non-zero weights. Spreading must not give
            // either line a value.
            var list = new List<DeclareSetterInfo.CalculationDeclare<int>>
            {
                new DeclareSetterInfo.CalculationDeclare<int> { DeclaredValue = 0, DeclaredWeight = 0.2, Number = 1 },
                new DeclareSetterInfo.CalculationDeclare<int> { DeclaredValue = 0, DeclaredWeight = 0.3, Number = 2 },
            };
            DeclareSetterInfo.GetInstance().GetDeclareValue(list);

            Assert.Equal(new[] { 0.0, 0.0 }, list.Select(l => l.DeclaredValue));
        }

        [Fact]
        public void CaiNiao_QueryHandover_ReadsTheNumericStatus()
        {
            using (var tunnel = new HttpsTunnel())
            {
                // handoverStatus arrives as the number 10 and is expected to read back as the
                // matching enum member. totalCount 1 is expected in the out parameter.
                tunnel.Answer = "{\"queryHandoverResponse\":{\"success\":\"true\",\"totalCount\":1,\"handoverList\":[{\"handoverNo\":\"H1\",\"whCode\":\"W1\",\"handoverStatus\":10}]}}";
                int total;
                var handover = JSON.GTA.CaiNiaoAPI.CaiNiaoAPI.Create().QueryHandover("H1", JSON.GTA.Entity.CaiNiao.HandoverStatus.已创建, "W1", null, null, 1, out total, "tk", "shop").Single();

                Assert.Equal(1, total);
                Assert.Equal(JSON.GTA.Entity.CaiNiao.HandoverStatus.已创建, handover.HandoverStatus);
            }
        }

        [Fact]
        public void CsvWithWindowsLineEnds_HeaderIsNotARow()
        {
            string dir = NewTempDir();
            try
            {
                string file = Path.Combine(dir, "orders.csv");
                // CRLF line ends with no lines before the header. The header must become the
                // column names, not a data row, and the trailing CRLF must not add an empty row.
                File.WriteAllText(file, "订单号\t金额\r\n1001\t9.90\r\n1002\t3.50\r\n", Encoding.Unicode);

                DataTable table = CSVHelper.ToDataTable2(file);

                Assert.Equal("金额", table.Columns[1].ColumnName);
                Assert.Equal(new[] { "1001", "1002" }, table.Rows.Cast<DataRow>().Select(r => (string)r[0]));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AliApiException_WithNoMessageText_StillGivesAMessage()
        {
            // The message argument is null, yet the text must still contain the error code and the
            // API method name.
            var ex = new JSON.GTA.Exceptions.AliApiException("m", "99", null, null);

            Assert.Contains("错误代码：99 API方法：m", ex.Message);
        }

        [Fact]
        public void VerifyObject_ReportsAttributeAndCustomRules()
        {
            var address = new Address
            {
                Country = "US",
                Province = "CA",
                City = "LA",
                Postcode = "90001",
                StreetAddress = "1 Main St",
                Name = "张三",
            };

            // The indexer takes a property name and returns that property's error, or an empty
            // string when it is valid.
            Assert.Equal("名字请输入英文字符", address["Name"]);
            Assert.Equal(string.Empty, address["City"]);
            // Error also carries a rule across fields: at least one of mobile and phone must be
            // filled in.
            Assert.Contains("手机和电话至少填写一个", address.Error);

            address.Name = "Zhang San";
            address.Mobile = "13800000000";
            Assert.Equal(string.Empty, address.Error);
        }

        [Fact]
        public void PurchaseCheck_RefusesShopsNotPurchased()
        {
            // The sixth ShopInfo argument differs between the two shops, and only the first is
            // expected to count as purchased.
            var member = new MemberInfo
            {
                Id = 1,
                Shops = new ReadOnlyCollection<ShopInfo>(new[]
                {
                    new ShopInfo(Guid.NewGuid(), 10, 1, "paid-shop", ShopType.Ali, true, "Paid", "r", "a"),
                    new ShopInfo(Guid.NewGuid(), 11, 1, "free-shop", ShopType.Ali, false, "Free", "r", "a"),
                })
            };
            try
            {
                // With no account set, even the purchased shop is refused.
                Assert.False(JSON.GTA.AppContext.CheckUpShopIsPurchase("paid-shop"));
                JSON.GTA.AppContext.SetAccount(member, new LocalAccount(), null);
                Assert.True(JSON.GTA.AppContext.CheckUpShopIsPurchase("paid-shop"));
                Assert.False(JSON.GTA.AppContext.CheckUpShopIsPurchase("free-shop"));
                // A shop name not in the member's list is refused.
                Assert.False(JSON.GTA.AppContext.CheckUpShopIsPurchase("unknown-shop"));
            }
            finally
            {
                // Clears the static account so later tests start with none set.
                JSON.GTA.AppContext.SetAccount(null, null, null);
            }
        }
    }
}
