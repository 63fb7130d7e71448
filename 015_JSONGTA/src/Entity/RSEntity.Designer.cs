namespace JSON.GTA.Entity
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute(), System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RSEntity
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RSEntity()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((RSEntity.resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JSON.GTA.Entity.RSEntity", typeof(RSEntity).Assembly);
                    RSEntity.resourceMan = temp;
                }
                return RSEntity.resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return RSEntity.resourceCulture;
            }
            set
            {
                RSEntity.resourceCulture = value;
            }
        }

        public static string ApiParseExecptionMessage
        {
            get
            {
                return ResourceManager.GetString("ApiParseExecptionMessage", resourceCulture);
            }
        }

        public static string AttrInputNumberError
        {
            get
            {
                return ResourceManager.GetString("AttrInputNumberError", resourceCulture);
            }
        }

        public static string BUYER_ACCEPT_GOODS
        {
            get
            {
                return ResourceManager.GetString("BUYER_ACCEPT_GOODS", resourceCulture);
            }
        }

        public static string CategoryIDRequired
        {
            get
            {
                return ResourceManager.GetString("CategoryIDRequired", resourceCulture);
            }
        }

        public static string CategoryNotSynced
        {
            get
            {
                return ResourceManager.GetString("CategoryNotSynced", resourceCulture);
            }
        }

        public static string CityRequired
        {
            get
            {
                return ResourceManager.GetString("CityRequired", resourceCulture);
            }
        }

        public static string ContainOtherAddr
        {
            get
            {
                return ResourceManager.GetString("ContainOtherAddr", resourceCulture);
            }
        }

        public static string CountryRequired
        {
            get
            {
                return ResourceManager.GetString("CountryRequired", resourceCulture);
            }
        }

        public static string CountyRequired
        {
            get
            {
                return ResourceManager.GetString("CountyRequired", resourceCulture);
            }
        }

        public static string CusPropNameChart
        {
            get
            {
                return ResourceManager.GetString("CusPropNameChart", resourceCulture);
            }
        }

        public static string CusPropNameRequired
        {
            get
            {
                return ResourceManager.GetString("CusPropNameRequired", resourceCulture);
            }
        }

        public static string CusPropValueChart
        {
            get
            {
                return ResourceManager.GetString("CusPropValueChart", resourceCulture);
            }
        }

        public static string CusPropValueRequired
        {
            get
            {
                return ResourceManager.GetString("CusPropValueRequired", resourceCulture);
            }
        }

        public static string CustomPropertiesCountError
        {
            get
            {
                return ResourceManager.GetString("CustomPropertiesCountError", resourceCulture);
            }
        }

        public static string CustomPropNameLength
        {
            get
            {
                return ResourceManager.GetString("CustomPropNameLength", resourceCulture);
            }
        }

        public static string CustomPropValLength
        {
            get
            {
                return ResourceManager.GetString("CustomPropValLength", resourceCulture);
            }
        }

        public static string DatabaseTypeForFileOrder
        {
            get
            {
                return ResourceManager.GetString("DatabaseTypeForFileOrder", resourceCulture);
            }
        }

        public static string DatabaseTypeForOrder
        {
            get
            {
                return ResourceManager.GetString("DatabaseTypeForOrder", resourceCulture);
            }
        }

        public static string DatabaseTypeForProduct
        {
            get
            {
                return ResourceManager.GetString("DatabaseTypeForProduct", resourceCulture);
            }
        }

        public static string DeclarePriceRequired
        {
            get
            {
                return ResourceManager.GetString("DeclarePriceRequired", resourceCulture);
            }
        }

        public static string DeclareValuePerInvalid
        {
            get
            {
                return ResourceManager.GetString("DeclareValuePerInvalid", resourceCulture);
            }
        }

        public static string DeclareWeightPerInvalid
        {
            get
            {
                return ResourceManager.GetString("DeclareWeightPerInvalid", resourceCulture);
            }
        }

        public static string DeclareWeightRequired
        {
            get
            {
                return ResourceManager.GetString("DeclareWeightRequired", resourceCulture);
            }
        }

        public static string EmailNotEmpty
        {
            get
            {
                return ResourceManager.GetString("EmailNotEmpty", resourceCulture);
            }
        }

        public static string EmailParameterInvalid
        {
            get
            {
                return ResourceManager.GetString("EmailParameterInvalid", resourceCulture);
            }
        }

        public static string EmailParametersForDate
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForDate", resourceCulture);
            }
        }

        public static string EmailParametersForLastEventMessage
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForLastEventMessage", resourceCulture);
            }
        }

        public static string EmailParametersForLastEventTime
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForLastEventTime", resourceCulture);
            }
        }

        public static string EmailParametersForLogisticsCompany
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForLogisticsCompany", resourceCulture);
            }
        }

        public static string EmailParametersForName
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForName", resourceCulture);
            }
        }

        public static string EmailParametersForOrderIds
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForOrderIds", resourceCulture);
            }
        }

        public static string EmailParametersForSender
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForSender", resourceCulture);
            }
        }

        public static string EmailParametersForTrackingNumber
        {
            get
            {
                return ResourceManager.GetString("EmailParametersForTrackingNumber", resourceCulture);
            }
        }

        public static string EmailTemplateBodyEmpty
        {
            get
            {
                return ResourceManager.GetString("EmailTemplateBodyEmpty", resourceCulture);
            }
        }

        public static string EmailTemplateSubjectEmpty
        {
            get
            {
                return ResourceManager.GetString("EmailTemplateSubjectEmpty", resourceCulture);
            }
        }

        public static string EmailTemplateTitleEmpty
        {
            get
            {
                return ResourceManager.GetString("EmailTemplateTitleEmpty", resourceCulture);
            }
        }

        public static string EmptyAddress
        {
            get
            {
                return ResourceManager.GetString("EmptyAddress", resourceCulture);
            }
        }

        public static string EmptyFax
        {
            get
            {
                return ResourceManager.GetString("EmptyFax", resourceCulture);
            }
        }

        public static string EmptyMobile
        {
            get
            {
                return ResourceManager.GetString("EmptyMobile", resourceCulture);
            }
        }

        public static string EmptyName
        {
            get
            {
                return ResourceManager.GetString("EmptyName", resourceCulture);
            }
        }

        public static string EmptyTel
        {
            get
            {
                return ResourceManager.GetString("EmptyTel", resourceCulture);
            }
        }

        public static string EmptyTelAndMobile
        {
            get
            {
                return ResourceManager.GetString("EmptyTelAndMobile", resourceCulture);
            }
        }

        public static string EmptyZip
        {
            get
            {
                return ResourceManager.GetString("EmptyZip", resourceCulture);
            }
        }

        public static string ExpiredDate
        {
            get
            {
                return ResourceManager.GetString("ExpiredDate", resourceCulture);
            }
        }

        public static string FileNameLength
        {
            get
            {
                return ResourceManager.GetString("FileNameLength", resourceCulture);
            }
        }

        public static string FileNameRequired
        {
            get
            {
                return ResourceManager.GetString("FileNameRequired", resourceCulture);
            }
        }

        public static string GrossWeightRequired
        {
            get
            {
                return ResourceManager.GetString("GrossWeightRequired", resourceCulture);
            }
        }

        public static string GroupNameRequired
        {
            get
            {
                return ResourceManager.GetString("GroupNameRequired", resourceCulture);
            }
        }

        public static string HasChinese
        {
            get
            {
                return ResourceManager.GetString("HasChinese", resourceCulture);
            }
        }

        public static string HostNotEmpty
        {
            get
            {
                return ResourceManager.GetString("HostNotEmpty", resourceCulture);
            }
        }

        public static string ImageBankFull
        {
            get
            {
                return ResourceManager.GetString("ImageBankFull", resourceCulture);
            }
        }

        public static string ImageDUPLICATE
        {
            get
            {
                return ResourceManager.GetString("ImageDUPLICATE", resourceCulture);
            }
        }

        public static string InternvalInputError1
        {
            get
            {
                return ResourceManager.GetString("InternvalInputError1", resourceCulture);
            }
        }

        public static string InternvalInputError2
        {
            get
            {
                return ResourceManager.GetString("InternvalInputError2", resourceCulture);
            }
        }

        public static string Invalidcharacters
        {
            get
            {
                return ResourceManager.GetString("Invalidcharacters", resourceCulture);
            }
        }

        public static string InvalidEmail
        {
            get
            {
                return ResourceManager.GetString("InvalidEmail", resourceCulture);
            }
        }

        public static string InvalidPort
        {
            get
            {
                return ResourceManager.GetString("InvalidPort", resourceCulture);
            }
        }

        public static string InvalidZip
        {
            get
            {
                return ResourceManager.GetString("InvalidZip", resourceCulture);
            }
        }

        public static string IsSubmitPacket
        {
            get
            {
                return ResourceManager.GetString("IsSubmitPacket", resourceCulture);
            }
        }

        public static string LogisticsDisplayNameRequired
        {
            get
            {
                return ResourceManager.GetString("LogisticsDisplayNameRequired", resourceCulture);
            }
        }

        public static string LogisticsName
        {
            get
            {
                return ResourceManager.GetString("LogisticsName", resourceCulture);
            }
        }

        public static string LogisticsRemark
        {
            get
            {
                return ResourceManager.GetString("LogisticsRemark", resourceCulture);
            }
        }

        public static string LogisticsRepeatDisplayNameMessage
        {
            get
            {
                return ResourceManager.GetString("LogisticsRepeatDisplayNameMessage", resourceCulture);
            }
        }

        public static string LogisticsServiceNameRequired
        {
            get
            {
                return ResourceManager.GetString("LogisticsServiceNameRequired", resourceCulture);
            }
        }

        public static string MarkBackgroundEmpty
        {
            get
            {
                return ResourceManager.GetString("MarkBackgroundEmpty", resourceCulture);
            }
        }

        public static string MarkForegroundEmpty
        {
            get
            {
                return ResourceManager.GetString("MarkForegroundEmpty", resourceCulture);
            }
        }

        public static string MarkItemTypeCancel
        {
            get
            {
                return ResourceManager.GetString("MarkItemTypeCancel", resourceCulture);
            }
        }

        public static string MarkItemTypeCancelAll
        {
            get
            {
                return ResourceManager.GetString("MarkItemTypeCancelAll", resourceCulture);
            }
        }

        public static string MarkItemTypeEdit
        {
            get
            {
                return ResourceManager.GetString("MarkItemTypeEdit", resourceCulture);
            }
        }

        public static string MarkItemTypeMark
        {
            get
            {
                return ResourceManager.GetString("MarkItemTypeMark", resourceCulture);
            }
        }

        public static string MarkShortTitleEmpty
        {
            get
            {
                return ResourceManager.GetString("MarkShortTitleEmpty", resourceCulture);
            }
        }

        public static string MarkTitleEmpty
        {
            get
            {
                return ResourceManager.GetString("MarkTitleEmpty", resourceCulture);
            }
        }

        public static string MaxDeclareValueInvalid
        {
            get
            {
                return ResourceManager.GetString("MaxDeclareValueInvalid", resourceCulture);
            }
        }

        public static string MaxDeclareWeightInvalid
        {
            get
            {
                return ResourceManager.GetString("MaxDeclareWeightInvalid", resourceCulture);
            }
        }

        public static string MaxProductNumberInvalid
        {
            get
            {
                return ResourceManager.GetString("MaxProductNumberInvalid", resourceCulture);
            }
        }

        public static string MobileAndPhoneBothAlternatives
        {
            get
            {
                return ResourceManager.GetString("MobileAndPhoneBothAlternatives", resourceCulture);
            }
        }

        public static string NO_LOGISTICS
        {
            get
            {
                return ResourceManager.GetString("NO_LOGISTICS", resourceCulture);
            }
        }

        public static string NoOrderBeMergeException
        {
            get
            {
                return ResourceManager.GetString("NoOrderBeMergeException", resourceCulture);
            }
        }

        public static string NoSelectSplitProduct
        {
            get
            {
                return ResourceManager.GetString("NoSelectSplitProduct", resourceCulture);
            }
        }

        public static string NoSetLogistics
        {
            get
            {
                return ResourceManager.GetString("NoSetLogistics", resourceCulture);
            }
        }

        public static string NotGetOrder
        {
            get
            {
                return ResourceManager.GetString("NotGetOrder", resourceCulture);
            }
        }

        public static string OrderDate
        {
            get
            {
                return ResourceManager.GetString("OrderDate", resourceCulture);
            }
        }

        public static string OrderHadSendException
        {
            get
            {
                return ResourceManager.GetString("OrderHadSendException", resourceCulture);
            }
        }

        public static string OrderNotInPackage
        {
            get
            {
                return ResourceManager.GetString("OrderNotInPackage", resourceCulture);
            }
        }

        public static string OrderProductNumLimit
        {
            get
            {
                return ResourceManager.GetString("OrderProductNumLimit", resourceCulture);
            }
        }

        public static string OSizeImage
        {
            get
            {
                return ResourceManager.GetString("OSizeImage", resourceCulture);
            }
        }

        public static string PackageCode
        {
            get
            {
                return ResourceManager.GetString("PackageCode", resourceCulture);
            }
        }

        public static string PackageHeightRequired
        {
            get
            {
                return ResourceManager.GetString("PackageHeightRequired", resourceCulture);
            }
        }

        public static string PackageUnit
        {
            get
            {
                return ResourceManager.GetString("PackageUnit", resourceCulture);
            }
        }

        public static string PackageWidthRequired
        {
            get
            {
                return ResourceManager.GetString("PackageWidthRequired", resourceCulture);
            }
        }

        public static string PayDate
        {
            get
            {
                return ResourceManager.GetString("PayDate", resourceCulture);
            }
        }

        public static string PleaseSelect
        {
            get
            {
                return ResourceManager.GetString("PleaseSelect", resourceCulture);
            }
        }

        public static string PostAccountAddressNotNull
        {
            get
            {
                return ResourceManager.GetString("PostAccountAddressNotNull", resourceCulture);
            }
        }

        public static string PostAccountIdNotNull
        {
            get
            {
                return ResourceManager.GetString("PostAccountIdNotNull", resourceCulture);
            }
        }

        public static string PostAccountNameNotNull
        {
            get
            {
                return ResourceManager.GetString("PostAccountNameNotNull", resourceCulture);
            }
        }

        public static string ProductAddUnitRange
        {
            get
            {
                return ResourceManager.GetString("ProductAddUnitRange", resourceCulture);
            }
        }

        public static string ProductAddWeightRange
        {
            get
            {
                return ResourceManager.GetString("ProductAddWeightRange", resourceCulture);
            }
        }

        public static string ProductAttributeMustAscii
        {
            get
            {
                return ResourceManager.GetString("ProductAttributeMustAscii", resourceCulture);
            }
        }

        public static string ProductAttributeMustNumber
        {
            get
            {
                return ResourceManager.GetString("ProductAttributeMustNumber", resourceCulture);
            }
        }

        public static string ProductAttributeNoMoreThan15
        {
            get
            {
                return ResourceManager.GetString("ProductAttributeNoMoreThan15", resourceCulture);
            }
        }

        public static string ProductAttributeNotNull
        {
            get
            {
                return ResourceManager.GetString("ProductAttributeNotNull", resourceCulture);
            }
        }

        public static string ProductBaseUnitRange
        {
            get
            {
                return ResourceManager.GetString("ProductBaseUnitRange", resourceCulture);
            }
        }

        public static string ProductBulkDiscountRange
        {
            get
            {
                return ResourceManager.GetString("ProductBulkDiscountRange", resourceCulture);
            }
        }

        public static string ProductBulkOrderRange
        {
            get
            {
                return ResourceManager.GetString("ProductBulkOrderRange", resourceCulture);
            }
        }

        public static string ProductCategoryIdRequired
        {
            get
            {
                return ResourceManager.GetString("ProductCategoryIdRequired", resourceCulture);
            }
        }

        public static string ProductCustomPropertiesRepeat
        {
            get
            {
                return ResourceManager.GetString("ProductCustomPropertiesRepeat", resourceCulture);
            }
        }

        public static string ProductDeliveryTimeRange
        {
            get
            {
                return ResourceManager.GetString("ProductDeliveryTimeRange", resourceCulture);
            }
        }

        public static string ProductDeliveryTimeRequired
        {
            get
            {
                return ResourceManager.GetString("ProductDeliveryTimeRequired", resourceCulture);
            }
        }

        public static string ProductDetailRegular
        {
            get
            {
                return ResourceManager.GetString("ProductDetailRegular", resourceCulture);
            }
        }

        public static string ProductDetailRequired
        {
            get
            {
                return ResourceManager.GetString("ProductDetailRequired", resourceCulture);
            }
        }

        public static string ProductFreightTemplateIdRequired
        {
            get
            {
                return ResourceManager.GetString("ProductFreightTemplateIdRequired", resourceCulture);
            }
        }

        public static string ProductGrossWeightRange
        {
            get
            {
                return ResourceManager.GetString("ProductGrossWeightRange", resourceCulture);
            }
        }

        public static string ProductImagesRange
        {
            get
            {
                return ResourceManager.GetString("ProductImagesRange", resourceCulture);
            }
        }

        public static string ProductIsNotPackageLotNum
        {
            get
            {
                return ResourceManager.GetString("ProductIsNotPackageLotNum", resourceCulture);
            }
        }

        public static string ProductKeyword
        {
            get
            {
                return ResourceManager.GetString("ProductKeyword", resourceCulture);
            }
        }

        public static string ProductKeyword1
        {
            get
            {
                return ResourceManager.GetString("ProductKeyword1", resourceCulture);
            }
        }

        public static string ProductKeyword2
        {
            get
            {
                return ResourceManager.GetString("ProductKeyword2", resourceCulture);
            }
        }

        public static string ProductKeywordRegular
        {
            get
            {
                return ResourceManager.GetString("ProductKeywordRegular", resourceCulture);
            }
        }

        public static string ProductLengthRequired
        {
            get
            {
                return ResourceManager.GetString("ProductLengthRequired", resourceCulture);
            }
        }

        public static string ProductLotNumRange
        {
            get
            {
                return ResourceManager.GetString("ProductLotNumRange", resourceCulture);
            }
        }

        public static string ProductNumberInvalid
        {
            get
            {
                return ResourceManager.GetString("ProductNumberInvalid", resourceCulture);
            }
        }

        public static string ProductOnlineStateForAuditing
        {
            get
            {
                return ResourceManager.GetString("ProductOnlineStateForAuditing", resourceCulture);
            }
        }

        public static string ProductOnlineStateForEditingRequired
        {
            get
            {
                return ResourceManager.GetString("ProductOnlineStateForEditingRequired", resourceCulture);
            }
        }

        public static string ProductOnlineStateForOffline
        {
            get
            {
                return ResourceManager.GetString("ProductOnlineStateForOffline", resourceCulture);
            }
        }

        public static string ProductOnlineStateForOnSelling
        {
            get
            {
                return ResourceManager.GetString("ProductOnlineStateForOnSelling", resourceCulture);
            }
        }

        public static string ProductPackage
        {
            get
            {
                return ResourceManager.GetString("ProductPackage", resourceCulture);
            }
        }

        public static string ProductPackageHeightRange
        {
            get
            {
                return ResourceManager.GetString("ProductPackageHeightRange", resourceCulture);
            }
        }

        public static string ProductPackageLengthRange
        {
            get
            {
                return ResourceManager.GetString("ProductPackageLengthRange", resourceCulture);
            }
        }

        public static string ProductPackageLotNum
        {
            get
            {
                return ResourceManager.GetString("ProductPackageLotNum", resourceCulture);
            }
        }

        public static string ProductPackageWidthRange
        {
            get
            {
                return ResourceManager.GetString("ProductPackageWidthRange", resourceCulture);
            }
        }

        public static string ProductPriceRange
        {
            get
            {
                return ResourceManager.GetString("ProductPriceRange", resourceCulture);
            }
        }

        public static string ProductPriceRequired
        {
            get
            {
                return ResourceManager.GetString("ProductPriceRequired", resourceCulture);
            }
        }

        public static string ProductPropertyValueChart
        {
            get
            {
                return ResourceManager.GetString("ProductPropertyValueChart", resourceCulture);
            }
        }

        public static string ProductRemarkToolLength
        {
            get
            {
                return ResourceManager.GetString("ProductRemarkToolLength", resourceCulture);
            }
        }

        public static string ProductSkuCodeLength
        {
            get
            {
                return ResourceManager.GetString("ProductSkuCodeLength", resourceCulture);
            }
        }

        public static string ProductSkuIpmSkuStockRange
        {
            get
            {
                return ResourceManager.GetString("ProductSkuIpmSkuStockRange", resourceCulture);
            }
        }

        public static string ProductSkuPriceRange
        {
            get
            {
                return ResourceManager.GetString("ProductSkuPriceRange", resourceCulture);
            }
        }

        public static string ProductSkuPriceRequired
        {
            get
            {
                return ResourceManager.GetString("ProductSkuPriceRequired", resourceCulture);
            }
        }

        public static string ProductSkuPropertyCustomAttrValue
        {
            get
            {
                return ResourceManager.GetString("ProductSkuPropertyCustomAttrValue", resourceCulture);
            }
        }

        public static string ProductSKUsError
        {
            get
            {
                return ResourceManager.GetString("ProductSKUsError", resourceCulture);
            }
        }

        public static string ProductSourceRemarkGreaterThan2000BytesMessage
        {
            get
            {
                return ResourceManager.GetString("ProductSourceRemarkGreaterThan2000BytesMessage", resourceCulture);
            }
        }

        public static string ProductSourceTitleGreaterThan100BytesMessage
        {
            get
            {
                return ResourceManager.GetString("ProductSourceTitleGreaterThan100BytesMessage", resourceCulture);
            }
        }

        public static string ProductSourceTitleRequired
        {
            get
            {
                return ResourceManager.GetString("ProductSourceTitleRequired", resourceCulture);
            }
        }

        public static string ProductSourceUriInvalidFormatMessage
        {
            get
            {
                return ResourceManager.GetString("ProductSourceUriInvalidFormatMessage", resourceCulture);
            }
        }

        public static string ProductSourceUriRequired
        {
            get
            {
                return ResourceManager.GetString("ProductSourceUriRequired", resourceCulture);
            }
        }

        public static string ProductSrcRequired
        {
            get
            {
                return ResourceManager.GetString("ProductSrcRequired", resourceCulture);
            }
        }

        public static string ProductSubject
        {
            get
            {
                return ResourceManager.GetString("ProductSubject", resourceCulture);
            }
        }

        public static string ProductSubjectRegular
        {
            get
            {
                return ResourceManager.GetString("ProductSubjectRegular", resourceCulture);
            }
        }

        public static string ProductsUpToChooseThreeGroups
        {
            get
            {
                return ResourceManager.GetString("ProductsUpToChooseThreeGroups", resourceCulture);
            }
        }

        public static string ProductTradeNameToolLength
        {
            get
            {
                return ResourceManager.GetString("ProductTradeNameToolLength", resourceCulture);
            }
        }

        public static string ProductUnitRequired
        {
            get
            {
                return ResourceManager.GetString("ProductUnitRequired", resourceCulture);
            }
        }

        public static string ProductWsValidNumRange
        {
            get
            {
                return ResourceManager.GetString("ProductWsValidNumRange", resourceCulture);
            }
        }

        public static string PropLength
        {
            get
            {
                return ResourceManager.GetString("PropLength", resourceCulture);
            }
        }

        public static string ProvinceRequired
        {
            get
            {
                return ResourceManager.GetString("ProvinceRequired", resourceCulture);
            }
        }

        public static string QuantityGreatThanZero
        {
            get
            {
                return ResourceManager.GetString("QuantityGreatThanZero", resourceCulture);
            }
        }

        public static string RemarkIsChinese
        {
            get
            {
                return ResourceManager.GetString("RemarkIsChinese", resourceCulture);
            }
        }

        public static string Required
        {
            get
            {
                return ResourceManager.GetString("Required", resourceCulture);
            }
        }

        public static string RequiredFieldAddressMessage
        {
            get
            {
                return ResourceManager.GetString("RequiredFieldAddressMessage", resourceCulture);
            }
        }

        public static string RequiredFieldCityMessage
        {
            get
            {
                return ResourceManager.GetString("RequiredFieldCityMessage", resourceCulture);
            }
        }

        public static string RequiredFieldCountyTownMessage
        {
            get
            {
                return ResourceManager.GetString("RequiredFieldCountyTownMessage", resourceCulture);
            }
        }

        public static string RequiredFieldNameMessage
        {
            get
            {
                return ResourceManager.GetString("RequiredFieldNameMessage", resourceCulture);
            }
        }

        public static string RequiredFieldProvinceMessage
        {
            get
            {
                return ResourceManager.GetString("RequiredFieldProvinceMessage", resourceCulture);
            }
        }

        public static string RequireSKU
        {
            get
            {
                return ResourceManager.GetString("RequireSKU", resourceCulture);
            }
        }

        public static string ReturnPostOfficeNotNull
        {
            get
            {
                return ResourceManager.GetString("ReturnPostOfficeNotNull", resourceCulture);
            }
        }

        public static string SELLER_SEND_GOODS
        {
            get
            {
                return ResourceManager.GetString("SELLER_SEND_GOODS", resourceCulture);
            }
        }

        public static string SELLER_SEND_PART_GOODS
        {
            get
            {
                return ResourceManager.GetString("SELLER_SEND_PART_GOODS", resourceCulture);
            }
        }

        public static string SendDate
        {
            get
            {
                return ResourceManager.GetString("SendDate", resourceCulture);
            }
        }

        public static string SendEmailAccountEmpty
        {
            get
            {
                return ResourceManager.GetString("SendEmailAccountEmpty", resourceCulture);
            }
        }

        public static string SendEmailIntervalGreaterThanZero
        {
            get
            {
                return ResourceManager.GetString("SendEmailIntervalGreaterThanZero", resourceCulture);
            }
        }

        public static string SendEmailTaskTitleFormat
        {
            get
            {
                return ResourceManager.GetString("SendEmailTaskTitleFormat", resourceCulture);
            }
        }

        public static string SendEmailTemplateEmpty
        {
            get
            {
                return ResourceManager.GetString("SendEmailTemplateEmpty", resourceCulture);
            }
        }

        public static string Service_NameIsNull
        {
            get
            {
                return ResourceManager.GetString("Service_NameIsNull", resourceCulture);
            }
        }

        public static string SkuCodeChart
        {
            get
            {
                return ResourceManager.GetString("SkuCodeChart", resourceCulture);
            }
        }

        public static string SkuPropertyNameChart
        {
            get
            {
                return ResourceManager.GetString("SkuPropertyNameChart", resourceCulture);
            }
        }

        public static string SkuPropertyNameLength
        {
            get
            {
                return ResourceManager.GetString("SkuPropertyNameLength", resourceCulture);
            }
        }

        public static string StreetRequired
        {
            get
            {
                return ResourceManager.GetString("StreetRequired", resourceCulture);
            }
        }

        public static string SysAttrError
        {
            get
            {
                return ResourceManager.GetString("SysAttrError", resourceCulture);
            }
        }

        public static string SysAttrInputError
        {
            get
            {
                return ResourceManager.GetString("SysAttrInputError", resourceCulture);
            }
        }

        public static string TrackingNumber
        {
            get
            {
                return ResourceManager.GetString("TrackingNumber", resourceCulture);
            }
        }

        public static string TrackingNumberIsEmpty
        {
            get
            {
                return ResourceManager.GetString("TrackingNumberIsEmpty", resourceCulture);
            }
        }

        public static string TrackingNumberIsNotMatch
        {
            get
            {
                return ResourceManager.GetString("TrackingNumberIsNotMatch", resourceCulture);
            }
        }

        public static string TrackingWebsiteFormatError
        {
            get
            {
                return ResourceManager.GetString("TrackingWebsiteFormatError", resourceCulture);
            }
        }

        public static string UngroupedName
        {
            get
            {
                return ResourceManager.GetString("UngroupedName", resourceCulture);
            }
        }

        public static string UnitPriceGreatEqualThanZero
        {
            get
            {
                return ResourceManager.GetString("UnitPriceGreatEqualThanZero", resourceCulture);
            }
        }

        public static string WAIT_SELLER_SEND_GOODS
        {
            get
            {
                return ResourceManager.GetString("WAIT_SELLER_SEND_GOODS", resourceCulture);
            }
        }

        public static string WarehouseAddressCity
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressCity", resourceCulture);
            }
        }

        public static string WarehouseAddressCityMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressCityMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressCountryMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressCountryMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressCountryRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressCountryRequired", resourceCulture);
            }
        }

        public static string WarehouseAddressEmail
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressEmail", resourceCulture);
            }
        }

        public static string WarehouseAddressEmailMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressEmailMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressFaxMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressFaxMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressMobile
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressMobile", resourceCulture);
            }
        }

        public static string WarehouseAddressMobileMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressMobileMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressName
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressName", resourceCulture);
            }
        }

        public static string WarehouseAddressNameMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressNameMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressPhone
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressPhone", resourceCulture);
            }
        }

        public static string WarehouseAddressPhoneMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressPhoneMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressPostcodeMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressPostcodeMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressPostcodeRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressPostcodeRequired", resourceCulture);
            }
        }

        public static string WarehouseAddressProvince
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressProvince", resourceCulture);
            }
        }

        public static string WarehouseAddressProvinceMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressProvinceMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressStreetAddress
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressStreetAddress", resourceCulture);
            }
        }

        public static string WarehouseAddressStreetMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressStreetMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseAddressTrademanageId
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressTrademanageId", resourceCulture);
            }
        }

        public static string WarehouseAddressTrademanageIdMustEnglishCharacters
        {
            get
            {
                return ResourceManager.GetString("WarehouseAddressTrademanageIdMustEnglishCharacters", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductCategoryCnDescRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductCategoryCnDescRange", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductCategoryCnDescRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductCategoryCnDescRequired", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductCategoryEnDescRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductCategoryEnDescRange", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductCategoryEnDescRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductCategoryEnDescRequired", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductDeclareAmountRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductDeclareAmountRange", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductProductNumRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductProductNumRange", resourceCulture);
            }
        }

        public static string WarehouseDeclareProductProductWeightRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseDeclareProductProductWeightRange", resourceCulture);
            }
        }

        public static string WarehouseDisplayNameRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseDisplayNameRequired", resourceCulture);
            }
        }

        public static string WarehousePickAddress
        {
            get
            {
                return ResourceManager.GetString("WarehousePickAddress", resourceCulture);
            }
        }

        public static string WarehouseRefundAddress
        {
            get
            {
                return ResourceManager.GetString("WarehouseRefundAddress", resourceCulture);
            }
        }

        public static string WarehouseSendAddress
        {
            get
            {
                return ResourceManager.GetString("WarehouseSendAddress", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderDeclareProductsRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderDeclareProductsRequired", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderDomesticLogisticsCompanyRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderDomesticLogisticsCompanyRequired", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderDomesticTrackingNoRange
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderDomesticTrackingNoRange", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderDomesticTrackingNoRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderDomesticTrackingNoRequired", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderReceiverRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderReceiverRequired", resourceCulture);
            }
        }

        public static string WarehouseWarehouseOrderWarehouseCarrierServiceRequired
        {
            get
            {
                return ResourceManager.GetString("WarehouseWarehouseOrderWarehouseCarrierServiceRequired", resourceCulture);
            }
        }
    }
}
