namespace JSON.GTA {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Confirms {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Confirms() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Confirms", typeof(Confirms).Assembly);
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
        ///   Looks up a localized string similar to 确定要关闭窗口吗？.
        /// </summary>
        public static string CloseWindow {
            get {
                return ResourceManager.GetString("CloseWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要移除当前订单吗？.
        /// </summary>
        public static string RemoveCurrentItem {
            get {
                return ResourceManager.GetString("RemoveCurrentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要清除已输入的内容吗？.
        /// </summary>
        public static string RemoveInputted {
            get {
                return ResourceManager.GetString("RemoveInputted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要移除已提交的订单吗？.
        /// </summary>
        public static string RemoveSubmitted {
            get {
                return ResourceManager.GetString("RemoveSubmitted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要重置所有订单吗？.
        /// </summary>
        public static string ResetAllItems {
            get {
                return ResourceManager.GetString("ResetAllItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要重置当前订单吗？.
        /// </summary>
        public static string ResetCurrentItem {
            get {
                return ResourceManager.GetString("ResetCurrentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要提交所有订单吗？.
        /// </summary>
        public static string SubmitAllItems {
            get {
                return ResourceManager.GetString("SubmitAllItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 确定要提交当前订单吗？.
        /// </summary>
        public static string SubmitCurrentItem {
            get {
                return ResourceManager.GetString("SubmitCurrentItem", resourceCulture);
            }
        }
    }
}
