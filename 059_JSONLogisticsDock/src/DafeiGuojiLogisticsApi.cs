/*
 * Posts logistics orders to a separate upload host and turns the JSON reply into a result or an
 * exception, reusing the rest of NiumenLogisticsApi. Submit joins SubmitUrl with the inherited
 * SumbitUri, sends the UTF-8 body, then branches on ReturnValue and OK; ServiceUrl points at a
 * different host.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 大飞国际API
    /// </summary>
    class DafeiGuojiLogisticsApi : NiumenLogisticsApi
    {

        /// <summary>
        /// 大飞国际API
        /// </summary>
        /// <param name="isEUB"></param>
        public DafeiGuojiLogisticsApi(bool isEUB):base(true)
        {
        }
        /// <summary>
        /// 服务地址
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.51cdek.com";
            }
        }
        protected string SubmitUrl
        {
            get
            {
                return "http://203.0.113.10";
            }
        }

        /// <summary>
        /// 提交物流订单, 并返回
        /// </summary>
        /// <param name="submitData"></param>
        /// <returns></returns>
        protected override SubmitResultLDO Submit(string submitData)
        {
            using (var client = new WebClient())
            {
                // Orders go to SubmitUrl, not ServiceUrl.
                string url = SubmitUrl + SumbitUri;
                // 获取响应数据，并将json格式的字符串转json对象
                var responseData = JObject.Parse(Encoding.UTF8.GetString(client.UploadData(url, Encoding.UTF8.GetBytes(submitData))));
                // ReturnValue must be present and numeric; zero or below is a failure whose text
                // comes from GetErrorMessage, e.g. -3 is passed as "-3".
                int returnValue = responseData["ReturnValue"].Value<int>();


                if (returnValue > 0)
                {
                    // 转单提交成功，返回运单号，物流方式
                    int ok = responseData["OK"].Value<int>();
                    JArray errList = responseData.Value<JArray>("ErrList");
                    if (ok == 1)
                    {
                        string errCNO = string.Empty;
                        // A successful reply may have no ErrList or an empty one; the result then
                        // gets an empty string instead of cNo.
                        if (errList != null && errList.Count > 0)
                        {
                            errCNO = errList[0].Value<string>("cNo");
                        }
                        return new SubmitResultLDO(errCNO);
                    }
                    else
                    {
                        // When OK is not 1, the first ErrList entry's cMess becomes the exception
                        // message.
                        throw new Exception(errList[0].Value<string>("cMess"));
                    }
                }
                else
                    throw new Exception(GetErrorMessage(returnValue.ToString()));
            }
        }

        /// <summary>
        /// 验证订单类型，根据物流需要
        /// </summary>
        /// <param name="order"></param>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // Adds no checks of its own.
            base.ValidateOrderDataType(order);
        }
    }
}
