namespace JSON.GTA.Logistics.EcExpress.Properties
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), 
     System.Diagnostics.DebuggerNonUserCodeAttribute(), 
     System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.Equals(null, resourceMan))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("JSON.GTA.Logistics.EcExpress.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// 查找类似 生成 的本地化字符串。
        /// </summary>
        public static string AddTitle
        {
            get
            {
                return ResourceManager.GetString("AddTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 确认要移除当前海关申报品吗？ 的本地化字符串。
        /// </summary>
        public static string ConfirmTheRemovalTheCurrentCustomsProducts
        {
            get
            {
                return ResourceManager.GetString("ConfirmTheRemovalTheCurrentCustomsProducts", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 用申报英文品名作为title 的本地化字符串。
        /// </summary>
        public static string DeclareEnNameSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("DeclareEnNameSetAsTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 购买件数={0} 的本地化字符串。
        /// </summary>
        public static string DeclarePiecesTitleFormat
        {
            get
            {
                return ResourceManager.GetString("DeclarePiecesTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 购买单价={0} 的本地化字符串。
        /// </summary>
        public static string DeclarePriceTitleFormat
        {
            get
            {
                return ResourceManager.GetString("DeclarePriceTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 购买重量={0} 的本地化字符串。
        /// </summary>
        public static string DeclareWeightTitleFormat
        {
            get
            {
                return ResourceManager.GetString("DeclareWeightTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 除 的本地化字符串。
        /// </summary>
        public static string DivideTitle
        {
            get
            {
                return ResourceManager.GetString("DivideTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 乘 的本地化字符串。
        /// </summary>
        public static string MultiplyTitle
        {
            get
            {
                return ResourceManager.GetString("MultiplyTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 不能为空 的本地化字符串。
        /// </summary>
        public static string NotNull
        {
            get
            {
                return ResourceManager.GetString("NotNull", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 商品下至少要包含一条申报品项目！ 的本地化字符串。
        /// </summary>
        public static string ProductContainsAtLeastOneCustoms
        {
            get
            {
                return ResourceManager.GetString("ProductContainsAtLeastOneCustoms", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 置 的本地化字符串。
        /// </summary>
        public static string ReplaceTitle
        {
            get
            {
                return ResourceManager.GetString("ReplaceTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 减 的本地化字符串。
        /// </summary>
        public static string SubtractTitle
        {
            get
            {
                return ResourceManager.GetString("SubtractTitle", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 MD5密钥不能为空！ 的本地化字符串。
        /// </summary>
        public static string UserToken2NotNull
        {
            get
            {
                return ResourceManager.GetString("UserToken2NotNull", resourceCulture);
            }
        }

        /// <summary>
        /// 查找类似 Token密钥不能为空！ 的本地化字符串。
        /// </summary>
        public static string UserTokenNotNull
        {
            get
            {
                return ResourceManager.GetString("UserTokenNotNull", resourceCulture);
            }
        }
    }
}
