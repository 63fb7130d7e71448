/*
 * Talks to a remote distributor HTTP API: it builds signed JSON POST bodies and signed browser
 * URLs, sends the bodies through RequestHelper, and maps the JSON replies onto entity models. The
 * constructor reads two base addresses from a settings file and prefixes them onto each relative
 * endpoint path; the API paths also get client_id appended. Except for GetRechargeUrl, each
 * request or URL carries a tick timestamp and an upper-case hex HMAC-SHA1 signature keyed with
 * APIKey, computed over the URL's path and query plus either the JSON body or the sorted key/value
 * pairs. GetCodeUrl and GetAccessToken obtain tokens, and RefreshToken replaces
 * AppContext.ProductToken. The methods with an isRefresh flag read that token, and on an
 * UnauthorizedException they refresh once and call themselves again with isRefresh set to true.
 */
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace JSON.GTA.Distributor
{
    public class FindProducts
    {
        /// <summary>
        /// JSON property and query key that holds the signature. It is removed before signing and
        /// then inserted as the second property of the body.
        /// </summary>
        internal const string AopSignatureKey = "_aop_signature";
        internal const string Aop_timestamp = "_aop_timestamp";
        internal const string redirect_uri = "redirect_uri";
        /// <summary>
        /// Key under which GetAccessToken puts the authorization code it receives.
        /// </summary>
        internal const string Aop_code = "code";
        internal const string client_id = "YOUR_CLIENT_ID";
        /// <summary>
        /// Serves two purposes: its UTF-8 bytes are the HMAC key for both GetSignature overloads,
        /// and GetAccessToken and RefreshToken also send it as client_secret.
        /// </summary>
        internal const string APIKey = "YOUR_API_KEY";
        /// <summary>
        /// Shared timestamp in DateTime ticks. Every signing method overwrites it just before use,
        /// so each request gets a fresh value.
        /// </summary>
        private long _aop_timestamp;

        /// <summary>
        ///  动态生成发送数据
        /// </summary>
        internal static string GenPostData(string json, string requestUrl, Dictionary<string, object> parms)
        {
            if (string.IsNullOrWhiteSpace(requestUrl))
            {
                throw new ArgumentNullException("methodName");
            }
            if (string.IsNullOrWhiteSpace(json))
            {
                throw new ArgumentNullException("json");
            }
            Uri uri = new Uri(requestUrl);
            JObject jo = JsonConvert.DeserializeObject<JObject>(json);
            if (parms != null)
            {
                foreach (var p in parms)
                {
                    // Removing the key first keeps the template's placeholder value from appearing
                    // twice in the output.
                    jo.Remove(p.Key);
                    jo.First.AddAfterSelf(new JProperty(p.Key, p.Value));
                }
            }
            // Any old signature is dropped so that the signed text never includes a signature.
            jo.Remove(AopSignatureKey);
            // The signature covers the URL path and query plus the exact serialized body without
            // the signature. It is inserted only afterwards, again after the first property.
            string signature = GetSignature(uri.PathAndQuery, JsonConvert.SerializeObject(jo));
            jo.First.AddAfterSelf(new JProperty(AopSignatureKey, signature));
            return JsonConvert.SerializeObject(jo);
        }

        /// <summary>
        /// Signs the concatenation of urlPath and the raw JSON text. A null or empty path
        /// contributes nothing, so only the JSON is hashed.
        /// </summary>
        private static string GetSignature(string urlPath, string json)
        {
            string operationName = "";
            if (!String.IsNullOrEmpty(urlPath))
            {
                operationName = urlPath;
            }
            operationName = operationName + json;
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(operationName);
            System.Security.Cryptography.HMACSHA1 HmacCodeDigest = new System.Security.Cryptography.HMACSHA1(System.Text.Encoding.UTF8.GetBytes(APIKey));

            HmacCodeDigest.ComputeHash(bytes);
            // BitConverter gives dash-separated pairs, for example bytes 0x0A,0xFF become "0A-FF".
            // Stripping the dashes and upper-casing gives "0AFF". A SHA-1 digest always yields 40
            // characters.
            String sign = BitConverter.ToString(HmacCodeDigest.Hash).Replace("-", string.Empty).ToUpper();
            return sign;
        }

        /// <summary>
        /// Signs urlPath followed by every key+value pair except the signature key, sorted as whole
        /// strings. For {state:"json", client_id:"c1"} the pairs "statejson" and "client_idc1" sort
        /// to "client_idc1statejson". A null dictionary signs only the path.
        /// </summary>
        internal static string GetSignature(string urlPath, Dictionary<string, string> parameters)
        {
            List<string> lst = new List<string>();
            if (parameters != null)
            {
                foreach (string key in parameters.Keys)
                {
                    if (key == AopSignatureKey)
                    {
                        continue;
                    }
                    lst.Add(key + parameters[key]);
                }
            }

            // Sorting the joined key+value strings makes the result independent of dictionary
            // order. The default string comparer is used.
            lst.Sort();
            string operationName = "";
            if (!String.IsNullOrEmpty(urlPath))
            {
                operationName = urlPath;
            }
            operationName = operationName + string.Concat(lst.ToArray());
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(operationName);
            System.Security.Cryptography.HMACSHA1 HmacCodeDigest = new System.Security.Cryptography.HMACSHA1(System.Text.Encoding.UTF8.GetBytes(APIKey));

            HmacCodeDigest.ComputeHash(bytes);
            String sign = BitConverter.ToString(HmacCodeDigest.Hash).Replace("-", string.Empty).ToUpper();
            return sign;
        }

        /// <summary>
        /// Base address for the API endpoints. GetConfig sets it, and it stays empty if the
        /// settings file is present but empty.
        /// </summary>
        string apiPath = "";
        /// <summary>
        /// Base address for the browser pages (authorization, product details, agreement, payment)
        /// that the URL builders return.
        /// </summary>
        string codePath = "";
        /// <summary>
        /// Field initializers have already put the relative paths in place. GetConfig must run
        /// first so the base addresses exist before they are prefixed. Each instance prefixes its
        /// own copies exactly once.
        /// </summary>
        public FindProducts()
        {
            GetConfig();

            // The authorization page goes on the page base and gets no client_id, because
            // GetCodeUrl adds it to the query.
            getCode_Url = codePath + getCode_Url;
            AddDistributorProductUrl = apiPath + AddDistributorProductUrl + client_id;
            RefreshTokenUrl = apiPath + RefreshTokenUrl + client_id;
            GetProductUrl = apiPath + GetProductUrl + client_id;
            GetProductModelUrl = apiPath + GetProductModelUrl + client_id;
            getCategoryUrl = apiPath + getCategoryUrl + client_id;
            GetToken_Url = apiPath + GetToken_Url + client_id;
            addOrderUrl = apiPath + addOrderUrl + client_id;
            findLogistics = apiPath + findLogistics + client_id;
            findLogisticsByDRP = apiPath + findLogisticsByDRP + client_id;
            validateProduct = apiPath + validateProduct + client_id;
            // Initial value only. Each request method replaces it before signing.
            _aop_timestamp = DateTime.UtcNow.Ticks;
        }

        /// <summary>
        /// Reads DRPAPI.txt from the settings folder. The first CRLF-separated non-empty line is
        /// the API base and the second is the page base. If the file is missing, built-in defaults
        /// are used. Every exception is swallowed.
        /// </summary>
        private void GetConfig()
        {
            try
            {
                string filepath = Path.Combine(AppUtility.SettingsPath, "DRPAPI.txt");

                if (File.Exists(filepath))
                {
                    string value = File.ReadAllText(filepath);
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only "\r\n" separates lines. A file with LF-only endings stays one
                        // entry, so data[1] throws and the catch leaves apiPath holding the whole
                        // text and codePath empty.
                        string[] data = value.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        apiPath = data[0];
                        // With a single line, apiPath is already assigned when this index throws,
                        // so only codePath stays empty.
                        codePath = data[1];
                    }
                }
                else
                {
                    apiPath = "http://api.supplier.example";
                    codePath = "http://portal.supplier.example";
                }
            }
            catch
            {

            }
        }

        private string getCode_Url = "/Auth/Index";
        /// <summary>
        /// Builds the authorization page URL. The query holds client_id, redirect_uri, state and
        /// timestamp, and the signature is appended last.
        /// </summary>
        public string GetCodeUrl()
        {
            _aop_timestamp = DateTime.UtcNow.Ticks;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("client_id", client_id);
            parameters.Add(FindProducts.redirect_uri, redirect_url);
            parameters.Add("state", "json");
            parameters.Add(FindProducts.Aop_timestamp, _aop_timestamp.ToString());
            // The same four values appear in both this query string and the parameters dictionary,
            // so the signed text contains them twice: once in the path and query, once as sorted
            // pairs.
            string operationName = string.Format(getCode_Url + "?client_id={0}&redirect_uri={1}&state=json&_aop_timestamp={2}", client_id, redirect_url, _aop_timestamp);
            Uri uri = new Uri(operationName);
            string signature = FindProducts.GetSignature(uri.PathAndQuery, parameters);

            return String.Format(operationName + "&_aop_signature={0}", signature);
        }

        private string redirect_url = "http://www.shop.example/Login/apilogin.aspx";
        private string GetToken_Url = "/api/v1/Auth/GetAccessToken/";
        /// <summary>
        /// Body template for the code exchange. GetAccessToken overwrites code, client_secret and
        /// redirect_uri and adds client_id and the timestamp; grant_type, need_refresh_token and
        /// appid keep the template values.
        /// </summary>
        private string jsonData = "{\"grant_type\": \"authorization_code\",\"need_refresh_token\": true,\"appid\": \"string\",\"client_secret\": \"\",\"redirect_uri\": \"string\",\"code\": \"7d4d36aa-22a8-4969-9ece-f167b6c091f9\"}";
        /// <summary>
        /// Exchanges an authorization code for tokens and returns them through model, tagged with
        /// the current account's LocalId. It returns an empty string on success. A 401 becomes a
        /// DRPException with code "401", and any other failure is rethrown.
        /// </summary>
        public string GetAccessToken(string code, out Entity.Distributor model)
        {
            model = new Entity.Distributor();
            _aop_timestamp = DateTime.UtcNow.Ticks;
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("client_id", client_id);
            paramsDict.Add(FindProducts.Aop_code, code);
            paramsDict.Add("client_secret", APIKey);
            paramsDict.Add(FindProducts.redirect_uri, redirect_url);
            paramsDict.Add(FindProducts.Aop_timestamp, _aop_timestamp.ToString());
            string post = GenPostData(jsonData, GetToken_Url, paramsDict);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                try
                {
                    // The full URL built in the constructor is passed both here and to
                    // GenPostData, so the signed path matches the posted one.
                    var result = RequestHelper.CreatePostHttpResponse(GetToken_Url, memStream);
                    JObject jodata = JsonConvert.DeserializeObject<JObject>(result);
                    model.Access_token = jodata.Value<string>("access_token");
                    model.Refresh_token = jodata.Value<string>("refresh_token");
                    // The reply key is read exactly as spelled here. If it is absent, DRPUserName
                    // is null.
                    model.DRPUserName = jodata.Value<string>("User_Nmae");
                    model.LocalId = AppContext.AccountLocalId;
                    return String.Empty;
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        throw new DRPException(false, "401", "请输入正确的授权码");
                    }
                    throw ex;
                }
            }
        }

        private string RefreshTokenUrl = "/api/v1/Auth/RefreshToken/";
        private string refreshTokenJsonData = "{\"grant_type\":\"refresh_token\"}";
        /// <summary>
        /// Uses the stored refresh token to replace AppContext.ProductToken. It returns false
        /// without calling the API when there is no refresh token, and false on any non-401
        /// failure. A 401 throws a DRPException instead. The retrying methods depend on the
        /// true/false result to decide whether to call again.
        /// </summary>
        public bool RefreshToken()
        {
            if (string.IsNullOrWhiteSpace(AppContext.ProductToken.Refresh_token))
            {
                return false;
            }
            _aop_timestamp = DateTime.UtcNow.Ticks;

            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add(Aop_timestamp, _aop_timestamp.ToString());
            paramsDict.Add("refresh_token", AppContext.ProductToken.Refresh_token);
            paramsDict.Add("client_secret", APIKey);
            paramsDict.Add("client_id", client_id);
            string post = GenPostData(refreshTokenJsonData, RefreshTokenUrl, paramsDict);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                try
                {
                    var result = RequestHelper.CreatePostHttpResponse(RefreshTokenUrl, memStream);
                    JObject da = JsonConvert.DeserializeObject<JObject>(result);
                    // The new token object carries only the two tokens and LocalId. Other fields
                    // of the previous token, such as DRPUserName, are not copied over.
                    AppContext.SetProductToken(new Entity.Distributor()
                    {
                        Access_token = da.Value<string>("access_token"),
                        Refresh_token = da.Value<string>("refresh_token"),
                        LocalId = AppContext.AccountLocalId
                    });
                    return true;
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        throw new DRPException(false, "401", "授权过期，或没有授权码。");
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// 分类列表
        /// </summary>
        private string getCategoryUrl = "/api/v1/Category/CategoryList/";
        /// <summary>
        /// Both template properties are overwritten by CategoryList's parameters, so the template
        /// only sets the starting shape.
        /// </summary>
        private string categoryJsonData = "{\"categoryId\":\"\",\"_aop_timestamp\":\"\"}";
        /// <summary>
        /// Fetches the category tree for categoryId and wraps it twice. The returned node is
        /// expanded and has one child, a root node whose text is the literal shown, which holds the
        /// top-level categories. No exception is caught here.
        /// </summary>
        public SearchItemModel CategoryList(string categoryId)
        {
            _aop_timestamp = DateTime.UtcNow.Ticks;
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add(Aop_timestamp, _aop_timestamp.ToString());
            paramsDict.Add("categoryId", categoryId);
            string post = GenPostData(categoryJsonData, getCategoryUrl, paramsDict);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                var result = RequestHelper.CreatePostHttpResponse(getCategoryUrl, memStream);
                List<Category> dynamic = JsonConvert.DeserializeObject<List<Category>>(result);
                SearchItemModel root = new SearchItemModel { Text = "全部" };
                root.IsExpanded = true;
                AddChildNode(root, dynamic.ToArray());
                return new SearchItemModel() { IsExpanded = true, ChildNodes = new System.Collections.ObjectModel.ObservableCollection<SearchItemModel>() { root } };
            }
        }

        /// <summary>
        /// Depth-first copy of categories into nodes, carrying Name, PlatformId and Code. Each
        /// child's subtree is built before the child is attached, and a null child array ends that
        /// branch. Recursion depth equals category depth.
        /// </summary>
        private void AddChildNode(SearchItemModel model, Category[] nodes)
        {
            if (nodes != null)
            {

                for (int i = 0; i < nodes.Length; i++)
                {
                    SearchItemModel node = new SearchItemModel { Text = nodes[i].Name, Tag = nodes[i].PlatformId, Code = nodes[i].Code };
                    node.IsExpanded = false;
                    AddChildNode(node, nodes[i].ChildCategories);
                    model.ChildNodes.Add(node);
                }
            }
        }

        /// <summary>
        /// 获取产品列表
        /// </summary>
        private string GetProductUrl = "/api/v1/Product/GetProductList/";
        /// <summary>
        /// pageNumber and the timestamp replace these placeholders. ProductName, pagesize and Code
        /// are added as new properties.
        /// </summary>
        private string getProductJsonData = "{\"pageNumber\":\"\",\"_aop_timestamp\":\"\"}";
        /// <summary>
        /// Fetches one page of products. Count returns the server's total from "Count", which is 0
        /// if absent. Only the first specification of each product supplies stock, prices and SKU.
        /// A missing "Data" array yields an empty result.
        /// </summary>
        public DRPProductModel[] GetProductList(int pageIndex, string txtName, string txtCode, int pageSize, out int Count)
        {
            _aop_timestamp = DateTime.UtcNow.Ticks;
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("pageNumber", pageIndex.ToString());
            paramsDict.Add("ProductName", txtName);
            // pageSize is sent as a JSON number, while pageNumber is sent as a string.
            paramsDict.Add("pagesize", pageSize);
            paramsDict.Add("Code", txtCode);
            paramsDict.Add(Aop_timestamp, _aop_timestamp.ToString());
            string post = GenPostData(getProductJsonData, GetProductUrl, paramsDict);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                var result = RequestHelper.CreatePostHttpResponse(GetProductUrl, memStream);
                JObject json = JsonConvert.DeserializeObject<JObject>(result);
                Count = json.Value<int>("Count");
                JArray arrayData = json.Value<JArray>("Data");
                List<DRPProductModel> models = new List<DRPProductModel>();
                int autoInd = 0;
                if (arrayData != null)
                {
                    foreach (JToken info in arrayData)
                    {
                        // A product with no specifications reads as an empty object here, so Stock
                        // and the prices below default to zero.
                        JArray specArray = info.Value<JArray>("ProductSpecifications");
                        JToken productSpecification = (specArray == null ? null : specArray.FirstOrDefault()) ?? new JObject();
                        models.Add(new DRPProductModel
                        {
                            Subject = info.Value<string>("Name"),
                            Image = info.Value<string>("Images"),
                            EnterpriseId = info.Value<string>("EnterpriseId"),
                            ProductId = info.Value<string>("ProductId"),
                            BrandName = info.Value<string>("BrandsName"),
                            ModelName = info.Value<string>("ModelName"),
                            EnterpriseName = info.Value<string>("EnterpriseName"),
                            ID = ++autoInd,
                            IpmSkuStock = productSpecification.Value<int>("Stock"),
                            MaxPrice = DRPProductModel.PriceForUSD(productSpecification.Value<decimal>("SalePrice")),
                            MinPrice = DRPProductModel.PriceForUSD(productSpecification.Value<decimal>("DistributorMinSalePrice")),
                            Price = DRPProductModel.PriceForUSD(productSpecification.Value<decimal>("PurchasePrice")),
                            SkuCode = productSpecification.Value<string>("SkuCode"),
                        });
                    }
                }
                return models.ToArray();
            }
        }

        private string GetProductModelUrl = "/api/v1/Product/GetProducts/";
        /// <summary>
        /// The ExceptionType value stays as written in the template because no parameter replaces
        /// it. productIds, access_token and the timestamp are merged in.
        /// </summary>
        private string getProductModelJsonData = "{\"ExceptionType\":\"access_token\",\"_aop_timestamp\":\"\"}";
        /// <summary>
        /// Fetches full details for the given product ids. Each reply element becomes a model with
        /// its ID, ErrorCode and Message. Products that returned a "Data" object are also marked
        /// IsDRP and filled with brand, size, images, properties and specifications.
        /// </summary>
        public DRPProductModel[] GetProductModelList(string[] ids, bool isRefresh = false)
        {
            _aop_timestamp = DateTime.UtcNow.Ticks;
            Dictionary<string, object> paramsDict = new Dictionary<string, object>();
            paramsDict.Add("productIds", ids);
            paramsDict.Add("access_token", AppContext.ProductToken.Access_token);
            paramsDict.Add(Aop_timestamp, _aop_timestamp.ToString());
            string post = GenPostData(getProductModelJsonData, GetProductModelUrl, paramsDict);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                string json = String.Empty;
                try
                {
                    json = RequestHelper.CreatePostHttpResponse(GetProductModelUrl, memStream);
                }
                catch (Exception ex)
                {
                    // Errors other than 401 are passed on to the caller.
                    if (ex is UnauthorizedException)
                    {
                        // Only the first call may refresh and retry. The retry passes true, so a
                        // second 401 ends in the DRPException below rather than looping.
                        if (!isRefresh && RefreshToken())
                        {
                            return GetProductModelList(ids, true);
                        }
                        throw new DRPException(false, "401", "授权过期，或没有授权码");
                    }
                    throw;
                }
                JArray list = JsonConvert.DeserializeObject<JArray>(json);
                List<DRPProductModel> models = new List<DRPProductModel>();
                if (list != null)
                {
                    foreach (JToken jo in list)
                    {
                        JObject info = jo.Value<JObject>("Data");
                        DRPProductModel model = new DRPProductModel
                        {
                            ProductId = jo.Value<string>("ID"),
                            ErrorCode = jo.Value<string>("ErrorCode"),
                            ErrorMessage = jo.Value<string>("Message"),
                        };
                        if (info != null)
                        {
                            JObject Brands = info.Value<JObject>("Brands");
                            model.IsDRP = true;
                            model.BrandName = Brands == null ? "" : Brands.Value<string>("Name");
                            model.Subject = info.Value<string>("Name");
                            // A missing or null CategoryPlatformId becomes 0.
                            model.CategoryId = (long)(info.Value<long?>("CategoryPlatformId") ?? 0);
                            model.GrossWeight = info.Value<decimal>("Weight");
                            // Convert.ToInt32 on a decimal rounds to the nearest integer and sends
                            // ties to the even number, so 12.5 becomes 12 and 13.5 becomes 14.
                            // Missing dimensions become 0.
                            model.PackageLength = Convert.ToInt32((info.Value<decimal?>("Length") ?? 0));
                            model.PackageWidth = Convert.ToInt32((info.Value<decimal?>("Width") ?? 0));
                            model.PackageHeight = Convert.ToInt32((info.Value<decimal?>("Height") ?? 0));
                            JObject Unit = info.Value<JObject>("Unit");
                            if (Unit.HasValues)
                            {
                                // The unit code arrives as a string and is converted to an int. A
                                // null code gives 0, and a non-numeric code throws
                                // FormatException.
                                model.Unit = Convert.ToInt32(Unit.Value<string>("Code"));
                            }
                            JArray Image = info.Value<JArray>("ImageUrl");
                            if (Image != null && Image.Count > 0)
                            {
                                // Each image URL token is written as its plain string and joined
                                // with the separator character shown.
                                model.Image = String.Join<JToken>("丨", Image);
                            }
                            // The description comes from the DescriptionEn field.
                            model.detail = info.Value<string>("DescriptionEn");
                            JArray ProductPropertyList = info.Value<JArray>("ProductPropertyList");
                            if (ProductPropertyList != null)
                            {
                                List<ProductPropertyDRP> ProductPropertiesList = new List<ProductPropertyDRP>();
                                foreach (JToken property in ProductPropertyList)
                                {
                                    var productProperties = new List<ProductPropertyValue>();
                                    if (property.Value<JArray>("Values").HasValues)
                                    {
                                        foreach (var value in property.Value<JArray>("Values"))
                                        {
                                            productProperties.Add(new ProductPropertyValue
                                            {
                                                Id = value.Value<string>("Id"),
                                                Value = value.Value<string>("Value")
                                            });
                                        }
                                    }
                                    ProductPropertiesList.Add(new ProductPropertyDRP
                                    {
                                        Id = property.Value<string>("Id"),
                                        Values = productProperties.ToArray()
                                    });
                                }
                                model.ProductPropertyList = ProductPropertiesList.ToArray();
                            }
                            JArray CustomProperties = info.Value<JArray>("CustomPropertyList");
                            if (CustomProperties != null)
                            {
                                List<CustomPropertie> CustomPropertieList = new List<CustomPropertie>();
                                foreach (JToken property in CustomProperties)
                                {
                                    CustomPropertieList.Add(new CustomPropertie
                                    {
                                        Name = property.Value<string>("Name"),
                                        Value = property.Value<string>("Value")
                                    });
                                }
                                model.CustomProperties = CustomPropertieList.ToArray();
                            }
                            JArray ProductSpecifications = info.Value<JArray>("ProductSpecifications");
                            if (ProductSpecifications != null)
                            {
                                List<ProductSpecification> specifications = new List<ProductSpecification>();
                                foreach (JToken specification in ProductSpecifications)
                                {
                                    string SpecificationImageUrl = specification.Value<string>("ImageUrl");
                                    JArray speCificationPropert = specification.Value<JArray>("SpecificationPropertyList");
                                    var specificationproperty = new List<SpecificationProperty>();
                                    if (speCificationPropert.HasValues)
                                    {
                                        foreach (JToken data in speCificationPropert)
                                        {
                                            var Values = data.Value<JArray>("Values");
                                            var specificationValues = new List<SpecificationPropertyValue>();
                                            if (Values.HasValues)
                                            {
                                                foreach (var value in Values)
                                                {
                                                    specificationValues.Add(new SpecificationPropertyValue
                                                    {
                                                        Id = value.Value<string>("Id"),
                                                        CustomName = value.Value<string>("CustomName")
                                                    });
                                                }
                                            }
                                            specificationproperty.Add(new SpecificationProperty
                                            {
                                                Id = data.Value<string>("Id"),
                                                Values = specificationValues.ToArray()
                                            });
                                        }
                                    }
                                    specifications.Add(new ProductSpecification
                                    {
                                        PurchasePrice = DRPProductModel.PriceForUSD(specification.Value<decimal>("PurchasePrice")),
                                        DistributorMinSalePrice = DRPProductModel.PriceForUSD(specification.Value<decimal>("DistributorMinSalePrice")),
                                        SalePrice = DRPProductModel.PriceForUSD(specification.Value<decimal>("SalePrice")),
                                        SkuCode = specification.Value<string>("SkuCode"),
                                        IpmSkuStock =  specification.Value<int?>("Stock") ?? 0,
                                        SpecificationPropertyList = specificationproperty.ToArray(),
                                        ImageUrl = SpecificationImageUrl
                                    });
                                    if (specificationproperty == null)
                                    {
                                        break;
                                    }
                                    // A specification without specification properties is kept,
                                    // but it ends the loop. For specs [A with no properties, B],
                                    // only A is stored.
                                    if (specificationproperty.Count == 0)
                                    {
                                        break;
                                    }
                                }
                                model.ProductSpecifications = specifications.ToArray();
                            }
                        }
                        models.Add(model);
                    }
                }
                return models.ToArray();
            }
        }

        /// <summary>
        /// Builds a signed product details page URL on the page base, for the current access token.
        /// The query holds client_Id, Id, ExceptionType, timestamp and access_token, and the
        /// signature is appended at the end.
        /// </summary>
        public string GetProductWebUrl(string productId)
        {
            // Uses local time ticks, whereas GetCodeUrl and the GenPostData callers use UtcNow.
            _aop_timestamp = DateTime.Now.Ticks;
            string url = codePath + "/Product/ProductDetails?client_Id=YOUR_CLIENT_ID&Id=" + productId + "&ExceptionType=access_token&_aop_timestamp=" + _aop_timestamp + "&access_token=" + AppContext.ProductToken.Access_token;
            Uri u = new Uri(url);
            // The dictionary keys and values must match the query exactly, including the
            // "client_Id" spelling, because both are part of the signed text.
            Dictionary<string, string> dics = new Dictionary<string, string>();
            dics.Add("client_Id", client_id);
            dics.Add("Id", productId);
            dics.Add("ExceptionType", "access_token");
            dics.Add(Aop_timestamp, _aop_timestamp.ToString());
            dics.Add("access_token", AppContext.ProductToken.Access_token);
            string sign = GetSignature(u.PathAndQuery, dics);
            string u1 = url + "&_aop_signature=" + sign;
            return u1;
        }

        /// <summary>
        /// Same scheme as GetProductWebUrl, but for the agreement page, keyed by enterpriseId
        /// instead of a product id.
        /// </summary>
        public string GetXieYiWebUrl(string enterpriseId)
        {
            _aop_timestamp = DateTime.Now.Ticks;
            string url = codePath + "/Agreement/BrowseTwo?client_Id=YOUR_CLIENT_ID&enterpriseId=" + enterpriseId + "&ExceptionType=access_token&_aop_timestamp=" + _aop_timestamp + "&access_token=" + AppContext.ProductToken.Access_token;
            Uri u = new Uri(url);
            Dictionary<string, string> dics = new Dictionary<string, string>();
            dics.Add("client_Id", client_id);
            dics.Add("enterpriseId", enterpriseId);
            dics.Add("ExceptionType", "access_token");
            dics.Add(Aop_timestamp, _aop_timestamp.ToString());
            dics.Add("access_token", AppContext.ProductToken.Access_token);
            string sign = GetSignature(u.PathAndQuery, dics);
            string u1 = url + "&_aop_signature=" + sign;
            return u1;
        }
        private string validateProduct = "/api/v1/Product/ValidateProduct/";
        /// <summary>
        /// Asks the API whether productId is valid for the current token. It returns true only when
        /// the reply's Success is true; otherwise it throws a DRPException carrying the server's
        /// ErrorCode and Message. A 401 refreshes and retries once.
        /// </summary>
        public bool ValidateProduct(string productId, bool isRefresh = false)
        {
            // Serialization follows declaration order, so _aop_timestamp is the first property and
            // the signature is inserted right after it.
            var ValidateMode = new { _aop_timestamp = DateTime.Now.Ticks, ProductId = productId, access_token = AppContext.ProductToken.Access_token, ExceptionType = "access_token" };
            string post = JsonConvert.SerializeObject(ValidateMode);
            // The body is built here rather than in GenPostData, so the signature covers this
            // serialized text as is. Re-parsing and re-serializing must preserve it, which holds
            // for these plain string and number values.
            string Signature = GetSignature(new Uri(validateProduct).PathAndQuery, post);
            JObject model = JsonConvert.DeserializeObject<JObject>(post);
            model.First.AddAfterSelf(new JProperty(FindProducts.AopSignatureKey, Signature));
            post = JsonConvert.SerializeObject(model);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                string result = String.Empty;
                try
                {
                    result = RequestHelper.CreatePostHttpResponse(validateProduct, memStream);
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        if (!isRefresh && RefreshToken())
                        {
                            return ValidateProduct(productId, true);
                        }
                        throw new DRPException(false, "401", "授权过期，或没有授权码");
                    }
                }
                JObject jo = JsonConvert.DeserializeObject<JObject>(result);
                bool Success = jo.Value<bool>("Success");
                if (!Success)
                {
                    throw new DRPException(false, jo.Value<string>("ErrorCode"), jo.Value<string>("Message"));
                }
                return Success;
            }
        }

        private string AddDistributorProductUrl = "/api/v1/Product/AddDistributorProduct/";

        /// <summary>
        /// Registers the product and its specifications for the current shop. It stores the
        /// server's Message in model.ErrorMessage before checking Success. It returns true on
        /// success and throws a DRPException with the server's code and message otherwise.
        /// </summary>
        public bool AddDistributorProduct(DRPProductModel model, bool isRefresh = false)
        {
            var data = new
            {
                ExceptionType = "access_token",
                _aop_timestamp = DateTime.Now.Ticks.ToString(),
                ProductId = model.ProductId,
                access_token = AppContext.ProductToken.Access_token,
                Specifications = new List<Object>(),
                ShopId = AppContext.CurrentShop.ShopIdentity,
                PlatformType = model.PlatformType,
                OnlineId = model.OnlineId
            };
            if (model.ProductSpecifications != null && model.ProductSpecifications.Length > 0)
            {
                foreach (var s in model.ProductSpecifications)
                {
                    // Each specification is sent with its SalePrice, SkuCode and a fixed USD
                    // currency code. With no specifications, an empty array is sent.
                    data.Specifications.Add(new { SalePrice = s.SalePrice, SkuCode = s.SkuCode, CurrencyCode = "USD" });
                }
            }
            string post = JsonConvert.SerializeObject(data);
            string Signature = GetSignature(new Uri(AddDistributorProductUrl).PathAndQuery, post);
            JObject jo = JsonConvert.DeserializeObject<JObject>(post);
            jo.First.AddAfterSelf(new JProperty(FindProducts.AopSignatureKey, Signature));
            post = JsonConvert.SerializeObject(jo);
            using (Stream memStream = new MemoryStream(Encoding.UTF8.GetBytes(post)))
            {
                string result = String.Empty;
                try
                {
                    result = RequestHelper.CreatePostHttpResponse(AddDistributorProductUrl, memStream);
                }
                catch (Exception ex)
                {
                    // A 401 is retried once after a successful refresh. In every other failure
                    // case the exception is not rethrown, and result stays empty.
                    if (ex is UnauthorizedException && !isRefresh && RefreshToken())
                    {
                        return AddDistributorProduct(model, true);
                    }
                }
                JObject ajo = JsonConvert.DeserializeObject<JObject>(result);
                string Message = ajo.Value<string>("Message");
                string ErrorCode = ajo.Value<string>("ErrorCode");
                model.ErrorMessage = Message;
                if (ajo.Value<bool>("Success"))
                {
                    return true;
                }
                else
                {
                    throw new DRPException(false, ErrorCode, Message);
                }
            }
        }

        /// <summary>
        /// Returns the payment page on the page base, without parameters or signature.
        /// </summary>
        public string GetRechargeUrl()
        {
            return (this.codePath + "/PayOrder");
        }

        #region 折起

        private string addOrderUrl = "/api/v1/Order/AddSO/";
        /// <summary>
        /// Submits an order and returns true when the reply's Success is true. A false or missing
        /// Success throws a DRPException. A 401 that cannot be refreshed throws a plain Exception
        /// with message "401". Any other send failure leaves result empty, which deserializes to
        /// null, so the method returns false.
        /// </summary>
        public bool AddOrder(DRPOrder order, bool isRefresh = false)
        {
            string data = JsonConvert.SerializeObject(new
            {
                _aop_timestamp = DateTime.Now.Ticks.ToString(),
                access_token = AppContext.ProductToken.Access_token,
                ExceptionType = "access_token",
                order.OrderNumber,
                order.TotalAmount,
                order.DeliveryDate,
                order.OrderDate,
                order.CurrencyCode,
                order.Rate,
                order.PlatformType,
                order.EShopIdentity,
                DeliveryAddress = new
                {
                    CountryCode = new { order.CountryCode },
                    order.StateProvince,
                    order.City,
                    order.Address1,
                    order.Address2,
                    order.ZipPostalCode,
                    order.MobilePhone,
                    order.Contact,
                    order.Tel
                },
                order.SODtls
            });
            string signature = GetSignature(new Uri(addOrderUrl).PathAndQuery, data);//传参
            JObject model = JsonConvert.DeserializeObject<JObject>(data);
            model.First.AddAfterSelf(new JProperty(FindProducts.AopSignatureKey, signature));
            data = JsonConvert.SerializeObject(model);
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                string result = String.Empty;

                try
                {
                    result = RequestHelper.CreatePostHttpResponse(addOrderUrl, stream);
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        if (!isRefresh && RefreshToken())
                        {
                            return AddOrder(order, true);
                        }
                        throw new Exception("401");
                    }
                }
                JObject ajo = JsonConvert.DeserializeObject<JObject>(result);
                if (ajo != null)
                {
                    string Message = ajo.Value<string>("Message");
                    string ErrorCode = ajo.Value<string>("ErrorCode");
                    bool? Success = ajo.Value<bool?>("Success");
                    if (Success == true)
                    {
                        return true;
                    }
                    else
                    {
                        throw new DRPException(false, ErrorCode, Message);
                    }
                }
                return false;
            }
        }

        private string findLogistics = "/api/v1/Order/GetLogisticsInfo/";
        /// <summary>
        /// Fetches logistics records for an original order number. Errors are reported as entries
        /// with DeliveryStatus Error rather than thrown, except for a 401 that cannot be refreshed.
        /// </summary>
        public DRPLogisics[] FindLogistics(string orderId, bool isRefresh = false)
        {
            var model = new
            {
                _aop_timestamp = DateTime.Now.Ticks.ToString(),
                access_token = AppContext.ProductToken.Access_token,
                ExceptionType = "access_token"
            };
            // The order number travels in the query string. Since PathAndQuery includes the query,
            // it is covered by the signature along with the JSON body.
            string url = findLogistics + "?OriginalNo=" + orderId;
            string prams = JsonConvert.SerializeObject(model);
            string signature = FindProducts.GetSignature(new Uri(url).PathAndQuery, prams);
            JObject jm = JsonConvert.DeserializeObject<JObject>(prams);
            jm.First.AddAfterSelf(new JProperty(FindProducts.AopSignatureKey, signature));
            prams = JsonConvert.SerializeObject(jm);
            using (Stream requestStream = new MemoryStream(Encoding.UTF8.GetBytes(prams)))
            {
                string responseStr = String.Empty;
                try
                {
                    responseStr = RequestHelper.CreatePostHttpResponse(url, requestStream);
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        if (!isRefresh && RefreshToken())
                        {
                            return FindLogistics(orderId, true);
                        }
                        throw new Exception("401");
                    }
                    // A non-401 failure returns a single error entry carrying the exception
                    // message.
                    return new DRPLogisics[] { new DRPLogisics() { ErrorMessage = ex.Message, DeliveryStatus = DeliveryStatu.Error } };
                }
                // The reply is parsed untyped because it is either an object (an error with
                // Message) or an array of records. Any other shape gives an empty result.
                object result = JsonConvert.DeserializeObject(responseStr);
                JObject list = result as JObject;
                JArray joList = result as JArray;

                List<DRPLogisics> dRPLogisics = new List<DRPLogisics>();
                if (list != null)
                {
                    string Message = list.Value<string>("Message");
                    dRPLogisics.Add(new DRPLogisics() { ErrorMessage = Message, DeliveryStatus = DeliveryStatu.Error });
                }
                else if (joList != null)
                {
                    if (joList.Count == 0)
                    {
                        // An empty array still yields one entry, a default DRPLogisics, so callers
                        // always get at least one element from this branch.
                        dRPLogisics.Add(new DRPLogisics());
                    }
                    else
                    {
                        foreach (JToken info in joList)
                        {
                            // DeliveryStatus must be an enum member name or a number. Enum.Parse
                            // is case-sensitive here and throws for any other text, including
                            // null.
                            DeliveryStatu status = (DeliveryStatu)Enum.Parse(typeof(DeliveryStatu), info.Value<string>("DeliveryStatus"));
                            JArray SkuList = info.Value<JArray>("SkuList");
                            var skuList = new List<DRPLogisicsSku>();
                            if (SkuList != null && SkuList.Count > 0)
                            {
                                foreach (var data in SkuList)
                                {
                                    skuList.Add(new DRPLogisicsSku
                                    {
                                        SkuCode = data.Value<string>("SkuCode"),
                                        Number = data.Value<int>("Quantity"),
                                        ProductImage = data.Value<string>("ProductImage")
                                    });
                                }
                            }
                            DRPLogisics drpModel = new DRPLogisics
                            {
                                DRPNo = info.Value<string>("OrderNumber"),
                                ChannelCode = info.Value<string>("ChannelName"),
                                LogisticsCompanyName = info.Value<string>("LogisticsCompanyName"),
                                LogisticsNo = info.Value<string>("LogisticsNo"),
                                OriginalNo = info.Value<string>("OriginalNo"),
                                DeclareValue = info.Value<double?>("DeclareValue") ?? 0.0,
                                Freight = info.Value<double?>("Freight") ?? 0.0,
                                Weight = info.Value<double?>("Weight") ?? 0.0,
                                SkuList = skuList.ToArray()
                            };
                            drpModel.DeliveryStatus = status;
                            dRPLogisics.Add(drpModel);
                        }

                    }
                }
                return dRPLogisics.ToArray();
            }
        }


        private string findLogisticsByDRP = "/api/v1/Order/GetLogisticsInfoByOrderNo/";
        /// <summary>
        /// Single-record variant of FindLogistics, keyed by the distributor order number. It
        /// returns one DRPLogisics: an error entry on failure, or a default object when the reply
        /// is not a JSON object. A 401 that cannot be refreshed throws a DRPException.
        /// </summary>
        public DRPLogisics FindLogisticsByDRP(string orderId, bool isRefresh = false)
        {
            var model = new
            {
                _aop_timestamp = DateTime.Now.Ticks.ToString(),
                access_token = AppContext.ProductToken.Access_token,
                ExceptionType = "access_token"
            };
            // As in FindLogistics, the query string is part of the signed path.
            string url = findLogisticsByDRP + "?OrderNumber=" + orderId;
            string prams = JsonConvert.SerializeObject(model);
            string signature = FindProducts.GetSignature(new Uri(url).PathAndQuery, prams);
            JObject jm = JsonConvert.DeserializeObject<JObject>(prams);
            jm.First.AddAfterSelf(new JProperty(FindProducts.AopSignatureKey, signature));
            prams = JsonConvert.SerializeObject(jm);
            using (Stream requestStream = new MemoryStream(Encoding.UTF8.GetBytes(prams)))
            {
                string responseStr = String.Empty;
                try
                {
                    responseStr = RequestHelper.CreatePostHttpResponse(url, requestStream);
                }
                catch (Exception ex)
                {
                    if (ex is UnauthorizedException)
                    {
                        if (!isRefresh && RefreshToken())
                        {
                            return FindLogisticsByDRP(orderId, true);
                        }
                        throw new DRPException(false, "401", "授权过期，或没有授权码。");
                    }
                    return new DRPLogisics() { ErrorMessage = ex.Message, DeliveryStatus = DeliveryStatu.Error };
                }
                JObject info = JsonConvert.DeserializeObject(responseStr) as JObject;
                DRPLogisics drpModel = new DRPLogisics();
                if (info != null)
                {
                    string Message = info.Value<string>("Message");
                    // Any non-null Message marks the whole reply as an error, even if tracking
                    // fields are also present.
                    if (Message != null)
                    {
                        drpModel.ErrorMessage = Message;
                        drpModel.DeliveryStatus = DeliveryStatu.Error;
                    }
                    else
                    {
                        // Parsed by name as in FindLogistics; an unknown or missing status string
                        // throws.
                        DeliveryStatu status = (DeliveryStatu)Enum.Parse(typeof(DeliveryStatu), info.Value<string>("DeliveryStatus"));
                        JArray SkuList = info.Value<JArray>("SkuList");
                        var skuList = new List<DRPLogisicsSku>();
                        if (SkuList != null && SkuList.Count > 0)
                        {
                            foreach (var data in SkuList)
                            {
                                skuList.Add(new DRPLogisicsSku
                                {
                                    SkuCode = data.Value<string>("SkuCode"),
                                    Number = data.Value<int>("Quantity"),
                                    ProductImage = data.Value<string>("ProductImage")
                                });
                            }
                        }
                        drpModel = new DRPLogisics
                        {
                            DRPNo = info.Value<string>("OrderNumber"),
                            ChannelCode = info.Value<string>("ChannelName"),
                            LogisticsCompanyName = info.Value<string>("LogisticsCompanyName"),
                            LogisticsNo = info.Value<string>("LogisticsNo"),
                            OriginalNo = info.Value<string>("OriginalNo"),
                            DeclareValue = info.Value<double?>("DeclareValue") ?? 0.0,
                            Freight = info.Value<double?>("Freight") ?? 0.0,
                            Weight = info.Value<double?>("Weight") ?? 0.0,
                            SkuList = skuList.ToArray()
                        };
                        // Status is assigned after construction because drpModel was replaced by a
                        // new object, so the parsed value has to be set on the new one.
                        drpModel.DeliveryStatus = status;
                    }
                }
                return drpModel;
            }
        }
        #endregion

    }
}
