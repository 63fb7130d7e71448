namespace JSON.GTA.Logistics.CDEKHaiWai.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Logistics.CDEKHaiWai.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AddressLength {
            get {
                return ResourceManager.GetString("AddressLength", resourceCulture);
            }
        }

        internal static string AddTitle {
            get {
                return ResourceManager.GetString("AddTitle", resourceCulture);
            }
        }

        internal static string CityLength {
            get {
                return ResourceManager.GetString("CityLength", resourceCulture);
            }
        }

        internal static string ConfirmTheRemovalTheCurrentCustomsProducts {
            get {
                return ResourceManager.GetString("ConfirmTheRemovalTheCurrentCustomsProducts", resourceCulture);
            }
        }

        internal static string ContactLength {
            get {
                return ResourceManager.GetString("ContactLength", resourceCulture);
            }
        }

        internal static string ContentLength {
            get {
                return ResourceManager.GetString("ContentLength", resourceCulture);
            }
        }

        internal static string CountryLength {
            get {
                return ResourceManager.GetString("CountryLength", resourceCulture);
            }
        }

        internal static string CountryNull {
            get {
                return ResourceManager.GetString("CountryNull", resourceCulture);
            }
        }

        internal static string DeclareCnNameSetAsTitle {
            get {
                return ResourceManager.GetString("DeclareCnNameSetAsTitle", resourceCulture);
            }
        }

        internal static string DeclaredValueNotNull {
            get {
                return ResourceManager.GetString("DeclaredValueNotNull", resourceCulture);
            }
        }

        internal static string DeclareEnNameSetAsTitle {
            get {
                return ResourceManager.GetString("DeclareEnNameSetAsTitle", resourceCulture);
            }
        }

        internal static string DeclarePiecesTitleFormat {
            get {
                return ResourceManager.GetString("DeclarePiecesTitleFormat", resourceCulture);
            }
        }

        internal static string DeclarePriceTitleFormat {
            get {
                return ResourceManager.GetString("DeclarePriceTitleFormat", resourceCulture);
            }
        }

        internal static string DivideTitle {
            get {
                return ResourceManager.GetString("DivideTitle", resourceCulture);
            }
        }

        internal static string EmailLength {
            get {
                return ResourceManager.GetString("EmailLength", resourceCulture);
            }
        }

        internal static string ExpressTypeNotNull {
            get {
                return ResourceManager.GetString("ExpressTypeNotNull", resourceCulture);
            }
        }

        internal static string HsCodeLength {
            get {
                return ResourceManager.GetString("HsCodeLength", resourceCulture);
            }
        }

        internal static string HsCodeSetAsTitle {
            get {
                return ResourceManager.GetString("HsCodeSetAsTitle", resourceCulture);
            }
        }

        internal static string MobileLength {
            get {
                return ResourceManager.GetString("MobileLength", resourceCulture);
            }
        }

        internal static string MultiplyTitle {
            get {
                return ResourceManager.GetString("MultiplyTitle", resourceCulture);
            }
        }

        internal static string NeedTitle {
            get {
                return ResourceManager.GetString("NeedTitle", resourceCulture);
            }
        }

        internal static string NoNeedTitle {
            get {
                return ResourceManager.GetString("NoNeedTitle", resourceCulture);
            }
        }

        internal static string NotNull {
            get {
                return ResourceManager.GetString("NotNull", resourceCulture);
            }
        }

        internal static string OnlyRussianOrdersSupport {
            get {
                return ResourceManager.GetString("OnlyRussianOrdersSupport", resourceCulture);
            }
        }

        internal static string PostCodeLength {
            get {
                return ResourceManager.GetString("PostCodeLength", resourceCulture);
            }
        }

        internal static string PostCodevalidation {
            get {
                return ResourceManager.GetString("PostCodevalidation", resourceCulture);
            }
        }

        internal static string ProductAmount {
            get {
                return ResourceManager.GetString("ProductAmount", resourceCulture);
            }
        }

        internal static string ProductContainsAtLeastOneCustoms {
            get {
                return ResourceManager.GetString("ProductContainsAtLeastOneCustoms", resourceCulture);
            }
        }

        internal static string ProductCount {
            get {
                return ResourceManager.GetString("ProductCount", resourceCulture);
            }
        }

        internal static string ProductEname {
            get {
                return ResourceManager.GetString("ProductEname", resourceCulture);
            }
        }

        internal static string ProductEnameLength {
            get {
                return ResourceManager.GetString("ProductEnameLength", resourceCulture);
            }
        }

        internal static string ProductNameLength {
            get {
                return ResourceManager.GetString("ProductNameLength", resourceCulture);
            }
        }

        internal static string ProvinceLength {
            get {
                return ResourceManager.GetString("ProvinceLength", resourceCulture);
            }
        }

        internal static string RemarkLength {
            get {
                return ResourceManager.GetString("RemarkLength", resourceCulture);
            }
        }

        internal static string ReplaceTitle {
            get {
                return ResourceManager.GetString("ReplaceTitle", resourceCulture);
            }
        }

        internal static string SalesTiemNull {
            get {
                return ResourceManager.GetString("SalesTiemNull", resourceCulture);
            }
        }

        internal static string SellModelNull {
            get {
                return ResourceManager.GetString("SellModelNull", resourceCulture);
            }
        }

        internal static string SendPostCodeNotNull {
            get {
                return ResourceManager.GetString("SendPostCodeNotNull", resourceCulture);
            }
        }

        internal static string ShipChnlSellerNotNull {
            get {
                return ResourceManager.GetString("ShipChnlSellerNotNull", resourceCulture);
            }
        }

        internal static string StorenumberNull {
            get {
                return ResourceManager.GetString("StorenumberNull", resourceCulture);
            }
        }

        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }

        internal static string SubtractTitle {
            get {
                return ResourceManager.GetString("SubtractTitle", resourceCulture);
            }
        }

        internal static string SumWeightSetAsTitle {
            get {
                return ResourceManager.GetString("SumWeightSetAsTitle", resourceCulture);
            }
        }

        internal static string TelLength {
            get {
                return ResourceManager.GetString("TelLength", resourceCulture);
            }
        }

        internal static string UserCodeNotNull {
            get {
                return ResourceManager.GetString("UserCodeNotNull", resourceCulture);
            }
        }

        internal static string UserKeyNotNull {
            get {
                return ResourceManager.GetString("UserKeyNotNull", resourceCulture);
            }
        }

        internal static string UserToKenNotNull {
            get {
                return ResourceManager.GetString("UserToKenNotNull", resourceCulture);
            }
        }

        internal static string WarehouseOrderSenderInvalidIsConfig {
            get {
                return ResourceManager.GetString("WarehouseOrderSenderInvalidIsConfig", resourceCulture);
            }
        }

        internal static string WeightNouNull {
            get {
                return ResourceManager.GetString("WeightNouNull", resourceCulture);
            }
        }

        internal static string WeightSetAsTitle {
            get {
                return ResourceManager.GetString("WeightSetAsTitle", resourceCulture);
            }
        }
    }
}
