/*
 * Declares shared enums and small interfaces and contains no executable code, so there is no
 * runtime path, shared state or call order here. GtaFunctions gives each named command a fixed
 * int, laid out in numbered blocks. Several enums in JSON.GTA.Entity and JSON.GTA.Distributor list
 * options, statuses and units, and some carry Chinese display labels through DataAnnotations'
 * DisplayAttribute. The interfaces in JSON.GTA.ComponentModel and JSON.GTA state contracts for
 * comparing, selecting items and reporting task counts. The JSON.GTA namespace is opened twice in
 * this file, and C# merges both parts into one namespace.
 */
using JSON.GTA;
using JSON.GTA.Distributor;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using System.Collections.Generic;
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA
{
    /// <summary>
    /// Every member has an explicit int value, grouped in blocks. The ten-thousands digit follows
    /// the name prefix: 1 for AE_ and Inventory_, 2 for W_, 3 for DH_, 4 for E_ and 5 for System_.
    /// The thousands digit marks the section, where 1 is Product and 2 is Order in each platform
    /// group. For example, 42015 splits into 4 (E_), 2 (Order) and 015, which is
    /// E_Order_ClearTracking. Because the values are explicit, reordering lines changes nothing,
    /// but editing a number changes what any stored or cast int means.
    /// </summary>
    public enum GtaFunctions
    {
        /// <summary>
        /// Zero is the value of default(GtaFunctions) and of any unassigned field of this type, so
        /// an unset value reads as None rather than as a real command.
        /// </summary>
        None = 0,
        /// <summary>
        /// Product commands run without gaps from 11001 to 11113. A member added without an
        /// explicit value takes the previous value plus one, and C# accepts duplicate enum values
        /// silently. A new member therefore needs its own unused number, such as 11114 at the end
        /// of this block.
        /// </summary>
        AE_Product_AddProduct = 11001,
        AE_Product_DownloadSelect = 11002,
        AE_Product_DownloadByProductIds = 11003,
        AE_Product_TrafficTotal = 11004,
        AE_Product_DownloadAllImage = 11005,
        AE_Product_DownloadOneMainImage = 11006,
        AE_Product_BatchEdit = 11007,
        AE_Product_Publish = 11008,
        AE_Product_PublishForField = 11009,
        AE_Product_Tag = 11010,
        AE_Product_ImportForShop = 11011,
        AE_Product_ImprotForDataPacket = 11012,
        AE_Product_ExportForDataPacket = 11013,
        AE_Product_ExportForExcel = 11014,
        AE_Product_CaptureSmt = 11015,
        AE_Product_CaptureSingle = 11016,
        AE_Product_CaptureMultiple = 11017,
        AE_Product_ImprotForCapture = 11018,
        AE_Product_BatchSKU = 11019,
        AE_Product_BatchSkuStock = 11020,
        AE_Product_BatchTranslate = 11021,
        AE_Product_MatchProperty = 11022,
        AE_Product_AdditionalPeriod = 11023,
        AE_Product_BatchOnlineAeProduct = 11024,
        AE_Product_BatchOfflineAeProduct = 11025,
        AE_Product_AutoOnlineAeProduct = 11026,
        AE_Product_AutoOnlineAeProductManage = 11027,
        AE_Product_DeleteProduct = 11028,
        AE_Product_RetrieveProductImages = 11029,
        AE_Product_RetrieveProductAttribute = 11030,
        AE_Product_RetrieveProduct = 11031,
        AE_Product_UploadSelectBy = 11032,
        AE_Product_DownloadSelectBy = 11033,
        AE_Product_BatchEditSelectBy = 11034,
        AE_Product_ImportForDistributor = 11035,
        AE_Product_RefreshGroup = 11036,
        AE_Product_SearchMode = 11037,
        AE_Product_Search = 11038,
        AE_Product_ResetSearch = 11039,
        AE_Product_ProductTemplateSaveAs = 11040,
        AE_Product_ProductTemplateAdd = 11041,
        AE_Product_ProductTemplateUpdate = 11042,
        AE_Product_ProductTemplateDelete = 11043,
        AE_Product_ProductTemplateUse = 11044,
        AE_Product_RefreshFreight = 11045,
        AE_Product_RefreshPromise = 11046,
        AE_Product_SelectedGroups = 11047,
        AE_Product_ImageSaveAs = 11048,
        AE_Product_CopyText = 11049,
        AE_Product_Toggle = 11050,
        AE_Product_SelectLocalImage = 11051,
        AE_Product_SelectOnlineImage = 11052,
        AE_Product_SelectOnlineBankImage = 11053,
        AE_Product_RemoveImage = 11054,
        AE_Product_RemoveAllImage = 11055,
        AE_Product_SelectMoreCategory = 11056,
        AE_Product_FefreshProSize = 11057,
        AE_Product_EditorProSize = 11058,
        AE_Product_SaveAsProAttrTemplate = 11059,
        AE_Product_AddProAttrTemplate = 11060,
        AE_Product_EditPropertyTemplate = 11061,
        AE_Product_DelPropertyTemplate = 11062,
        AE_Product_AppliAttrTemplate = 11063,
        AE_Product_AddItem = 11064,
        AE_Product_DelAllItem = 11065,
        AE_Product_DeleteItem = 11066,
        AE_Product_AttrNameDel = 11067,
        AE_Product_AttrNameEdit = 11068,
        AE_Product_SaveAsCustomPropertiesTemplate = 11069,
        AE_Product_AddCustomPropertiesTemplate = 11070,
        AE_Product_AppliCustomTemplate = 11071,
        AE_Product_LinkClearAll = 11072,
        AE_Product_ImportImage = 11073,
        AE_Product_ClearAllImage = 11074,
        AE_Product_PriceSelectLocalImage = 11075,
        AE_Product_PriceSelectOnlineImage = 11076,
        AE_Product_PriceSelectImageBank = 11077,
        AE_Product_PriceRemoveImage = 11078,
        AE_Product_ImageDrop = 11079,
        AE_Product_WaterMark = 11080,
        AE_Product_PriceImageSaveAs = 11081,
        AE_Product_PriceCopyText = 11082,
        AE_Product_OpenInventory = 11083,
        AE_Product_SetSkuPrice = 11084,
        AE_Product_BatchSkuPrice = 11085,
        AE_Product_SetIpmSkuStock = 11086,
        AE_Product_AutoBuildSkuButton = 11087,
        AE_Product_LoadDefault = 11088,
        AE_Product_SetDefault = 11089,
        AE_Product_SetMoreProduct = 11090,
        AE_Product_MoveToUpItem = 11091,
        AE_Product_MoveToDownItem = 11092,
        AE_Product_EditItem = 11093,
        AE_Product_DeleteMobileItem = 11094,
        AE_Product_AddText = 11095,
        AE_Product_AddImage = 11096,
        AE_Product_ConvertTo = 11097,
        AE_Product_SwitchMode = 11098,
        AE_Product_Preview = 11099,
        AE_Product_UploadCustomInfo = 11100,
        AE_Product_SaveCustomInfo = 11101,
        AE_Product_AutoFillCustomInfo = 11102,
        AE_Product_DownloadCustomInfo = 11103,
        AE_Product_RefreshTraffic = 11104,
        AE_Product_ProductSave = 11105,
        AE_Product_ProductSaveAndPublish = 11106,
        AE_Product_ProductSaveAs = 11107,
        AE_Product_ProductSaveDraft = 11108,
        AE_Product_UpdateImages = 11109,
        AE_Product_OpenImageFolder = 11110, 
        AE_Product_Translate = 11111,
        AE_Product_ProductSynchronization = 11112,
        AE_Product_ProductReset = 11113,
        /// <summary>
        /// Order commands run from 12001 to 12093. Members 12001 to 12090 have the same names,
        /// apart from the prefix, as the AE_MsOrder_ members 12501 to 12590, except where noted
        /// below. The partner of an order command is found by adding 500: for example,
        /// AE_Order_Search 12080 pairs with AE_MsOrder_Search 12580.
        /// </summary>
        AE_Order_DownLoadAll = 12001,
        AE_Order_DownLoadSelect = 12002,
        AE_Order_DownLoadWaitSend = 12003,
        AE_Order_DownloadIssueAndFrozen = 12004,
        AE_Order_DownloadAllExSendOffAndFinish = 12005,
        AE_Order_UpdateSelectOrderMsg = 12006,
        AE_Order_BatchSendSelectOrderMsg = 12007,
        AE_Order_BatchSendSelectOrderMsgByMerger = 12008,
        AE_Order_UpdateSelectBuyerMsg = 12009,
        AE_Order_BatchSendSelectBuyerMsg = 12010,
        AE_Order_BatchSendSelectBuyerMsgByMerger = 12011,
        AE_Order_BatchSendEmailForOrder = 12012,
        AE_Order_BatchSendEmailForBuyer = 12013,
        AE_Order_SetLocalStateNone = 12014,
        AE_Order_SetLocalStateWaitSend = 12015,
        AE_Order_SetLocalStatePackDelivery = 12016,
        AE_Order_SetLocalStateSendOff = 12017,
        AE_Order_SetLocalStateFinish = 12018,
        AE_Order_SetLocalState = 12019,
        AE_Order_MarkException = 12020,
        AE_Order_NormalMark = 12021,
        AE_Order_MergerAll = 12022,
        AE_Order_MergerAllWithSync = 12023,
        AE_Order_MergerSelect = 12024,
        AE_Order_SplitOrder = 12025,
        AE_Order_OrderPrintReport = 12026,
        AE_Order_OrderExportExcel = 12027,
        AE_Order_ExtendsBuyerAcceptGoodsTime = 12028,
        AE_Order_GenerateRemark = 12029,
        AE_Order_BatchUpdateProperty = 12030,
        AE_Order_BatchGetBlackList = 12031,
        AE_Order_AKeyEvaluation = 12032,
        AE_Order_RequestEvaluation = 12033,
        AE_Order_BatchSkuStock = 12034,
        AE_Order_SeparateOrders = 12035,
        AE_Order_OrderArchive = 12036,
        AE_Order_InsertOrders = 12037,
        /// <summary>
        /// 12038 has no AE_MsOrder_ partner, and 12538 is not defined in this enum. Enum.IsDefined
        /// therefore returns false for 12538, and a cast of 12538 prints as the plain number.
        /// </summary>
        AE_Order_CreateWarehouseOrder = 12038,
        AE_Order_QuickOnlineSubmit = 12039,
        AE_Order_GetLogisticsInfoForOnlie = 12040,
        AE_Order_GetLogisticsInfoForOnlieDetail = 12041,
        AE_Order_MoreOffLine = 12042,
        AE_Order_GetOnlinePrintLabels = 12043,
        AE_Order_GetOnlinePrintLabels_Sort = 12044,
        AE_Order_GetOnlinePrintLabels_Sku = 12045,
        AE_Order_GetOnlinePrintLabels_Invoice = 12046,
        AE_Order_SelectedLogisticsForNull = 12047,
        AE_Order_SelectedLogistics = 12048,
        AE_Order_ClearPreference = 12049,
        AE_Order_QuickWarehouseOrder = 12050,
        AE_Order_ThirdLogistics = 12051,
        AE_Order_ImprotGlobexist = 12052,
        AE_Order_InputSelectedLogistics = 12053,
        AE_Order_InputLogistics = 12054,
        AE_Order_BatchInputLogistics = 12055,
        AE_Order_ExeclImportLogistics = 12056,
        AE_Order_ImportPostLogisticsNumbers = 12057,
        AE_Order_SetLogistics = 12058,
        AE_Order_SubmitSendOut = 12059,
        AE_Order_SubmitSendOutAndMeesage = 12060,
        AE_Order_SubmitLocalSendOut = 12061,
        AE_Order_SubmitSendOutForScan = 12062,
        AE_Order_SubmitSendOutForScanPackDelivery = 12063,
        AE_Order_MutiFuncSubmitSmt = 12064,
        AE_Order_Forecast = 12065,
        AE_Order_OpenForecast = 12066,
        AE_Order_OpenInertory = 12067,
        AE_Order_Ship = 12068,
        AE_Order_TrackLogisticsAli = 12069,
        AE_Order_TrackLogisticsCaiNiao = 12070,
        AE_Order_MoreLogisticsCaiNiao = 12071,
        AE_Order_UploadSelectToServer = 12072,
        AE_Order_UploadAllToServer = 12073,
        AE_Order_DownloadSelectFromServer = 12074,
        AE_Order_DownloadAllFromServer = 12075,
        AE_Order_BatchEditSelectBy = 12076,
        AE_Order_Delete = 12077,
        AE_Order_SearchPreviewKeyUp = 12078,
        AE_Order_ScanningGunInput = 12079,
        AE_Order_Search = 12080,
        AE_Order_ResetSearch = 12081,
        AE_Order_LoadSendOffAndFinish = 12082,
        AE_Order_QuickButton = 12083,
        AE_Order_AddFilterManage = 12084,
        AE_Order_EditorFilter = 12085,
        AE_Order_CustomOrderFilter = 12086,
        AE_Order_DownloadSingle = 12087,
        AE_Order_OrderRemind = 12088,
        AE_Order_OrderChart = 12089,
        AE_Order_LookAeAnouncement = 12090,
        /// <summary>
        /// From 12091 on, the two order blocks stop pairing by name. 12091 to 12093 exist only in
        /// this block, and 12591 in the AE_MsOrder_ block is a different command from
        /// AE_Order_CaiNiaoByPrint.
        /// </summary>
        AE_Order_CaiNiaoByPrint = 12091,
        AE_Order_CaiNiaoByPDF = 12092,
        AE_Order_HighSpeedDownloadOrder = 12093,
        /// <summary>
        /// The AE_MsOrder_ block starts 500 above the AE_Order_ block, within the same thousands
        /// range, so value / 1000 gives 12 for both. Telling the two blocks apart needs the
        /// remainder: for example, 12580 % 1000 = 580, which is at least 500, while 12080 % 1000 =
        /// 80 is below it.
        /// </summary>
        AE_MsOrder_DownLoadAll = 12501,
        AE_MsOrder_DownLoadSelect = 12502,
        AE_MsOrder_DownLoadWaitSend = 12503,
        AE_MsOrder_DownloadIssueAndFrozen = 12504,
        AE_MsOrder_DownloadAllExSendOffAndFinish = 12505,
        AE_MsOrder_UpdateSelectOrderMsg = 12506,
        AE_MsOrder_BatchSendSelectOrderMsg = 12507,
        AE_MsOrder_BatchSendSelectOrderMsgByMerger = 12508,
        AE_MsOrder_UpdateSelectBuyerMsg = 12509,
        AE_MsOrder_BatchSendSelectBuyerMsg = 12510,
        AE_MsOrder_BatchSendSelectBuyerMsgByMerger = 12511,
        AE_MsOrder_BatchSendEmailForOrder = 12512,
        AE_MsOrder_BatchSendEmailForBuyer = 12513,
        AE_MsOrder_SetLocalStateNone = 12514,
        AE_MsOrder_SetLocalStateWaitSend = 12515,
        AE_MsOrder_SetLocalStatePackDelivery = 12516,
        AE_MsOrder_SetLocalStateSendOff = 12517,
        AE_MsOrder_SetLocalStateFinish = 12518,
        AE_MsOrder_SetLocalState = 12519,
        AE_MsOrder_MarkException = 12520,
        AE_MsOrder_NormalMark = 12521,
        AE_MsOrder_MergerAll = 12522,
        AE_MsOrder_MergerAllWithSync = 12523,
        AE_MsOrder_MergerSelect = 12524,
        AE_MsOrder_SplitOrder = 12525,
        AE_MsOrder_OrderPrintReport = 12526,
        AE_MsOrder_OrderExportExcel = 12527,
        AE_MsOrder_ExtendsBuyerAcceptGoodsTime = 12528,
        AE_MsOrder_GenerateRemark = 12529,
        AE_MsOrder_BatchUpdateProperty = 12530,
        AE_MsOrder_BatchGetBlackList = 12531,
        AE_MsOrder_AKeyEvaluation = 12532,
        AE_MsOrder_RequestEvaluation = 12533,
        AE_MsOrder_BatchSkuStock = 12534,
        AE_MsOrder_SeparateOrders = 12535,
        AE_MsOrder_OrderArchive = 12536,
        AE_MsOrder_InsertOrders = 12537,
        /// <summary>
        /// Numbering jumps from 12537 to 12539 because of the missing partner of 12038. This member
        /// pairs with AE_Order_QuickOnlineSubmit at 12039.
        /// </summary>
        AE_MsOrder_QuickOnlineSubmit = 12539,
        AE_MsOrder_GetLogisticsInfoForOnlie = 12540,
        AE_MsOrder_GetLogisticsInfoForOnlieDetail = 12541,
        AE_MsOrder_MoreOffLine = 12542,
        AE_MsOrder_GetOnlinePrintLabels = 12543,
        AE_MsOrder_GetOnlinePrintLabels_Sort = 12544,
        AE_MsOrder_GetOnlinePrintLabels_Sku = 12545,
        AE_MsOrder_GetOnlinePrintLabels_Invoice = 12546,
        AE_MsOrder_SelectedLogisticsForNull = 12547,
        AE_MsOrder_SelectedLogistics = 12548,
        AE_MsOrder_ClearPreference = 12549,
        AE_MsOrder_QuickWarehouseOrder = 12550,
        AE_MsOrder_ThirdLogistics = 12551,
        AE_MsOrder_ImprotGlobexist = 12552,
        AE_MsOrder_InputSelectedLogistics = 12553,
        AE_MsOrder_InputLogistics = 12554,
        AE_MsOrder_BatchInputLogistics = 12555,
        AE_MsOrder_ExeclImportLogistics = 12556,
        AE_MsOrder_ImportPostLogisticsNumbers = 12557,
        AE_MsOrder_SetLogistics = 12558,
        AE_MsOrder_SubmitSendOut = 12559,
        AE_MsOrder_SubmitSendOutAndMeesage = 12560,
        AE_MsOrder_SubmitLocalSendOut = 12561,
        AE_MsOrder_SubmitSendOutForScan = 12562,
        AE_MsOrder_SubmitSendOutForScanPackDelivery = 12563,
        AE_MsOrder_MutiFuncSubmitSmt = 12564,
        AE_MsOrder_Forecast = 12565,
        AE_MsOrder_OpenForecast = 12566,
        AE_MsOrder_OpenInertory = 12567,
        AE_MsOrder_Ship = 12568,
        AE_MsOrder_TrackLogisticsAli = 12569,
        AE_MsOrder_TrackLogisticsCaiNiao = 12570,
        AE_MsOrder_MoreLogisticsCaiNiao = 12571,
        AE_MsOrder_UploadSelectToServer = 12572,
        AE_MsOrder_UploadAllToServer = 12573,
        AE_MsOrder_DownloadSelectFromServer = 12574,
        AE_MsOrder_DownloadAllFromServer = 12575,
        AE_MsOrder_BatchEditSelectBy = 12576,
        AE_MsOrder_Delete = 12577,
        AE_MsOrder_SearchPreviewKeyUp = 12578,
        AE_MsOrder_ScanningGunInput = 12579,
        AE_MsOrder_Search = 12580,
        AE_MsOrder_ResetSearch = 12581,
        AE_MsOrder_LoadSendOffAndFinish = 12582,
        AE_MsOrder_QuickButton = 12583,
        AE_MsOrder_AddFilterManage = 12584,
        AE_MsOrder_EditorFilter = 12585,
        AE_MsOrder_CustomOrderFilter = 12586,
        AE_MsOrder_DownloadSingle = 12587,
        AE_MsOrder_OrderRemind = 12588,
        AE_MsOrder_OrderChart = 12589,
        AE_MsOrder_LookAeAnouncement = 12590,
        /// <summary>
        /// 12591 is the last AE_MsOrder_ member, and the Inventory_ block that follows begins at
        /// 13001.
        /// </summary>
        AE_MsOrder_HighSpeedDownLoadAll = 12591,
        /// <summary>
        /// Inventory commands, 13001 to 13024, carry no platform prefix in their names but sit in
        /// the 1xxxx range alongside the AE_ blocks.
        /// </summary>
        Inventory_Add = 13001,
        Inventory_Refresh = 13002,
        Inventory_Warning = 13003,
        Inventory_PurchaseOrder = 13004,
        Inventory_MoveTo = 13005,
        Inventory_CategoryManage = 13006,
        Inventory_ShopImport = 13007,
        Inventory_ExcelImport = 13008,
        Inventory_ExportExcelSelect = 13009,
        Inventory_ExportSalesExcel = 13010,
        Inventory_ExportAllExcel = 13011,
        Inventory_InventoryRecord = 13012,
        Inventory_InventorySummary = 13013,
        Inventory_InventorySalesReport = 13014,
        Inventory_LockPackage = 13015,
        Inventory_Delete = 13016,
        Inventory_DeleteAll = 13017,
        Inventory_edit = 13018,
        Inventory_editPlatform = 13019,
        Inventory_StartStock = 13020,
        Inventory_StopStock = 13021,
        Inventory_InventoryStatus = 13022,
        Inventory_InventoryOrder = 13023,
        Inventory_InventoryStockList = 13024,
        /// <summary>
        /// Message commands occupy 14001 to 14007.
        /// </summary>
        AE_Message_Refresh = 14001,
        AE_Message_UpdateMsgProcessedTrue = 14002,
        AE_Message_UpdateMsgProcessedFalse = 14003,
        AE_Message_BatchRead = 14004,
        AE_Message_UpdateMsgRank = 14005,
        AE_Message_BatchReply = 14006,
        AE_Message_CustomCategoryManage = 14007,
        /// <summary>
        /// Trade commands occupy 15001 to 15022, with buyer-related names mixed into the same
        /// block.
        /// </summary>
        AE_Trade_Refresh = 15001,
        AE_Trade_SendBuyerMsg = 15002,
        AE_Trade_SendEmail = 15003,
        AE_Trade_EmailAccountSet = 15004,
        AE_Trade_EmailTemplateSet = 15005,
        AE_Trade_LookChart = 15006,
        AE_Trade_ImportBuyerMsg = 15007,
        AE_Trade_ImportEmail = 15008,
        AE_Trade_LocalBuyer = 15009,
        AE_Trade_Search = 15010,
        AE_Trade_AddGroup = 15011,
        AE_Trade_EditGroup = 15012,
        AE_Trade_BuyerRefresh = 15013,
        AE_Trade_MoveTo = 15014,
        AE_Trade_UpdateSelectBuyerMsgCount = 15015,
        AE_Trade_UpdateLevel = 15016,
        AE_Trade_SendBuyerMessage2 = 15017,
        AE_Trade_BuyerSendEmail = 15018,
        AE_Trade_BuyerEmailAccountSet = 15019,
        AE_Trade_BuyerEmailTemplateSet = 15020,
        AE_Trade_ExportExcel = 15021,
        AE_Trade_BuyerSearch = 15022,
        /// <summary>
        /// Issue commands occupy 16001 to 16020.
        /// </summary>
        AE_Issue_DownloadAll = 16001,
        AE_Issue_DownLoadSelect = 16002,
        AE_Issue_IssueMark = 16003,
        AE_Issue_Delivery = 16004,
        AE_Issue_AbandonReceive = 16005,
        AE_Issue_SubmitArbitration = 16006,
        AE_Issue_Message = 16007,
        AE_Issue_ExportExcel = 16008,
        AE_Issue_TrackLogisticsAli = 16009,
        AE_Issue_TrackLogisticsCaiNiao = 16010,
        AE_Issue_Delete = 16011,
        AE_Issue_ScanningGunInput = 16012,
        AE_Issue_Search = 16013,
        AE_Issue_ResetSearch = 16014,
        AE_Issue_AddFilter = 16015,
        AE_Issue_EditorFilter = 16016,
        AE_Issue_SelectFilterItem = 16017,
        AE_Issue_UploadIssueImage = 16018,
        AE_Issue_AcceptIssue = 16019,
        AE_Issue_SolutionSave = 16020,
        /// <summary>
        /// Image commands occupy 17001 to 17010, the last block in the 1xxxx range.
        /// </summary>
        AE_Image_Query = 17001,
        AE_Image_SynchronousImage = 17002,
        AE_Image_RefreshGroup = 17003,
        AE_Image_TxtPicName = 17004,
        AE_Image_QueryImage = 17005,
        AE_Image_QuoteImage = 17006,
        AE_Image_AddPic = 17007,
        AE_Image_DeleteSelect = 17008,
        AE_Image_ImageBarkThin = 17009,
        AE_Image_RefreshImageBankSize = 17010,
        /// <summary>
        /// W_ blocks begin at 21001. Here 21xxx is Product and 22xxx is Order, using the same
        /// section digits as 11xxx and 12xxx.
        /// </summary>
        W_Product_Download = 21001,
        W_Product_DownloadSelect = 21002,
        W_Product_Add = 21003,
        W_Product_PublishedBatch = 21004,
        W_Product_ProductGoOnLine = 21005,
        W_Product_BatchOffline = 21006,
        W_Product_BatchSkuStock = 21007,
        W_Product_BatchSaveAs = 21008,
        W_Product_BatchModify = 21009,
        W_Product_WishGather = 21010,
        W_Product_CommonAttriSet = 21011,
        W_Product_Import = 21012,
        W_Product_ImportData = 21013,
        W_Product_ExportSelect = 21014,
        W_Product_DeleteSelect = 21015,
        W_Product_UploadPictures = 21016,
        W_Product_BatchDownloadImages = 21017,
        W_Product_AddShop = 21018,
        W_Product_BatchCustom = 21019,
        /// <summary>
        /// W_Order commands occupy 22001 to 22031.
        /// </summary>
        W_Order_DownloadAll = 22001,
        W_Order_DownloadSelected = 22002,
        W_Order_SetLocalState = 22003,
        W_Order_SetPackState = 22004,
        W_Order_MarkException = 22005,
        W_Order_MarkNormal = 22006,
        W_Order_MergerAll = 22007,
        W_Order_MergerSelect = 22008,
        W_Order_SplitSelect = 22009,
        W_Order_PrintReport = 22010,
        W_Order_ExportExcel = 22011,
        W_Order_ImprotGlobexist = 22012,
        W_Order_InputSelectedLogistics = 22013,
        W_Order_FillShipping = 22014,
        W_Order_ExeclImportLogistics = 22015,
        W_Order_BatchInputLogistics = 22016,
        W_Order_ImportPostLogisticsNumbers = 22017,
        W_Order_UsedLogistics = 22018,
        W_Order_ThirdPartyLogisticsConfig = 22019,
        W_Order_SubmitSendOut = 22020,
        W_Order_ScanSubmit = 22021,
        W_Order_Forecast = 22022,
        W_Order_OpenForecast = 22023,
        W_Order_OpenInertory = 22024,
        W_Order_Ship = 22025,
        W_Order_FastChangeShipping = 22026,
        W_Order_FastChangeAddress = 22027,
        W_Order_GenerateRemark = 22028,
        W_Order_CustomInfo = 22029,
        W_Order_DeleteSelect = 22030,
        W_Order_AddShop = 22031,
        /// <summary>
        /// The DH_ group declares only an order block, 32001 to 32025. No 31xxx product block
        /// exists in this enum.
        /// </summary>
        DH_Order_Download = 32001,
        DH_Order_MoveTo = 32002,
        DH_Order_SetLocalState = 32003, 
        DH_Order_ExceptionMarks = 32004,
        DH_Order_NormalMarks = 32005,
        DH_Order_MergerAll = 32006,
        DH_Order_MergerSelect = 32007,
        DH_Order_SplitSelect = 32008,
        DH_Order_PrintReport = 32009,
        DH_Order_ExportExcel = 32010,
        DH_Order_ImprotGlobexist = 32011,
        DH_Order_InputLogistics = 32012,
        DH_Order_ImportPostLogisticsNumbers = 32013,
        DH_Order_ExeclImportLogistics = 32014,
        DH_Order_ThirdPartyLogisticsConfig = 32015,
        DH_Order_SubmitSendOut = 32016,
        DH_Order_Forecast = 32017,
        DH_Order_OpenForecast = 32018,
        DH_Order_OpenInertory = 32019,
        DH_Order_Ship = 32020,
        DH_Order_GetSelectItemsDeclare = 32021,
        DH_Order_RefreshMeasures = 32022,
        DH_Order_RefreshCountrys = 32023,
        DH_Order_RefreshShippingTypes = 32024,
        DH_Order_DeleteSelect = 32025,
        /// <summary>
        /// E_Product commands occupy 41001 to 41011.
        /// </summary>
        E_Product_Download = 41001,
        E_Product_DownloadSelect = 41002,
        E_Product_Add = 41003,
        E_Product_BatchPublished = 41004,
        E_Product_TheSecondaryOnline = 41005,
        E_Product_BatchOffline = 41006,
        E_Product_BatchModify = 41007,
        E_Product_ShippingManage = 41008,
        E_Product_ImportData = 41009,
        E_Product_ExportSelect = 41010,
        E_Product_DeleteSelect = 41011,
        /// <summary>
        /// E_Order commands occupy 42001 to 42030.
        /// </summary>
        E_Order_Download = 42001,
        E_Order_DownloadSelect = 42002,
        E_Order_DownLoadPaypal = 42003,
        E_Order_SetLocalState = 42004,
        E_Order_SetPackState = 42005,
        E_Order_ExceptionMarks = 42006,
        E_Order_NormalMarks = 42007,
        E_Order_MergerAll = 42008,
        E_Order_MergerSelect = 42009,
        E_Order_SplitSelect = 42010,
        E_Order_PrintReport = 42011,
        E_Order_ExportExcel = 42012,
        E_Order_ImprotGlobexist = 42013,
        E_Order_InputLogistics = 42014,
        E_Order_ClearTracking = 42015,
        E_Order_ImportPostLogisticsNumbers = 42016,
        E_Order_SelectShipping = 42017,
        E_Order_ExeclImportLogistics = 42018,
        E_Order_ThirdPartyLogisticsConfig = 42019,
        E_Order_SubmitSendOut = 42020,
        E_Order_MarksSendOut = 42021,
        E_Order_Forecast = 42022,
        E_Order_OpenForecast = 42023,
        E_Order_OpenInertory = 42024,
        E_Order_Ship = 42025,
        E_Order_GetSelectItemsDeclare = 42026,
        E_Order_EmployPayPal = 42027,
        E_Order_EmployeBay = 42028,
        E_Order_Paypal = 42029,
        E_Order_DeleteSelect = 42030,
        /// <summary>
        /// System_ commands occupy 50001 to 50018. Their thousands digit is 0, since they fall in
        /// neither the Product nor the Order section.
        /// </summary>
        System_CustomBaseInfo = 50001,
        System_SystemSetting = 50002,
        System_ShopManager = 50003,
        System_ModuleList = 50004,
        System_DRPTokenManager = 50005,
        System_Permissions = 50006,
        System_RequestPavmentSetting = 50007,
        System_EvaluationSetting = 50008,
        System_EvaluationProgram = 50009,
        System_WatermarkSetting = 50010,
        System_BackupDatas = 50011,
        System_RestoreDatas = 50012,
        System_SenderSetter = 50013,
        System_LookLogisticsAccount=50014,
        System_DeclareSetter=50015,
        System_CountrySetter=50016,
        System_Translation=50017,
        /// <summary>
        /// The trailing comma after the last member is legal C#. A new System_ member should take
        /// 50019 explicitly.
        /// </summary>
        System_ExchangeRate = 50018,
    }
}
namespace JSON.GTA.Entity
{
    #region 枚举
    /// <summary>
    /// Values are implicit: NotSupport 0, Ali 1, TaoBao 2, CNAlibaba 3, DHGate 4, Ebay 5. Inserting
    /// a member in the middle shifts every later value by one, which changes the meaning of any int
    /// already stored or compared. New members should go at the end or get explicit numbers.
    /// </summary>
    public enum CapturePlatformType
    {
        /// <summary>
        /// As 0, NotSupport is the value an unassigned field of this type holds.
        /// </summary>
        NotSupport = 0,

        Ali,

        TaoBao,

        CNAlibaba,

        DHGate,

        /// <summary>
        /// 该平台非抓取 原淘宝/阿里巴巴产品属性
        /// </summary>
        Ebay
    }
    /// <summary>
    /// Declares four fill choices, numbered 0 to 3 implicitly, each with a Chinese label in
    /// DisplayAttribute.Name. The label is read by reflection, for example
    /// typeof(ChinaPostNumberFillType).GetField(nameof(ChinaPostNumberFillType.All)).GetCustomAttribute&lt;DisplayAttribute&gt;().Name.
    /// </summary>
    public enum ChinaPostNumberFillType
    {
        /// <summary>
        /// CPAMUnfill = 0 is the default value. Its label limits filling to selected orders whose
        /// China Post small-packet number is still empty.
        /// </summary>
        [Display(Name = "仅填写选择未填写中邮小包的订单")]
        CPAMUnfill = 0,
        /// <summary>
        /// Unfill = 1 is labelled as filling every selected order not yet filled, without the China
        /// Post limit of CPAMUnfill.
        /// </summary>
        [Display(Name = "填写所有选择未填写的订单")]
        Unfill,
        /// <summary>
        /// CPAMAll = 2 is labelled as refilling all selected China Post orders, including ones
        /// already filled.
        /// </summary>
        [Display(Name = "重新填写所有选中的中邮订单")]
        CPAMAll,
        /// <summary>
        /// All = 3 is labelled as refilling every selected order, filled or not.
        /// </summary>
        [Display(Name = "重新填写所有选中的订单")]
        All
    }
    /// <summary>
    /// Declares five operations, numbered Add 0 through Replace 4, with one-character Chinese
    /// labels for the four arithmetic ones. The enum only names the choice; the arithmetic applied
    /// for each member is not defined here.
    /// </summary>
    public enum CalcMode
    {
        [Display(Name = "加")]
        Add = 0,
        [Display(Name = "减")]
        Subtract,
        [Display(Name = "乘")]
        Multiply,
        [Display(Name = "除")]
        Divide,
        /// <summary>
        /// Replace = 4 is the only member that is not an arithmetic operator.
        /// </summary>
        [Display(Name = "替换")]
        Replace
    }
    #endregion

   
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum DatabaseType : byte
    {
        /// <summary>
        /// 产品
        /// </summary>
        [Display(Name = "产品")]
        Product = 0,
        /// <summary>
        /// 订单
        /// </summary>
        [Display(Name = "订单")]
        Order = 1,
        /// <summary>
        /// 留言
        /// </summary>
        [Display(Name = "留言")]
        Message = 2,
        /// <summary>
        /// 平台产品
        /// </summary>
        [Display(Name = "平台产品")]
        PlatformProduct = 3,
        /// <summary>
        /// 速卖通产品
        /// </summary>
        [Display(Name = "速卖通产品")]
        AliProduct = 4,
        /// <summary>
        /// 销售数据
        /// </summary>
        [Display(Name = "销售数据")]
        SalesData = 5,
        /// <summary>
        /// 内容
        /// </summary>
        [Display(Name = "内容")]
        Content = 6,
        /// <summary>
        /// 在线数据
        /// </summary>
        [Display(Name = "在线数据")]
        Online = 7,
    }

    /// <summary>
    /// The enum is backed by byte, so every value must lie in 0 to 255, and All uses 255, the
    /// largest value a byte holds. The values rise with the span they name (Day 10 &lt; Month 15
    /// &lt; Year 20 &lt; All 255), so a numeric comparison orders them. Because 0 is not a member,
    /// default(DateTimeUnit) and any unassigned field hold a value that matches no name. The gaps
    /// also mean a cast such as (DateTimeUnit)11 gives an undefined value.
    /// </summary>
    public enum DateTimeUnit : byte
    {
        Day = 10,
        Month = 15,
        Year = 20,
        All = 255,
    }

    /// <summary>
    /// Waiting is 0, so a new field of this type starts as Waiting until it is set to Success (1)
    /// or Error (2).
    /// </summary>
    public enum DownloadStatus
    {
        Waiting = 0,
        Success = 1,
        Error = 2,
    }

    #region 订单
    /// <summary>
    /// 物流追踪状态
    /// </summary>
    public enum DeliveryStatu
    {
        /// <summary>
        /// 准备中
        /// </summary>
        [Display(Name = "准备中")]
        Pending = 0,
        /// <summary>
        /// 未发货
        /// </summary>
        [Display(Name = "未发货")]
        NotSend = 1,
        /// <summary>
        /// 已发货
        /// </summary>
        [Display(Name = "已发货")]
        Sended = 2,
        /// <summary>
        /// 已完成
        /// </summary>
        [Display(Name = "已完成")]
        Filish = 3,
        /// <summary>
        /// 没有最新的物流动态
        /// </summary>
        [Display(Name = "没有最新的物流动态")]
        None = 4,
        /// <summary>
        /// 错误返回信息
        /// </summary>
        [Display(Name = "错误返回信息")]
        Error = 5
    }
    #endregion
}
namespace JSON.GTA.Distributor
{
    /// <summary>
    /// Values are implicit, 0 to 3 in declaration order, so NotDrpOrder is both the first code and
    /// the default value. Inserting a member anywhere but the end renumbers the members after it.
    /// </summary>
    public enum DRPExceptionCode
    {
        /// <summary>
        /// 非分销订单
        /// </summary>
        NotDrpOrder,
        /// <summary>
        /// 非分销订单 - 部分 SKU 不符
        /// </summary>
        NotDrpOrderPart,
        /// <summary>
        /// 未申请分销
        /// </summary>
        DistributorNotApply,
        /// <summary>
        /// 订单编号已存
        /// </summary>
        OrderNumExists,
    }
}
namespace JSON.GTA.ComponentModel
{
    /// <summary>
    /// Declares a two-type matching contract, kept distinct from
    /// System.Collections.Generic.IComparer&lt;T&gt; by its number of type parameters. It returns
    /// bool rather than an int ordering, so it tests a pair instead of saying which item comes
    /// first.
    /// </summary>
    public interface IComparer<S, T>
    {
        /// <summary>
        /// S and T may be different types, so no swapped Compare(t, s) form exists, and no symmetry
        /// or ordering rule is implied.
        /// </summary>
        bool Compare(S s, T t);
    }
    /// <summary>
    /// Pairs a read-write selection flag with a change event of plain EventHandler type, which
    /// carries no old or new value. A listener that needs the state has to read IsSelected from the
    /// sender.
    /// </summary>
    public interface ISelectable
    {
        /// <summary>
        /// The setter lets any holder of the interface change selection. Nothing in the interface
        /// requires the setter to raise IsSelectedChanged, so each implementer decides when the
        /// event fires.
        /// </summary>
        bool IsSelected { get; set; }
        event EventHandler IsSelectedChanged;
    }
}

namespace JSON.GTA
{
    /// <summary>
    /// Declares a selection source for items. It exposes a read-only flag, a synchronous call
    /// returning the selected ICrossPlatform items and the selected ids as an int array. It also
    /// offers an asynchronous variant that delivers its result through a callback instead of a
    /// return value.
    /// </summary>
    public interface ISelectProduct
    {
        /// <summary>
        /// This flag has only a getter, unlike ISelectable.IsSelected, so code using this interface
        /// can observe selection but not change it.
        /// </summary>
        bool IsSelected { get; }
        /// <summary>
        /// The declaration does not say whether an empty selection yields an empty array or null,
        /// so callers that index the result should handle both.
        /// </summary>
        JSON.GTA.Entity.ICrossPlatform[] GetSelectedItems();
        /// <summary>
        /// The callback takes two ints and is a property rather than an event. Assigning it
        /// replaces any earlier callback instead of adding to it, and it stays null if never set.
        /// </summary>
        Action<int, int> SetLoadProgress { get; set; }

        /// <summary>
        /// The property is a settable int array. Because an array is a reference, a caller can also
        /// change its elements in place without going through the setter.
        /// </summary>
        int[] SelectedItemsId { get; set; }

        /// <summary>
        /// The method returns void, so its result arrives only through the callback, and the bool
        /// selects whether properties are loaded as well. This declaration does not fix which
        /// thread runs the callback.
        /// </summary>
        void AsyncGetSelectedItemsForDatail(bool isLoadProperty, Action<JSON.GTA.Utilities.ThreadProxyCallbackResult> callback);
    }

    /// <summary>
    /// Describes a task made of several items. Count and FinishCount have no setter, so only the
    /// implementer changes them, while callers can set Title and Remark1.
    /// </summary>
    public interface IMultitask
    {
        string Title { get; set; }
        int Count { get; }
        int FinishCount { get; }
        string Remark1 { get; set; }
    }
}
