/*
 * Generic request envelopes for the ShunYou API. ApiRequest wraps the account (carrierCode, token)
 * around a business payload in data. TrackingNumberQuery and LabelQuery are the payloads for
 * tracking-number and label calls. JsonProperty fixes the camelCase wire names whatever the C#
 * names are. All properties are set only through constructors.
 */
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.ShunYouNew
{
    /// <summary>
    /// 顺友接口的请求：账号（carrierCode、token）和业务数据（data）
    /// </summary>
    public class ApiRequest<TCarrierCode, TToken, TData>
    {
        /// <summary>
        /// Each part is a type parameter, so the caller chooses how the code, token and payload are
        /// typed and serialized. For example, the payload could be a
        /// TrackingNumberQuery&lt;List&lt;string&gt;&gt;.
        /// </summary>
        public ApiRequest(TCarrierCode carrierCode, TToken token, TData data)
        {
            CarrierCode = carrierCode;
            Token = token;
            Data = data;
        }

        [JsonProperty("carrierCode")]
        public TCarrierCode CarrierCode { get; private set; }

        [JsonProperty("token")]
        public TToken Token { get; private set; }

        [JsonProperty("data")]
        public TData Data { get; private set; }
    }

    /// <summary>
    /// 查询跟踪号：顺友单号列表
    /// </summary>
    public class TrackingNumberQuery<TList>
    {
        /// <summary>
        /// Serializes as {"syOrderNoList": ...}, using whatever list type is supplied.
        /// </summary>
        public TrackingNumberQuery(TList syOrderNoList)
        {
            SyOrderNoList = syOrderNoList;
        }

        [JsonProperty("syOrderNoList")]
        public TList SyOrderNoList { get; private set; }
    }

    /// <summary>
    /// 获取标签：顺友单号列表、打包方式和标签类型
    /// </summary>
    public class LabelQuery<TList, TPackMethod, TLabelType>
    {
        /// <summary>
        /// All three values are required at construction. They serialize as syOrderNoList,
        /// packMethod and labelType.
        /// </summary>
        public LabelQuery(TList syOrderNoList, TPackMethod packMethod, TLabelType labelType)
        {
            SyOrderNoList = syOrderNoList;
            PackMethod = packMethod;
            LabelType = labelType;
        }

        [JsonProperty("syOrderNoList")]
        public TList SyOrderNoList { get; private set; }

        [JsonProperty("packMethod")]
        public TPackMethod PackMethod { get; private set; }

        [JsonProperty("labelType")]
        public TLabelType LabelType { get; private set; }
    }
}
