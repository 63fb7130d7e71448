/*
 * Builds a readable, multi-line Chinese error text from an error code, a raw error text and an
 * optional method name. The constructors only store and lightly normalise those three values. The
 * overridden Message getter does the real work each time it is read. It first passes the code
 * through ErrorMessageConvert, a fixed code-to-text table, and writes the result back into
 * ErrorMessage. It then uses messageVali to check whether the text has any Chinese character,
 * adding two generic help lines when it has none. Last, it adds a line with the code and method
 * name and joins everything with the platform newline.
 */
namespace JSON.GTA.Exceptions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The base Exception is created without a message, so callers that read Message always get the
    /// text built by the override below, never a base message.
    /// </summary>
    public class AliApiException : Exception
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        public string ErrorCode { get; private set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Null when the two-argument constructor is used. When it is set, Message appends it after
        /// the code. It is stored exactly as passed, without trimming.
        /// </summary>
        public string MethodName { get; private set; }

        /// <summary>
        /// Initializes a new instance of the AliApiException class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessage">The error text.</param>
        public AliApiException(string errorCode, string errorMessage)
        {
            // A null or empty code leaves ErrorCode null. A whitespace-only code such as "  "
            // passes this test and trims to "", and Message treats that the same as having no
            // code.
            if (!string.IsNullOrEmpty(errorCode))
            {
                // Trimming here lets a padded code, for example " 13024000 ", still match the
                // exact string labels in ErrorMessageConvert.
                this.ErrorCode = errorCode.Trim();
            }

            // Whitespace-only text counts as missing here, which is stricter than the code check
            // above, where only null or empty is rejected.
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                // The fallback is Chinese text, so messageVali accepts it and Message adds no
                // generic lines for it. If the code is in the table, this fallback is still
                // replaced when Message is read.
                this.ErrorMessage = "速卖通API接口出错，导致出现未知异常，请联系QQ客服：800000000";
            }
            else
            {
                // Only the chained constructors trim the text; the four-argument constructor
                // stores its texts as given.
                this.ErrorMessage = errorMessage.Trim();
            }
        }

        /// <summary>
        /// Runs the two-argument body first, so the code-trimming and blank-text fallback rules
        /// also apply on this path. Only the method name is added afterwards.
        /// </summary>
        public AliApiException(string methodName, string errorCode, string errorMessage)
            : this(errorCode, errorMessage)
        {
            this.MethodName = methodName;
        }

        /// <summary>
        /// This constructor does not chain, so nothing is trimmed and a blank message has no
        /// fallback. If both texts are null, ErrorMessage stays null. Message then treats an
        /// unmapped null text as empty.
        /// </summary>
        public AliApiException(string methodName, string errorCode, string errorMessage, string errorMessageCn)
        {

            // errorMessageCn is used only when it has visible content and does not contain the
            // NotfoundErrorCode_ marker. Otherwise the plain errorMessage is used, and it may
            // itself be null or blank.
            if (!string.IsNullOrWhiteSpace(errorMessageCn) &&
                !errorMessageCn.Contains("NotfoundErrorCode_"))
            {
                this.ErrorMessage = errorMessageCn;
            }
            else {
                // Stored as given. A null value here is later passed to messageVali as an empty
                // string and written by string.Join as an empty line.
                this.ErrorMessage = errorMessage;
            }
            // Unlike the chained constructors, the code is kept untrimmed. A padded code therefore
            // matches no label in ErrorMessageConvert and is printed with its padding.
            this.ErrorCode = errorCode;
            this.MethodName = methodName;
        }

        /// <summary>
        /// Nothing is cached: every read rebuilds the list from the current ErrorCode, ErrorMessage
        /// and MethodName.
        /// </summary>
        public override string Message
        {
            get
            {
                List<string> messages = new List<string>();

                // Reading Message overwrites ErrorMessage. For a code in the table, the original
                // text is replaced by the table entry and cannot be read back afterwards. Repeated
                // reads give the same result, because the lookup depends only on ErrorCode.
                // Example: code "13024000" with text "not found" leaves ErrorMessage holding the
                // table text for 13024000.
                this.ErrorMessage = this.ErrorMessageConvert(this.ErrorCode, this.ErrorMessage);
                // The converted text is always the first line, even when it is null; string.Join
                // writes a null element as an empty string.
                messages.Add(this.ErrorMessage);
                // The null guard matters because the four-argument constructor can leave
                // ErrorMessage null, and messageVali calls ToString on its argument. Any text with
                // no character in the checked range, whether English-only or empty, gets the two
                // generic Chinese lines after it.
                if (!messageVali(this.ErrorMessage ?? string.Empty))
                {
                    messages.Add("请求数据出错,请检查数据重新提交或稍后重试;");
                    messages.Add("有问题可联系QQ客服：800000000");
                }
                // The whitespace test also skips the empty string that a whitespace-only code
                // becomes after trimming in the two-argument constructor.
                if (!string.IsNullOrWhiteSpace(this.ErrorCode))
                {
                    // Example: code "7200063" with method "m" produces 错误代码：7200063 API方法：m. With
                    // a null or empty method name, the line ends right after the code.
                    messages.Add("错误代码：" + this.ErrorCode + (string.IsNullOrEmpty(this.MethodName) ? "" : string.Format(" API方法：{0}", this.MethodName)));
                }
                // Worked result for code "X1", text "bad" and no method. "X1" is not in the table,
                // so the text stays "bad". It has no Chinese character, so the two generic lines
                // follow. The code line comes last, giving four lines joined by
                // Environment.NewLine.
                return string.Join(Environment.NewLine, messages);
            }
        }

        /// <summary>
        /// Returns true when the text has at least one character from U+4E00 to U+9FBB. Message
        /// uses this as its test for whether the text is already Chinese. Example: "bad" gives
        /// false, while any text taken from the table gives true.
        /// </summary>
        bool messageVali(string message)
        {
            // The + quantifier does not change what IsMatch returns, since one matching character
            // is enough. The Regex object is built again on every call.
            Regex reg1 = new Regex(@"[\u4e00-\u9fbb]+");
            // Calling ToString on a string returns the same string. It would throw on null, but
            // the only caller in this class substitutes an empty string first.
            return reg1.IsMatch(message.ToString());
        }

        /// <summary>
        /// A pure lookup. It returns a fixed text for a known code and otherwise returns
        /// errorMessage unchanged, including null. Matching is exact and ordinal, so "07200063" or
        /// " 7200063" fall through to the original text.
        /// </summary>
        string ErrorMessageConvert(string errorCode, string errorMessage)
        {

            // A null errorCode matches no label in a C# string switch, so the input text comes
            // back as is. Most labels belong to two runs. One is eight-digit codes starting with
            // 13, whose texts speak of editing a product. The other is seven-digit codes starting
            // with 7, whose texts speak of publishing one. A handful of other codes come at the
            // end.
            switch (errorCode)
            {
                // The 13 run opens with account and currency entries. The matching 7 entries
                // (7005999, 7004403, 7004404) hold their own separate texts, so editing one family
                // does not change the other.
                case "13005999":
                    errorMessage = "系统调用会员服务超时。";
                    break;
                case "13005005":
                    errorMessage = "帐户不存在，出现这种情况可能原因有： 1) 卖家提供的账号有误，系统查询不到这个会员信息。";
                    break;
                case "13004403":
                    errorMessage = "货币设置有误。对于俄罗斯本地卖家，currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数必须都设置成RUB。对于非俄罗斯卖家，currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数可以不提供，如果需要提供这两个参数，那么它们的取值必须为USD。";
                    break;
                case "13004404":
                    errorMessage = "货币单位设置有误。非俄罗斯卖家错误的将currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数设置成了RUB，请改为USD。";
                    break;
                case "13004402":
                    errorMessage = "货币单位设置有误。即currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode这两个参数设置的不一致。应该同时为RUB或者USD。如果是非俄罗斯卖家，currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数可以不提供。否则的话，这两个属性应该同时为USD。";
                    break;
                // These three entries cover the product id and the product's SKU data. Their
                // 7-family counterparts are not present, as publishing has no existing id.
                case "13019996":
                    errorMessage = "产品Id必须是正整数。";
                    break;
                case "13024000":
                    errorMessage = "产品Id不存在。";
                    break;
                case "13022997":
                    errorMessage = "productId所指定的产品无SKU信息，导致商品无法被编辑。";
                    break;
                case "13029999":
                    errorMessage = "查询商品信息时发生系统错误。";
                    break;
                // Format errors for the SKU and property parameters. The texts explain that string
                // values must be quoted and numeric values must not be. 13002999 is the
                // property-parameter twin of 13002998.
                case "13002998":
                    errorMessage = "aeopAeProductSKUs参数的格式错误。具体的出错原因可能有以下几种： 1). 参数类型错误：请查看aeopAeProductSKUs数据结构中对各个属性类型的声明。对于String类型的属性，其取值必须用双引号括起来。 对于数字类型的属性，其取值就填一个数字即可，不能用双引号括起来。";
                    break;
                case "13002995":
                    errorMessage = "aeopAeProductSKUs参数中所有aeopSKUProperty数组长度不一致。";
                    break;
                case "13002999":
                    errorMessage = "aeopAeProductPropertys参数的格式错误。具体的出错原因可能有以下几种： 1). 参数类型错误：请查看aeopAeProductPropertys数据结构中对各个属性类型的声明。对于String类型的属性，其取值必须用双引号括起来。 对于数字类型的属性，其取值就填一个数字即可，不能用双引号括起来。";
                    break;
                case "13004997":
                    errorMessage = "查询商品活动状态超时。";
                    break;
                case "13004996":
                    errorMessage = "查询商品服务模版信息超时。";
                    break;
                // The text tells the user to use a field-specific publish path instead of a full
                // publish. It is the only entry in the 13 run phrased that way.
                case "13001030":
                    errorMessage = "商品正在活动中，不可发布产品；请使用【发布选择产品的指定字段】来修改产品，可修改内容以后台可编辑为准";
                    break;
                case "13009995":
                    errorMessage = "查询活动商品信息超时。";
                    break;
                case "13004020":
                    errorMessage = "当前卖家不在海外仓白名单内，不能编辑海外仓商品。";
                    break;
                case "13004021":
                    errorMessage = "类目白名单校验失败。当前卖家没有加入到发布商品所在类目的白名单中，无法发布此类目下的商品。";
                    break;
                // The entries from 13200021 through 13202021 cover single missing or malformed
                // fields such as title, description, category and property names or values. The
                // limits quoted in them (128, 60000, 40, 70 characters) are text only; nothing in
                // this class checks them.
                case "13200021":
                    errorMessage = "deliveryTime参数未设置。";
                    break;
                case "13200051":
                    errorMessage = "freightTemplateId参数未设置。";
                    break;
                case "13200063":
                    errorMessage = "标题未设置。";
                    break;
                case "13200061":
                    errorMessage = "标题包含了一些非英文字符。";
                    break;
                case "13200062":
                    errorMessage = "标题包含了一些非法字符。这些非法字符的ASCII编码不在[0, 128]之间。";
                    break;
                case "13200064":
                    errorMessage = "标题的长度超过了128个字符。";
                    break;
                case "13200101":
                    errorMessage = "categoryId参数未设置。";
                    break;
                case "13205002":
                    errorMessage = "商品有效期的取值不在14～30天之间。";
                    break;
                case "13201001":
                    errorMessage = "产品描述未设置。";
                    break;
                case "13201002":
                    errorMessage = "产品描述包含了一些非英文字符。";
                    break;
                case "13201003":
                    // The host list in this text is part of the message only; no code here
                    // inspects descriptions or links.
                    errorMessage = "产品描述中包含了@符号(这会于后面的字符组成一个邮箱地址)或者一些非阿里系的外链。即详描中包含的站点信息不在以下列表中： 1. img.vip.alibaba.com 2. uploan.alibaba.com 3. style.alibaba.com 4. img.alibaba.com 5. *.aliimg.com 6. cp.aliimg.com 淘代销商品不在此范围之内。";
                    break;
                case "13201004":
                    errorMessage = "产品描述的的长度超过了60000个字符。";
                    break;
                case "13201021":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性包含了一些非英文字符。";
                    break;
                case "13201022":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性包含了一些非法字符。";
                    break;
                case "13201023":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性长度超过了40个字符。";
                    break;
                case "13201031":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性包含了一些非英文字符。";
                    break;
                case "13201032":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性包含了一些非法字符。";
                    break;
                case "13201033":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性长度超过了70个字符。";
                    break;
                case "13202001":
                    errorMessage = "productUnit参数未设置。";
                    break;
                case "13202021":
                    errorMessage = "grossWeight参数未设置。";
                    break;
                // 13204021 and 13001009 return the same text. The same pairing exists as 7204021
                // and 7001009 further down.
                case "13204021":
                    errorMessage = "产品主图未设置。";
                    break;
                case "13001009":
                    errorMessage = "产品主图未设置。";
                    break;
                case "13005003":
                    errorMessage = "当前卖家账户被处罚，无法发布商品。";
                    break;
                case "13005001":
                    errorMessage = "当前卖家账户未通过实名认证，无法发布商品。";
                    break;
                case "13001024":
                    errorMessage = "该产品不存在。导致无法编辑商品。";
                    break;
                case "13005006":
                    errorMessage = "该产品不属于当前卖家。无法编辑这个商品。";
                    break;
                case "13001041":
                    errorMessage = "该产品处于审核不通过状态，不允许被编辑。";
                    break;
                case "13001029":
                    errorMessage = "该产品处于审核中，不允许被编辑。";
                    break;
                case "13004016":
                    errorMessage = "商品必填类目属性未填。";
                    break;
                // The four labels 13004007 and 13004013 to 13004015 each carry one identical long
                // text. A wording change made to one must be copied to the other three to keep
                // them alike.
                case "13004007":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "13004013":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "13004014":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "13004015":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "13004019":
                    errorMessage = "当前卖家未对商品所在类目的缴费或者续约，无法编辑当前类目下的商品。";
                    break;
                case "13003001":
                    errorMessage = "当前商品的详描中存在盗图。";
                    break;
                case "13001007":
                    errorMessage = "类目并非叶子类目，请重新选择类目。";
                    break;
                case "13001008":
                    errorMessage = "类目不存在，请重新选择类目。";
                    break;
                case "13001032":
                    errorMessage = "该类目是属于一个假一赔三类目，但当前账户的卖家未加入假一赔三服务，无法编辑商品。";
                    break;
                case "13004017":
                    errorMessage = "所有非自定义属性加起来的长度超过了4000个字符。";
                    break;
                case "13004018":
                    errorMessage = "所有自定义属性加起来的长度超过了4000个字符。";
                    break;
                case "13001021":
                    errorMessage = "起批数和批发优惠必须同时设置或者不设置。";
                    break;
                case "13001013":
                    errorMessage = "发货期超过了当前类目所规定的上限。";
                    break;
                case "13001014":
                    errorMessage = "起批数应该位于[1,99]之间。";
                    break;
                case "13001015":
                    errorMessage = "批发优惠应该位于[2,100000]之间。";
                    break;
                // Unlike most entries, this text tells the user to refresh product groups with a
                // button in the application itself. The same text appears again under 7001016.
                case "13001016":
                    errorMessage = "当前选择的产品分组不存在，请在软件左上方找到【刷新分组】按扭刷新，然后重新选择一个有效的产品分组再发布！";
                    break;
                case "13003002":
                    errorMessage = "产品描述中所关联的产品模块超过了2个。";
                    break;
                case "13003003":
                    errorMessage = "产品描述中所关联的产品模块中至少有一个无内容。";
                    break;
                case "13001001":
                    errorMessage = "产品主图的张数超过了6张。";
                    break;
                case "13001017":
                    errorMessage = "产品主图中图片的格式不合法。";
                    break;
                case "13001028":
                    errorMessage = "产品主图中有图片丢失。";
                    break;
                case "13004001":
                    errorMessage = "packageType参数设置为true（打包出售）。但是未提供lotNum参数或者lotNum参数的取值不在2～100000之间。";
                    break;
                case "13004008":
                    errorMessage = "isPackSell参数设置为true(支持自定义计重)。但是未提供addUnit参数或者addUnit参数的取值不在1～1000之间。";
                    break;
                case "13004009":
                    errorMessage = "isPackSell参数设置为true(支持自定义计重)。但是未提供baseUnit参数或者baseUnit参数的取值不在1～1000之间。";
                    break;
                case "13004010":
                    errorMessage = "isPacketSell参数设置为true(支持自定义计重)。但是未提供addWeight参数或者addWeight参数的取值不在0.001～500.00之间。";
                    break;
                case "13004002":
                    errorMessage = "packageHeight参数未设置或者packageHeight参数的取值不在1-700之间。";
                    break;
                case "13004003":
                    errorMessage = "packageLength参数未设置或者packageLength参数的取值不在1-700之间。";
                    break;
                case "13004004":
                    errorMessage = "packageWidth参数未设置或者packageWidth参数的取值不在1-700之间。";
                    break;
                case "13004006":
                    errorMessage = "grossWeight参数未设置或者grossWeight参数的取值不在0.001～500.00之间。";
                    break;
                // The package rule reads as longest side plus twice the sum of the other two. For
                // example, 100 + 2 × (50 + 40) = 280, which is within the 2700 cm stated.
                case "13004005":
                    errorMessage = "产品包装尺寸的最大值+2×（第二大值+第三大值）不能超过2700厘米";
                    break;
                case "13004011":
                    errorMessage = "productUnit参数取值非法。请查看productUnit的参数说明，选择合适的单位。";
                    break;
                // Multi-cause texts like this one are returned whole, with their numbered causes
                // inline. Message does not split them, so each becomes a single line before the
                // code line.
                case "13001002":
                    errorMessage = "freightTemplateId参数设置错误。出错原因可能有以下几种： 1）freightTemplateId参数对应的运费模版不存在 2）非虚拟类目使用了虚拟类目的运费模版。 3）海外仓商品aeopAeProductSKUs参数中的aeopSKUProperty属性设置了skuPropertyId: 200007763)中的发布国与运费模版中的国家不一致。 4) 运费模版内容为空。";
                    break;
                case "13001003":
                    errorMessage = "freightTemplateId参数对应的运费模版中的内容有错误。";
                    break;
                case "13002018":
                    errorMessage = "aeopAeProductSKUs参数中的SKU个数大于256个。";
                    break;
                case "13001022":
                    errorMessage = "商品价格取值不在1-1000000之间。";
                    break;
                case "13002006":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty数组的长度大于3。";
                    break;
                case "13002001":
                    errorMessage = "商品价格取值不在1-1000000之间。";
                    break;
                case "13002013":
                    errorMessage = "aeopAeProductSKUs参数中的skuPrice属性填写错误。出错原因有以下几种： 1）skuCode的长度超过了20个字符。 2）skuCode参数值中包含了空格、大于号和小于号、中文和全角字符。";
                    break;
                // In this run, 13002012 holds a general SKU image hint and the skuImage format
                // rules sit under 13002011. In the 7 run the format rules are 7002012 and 7002011
                // concerns definition names, so the two runs do not line up by a fixed offset.
                case "13002012":
                    errorMessage = "SKU图片错误，请检查图片，或将图片下载至本地重新上传";
                    break;
                case "13002015":
                    errorMessage = "aeopAeProductSKUs参数中的ipmSkuStock属性取值不在0~999999之间。";
                    break;
                case "13002002":
                    errorMessage = "aeopAeProductSKUs参数填写有误。可能有以下几种情况： 1. aeopAeProductSKUs中同时存在默认SKU(aeopSKUProperty:[])以及自定义SKU。 2. SKU必填属性没填。";
                    break;
                case "13002007":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中存在skuPropertyId:null的SKU。";
                    break;
                case "13002008":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中存在propertyValueId:null的SKU。";
                    break;
                case "13002009":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了propertyValueDefinitionName参数，但这一维SKU属性不允许自定义名称。请删除propertyValueDefinitionName参数。";
                    break;
                case "13002010":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了skuImage参数，但这一维SKU属性不允许自定义图片。请删除skuImage参数。";
                    break;
                // Because the two runs differ here, copying an entry from one family to the other
                // by changing only the prefix can give the wrong text.
                case "13002011":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了skuImage参数有误。SKU图片必须满足以下要求： 1）图片的连接必须以http或者https开头。 2）图片的格式必须是jpg后者jpeg。 3）图片必须存在。";
                    break;
                case "13002004":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的propertyValueId不在类目规定的候选值列表中。";
                    break;
                case "13002003":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的skuPropertyId不在类目规定的候选值列表中。";
                    break;
                case "13002005":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的SKU顺序排列有误。";
                    break;
                // 13002014 and 13002016 share one text, as do 7002014 and 7002016 below.
                case "13002014":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性存在重复的SKU属性。";
                    break;
                case "13002016":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性存在重复的SKU属性。";
                    break;
                case "13002017":
                    errorMessage = "aeopAeProductSKUs参数中的SKU个数与实际选择的属性积不一致。（笛卡尔集不一致）。";
                    break;
                case "13001043":
                    errorMessage = "商品维度的总库存值不合法。即商品的所有库存数量之和不在1~999999之间。";
                    break;
                case "13001034":
                    errorMessage = "卖家的图片银行空间已满。系统无法将详描中的图片保存到图片银行。";
                    break;
                // The picture-bank entries run from 13001034 to 13001040. The last two share one
                // upload-failure text.
                case "13001035":
                    errorMessage = "商品详描中的图片已经在图片银行中，无需重复上传。请直接引用图片银行中的图片即可。";
                    break;
                case "13001036":
                    errorMessage = "商品详描中存在一些图片。这些图片在图片银行中已被卖家删除。请删除这些图片后重新发布。";
                    break;
                case "13001037":
                    errorMessage = "商品详描中存在一些图片的大小超过了3M。导致无法上传到图片银行。请删除或者缩减这些图片的大小后再发布。";
                    break;
                case "13001038":
                    errorMessage = "商品详描中存在一些图片是一些废图片(无法读取这些图片内容)。导致无法上传到图片银行。请删除这些图片后再发布。";
                    break;
                case "13001039":
                    errorMessage = "系统上传图片到图片银行失败，导致商品发布失败。";
                    break;
                case "13001040":
                    errorMessage = "系统上传图片到图片银行失败，导致商品发布失败。";
                    break;
                // Size-chart entries. 13099000 sits outside the 130920xx numbers but is about the
                // same topic.
                case "13092001":
                    errorMessage = "sizechartId参数必须是一个大于0的整数。";
                    break;
                case "13099000":
                    errorMessage = "所指定的尺码模版不存在。";
                    break;
                case "13092003":
                    errorMessage = "所指定的服务模版不属于当前卖家。";
                    break;
                case "13092004":
                    errorMessage = "所指定的尺码模版无类目与之匹配。";
                    break;
                case "13092005":
                    errorMessage = "所指定的尺码模版与类目所对应的服务模版不匹配，无法设置。";
                    break;
                // The only size-chart text that points the user to technical support. Its 7-family
                // counterpart 7009993 is worded as a plain timeout.
                case "13092999":
                    errorMessage = "调用尺码模版接口超时。系统内部异常，请联系技术支持。";
                    break;
                case "13009997":
                    errorMessage = "查询商品信息超时。";
                    break;
                case "13009996":
                    errorMessage = "查询服务模版超时。";
                    break;
                case "13003004":
                    errorMessage = "处理详描中外链图片失败。";
                    break;
                case "13009994":
                    errorMessage = "编辑商品超时";
                    break;
                case "13009999":
                    errorMessage = "系统未知异常。";
                    break;
                // Two labels share one body: the six-digit "005008" and "13005008" both return the
                // brand-permission text. 7005008 below repeats that text as a separate case.
                case "005008":
                case "13005008":
                    errorMessage = "产品没有品牌准入权限";
                    break;
                case "13004022":
                    errorMessage = "品牌属性不可自定义，请修改你的商品信息";
                    break;
                case "13220010":
                    errorMessage = "手机描述不能带有超链接,请删除";
                    break;
                // Start of the 7 run. Many entries mirror the 13 run, with the wording about
                // editing replaced by wording about publishing.
                case "7005999":
                    errorMessage = "系统调用会员服务超时。";
                    break;
                case "7005005":
                    errorMessage = "帐户不存在，出现这种情况可能原因有：1) 卖家提供的账号有误，系统查询不到这个会员信息。";
                    break;
                case "7004403":
                    errorMessage = "货币单位与价格属性参数中的货币单位设置有误。对于俄罗斯本地卖家，货币单位必须都设置成RUB。对于非俄罗斯卖家，货币可以不提供，如果需要提供这两个参数，那么它们的取值必须为USD。";
                    break;
                case "7004404":
                    errorMessage = "货币单位设置有误。非俄罗斯卖家错误的将货币参数设置成了RUB，请改为USD。";
                    break;
                case "7002998":
                    errorMessage = "aeopAeProductSKUs参数的格式错误。具体的出错原因可能有以下几种：1). 参数类型错误：请查看aeopAeProductSKUs数据结构中对各个属性类型的声明。对于String类型的属性，其取值必须用双引号括起来。 对于数字类型的属性，其取值就填一个数字即可，不能用双引号括起来。";
                    break;
                case "7004999":
                    errorMessage = "aeopAeProductPropertys参数的格式错误。具体的出错原因可能有以下几种： 1). 参数类型错误：请查看aeopAeProductPropertys数据结构中对各个属性类型的声明。对于String类型的属性，其取值必须用双引号括起来。 对于数字类型的属性，其取值就填一个数字即可，不能用双引号括起来。";
                    break;
                case "7009993":
                    errorMessage = "调用尺码表服务超时。";
                    break;
                case "7004020":
                    errorMessage = "当前卖家不在海外仓白名单内，不能发布海外仓商品。";
                    break;
                case "7004021":
                    errorMessage = "类目白名单校验失败。当前卖家没有加入到发布商品所在类目的白名单中，无法发布此类目下的商品。";
                    break;
                case "7200021":
                    errorMessage = "deliveryTime参数未设置。";
                    break;
                case "7200051":
                    errorMessage = "freightTemplateId参数未设置。";
                    break;
                case "7200063":
                    errorMessage = "标题参数未设置。";
                    break;
                case "7200061":
                    errorMessage = "标题包含了一些非英文字符。";
                    break;
                case "7200062":
                    errorMessage = "标题包含了一些非法字符。这些非法字符的ASCII编码不在[0, 128]之间。";
                    break;
                case "7200064":
                    errorMessage = "标题的长度超过了128个字符。";
                    break;
                // 7200101 says no category was chosen, where 13200101 names the categoryId
                // parameter instead.
                case "7200101":
                    errorMessage = "未选择类目。";
                    break;
                case "7205002":
                    errorMessage = "商品有效期的取值不在14～30天之间。";
                    break;
                case "7201001":
                    errorMessage = "产品描述未设置。";
                    break;
                case "7201002":
                    errorMessage = "产品描述包含了一些非英文字符。";
                    break;
                case "7201003":
                    errorMessage = "产品描述中包含了@符号(这会于后面的字符组成一个邮箱地址)或者一些非阿里系的外链。即详描中包含的站点信息不在以下列表中： 1. img.vip.alibaba.com 2. uploan.alibaba.com 3. style.alibaba.com 4. img.alibaba.com 5. *.aliimg.com 6. cp.aliimg.com 淘代销商品不在此范围之内。";
                    break;
                case "7201004":
                    errorMessage = "产品描述的的长度超过了60000个字符。";
                    break;
                case "7201021":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性包含了一些非英文字符。";
                    break;
                case "7201022":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性包含了一些非法字符。";
                    break;
                case "7201023":
                    errorMessage = "aeopAeProductPropertys参数中的attrName属性长度超过了40个字符。";
                    break;
                case "7201031":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性包含了一些非英文字符。";
                    break;
                case "7201032":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性包含了一些非法字符。";
                    break;
                case "7201033":
                    errorMessage = "aeopAeProductPropertys参数中的attrValue属性长度超过了70个字符。";
                    break;
                case "7202001":
                    errorMessage = "productUnit参数未设置。";
                    break;
                case "7202021":
                    errorMessage = "grossWeight参数未设置。";
                    break;
                case "7204021":
                    errorMessage = "产品主图未设置。";
                    break;
                case "7001009":
                    errorMessage = "产品主图未设置。";
                    break;
                case "7005003":
                    errorMessage = "当前卖家账户被处罚，无法发布商品。";
                    break;
                case "7005001":
                    errorMessage = "当前卖家账户未通过实名认证，无法发布商品。";
                    break;
                case "7004016":
                    errorMessage = "商品必填类目属性未填。";
                    // As in the 13 run, 7004007 and 7004013 to 7004015 share one identical text
                    // that must be kept in step by hand.
                    break;
                case "7004007":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "7004013":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "7004014":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "7004015":
                    errorMessage = "aeopAeProductPropertys参数填写错误。具体原因有以下几种： 1）非法的类目属性，至少存在一个类目属性的attrNameId不属于当前商品所在的类目。 2）存在重复的类目属性。至少存在一个类目属性的attrName或者attrNameId相同。 3）非法的类目属性值。至少存在一个类目属性的attrValue取值不合法。 4）存在过期的类目属性。 5）自定义类目属性填写错误。 6）其他未知错误。";
                    break;
                case "7004019":
                    errorMessage = "当前卖家未对商品所在类目的缴费或者续约，无法发布当前类目下的商品。";
                    break;
                case "7003001":
                    errorMessage = "当前商品的详描中存在盗图。";
                    break;
                // 7001007 and 7001008 name the categoryId parameter and speak of publishing, while
                // 13001007 and 13001008 ask the user to choose a category again.
                case "7001007":
                    errorMessage = "categoryId参数所指定的类目属于非叶子类目，无法发布商品。";
                    break;
                case "7001008":
                    errorMessage = "categoryId参数所指定的类目不存在，无法发布商品。";
                    break;
                case "7001032":
                    errorMessage = "选择的类目是属于一个假一赔三类目，但当前账户的卖家未加入假一赔三服务，无法发布商品。";
                    break;
                case "7004017":
                    errorMessage = "aeopAeProductPropertys参数中的所有非自定义属性加起来的长度超过了4000个字符。";
                    break;
                case "7004018":
                    errorMessage = "aeopAeProductPropertys参数中的所有自定义属性加起来的长度超过了4000个字符。";
                    break;
                case "7001021":
                    errorMessage = "bulkOrder参数和bulkDiscount参数必须同时存在或者不设置。";
                    break;
                case "7001013":
                    errorMessage = "发货期参数值超过了当前类目所规定的上限。";
                    break;
                case "7001014":
                    errorMessage = "批发折扣应该位于[1,99]之间。";
                    break;
                case "7001015":
                    errorMessage = "起批数量应该位于[2,100000]之间。";
                    break;
                case "7001016":
                    errorMessage = "当前选择的产品分组不存在，请在软件左上方找到【刷新分组】按扭刷新，然后重新选择一个有效的产品分组再发布！";
                    break;
                case "7003002":
                    errorMessage = "产品描述中所关联的产品模块超过了2个。";
                    break;
                case "7003003":
                    errorMessage = "产品描述中所关联的产品模块中至少有一个无内容。";
                    break;
                case "7001001":
                    errorMessage = "产品主图的张数超过了6张。";
                    break;
                case "7001017":
                    errorMessage = "产品主图的格式不合法。";
                    break;
                case "7001028":
                    errorMessage = "产品主图中有图片丢失。";
                    break;
                // From here on, several 7-run texts state limits in plain terms (pack quantity,
                // package height, length and width, weight) instead of naming the parameters as
                // the 13 run does.
                case "7004001":
                    errorMessage = "打包出售时，每包数量必须在2～100000之间。";
                    break;
                case "7004008":
                    errorMessage = "isPackSell参数设置为true(支持自定义计重)。但是未提供addUnit参数或者addUnit参数的取值不在1～1000之间。";
                    break;
                case "7004009":
                    errorMessage = "isPackSell参数设置为true(支持自定义计重)。但是未提供baseUnit参数或者baseUnit参数的取值不在1～1000之间。";
                    break;
                case "7004010":
                    errorMessage = "isPacketSell参数设置为true(支持自定义计重)。但是未提供addWeight参数或者addWeight参数的取值不在0.001～500.00之间。";
                    break;
                case "7004002":
                    errorMessage = "包裹高度必须在1-700之间。";
                    break;
                case "7004003":
                    errorMessage = "包裹长度必须在1-700之间。";
                    break;
                case "7004004":
                    errorMessage = "包裹宽度必须在1-700之间。";
                    break;
                case "7004006":
                    errorMessage = "包装后重量必须在0.001～500.00之间。";
                    break;
                case "7004005":
                    errorMessage = "产品包装尺寸的最大值+2×（第二大值+第三大值）不能超过2700厘米";
                    break;
                case "7004011":
                    errorMessage = "产品计算单位参数取值非法。请查看productUnit的参数说明，选择合适的单位。";
                    break;
                // Identical to the 13001002 text. Both quote the same four causes, including the
                // fixed skuPropertyId number given in the text.
                case "7001002":
                    errorMessage = "freightTemplateId参数设置错误。出错原因可能有以下几种： 1）freightTemplateId参数对应的运费模版不存在 2）非虚拟类目使用了虚拟类目的运费模版。 3）海外仓商品aeopAeProductSKUs参数中的aeopSKUProperty属性设置了skuPropertyId: 200007763)中的发布国与运费模版中的国家不一致。 4) 运费模版内容为空。";
                    break;
                case "7001003":
                    errorMessage = "freightTemplateId参数对应的运费模版中的内容有错误。";
                    break;
                case "7002018":
                    errorMessage = "aeopAeProductSKUs参数中的SKU个数大于256个。";
                    break;
                case "7001022":
                    errorMessage = "产品价格取值不在1-1000000之间。";
                    break;
                case "7002006":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty数组的长度大于3。";
                    break;
                case "7002001":
                    errorMessage = "产品价格的取值不在1-1000000之间。";
                    break;
                case "7002013":
                    errorMessage = "aeopAeProductSKUs参数中的skuPrice属性填写错误。出错原因有以下几种： 1）skuCode的长度超过了20个字符。 2）skuCode参数值中包含了空格、大于号和小于号、中文和全角字符。";
                    break;
                case "7002015":
                    errorMessage = "产品数量属性取值不在0-999999之间。";
                    break;
                case "7002002":
                    errorMessage = "aeopAeProductSKUs参数填写有误。可能有以下几种情况： 1. aeopAeProductSKUs中同时存在默认SKU(aeopSKUProperty:[])以及自定义SKU。 2. SKU必填属性没填。";
                    break;
                case "7002007":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中存在skuPropertyId:null的SKU。";
                    break;
                case "7002008":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中存在propertyValueId:null的SKU。";
                    break;
                case "7002009":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了propertyValueDefinitionName参数，但这一维SKU属性不允许自定义名称。请删除propertyValueDefinitionName参数。";
                    break;
                case "7002010":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了skuImage参数，但这一维SKU属性不允许自定义图片。请删除skuImage参数。";
                    break;
                // 7002011 has no 13-run entry with this wording. It limits custom names to 20
                // English letters or digits.
                case "7002011":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了propertyValueDefinitionName参数填写有误。只能包含20个字符以内的英文、数字。";
                    break;
                case "7002012":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性提供了skuImage参数有误。SKU图片必须满足以下要求： 1）图片的连接必须以http或者https开头。 2）图片的格式必须是jpg后者jpeg。 3）图片必须存在。";
                    break;
                case "7002004":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的propertyValueId不在类目规定的候选值列表中。";
                    break;
                case "7002003":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的skuPropertyId不在类目规定的候选值列表中。";
                    break;
                case "7002005":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性中的SKU顺序排列有误。";
                    break;
                case "7002014":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性存在重复的SKU属性。";
                    break;
                case "7002016":
                    errorMessage = "aeopAeProductSKUs参数中的aeopSKUProperty属性存在重复的SKU属性。";
                    break;
                case "7002017":
                    errorMessage = "aeopAeProductSKUs参数中的SKU个数与实际选择的属性积不一致。（笛卡尔集不一致）。";
                    break;
                case "7001043":
                    errorMessage = "商品维度的总库存值不合法。即当前产品的总库存数量之和不在1-999999之间。";
                    break;
                case "7001034":
                    errorMessage = "卖家的图片银行空间已满。系统无法将详描中的图片保存到图片银行。";
                    break;
                case "7001035":
                    errorMessage = "商品详描中的图片已经在图片银行中，无需重复上传。请直接引用图片银行中的图片即可。";
                    break;
                case "7001036":
                    errorMessage = "商品详描中存在一些图片。这些图片在图片银行中已被卖家删除。请删除这些图片后重新发布。";
                    break;
                case "7001037":
                    errorMessage = "商品详描中存在一些图片的大小超过了3M。导致无法上传到图片银行。请删除或者缩减这些图片的大小后再发布。";
                    break;
                case "7001038":
                    errorMessage = "商品详描中存在一些图片是一些废图片(无法读取这些图片内容)。导致无法上传到图片银行。请删除这些图片后再发布。";
                    break;
                case "7001039":
                    errorMessage = "系统上传图片到图片银行失败，导致商品发布失败。";
                    break;
                // 7001039, 7001040 and 7001041 all return the same upload-failure text. 13001041,
                // by contrast, is about a product that failed review.
                case "7001040":
                    errorMessage = "系统上传图片到图片银行失败，导致商品发布失败。";
                    break;
                case "7001041":
                    errorMessage = "系统上传图片到图片银行失败，导致商品发布失败。";
                    break;
                case "7002995":
                    errorMessage = "aeopAeProductSKUs参数中所有aeopSKUProperty数组长度不一致。";
                    break;
                case "7092001":
                    errorMessage = "sizechartId参数非法。正确的应该是一个正整数。";
                    break;
                case "7099000":
                    errorMessage = "尺码模版不存在。";
                    break;
                case "7092003":
                    errorMessage = "sizechartId所指定的服务模版不属于当前卖家。";
                    break;
                case "7092004":
                    errorMessage = "尺码模版无类目与之匹配。";
                    break;
                case "7092005":
                    errorMessage = "尺码模版与类目所对应的服务模版不匹配，无法设置。";
                    break;
                // 7004401 is kept apart from the other currency labels 7004403 and 7004404 near
                // the top of the 7 run. Its text matches 13004403 apart from naming the
                // parameters.
                case "7004401":
                    errorMessage = "currencyCode与aeopAeProductSKUs参数中的currencyCode属性设置有误。对于俄罗斯本地卖家，currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数必须都设置成RUB。对于非俄罗斯卖家，currencyCode参数和aeopAeProductSKUs数据结构中的currencyCode参数可以不提供，如果需要提供这两个参数，那么它们的取值必须为USD。";
                    break;
                case "7003004":
                    errorMessage = "处理详描外链失败。";
                    break;
                case "7009998":
                    errorMessage = "发布商品超时。";
                    break;
                case "7009999":
                    errorMessage = "系统未知异常。";
                    break;
                case "7005008":
                    errorMessage = "产品没有品牌准入权限";
                    break;
                case "7004022":
                    errorMessage = "品牌属性不可自定义，请修改你的商品信息";
                    break;
                // The remaining labels mix families: 7220006, 13001047, 20077900, 13220005,
                // 13220007 and 7001047 come after the main runs. Search the whole switch before
                // adding a code, because a duplicate case label does not compile.
                case "7220006":
                    errorMessage = "手机描述包含特殊字符，请先删除，再发布";
                    break;
                // Asks the user to refresh product categories. 7001047 below gives similar advice
                // for a category that can no longer be published to.
                case "13001047":
                    errorMessage = "速卖通产品类目调整，请刷新产品类目后，再重新选择";
                    break;
                case "20077900":
                    errorMessage = "当前输入的视频ID已经不存在，请检查视频信息！";
                    break;
                case "13220005":
                    errorMessage = "手机描述内容过长，超过限制（60000个字符），请重新编辑再发布！";
                    break;
                case "13220007":
                    errorMessage = "图片类型必须是jpg或jpeg";
                    break;
                case "7001047":
                    errorMessage = "当前选择的类目速卖通已隐藏，不可发布，请刷新产品类目，然后重新选择一个新的产品类目";
                    break;
                // Negative codes are matched as strings that include the minus sign, for example
                // "-2000". These last two texts concern shipping notices rather than product data.
                case "-2000":
                    errorMessage = "只有等待卖家发货与卖家部分发货订单才可填写发货通知,修改发货信息请到速卖通后台修改！";
                    break;
                case "-1006":
                    errorMessage = "卖家自定义的物流方式必须填写追踪网址！";
                    break;
            }

            // Reached both after a matching case and when nothing matched. In the second case the
            // caller's text, possibly null, is returned unchanged.
            return errorMessage;

        }
    }
}
