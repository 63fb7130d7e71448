namespace JSON.GTA.Logistics.ChinaPostGuangzhou.Properties {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Logistics.ChinaPostGuangzhou.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找类似 不能为空 的本地化字符串。
        /// </summary>
        internal static string NotNull {
            get {
                return ResourceManager.GetString("NotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 订单号不能为空 的本地化字符串。
        /// </summary>
        internal static string OrderID {
            get {
                return ResourceManager.GetString("OrderID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 长度超出限制 的本地化字符串。
        /// </summary>
        internal static string OverLength {
            get {
                return ResourceManager.GetString("OverLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 产地不能为空 的本地化字符串。
        /// </summary>
        internal static string ProducingAreaNouNull {
            get {
                return ResourceManager.GetString("ProducingAreaNouNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 中文品名不能为空 的本地化字符串。
        /// </summary>
        internal static string ProductNameCnNotNull {
            get {
                return ResourceManager.GetString("ProductNameCnNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 英文品名不能为空 的本地化字符串。
        /// </summary>
        internal static string ProductNameEnNotNull {
            get {
                return ResourceManager.GetString("ProductNameEnNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 收件人城市不能为空 的本地化字符串。
        /// </summary>
        internal static string RCityNotNull {
            get {
                return ResourceManager.GetString("RCityNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 收件人国家不能为空 的本地化字符串。
        /// </summary>
        internal static string RCoutryNotNull {
            get {
                return ResourceManager.GetString("RCoutryNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 寄件人城市不能为空 的本地化字符串。
        /// </summary>
        internal static string SenderCityNotNull {
            get {
                return ResourceManager.GetString("SenderCityNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 商品数量必须大于0 的本地化字符串。
        /// </summary>
        internal static string ValueNotNull {
            get {
                return ResourceManager.GetString("ValueNotNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 不能含有特殊字符 的本地化字符串。
        /// </summary>
        internal static string VerifySpecial {
            get {
                return ResourceManager.GetString("VerifySpecial", resourceCulture);
            }
        }
    }
}
