namespace JSON.GTA {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Keywords {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Keywords() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Keywords", typeof(Keywords).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 英文报关名.
        /// </summary>
        public static string DeclareNameEn {
            get {
                return ResourceManager.GetString("DeclareNameEn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 申报价格.
        /// </summary>
        public static string DeclarePrice {
            get {
                return ResourceManager.GetString("DeclarePrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 申报数量.
        /// </summary>
        public static string DeclareQuantity {
            get {
                return ResourceManager.GetString("DeclareQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [库存简述].
        /// </summary>
        public static string InventoryName {
            get {
                return ResourceManager.GetString("InventoryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [仓位].
        /// </summary>
        public static string InventoryPositions {
            get {
                return ResourceManager.GetString("InventoryPositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [规格属性].
        /// </summary>
        public static string ProductAttr {
            get {
                return ResourceManager.GetString("ProductAttr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [产品ID].
        /// </summary>
        public static string ProductID {
            get {
                return ResourceManager.GetString("ProductID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [产品名].
        /// </summary>
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [数量].
        /// </summary>
        public static string ProductQuantity {
            get {
                return ResourceManager.GetString("ProductQuantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [产品备注].
        /// </summary>
        public static string ProductRemark {
            get {
                return ResourceManager.GetString("ProductRemark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [SKU].
        /// </summary>
        public static string ProductSku {
            get {
                return ResourceManager.GetString("ProductSku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [单位].
        /// </summary>
        public static string ProductUnit {
            get {
                return ResourceManager.GetString("ProductUnit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [单价].
        /// </summary>
        public static string ProductUnitPrice {
            get {
                return ResourceManager.GetString("ProductUnitPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [发货物流].
        /// </summary>
        public static string SendLogistics {
            get {
                return ResourceManager.GetString("SendLogistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [中文报关名].
        /// </summary>
        public static string TradeNameCN {
            get {
                return ResourceManager.GetString("TradeNameCN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [英文报关名].
        /// </summary>
        public static string TradeNameEN {
            get {
                return ResourceManager.GetString("TradeNameEN", resourceCulture);
            }
        }
    }
}
