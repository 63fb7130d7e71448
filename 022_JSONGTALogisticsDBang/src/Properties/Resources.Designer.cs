namespace JSON.GTA.Logistics.DBang.Properties
{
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
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Logistics.DBang.Properties.Resources", typeof(Resources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture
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
        ///   查找类似 新增 的本地化字符串。
        /// </summary>
        internal static string AddTitle
        {
            get
            {
                return ResourceManager.GetString("AddTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 请确认移除当前海关产品？ 的本地化字符串。
        /// </summary>
        internal static string ConfirmTheRemovalTheCurrentCustomsProducts
        {
            get
            {
                return ResourceManager.GetString("ConfirmTheRemovalTheCurrentCustomsProducts", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 联系人最大长度不能超过25！ 的本地化字符串。
        /// </summary>
        internal static string ContactLength
        {
            get
            {
                return ResourceManager.GetString("ContactLength", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 申报品名  的本地化字符串。
        /// </summary>
        internal static string DeclareCnNameSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("DeclareCnNameSetAsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 Eng申报品名  的本地化字符串。
        /// </summary>
        internal static string DeclareEnNameSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("DeclareEnNameSetAsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 海关申报件数{0}，数据异常！ 的本地化字符串。
        /// </summary>
        internal static string DeclarePiecesTitleFormat
        {
            get
            {
                return ResourceManager.GetString("DeclarePiecesTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 海关申报单价{0}，数据异常！ 的本地化字符串。
        /// </summary>
        internal static string DeclarePriceTitleFormat
        {
            get
            {
                return ResourceManager.GetString("DeclarePriceTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 除以 的本地化字符串。
        /// </summary>
        internal static string DivideTitle
        {
            get
            {
                return ResourceManager.GetString("DivideTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 相乘 的本地化字符串。
        /// </summary>
        internal static string MultiplyTitle
        {
            get
            {
                return ResourceManager.GetString("MultiplyTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 不能为空 的本地化字符串。
        /// </summary>
        internal static string NotNull
        {
            get
            {
                return ResourceManager.GetString("NotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 [产品编码]  SKU :“{0}” 未找到对应的产品报关信息！ 的本地化字符串。
        /// </summary>
        internal static string ProductContainsAtLeastOneCustoms
        {
            get
            {
                return ResourceManager.GetString("ProductContainsAtLeastOneCustoms", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 品名  的本地化字符串。
        /// </summary>
        internal static string ProductSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("ProductSetAsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 地址信息超长最大长度是180个字符！ 的本地化字符串。
        /// </summary>
        internal static string RecipientAddressBeyond
        {
            get
            {
                return ResourceManager.GetString("RecipientAddressBeyond", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 替换 的本地化字符串。
        /// </summary>
        internal static string ReplaceTitle
        {
            get
            {
                return ResourceManager.GetString("ReplaceTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 收货人邮编不能为空！ 的本地化字符串。
        /// </summary>
        internal static string SendPostCodeNotNull
        {
            get
            {
                return ResourceManager.GetString("SendPostCodeNotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 SKU  的本地化字符串。
        /// </summary>
        internal static string SKUSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("SKUSetAsTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 减 的本地化字符串。
        /// </summary>
        internal static string SubtractTitle
        {
            get
            {
                return ResourceManager.GetString("SubtractTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 CusPas的付款码不能为空！ 的本地化字符串。
        /// </summary>
        internal static string UserCodeNotNull
        {
            get
            {
                return ResourceManager.GetString("UserCodeNotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 FormCode的仓库代码不能为空！ 的本地化字符串。
        /// </summary>
        internal static string UserNameNotNull
        {
            get
            {
                return ResourceManager.GetString("UserNameNotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 FormAppToken的付款码不能为空！ 的本地化字符串。
        /// </summary>
        internal static string UserTokenNotNull
        {
            get
            {
                return ResourceManager.GetString("UserTokenNotNull", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 贷项凭证发件人无效！ 的本地化字符串。
        /// </summary>
        internal static string WarehouseOrderSenderInvalidIsConfig
        {
            get
            {
                return ResourceManager.GetString("WarehouseOrderSenderInvalidIsConfig", resourceCulture);
            }
        }

        /// <summary>
        ///   查找类似 重量  的本地化字符串。
        /// </summary>
        internal static string WeightSetAsTitle
        {
            get
            {
                return ResourceManager.GetString("WeightSetAsTitle", resourceCulture);
            }
        }
    }
}
