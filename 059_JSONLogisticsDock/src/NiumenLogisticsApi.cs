/*
 * Builds and sends the JSON requests for a shipping carrier's HTTP API: channel lists, label
 * types, order submission, tracking-number lookup, label printing and account checks. Each signed
 * request first gets a server timestamp from ToTimestamp, stores it in _timestamp, and then reads
 * Md5, which hashes the account id, that timestamp and the secret key together. The signature only
 * matches when both values come from the same request. Order data flows from CreateSubmitData, or
 * its EUB variant chosen by the constructor flag, into Submit. Printing flows from GetPrintJsonStr
 * into PrintLabelByte or PrintLabel. Replies are parsed with Json.NET, and most failure codes
 * become exceptions, many of them through the GetErrorMessage overloads.
 */
using System;
using System.IO;
using System.Web;
using System.Net;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Text.RegularExpressions;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 牛仔牧场物流API
    /// </summary>
    class NiumenLogisticsApi : LogisticsApi
    {
        #region 属性
        /// <summary>
        /// Shared by every request builder: each one overwrites it with a fresh server timestamp
        /// just before reading Md5. Between setting it and reading Md5, no other request-building
        /// call may run on the same instance, or the signature would pair one timestamp with
        /// another request's TimeStamp field.
        /// </summary>
        public long _timestamp = 0;

        /// <summary>
        /// Signature sent as the MD5 field of most requests; it is recomputed on every read from
        /// the current _timestamp.
        /// </summary>
        public string Md5
        {
            get
            {
                // String concatenation, not addition: for example an id of "12", a timestamp of
                // 345 and a key "k" hash the text "12345k".
                return Helper.GetMd5(Account.Id + _timestamp + Account.SecretKey);
            }
        }
        #endregion

        #region 变量
        /// <summary>
        /// Set once by the constructor; when true, CreateSubmitData builds the EUBPostUpload-style
        /// payload instead of the PreInputSet one.
        /// </summary>
        bool _isEUB = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 牛码API构造函数
        /// </summary>
        /// <param name="isEUB">是否为EUB运输方式</param>
        public NiumenLogisticsApi(bool isEUB)
        {
            _isEUB = isEUB;
        }
        #endregion

        /// <summary>
        /// 服务网址，静态服务器
        /// </summary>
        protected virtual string ServiceUrl
        {
            // Every request URL is this value with one of the uri fields below appended. Nothing
            // in this class assigns it, so it is null unless a derived class overrides it.
            get;
        }
        #region 字段及属性
        /// <summary>
        /// 打印uri
        /// </summary>
        public readonly string PrintUri = "/cgi-bin/GInfo.dll?DoApi";
        /// <summary>
        /// 取得打印内容uri
        /// </summary>
        public readonly string GetPrintUri = "/cgi-bin/GInfo.dll?ajxEmsQueryPDFLabel&r=";
        /// <summary>
        /// 提交uri
        /// </summary>
        public readonly string SumbitUri = "/cgi-bin/EmsData.dll?DoApi";
        /// <summary>
        /// 查询uri
        /// </summary>
        public readonly string QueryUri = "/cgi-bin/EmsData.dll?DoApp";
        #endregion

        /// <summary>
        /// 创建提交时所需数据，产生Json字符串
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        protected override string CreateSubmitData(LogisticsOrderLDO order)
        {
            // The EUB path does its own cast, null check and timestamp fetch, so it returns before
            // any of the steps below.
            if (_isEUB)
                return CreateSubmitDataEUB(order);

            // The base order type lacks the carrier-specific fields used below, so any other order
            // type is rejected as if it were missing.
            NiumenLogisticsOrderLDO niumenOrder = order as NiumenLogisticsOrderLDO;

            if (niumenOrder == null)
                throw new Exception("订单为空");



            // Fetched before Md5 is read in postData, so the TimeStamp field and the signature
            // agree.
            _timestamp = ToTimestamp(); 
            // Totals over all products: for example weights 0.2 and 0.3 with values 5 and 7 give
            // fWeight 0.5 and fvalue 12.
            decimal fWeight = 0;
            decimal fvalue = 0;
            // 获取订单产品评估
            niumenOrder.ProductList.ToList().ForEach(t =>
             {
                 fWeight += t.DeclareWeight;
                 fvalue += t.DeclareValue;
             });

            // Street1 and Street2 are joined with a line break, and blank lines are dropped. A
            // number longer than 30 characters is cut to its first 29 for cNo, while cTrade_No
            // keeps it whole: a 35-character number sends 29 characters in cNo; a 30-character one
            // is sent unchanged.
            var uploadData = new
            {
                // 包裹类型，有0和1两种：0代表是文件类，1代表是包裹类。
                iParcel_Type = 0,
                // 邮件类型：0:文件 1:商品
                iItem_Type = niumenOrder.NiumenItemType,
                // 语言
                cSenderLang = niumenOrder.NiumenLanguage,
                // 快递类别
                cEmsKind = niumenOrder.LogisticsWay.Value,
                cCountry_Cn = niumenOrder.CountryCn,// 国家中文名，与cCountry_En至少一个需要有值
                cMark = "haod",
                cCountry_En = "China",
                /// 持平的重量
                fWeight = fWeight,
                // 申报价值
                fvalue = fvalue,
                /// 长度
                fLength = "",
                /// 宽度
                fWidth = "",
                /// 高度
                fHeight = "",
                // 保险类型：N1/N2
                cMailType = niumenOrder.NiumenPayWay,
                // 收件人、单位、地址
                cReceiver = niumenOrder.Contact,
                cReceiverUnit = niumenOrder.Company,
                cAddr = string.Join(Environment.NewLine, new string[] { niumenOrder.Street1, niumenOrder.Street2 }.Where(str => !string.IsNullOrWhiteSpace(str))),
                // 城市
                cCity = niumenOrder.City,
                // 邮编
                cZipCode = niumenOrder.Postcode,
                // 中文省份（取一个填上，其余空上）
                cProvince = niumenOrder.Province,
                // 国家（中文，与'cCountry_Cn'二选一必填）
                cCountry_Cn1 = niumenOrder.CountryEn,
                // 国家(英文，与'cCountry_En'二选一必填）
                cCountry_En1 =niumenOrder.CountryEn,
                // 收件人电话
                cPhone =niumenOrder.Tel,
                // 用于打印电子地址单的邮箱地址
                cMail_Acnt = niumenOrder.Email,
                // 用于打印电子地址单的手机号
                cMob_Acnt = niumenOrder.Mobile,
                // 客户订单号。  订单性质：按订单用ERP的订单号；按发货则用中邮获取的转单号
                cNo = order.Number.Length>30? order.Number.Substring(0, 29):order.Number,
                // 外包单ID
                cReceive_ID = order.TrackingNumber,
                // 订单号
                cTrade_No = order.Number,
                // 发货人姓名
                cSender_Name = niumenOrder.Sender?.Name,
                // 产品描述
                GoodsList = new ArrayList()
            };

            // 产品添加到求情中
            foreach (var product in niumenOrder.ProductList)
            {
                // One goods entry per product. cComment repeats the order number on each line, and
                // the description joins the Chinese trade name and Distribution with a space.
                var goodsList = new
                {
                    cGoods_Desc = product.TradeNameCn + " " + product.Distribution,  // 中文名称
                    iGoods_Num = product.Quantity,
                    fDV = product.DeclareValue,
                    cGoodsName = product.TradeNameEn,   // 英文名称
                    cGoodsSName = product.ProductName,
                    cSpecification = product.Unit,
                    cProductUrl = product.ProductUri,
                    cComment = order.Number
                };
                // The anonymous type's GoodsList property is read-only, but the ArrayList it holds
                // can still be filled after construction. The finished object is then wrapped in a
                // PreInputSet envelope together with the id, timestamp and signature.
                uploadData.GoodsList.Add(goodsList);
            }

            // 构造待提交的报文
            var postData = new
            {
                cmd = "PreInputSet",
                icID = Account.Id.ToString(),
                TimeStamp = _timestamp,
                MD5 = Md5,
                RecList = uploadData
            };

            // 序列化为json字符串
            return (JsonConvert.SerializeObject(postData));
        }

        /// <summary>
        /// 创建数据EUB
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private string CreateSubmitDataEUB(LogisticsOrderLDO order)
        {
            // 类型转换
            NiumenLogisticsOrderLDO niumenOrder = order as NiumenLogisticsOrderLDO;

            // Same type check as the standard path, because this method is reached before that
            // check runs.
            if (niumenOrder == null)
                throw new Exception("订单为空");

            // Must precede the Md5 read inside postData so the signature covers this timestamp.
            _timestamp = ToTimestamp();        //获取时间戳

            // 货物名称
            string goodsName = string.Empty;
            // 英文货物名称
            string goodsNameEn = string.Empty;
            //数量           
            int goodsNumber = 0;
            // 总价
            decimal totalWeight = 0.0M;


            // Reads order.ProductList, which is the same list as niumenOrder.ProductList because
            // the cast does not copy.
            foreach (var product in order.ProductList)
            {
                // Names are appended with no separator, so products "A" and "B" give "AB" in both
                // the Chinese and the English name fields.
                goodsName += product.TradeNameCn;
                goodsNameEn += product.TradeNameEn;
                goodsNumber += product.Quantity;
                // Sums DeclareValue, not weight, and the result is sent as cTotalPrice. Two
                // products declared at 5 and 7 send 12.
                totalWeight += product.DeclareValue;
            }


            // Flat EPostUpload record: unlike PreInputSet, there is no nested goods list, only the
            // concatenated names and totals built above, plus the order-level DeclaleWeight as
            // fDeclWeight.
            var postData = new
            {
                //cmd就是传固定的EPostUpload
                cmd = "EPostUpload",
                //物流账号ID
                icID = Account.Id.ToString(),
                TimeStamp = _timestamp,
                // MD5一定要按规定格式生成
                MD5 = Md5,
                // 订单编号，用ERP系统订单号,切记一定要唯一
                cNo = niumenOrder.Number,
                //包裹类型，0:文件 1:商品
                iItem_Type= niumenOrder.NiumenItemType,
                //目的国家
                cCountry_Cn = niumenOrder.CountryCn,
                //包裹毛重
                fDeclWeight =niumenOrder.DeclaleWeight,
                //收件人姓名
                cName = niumenOrder.Contact,
                //收件地址，限制得比较窄，1，不能有省，州，市，县，区，镇这样的字符；2，地址不能太短。有的地址太短，系统没办法动态确定省和市
                cAddr= niumenOrder.Street1,
                //收件地址，限制得比较窄，请不要出现汉字
                cCity = niumenOrder.City,
                //省份，不要出现省市县之类的单位文字，不要出现全角的分隔符。省份名如果没法匹配系统地址库，可以用cProv_En传英文省份名
                cProv = niumenOrder.Province,
                //如果是英文国家，则不用传cCountry_Cn，cCountry_En传英文值。目前不知道邮编统一是传英文，还是要传数字
                cCountry_En =niumenOrder.CountryEn,
                //英文邮编
                cPostCode = niumenOrder.Postcode,
                //手机号
                cMob =  niumenOrder.Mobile,
                //电话
                cTel = niumenOrder.Tel,
                //收件人邮箱地址
                cMail_Acnt = niumenOrder.Email,
                //货物名称中文
                cEC_Name1 = goodsName,
                //货物名称英文
                cEC_En_Name = goodsNameEn,
                //商品数量
                cItemCount = goodsNumber,
                // 始发地国家
                cSCountry = "CN",
                // 总价
                cTotalPrice = totalWeight
            };

            // 序列化为json字符串
            return JsonConvert.SerializeObject(postData);
        }

        /// <summary>
        /// 生成街道字符串
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private string GetStreet(LogisticsOrderLDO order)
        {
            // Gives the same address text that CreateSubmitData builds inline for cAddr: non-blank
            // street lines joined by a line break, or an empty string if both are blank.
            return string.Join(Environment.NewLine, new[] { order.Street1, order.Street2 }.Where(str => !string.IsNullOrWhiteSpace(str)));
        }

        /// <summary>
        /// 获取物流方式
        /// </summary>
        /// <returns></returns>
        protected override IList<LogisticsChannelLDO> GetChannels()
        {
            // WebClient is disposed when the block ends, including when one of the exceptions
            // below is thrown.
            using (var client = new WebClient())
            {
                // Passing the fetched timestamp in lets GetChannelJosnStr store it in _timestamp
                // before it reads Md5.
                var uploadData = GetChannelJosnStr(ToTimestamp());
                // 存储网络数据
                string content = null;
                // Any upload failure is replaced by a new Exception with no message, so the
                // network error text is not passed to the caller.
                try
                {
                    // 上传数据，并获取反馈数据
                    content = Encoding.UTF8.GetString(client.UploadData(ServiceUrl + SumbitUri, Encoding.UTF8.GetBytes(uploadData)));
                }
                catch
                {
                    throw new Exception();
                }

                // A parsed reply with ReturnValue at or below zero is reported as wrong
                // credentials, whatever the actual code was.
                if (content != null)
                {
                    // Parsing throws on a reply that is not JSON; that exception is not caught
                    // here.
                    JObject response = JObject.Parse(content);

                    // 验证用户信息
                    if (response["ReturnValue"].Value<int>() > 0)
                    {
                        // 获取结果集
                        JArray list = response["List"].Value<JArray>();
                        List<LogisticsChannelLDO> channelList = new List<LogisticsChannelLDO>();
                        foreach (JToken item in list)
                        {
                            // Each entry of the List array becomes a channel built from its cName
                            // and oName, in the order the server sent them.
                            channelList.Add(new LogisticsChannelLDO(item["cName"].Value<string>(), item["oName"].Value<string>()));
                        }

                        // An array satisfies the IList return type; callers get a fixed-size
                        // collection.
                        return channelList.ToArray();
                    }
                    else
                        throw new Exception("用户Id或授权密钥不正确!");
                }
                // Reached only if the decoded reply was null.
                return null;
            }
        }
        /// <summary>
        /// 获得物流方式json字符串
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private string GetChannelJosnStr(long timeStamp)
        {
            // Stored before building the envelope because Md5 reads this field.
            _timestamp = timeStamp;

            // 构造带提交的报文
            var uploadData = new
            {
                cmd = "EmsKindList",
                icID = Account.Id.ToString(),
                TimeStamp = _timestamp,
                MD5 = Md5
            };

            // 序列化为json字符串
            return (JsonConvert.SerializeObject(uploadData));
        }
        /// <summary>
        /// 获得物流单标签
        /// </summary>
        /// <returns></returns>
        protected override IList<LabelTypeLDO> GetLabelType()
        {
            // Each call draws a new random fraction for the r query parameter, so no two request
            // URLs repeat.
            Random random = new Random();
            List<LabelTypeLDO> list = new List<LabelTypeLDO>();
            // 拼接链接，获得流
            string url = string.Format("{0}{1}", ServiceUrl + GetPrintUri, random.NextDouble());
            // No signature or timestamp is sent; this request is a plain GET on the GInfo path.
            try
            {
                // 创建请求
                var request = WebRequest.Create(url);
                // 获取响应
                Stream stream = request.GetResponse().GetResponseStream();

                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    // 组装获取的数据
                    JObject responseData = JObject.Parse(sr.ReadToEnd());
                    // Any ReturnValue other than 1 leaves the list empty instead of throwing, so
                    // callers cannot tell a failed request from an empty result.
                    if (responseData.Value<int>("ReturnValue") == 1)
                    {
                        // Each RecList element becomes a label type from its cName and iID.
                        foreach (JObject jo in responseData["RecList"].Value<JArray>())
                        {
                            list.Add(new LabelTypeLDO(jo.Value<string>("cName"), jo.Value<string>("iID")));
                        }
                    }
                    // Returned inside the using block so the reader, and the response stream it
                    // wraps, are disposed.
                    return list;
                }
            }
            catch (Exception e)
            {
                // Rethrows with only the message text; the original exception type and stack trace
                // are dropped.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 打印物流标勤
        /// </summary>
        /// <param name="printParameter">打印参数</param>
        /// <param name="args">运单号参数</param>
        /// <param name="company">公司</param>
        /// <returns>PDF文件大小</returns>
        protected override byte[] PrintLabelByte(PrintParameterLDO printParameter, List<string> args, LogisticsCompanyLDO company)
        {
            // 创建请求json字符串
            string uploadData = GetPrintJsonStr(printParameter, args, company);
            // Three outcomes are handled: a one-click COSEX text reply, a PDF body, or a JSON
            // reply that holds either a link or an error.
            try
            {
                // 定义pdf大小变量
                byte[] buffer;
                // 创建webclient链接
                using (WebClient client = new WebClient())
                {
                    buffer = null;

                    // 修改设置
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded;charset=utf-8");

                    // 中华灵通，打单需要特殊处理
                    if (company == LogisticsCompanyLDO.COSEX && printParameter.Label == "一键打印")
                    {
                        // The one-click request is a GET whose query string is the key=value text
                        // built by GetPrintJsonStr for this same condition. The ":60" suffix only
                        // forms a port if ServiceUrl ends at the host name.
                        JObject responseDataC = JObject.Parse(client.DownloadString(string.Format("{0}", ServiceUrl + ":60/cosex/in/printsingle?" + uploadData)));
                        // ReturnValue is compared as a string here, so a numeric 1 in the JSON
                        // also matches because Value<string> converts it.
                        if (responseDataC.Value<string>("ReturnValue") == "1")
                        {
                            // The msg text is handed back as UTF-8 bytes rather than a PDF, so
                            // callers must tell the two apart by content.
                            return Encoding.UTF8.GetBytes(responseDataC.Value<string>("msg"));
                        }
                        else
                            throw new Exception(responseDataC.Value<string>("msg"));
                    }

                    // 上传并获得响应数据
                    buffer =client.UploadData($"{ServiceUrl + PrintUri}", "POST", Encoding.UTF8.GetBytes(uploadData));


                    // 获取响应头，检查是否为pdf文档
                    var headers = client.ResponseHeaders;
                    // Only the first Content-Type value is checked, and only these two exact
                    // spellings count as PDF; any other spelling falls through to JSON parsing.
                    if (headers.GetValues("Content-Type")[0] == "application/pdf" || 
                        headers.GetValues("Content-Type")[0] == "application/pdf;charset=UTF-8")
                    {
                        // Raw PDF bytes as received from the POST.
                        return buffer;
                    }
                    else
                    {
                        // 然后组装成的json对象
                        JObject responseData = JObject.Parse(System.Text.Encoding.UTF8.GetString(buffer));
                        // A positive code alone is not enough: cMess must also contain "http" to
                        // be treated as a link to the label.
                        int returnValue = responseData.Value<int>("ReturnValue");
                        string cMess = responseData.Value<string>("cMess");
                        // If the reply lacks cMess, Contains is called on null and throws, and the
                        // catch below rewraps that exception.
                        if (returnValue > 0 && cMess.Contains("http"))
                        {
                            return Encoding.UTF8.GetBytes(cMess);
                        }
                        else
                        {
                            // Message is "code:text", for example "-7:" followed by the server's
                            // cMess.
                            throw new Exception($"{returnValue}:{cMess}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Also catches the exceptions thrown above, so every failure surfaces as a plain
                // Exception carrying the original message only.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获得兙印物流单PDF文件大小
        /// </summary>
        /// <param name="printParameter"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override string PrintLabel(PrintParameterLDO printParameter, List<string> args)
        {
            // 创建post字符串
            string uploadData = GetPrintJsonStr(printParameter, args);
            // No company is passed, so GetPrintJsonStr takes its default sGetLabel branch.
            try
            {
                // 定义pdf大小变量
                byte[] buffer;
                string urlStr;
                // 创建webclient链接
                using (WebClient client = new WebClient())
                {
                    // Unlike PrintLabelByte, the result is a string: either the PDF bytes mapped
                    // one-to-one to characters, or a label link.
                    buffer = null;

                    // 修改设置
                    client.Headers.Add("Content-Type", "application/x-www-form-urlencoded;charset=utf-8");

                    // 上传并获得响应数据
                    buffer = client.UploadData($"{ServiceUrl + PrintUri}", "POST", Encoding.UTF8.GetBytes(uploadData));

                    // 获取响应头，检查是否为pdf文档
                    var headers = client.ResponseHeaders;
                    // Same exact-match PDF check as PrintLabelByte.
                    if (headers.GetValues("Content-Type")[0] == "application/pdf" ||
                        headers.GetValues("Content-Type")[0] == "application/pdf;charset=UTF-8")
                    {
                        // One char per byte, so the same encoding gives back the PDF bytes unchanged.
                        urlStr = Encoding.GetEncoding("ISO-8859-1").GetString(buffer);
                        return urlStr;
                    }
                    else
                    {
                        // 然后组装成的json对象
                        JObject responseData = JObject.Parse(System.Text.Encoding.UTF8.GetString(buffer));
                        // Same link-or-error rule as PrintLabelByte: a positive code and an "http"
                        // link in cMess, otherwise an exception.
                        int returnValue = responseData.Value<int>("ReturnValue");
                        string cMess = responseData.Value<string>("cMess");
                        if (returnValue > 0 && cMess.Contains("http"))
                        {
                            urlStr = cMess;
                            return urlStr;
                        }
                        else
                        {
                            // Message is "code:text", built from the server reply.
                            throw new Exception($"{returnValue}:{cMess}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rewraps the failure, keeping only its message.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 获得打印单据json字符串
        /// </summary>
        /// <param name="printParameter"></param>
        /// <param name="args"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        private string GetPrintJsonStr(PrintParameterLDO printParameter, List<string> args,LogisticsCompanyLDO company = LogisticsCompanyLDO.None)
        {
            // Fetched once for whichever branch runs, before any Md5 read.
            _timestamp = ToTimestamp();

            // 顺辰航捷的打印请求方式不同
            if (company == LogisticsCompanyLDO.SHCMGJSY || company == LogisticsCompanyLDO.ZJBH)
            {
                // 构造带提交的报文
                var responseData = new
                {
                    cmd = "sEPostPdfb",
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    MD5 = Md5,
                    iPrint_Kind = "9999",
                    aqNo = new ArrayList()
                };
                // Each argument becomes one element of the aqNo array, in order.
                args.ForEach(t => responseData.aqNo.Add(t));
                return JsonConvert.SerializeObject(responseData);
            }
            else if (company == LogisticsCompanyLDO.IMLPacket)
            {
                // Same command as the branch above but with print kind 1 and the chosen label ids.
                var responseData = new
                {
                    cmd = "sEPostPdfb",
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    MD5 = Md5,
                    iPrint_Kind = "1",
                    cLabelIDs = printParameter.Label,
                    aqNo = new ArrayList()
                 };
                args.ForEach(t => responseData.aqNo.Add(t));
                return JsonConvert.SerializeObject(responseData);
            }
            else if(company == LogisticsCompanyLDO.COSEX && printParameter.Label == "一键打印")
            {
                // Returns form-encoded text, not JSON, and sends the raw secret key as pass
                // instead of a signature. PrintLabelByte relies on this exact condition to send it
                // as a GET query string.
                List<string> lst = new List<string>();
                args.ForEach(x => 
                {
                    // Keeps the first comma-separated piece of each argument: "A123,B456" gives
                    // "A123".
                    var xs = x.Split(',');
                    if (xs.Length > 0)
                        lst.Add(xs[0]);
                });
                // 针对中华灵通，特殊处理
                return $"icID={Account.Id}&pass={Account.SecretKey}&cNum={string.Join(",", lst)}";
            }
            else if (company == LogisticsCompanyLDO.COSEX) //针对中华灵通，特殊处理
            {
                // 从args中过滤出后面的运单号
                List<string> lst = new List<string>();
                // For other COSEX labels the last comma-separated piece is kept instead:
                // "A123,B456" gives "B456".
                foreach (string item in args)
                {
                    var arr = item.Split(',');
                    if(arr.Length>0)
                        lst.Add(arr[arr.Length-1]);
                }
                // Replaces the caller's list reference locally; the caller's own list is left
                // unchanged.
                args = lst;
                
                // 构造带提交的报文,参考牛仔牧场文档
                var responseData = new
                {
                    cmd = "sGetLabel",
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    MD5 = Md5,
                    iLab_Kind = "1",
                    iPrint_Kind = "1",
                    cLabelIDs = printParameter.Label,
                    aNo = new ArrayList()
                };
                // The COSEX sGetLabel request matches the default one except that it uses the
                // filtered numbers.
                args.ForEach(t => responseData.aNo.Add(t));
                return JsonConvert.SerializeObject(responseData);
            }
            else
            {
                // 构造带提交的报文,参考牛仔牧场文档
                var responseData = new
                {
                    cmd = "sGetLabel",
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    MD5 = Md5,
                    iLab_Kind = "1",
                    iPrint_Kind = "1",
                    cLabelIDs = printParameter.Label,
                    aNo = new ArrayList()
                };
                // Default request: each argument is sent unchanged in aNo.
                args.ForEach(t => responseData.aNo.Add(t));
                return JsonConvert.SerializeObject(responseData);
            }
        }


        /// <summary>
        /// 提交订单到服务器
        /// </summary>
        /// <param name="submitData"></param>
        /// <returns></returns>
        protected override SubmitResultLDO Submit(string submitData)
        {
            // 实例化客户端
            using (var client = new WebClient())
            {
                // 获取响应数据，并将json格式的字符串转json对象
                var responseData = JObject.Parse(Encoding.UTF8.GetString(client.UploadData($"{ServiceUrl + SumbitUri}", Encoding.UTF8.GetBytes(submitData))));
                // A missing ReturnValue makes this indexer return null and the Value call throw.
                int returnValue = responseData["ReturnValue"].Value<int>();


                // Positive codes are the only success path; zero and negative codes go to the
                // string-keyed GetErrorMessage.
                if (returnValue > 0)
                {
                    // 转单提交成功，返回运单号，物流方式
                    int ok = responseData["OK"].Value<int>();
                    // Value<JArray> gives null when ErrList is absent, which is why the success
                    // branch checks for null before indexing.
                    JArray errList = responseData.Value<JArray>("ErrList");
                    // OK is the count or flag of accepted records; only exactly 1 is treated as
                    // success.
                    if (ok == 1)
                    {
                        string errCNO = string.Empty;
                        if (errList != null && errList.Count > 0)
                        {
                            // The result carries the cNo of the first ErrList entry when there is
                            // one, otherwise an empty string.
                            errCNO = errList[0].Value<string>("cNo");
                        }
                        return new SubmitResultLDO(errCNO);
                    }
                    else
                    {
                        // Needs at least one ErrList entry; with none, the indexing throws instead
                        // of giving a server message.
                        throw new Exception(errList[0].Value<string>("cMess"));
                    }
                }
                else
                    throw new Exception(GetErrorMessage(returnValue.ToString()));
            }
        }

        /// <summary>
        /// 查询物流信息，取第一条记录的单号
        /// </summary>
        /// <param name="number">订单号或跟踪号</param>
        /// <returns></returns>
        protected override SubmitResultLDO QueryLogisticsInfo(string number)
        {
            using (var client = new WebClient())
            {
                _timestamp = ToTimestamp();
                // Asks for page 1 with up to 100 records that match the number, signed with the
                // timestamp fetched just above.
                string postDataStr = JsonConvert.SerializeObject(new
                {
                    cmd = "RecList",
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    MD5 = Md5,
                    iPage = 1,
                    iPagePer = 100,
                    cqNum = number
                });

                // 获取响应数据，并将json格式的字符串转json对象
                var responseData = JObject.Parse(Encoding.UTF8.GetString(client.UploadData($"{ServiceUrl + QueryUri}", Encoding.UTF8.GetBytes(postDataStr))));
                // Posted to the EmsData DoApp path, unlike submit and channel calls, which use
                // DoApi.
                int returnValue = responseData["ReturnValue"].Value<int>();

                if (returnValue > 0)
                {
                    // Only the first record's cNo is used; a positive code with an empty RecList
                    // throws on the index.
                    return new SubmitResultLDO(responseData["RecList"][0]["cNo"].Value<string>());
                }
                else
                    throw new Exception(GetErrorMessage(returnValue));
            }
        }

        /// <summary>
        /// 根据返回码获取错误信息
        /// </summary>
        /// <param name="alarm">返回值</param>
        /// <returns></returns>
        protected string GetErrorMessage(string alarm)
        {
            // Keyed on the code as text. Codes such as -810 and -9999 fall to the default here but
            // have their own text in the int overload.
            switch (alarm)
            {
                case "0": return "没有结果或零处理";
                // Listed for completeness; Submit only calls this for codes at or below zero.
                case "1": return "大于零，结果数或处理记录数，为成功的标识";
                case "-1": return "唯一性字段值重复，操作失败";
                case "-2": return "记录不存在，操作失败";
                case "-3": return "未提供必须的请求参数，操作失败";
                case "-4": return "请求不支持，版本错误或请求未实现";
                case "-7": return "安全效验失败，不是配置的IP或数字签名错误";
                case "-8": return "未获授权";
                case "-9": return "EMSDate.dll程序错误，通常为数据库查询失败";
                case "-14": return "未提供快递类别(cEmsKind)";
                case "-15": return "未定义快递类别的转单获取";
                case "-710": return "iCID错误，未提供或小于1";
                case "-711": return "iCID错误，客户不存在";
                case "-720": return "TimeStamp 错误，超出了同步阈值";
                case "-730": return "MD5 错误，长度不是32字符";
                case "-731": return "MD5 错误，不匹配";
                // Unlike the int overload, the unknown-code text here does not include the code
                // itself.
                default: return "未知错误";
            }
        }
        /// <summary>
        /// 获取邮件号，如果TrackingNumber不为空，则直接返回TrackingNumber
        /// </summary>
        /// <param name="TrackingNumber"></param>
        /// <param name="logisticsWay"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public string GetCNO(string TrackingNumber, string logisticsWay, long timestamp)
        {
            // Matches any character in the range U+4E00 to U+9FA5, the main CJK ideograph block.
            Regex rex = new Regex(@"[\u4e00-\u9fa5]");
            // An existing tracking number skips the network request entirely and is returned after
            // the character check.
            if (!string.IsNullOrWhiteSpace(TrackingNumber))
            {
                // A tracking number with even one ideograph is rejected, for example "AB中12".
                if (rex.IsMatch(TrackingNumber))
                {
                    throw new Exception("运单号不能含有汉字");
                }
                else return TrackingNumber;
            }

            // 获取运单号
            using (var client = new WebClient())
            {
                // Fetched here even though a timestamp is also passed in, and this fresh value is
                // the one the signature uses.
                _timestamp = ToTimestamp();
                // DoGetNo asks the server to allocate a number for the given channel code;
                // iSP_Type is fixed at 0.
                string postDataStr = JsonConvert.SerializeObject(new
                {
                    cmd = "DoGetNo",  //获取邮件号
                    icID = Account.Id,
                    TimeStamp = _timestamp,
                    cEmsKind = logisticsWay,
                    MD5 = Md5,
                    iSP_Type = 0
                });

                // 获取响应数据，并将json格式的字符串转json对象
                var responseData = JObject.Parse(Encoding.UTF8.GetString(client.UploadData($"{ServiceUrl + SumbitUri}", Encoding.UTF8.GetBytes(postDataStr))));
                // Only 1 counts as success here, stricter than the positive check used elsewhere.
                int returnValue = responseData["ReturnValue"].Value<int>();

                // On success, the number is read from the top-level cNo field.
                if (returnValue == 1)
                {
                    //转单获取成功
                    return responseData["cNo"].Value<string>();
                }
                else if (returnValue == 0)
                {
                    // Code 0 gets its own message about the channel having no numbers available,
                    // not the generic zero-result text.
                    throw new Exception("获取转单号失败，有可能该渠道没有资源或未定义，请联系物流公司！");
                }
                else
                    throw new Exception(GetErrorMessage(returnValue));
            }
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="errorCode">错误码</param>
        /// <returns></returns>
        private string GetErrorMessage(int errorCode)
        {
            // Integer-keyed table used by QueryLogisticsInfo and GetCNO. It repeats the string
            // version's entries and adds channel, interface and database-busy codes.
            switch (errorCode)
            {
                case 0: return "没有结果或零处理";
                case -1: return "唯一性字段值重复，操作失败";
                case -2: return "记录不存在，操作失败";
                case -3: return "未提供必须的请求参数，操作失败";
                case -4: return "请求不支持，版本错误或请求未实现";
                case -7: return "安全效验失败，不是配置的IP或数字签名错误";
                case -8: return "未获授权";
                case -9: return "EMSDate.dll程序错误，通常为数据库查询失败";
                case -14: return "未提供快递类别(cEmsKind)";
                case -15: return "未定义快递类别的转单获取";
                case -710: return "iCID错误，未提供或小于1";
                case -711: return "iCID错误，客户不存在";
                case -720: return "TimeStamp 错误，超出了同步阈值";
                case -730: return "MD5 错误，长度不是32字符";
                case -731: return "MD5 错误，不匹配";
                // This and the next three codes exist only in this overload.
                case -810: return "cEmsKind错误，不支持";
                case -820: return "iSP_Type错误，接口不支持";
                case -821: return "iSP_Type错误，相关接口未初始化";
                case -9999: return "数据库忙，稍后再试！";
                // Unknown codes keep the number in the message, for example "未知错误，错误代码：-5".
                default: return $"未知错误，错误代码：{errorCode}";
            }
        }

        /// <summary>
        /// 验证订单类型，根据物流需要
        /// </summary>
        /// <param name="order"></param>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // Same cast as the submit builders, so any order that passes here can also be cast
            // there.
            NiumenLogisticsOrderLDO niumenOrder = order as NiumenLogisticsOrderLDO;

            if (niumenOrder == null)
                throw new Exception("物流订单为空");

            // Checks for a null or empty product list before submission, since the builders
            // iterate it without checking.
            if (order.ProductList == null || order.ProductList.Count == 0)
                throw new Exception("订单产品为空");
            // A non-blank Error text on the order stops it, and that text becomes the exception
            // message.
            if (!string.IsNullOrWhiteSpace(niumenOrder.Error))
            {
                throw new Exception(niumenOrder.Error);
            }
        }
        /// <summary>
        /// 验证打印参数的数据类型
        /// </summary>
        /// <param name="printParameter"></param>
        protected override void ValidatePrintParameterDataType(PrintParameterLDO printParameter)
        {
            // Both printing methods read Label, so it must be present and non-blank.
            if (printParameter == null)
                throw new Exception("打印参数不能为空");

            // A whitespace-only label is rejected as well as an empty one.
            if (string.IsNullOrWhiteSpace(printParameter.Label))
                throw new Exception("不是有效的打印标签");
        }

        /// <summary>
        /// 账户类型检查
        /// </summary>
        /// <param name="account"></param>
        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {
            // Checks only that the id and key are present, not their format; VerifyAccount checks
            // them against the server.
            if (account == null)
                throw new Exception("账号为空");

            if (string.IsNullOrWhiteSpace(account.Id))
                throw new Exception("账户为空");

            // The key feeds both the Md5 signature and the COSEX pass field, so a blank key is
            // rejected here.
            if (string.IsNullOrWhiteSpace(account.SecretKey))
                throw new Exception("授权码为空");
        }
        /// <summary>
        /// 验证账户是否可用，账号格式已被检查
        /// </summary>
        protected override bool VerifyAccount()
        {
            // This request has no cmd field and sends the secret key itself as MD5 rather than the
            // Md5 property hash.
            using (var client = new WebClient())
            {
                // 构造带提交的报文
                var uploadData = new
                {
                    icID = Account.Id,
                    MD5 =Account.SecretKey,
                    RevTimeStamp = ToTimestamp()
                };

                // 序列化为json字符串
                string uploadDataStr = JsonConvert.SerializeObject(uploadData);
                // The try block also covers parsing and the credential check, so all failures go
                // through the single catch below.
                string content = null;
                try
                {
                    // 上传数据，并获取反馈数据
                    content = Encoding.UTF8.GetString(client.UploadData(ServiceUrl + SumbitUri, Encoding.UTF8.GetBytes(uploadDataStr)));
                    if (content != null)
                    {
                        // Parsing throws on a non-JSON reply, and the catch below rewraps it.
                        JObject response = JObject.Parse(content);

                        // 验证用户信息
                        if (response["ReturnValue"].Value<int>()>0)
                        {
                            // Any positive ReturnValue counts as a valid account.
                            return true;
                        }
                        else
                            throw new Exception($"({response.Value<string>("errMsg")}){response.Value<string>("errCode")}");
                    }
                    else
                        throw new Exception("用户Id或授权密钥不正确！");
                }
                catch (Exception ex)
                {
                    // Keeps only the message, so the server's errMsg/errCode text reaches the
                    // caller unchanged.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 转换为时间戳
        /// </summary>
        /// <returns></returns>
        protected long ToTimestamp()
        {
            // Each call makes one network round trip, and every signed request above makes at
            // least one such call.
            using (var client = new WebClient())
            {
                // postData构造带提交的报文
                 string postData = JsonConvert.SerializeObject(new { cmd = "TimeStamp" }); 
                // The JSON command is appended to the URL after "&" without URL encoding, and the
                // server's ReturnValue is read as the timestamp. A non-numeric value makes
                // Convert.ToInt64 throw.
                return Convert.ToInt64(JObject.Parse(client.DownloadString(string.Format("{0}&{1}", ServiceUrl + SumbitUri, postData)))["ReturnValue"].ToString());
            }
        }
    }
}
