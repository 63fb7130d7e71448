/*
 * Sends Cainiao cloud-print, parcel-query and handover requests through the Qimen gateway and
 * returns SDK response objects. Each public method runs the same pipeline: it overwrites the
 * request's ShopIdentity with _shopIdentity and builds the URL by formatting CaiNiaoUrl with the
 * request's API name. It then serializes the request with Json.NET, posts it with _userInfo via
 * HttpHelper.HttpBytePost and decodes the reply as UTF-8. Finally it deserializes the text into
 * the matching model and converts it with that model's MappingTo extension. Every method except
 * CaiNiaoCloudprintGet also stores the raw reply text in Body.
 */
using Newtonsoft.Json;
using System.Text;
using Top.Api.QimenCloud;
using Top.Api.QimenCloud.CaiNiao.Request;

namespace MS.Qm.Sdk
{
    public class CaiNiaoTool : QimenToolsBase
    {
        /// <summary>
        /// Passes the shop identity, user info and test flag straight to QimenToolsBase. This class
        /// declares no fields of its own, so every call reads its state from the base.
        /// </summary>
        public CaiNiaoTool(string ShopIdentity, MS.Qm.SDK.Common.UserInfo userinfo, bool forTest = false)
            : base(ShopIdentity, userinfo, forTest)
        {
        }


        /// <summary>
        /// 申请热敏面单（拿回收信息）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoLogisticsCloudprintGetResponse CaiNiaoCloudprintGet(CaiNiaoLogisticsCloudprintGetRequest para)
        {
            // Writes into the caller's request object, so any ShopIdentity the caller set is
            // replaced. The change stays on that object after the call.
            para.ShopIdentity = this._shopIdentity;
            // The API name fills the placeholder in CaiNiaoUrl, so each request type posts to its
            // own endpoint while sharing one base address.
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            // The post returns raw bytes, which are decoded as UTF-8 here. Only the decoded text
            // is parsed afterward.
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            CaiNiaoLogisticsCloudprintGetModel req = JsonConvert.DeserializeObject<CaiNiaoLogisticsCloudprintGetModel>(json);
            // Unlike the other methods, this one does not keep the raw reply in Body, so callers
            // see only the mapped fields.
            return req.MappingTo();
        }

        /// <summary>
        /// 订单发货/揽件查询接口（发货前置）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoParcelQueryResponse CaiNiaoParcelQuery(CaiNiaoParcelQueryRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Deserializes and maps in one step. Body then keeps the exact reply text, so callers
            // can read fields the mapping does not copy.
            var res = JsonConvert.DeserializeObject<CaiNiaoParcelQueryModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 取消交接订单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCancelResponse CaiNiaoHandoverCancel(CaiNiaoHandoverCancelRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Cancel, commit, content query, update, save-draft, PDF and subbag-add all repeat
            // this shape; only the request, model and response types change.
            var res = JsonConvert.DeserializeObject<CaiNiaoHandoverCancelModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 菜鸟速递交接单提交
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverCommitResponse CaiNiaoHandoverCommit(CaiNiaoHandoverCommitRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            var res = JsonConvert.DeserializeObject<CaiNiaoHandoverCommitModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 菜鸟速递交接单内容查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverContentQueryResponse CaiNiaoHandoverContentQuery(CaiNiaoHandoverContentQueryRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            var res = JsonConvert.DeserializeObject<CaiNiaoHandoverContentQueryModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 菜鸟速递交接单修改
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverUpdateResponse CaiNiaoHandoverUpdate(CaiNiaoHandoverUpdateRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Goes through CaiNiaoHandoverUpdateMapping, where data is always created once a
            // result is present.
            var res = JsonConvert.DeserializeObject<CaiNiaoHandoverUpdateModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 菜鸟速递交接单暂存
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CaiNiaoHandoverSavedraftResponse CaiNiaoHandoverSavedraft(CaiNiaoHandoverSavedraftRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Goes through CaiNiaoHandoverSavedraftMapping, so data stays unset unless the reply
            // held a data object.
            var res = JsonConvert.DeserializeObject<CaiNiaoHandoverSavedraftModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 菜鸟速递交接单信息PDF下载
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CainiaoHandoverPdfGetResponse CainiaoHandoverPdfGet(CainiaoHandoverPdfGetRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Goes through CainiaoHandoverPdfGetMapping, which copies result.data without
            // reshaping it.
            var res = JsonConvert.DeserializeObject<CainiaoHandoverPdfGetModel>(json).MappingTo();
            res.Body = json;
            return res;
        }

        /// <summary>
        /// 绑定大包到交接单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.CaiNiao.Response.CainiaoHandoverContentSubbagAddResponse CainiaoHandoverContentSubbagAdd(CainiaoHandoverContentSubbagAddRequest para)
        {
            para.ShopIdentity = this._shopIdentity;
            string url = string.Format(CaiNiaoUrl, para.GetApiName());
            string parastr = JsonConvert.SerializeObject(para);
            string json = Encoding.UTF8.GetString(MS.Qm.SDK.HttpHelper.HttpBytePost(this._userInfo, url, parastr));

            // Goes through CaiNiaoHandoverContentSubbagAddMapping, which fills data only when an
            // order code came back.
            var res = JsonConvert.DeserializeObject<CainiaoHandoverContentSubbagAddModel>(json).MappingTo();
            res.Body = json;
            return res;
        }
    }
}
