namespace JSON.GTA.Logistics.XinTong.ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.LosAPIServiceSoap")]
    public interface LosAPIServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPlaceList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyBase_Place[] GetPlaceList(string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPlaceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyBase_Place GetPlaceInfo(string PlaceName, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChannelInfos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyBase_ChannelInfo GetChannelInfos(string ChannelName, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChannelList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyBase_ChannelInfo[] GetChannelList(string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChannelByIdInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyBase_ChannelInfo GetChannelByIdInfo(string ChannelInfoID, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderListByOrderNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyAddOrderMain[] GetOrderListByOrderNo(string OrderNoTrackingNo, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyAddOrderMain[] GetOrderList(string statusCode, string OrderNoTrackingNo, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOrderDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyODR_OrderDetail[] GetOrderDetail(string orderNo, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddOrderMainToDrafts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddOrderMainToDrafts(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddOrderMainToDraftsTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddOrderMainToDraftsTest(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddOrderMainToConfirm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddOrderMainToConfirm(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateOrderMain", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UpdateOrderMain(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] detailList, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LogicDeleteOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string LogicDeleteOrder(string orderNo, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SubmitToConfirm", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string[] SubmitToConfirm(string orderNoList, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteOrder(string orderNo, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchAddOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersResponse BatchAddOrders(JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPDFPrintLable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetPDFPrintLable(string orderNoList, string format, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEUBPdfLable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEUBPdfLable(string trackNoList, string format, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStyleInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetStyleInfo(string APIKey, string sName, int i);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetStockInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetStockInfo(string APIKey, string sSKUGoodscode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGoodsAllList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EyGFF_Goods[] GetGoodsAllList(string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetGoodsInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetGoodsInfo(string APIKey, string sProductKey, string sEnName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DeleteGoods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int DeleteGoods(string SKUGoosCode, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddDataGoods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AddDataGoods(EyGFF_Goods GFF_Goods, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateDataGoods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateDataGoods(EyGFF_Goods GFF_Goods, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTestID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetTestID(string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateODRInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateODRInfo(string sOrderNo, string sWareHouseID, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateODRInfoTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string UpdateODRInfoTest(string sOrderNo, string sWareHouseID, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Update_StockManage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Update_StockManage(string sOrderNo, string sWareHouseID, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSendAddressID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetSendAddressID(string sSenderName, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLoginInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetLoginInfo(string User, string PSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBaseGoodsInfoAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBaseGoodsInfoAll(string sCondition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLoginInfoList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetLoginInfoList(string User, string PSW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllOrderList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAllOrderList(string Key, string FromTime, string ToTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetBaseStyleInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBaseStyleInfo(int iStyle, string APIKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AddUser(string Username, string Password, string Email, string Mobile, string Address, string CustRemark, string Tel, string Country, string Provin, string City);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPriceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPriceInfo(string sTargetCountryID, string sStage, string slong, string sswidth, string ssHeight, string sBranch, string sPackageType, string sGFF_CustomerID, string APIKey);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BatchAddOrders", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class BatchAddOrdersRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public JSON.GTA.Logistics.XinTong.ServiceReference1.EyAddOrderMain[] odr_OrderMain;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfEyODR_OrderDetail")]
        [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)]
        public JSON.GTA.Logistics.XinTong.ServiceReference1.EyODR_OrderDetail[][] odr_OrderDetail;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string APIKey;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int iStatus;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BatchAddOrdersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class BatchAddOrdersResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] BatchAddOrdersResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EyAddOrderMain {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EyODR_OrderDetail {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EyGFF_Goods {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EyBase_ChannelInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class EyBase_Place {
    }
}
