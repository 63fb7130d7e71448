namespace JSON.GTA.Logistics.XinTong.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LosAPIServiceSoapClient : System.ServiceModel.ClientBase<JSON.GTA.Logistics.XinTong.ServiceReference1.LosAPIServiceSoap>, JSON.GTA.Logistics.XinTong.ServiceReference1.LosAPIServiceSoap {
        
        public LosAPIServiceSoapClient() {
        }
        
        public LosAPIServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LosAPIServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LosAPIServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LosAPIServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public EyBase_Place[] GetPlaceList(string APIKey) {
            return base.Channel.GetPlaceList(APIKey);
        }
        
        public EyBase_Place GetPlaceInfo(string PlaceName, string APIKey) {
            return base.Channel.GetPlaceInfo(PlaceName, APIKey);
        }
        
        public EyBase_ChannelInfo GetChannelInfos(string ChannelName, string APIKey) {
            return base.Channel.GetChannelInfos(ChannelName, APIKey);
        }
        
        public EyBase_ChannelInfo[] GetChannelList(string APIKey) {
            return base.Channel.GetChannelList(APIKey);
        }
        
        public EyBase_ChannelInfo GetChannelByIdInfo(string ChannelInfoID, string APIKey) {
            return base.Channel.GetChannelByIdInfo(ChannelInfoID, APIKey);
        }
        
        public EyAddOrderMain[] GetOrderListByOrderNo(string OrderNoTrackingNo, string APIKey) {
            return base.Channel.GetOrderListByOrderNo(OrderNoTrackingNo, APIKey);
        }
        
        public EyAddOrderMain[] GetOrderList(string statusCode, string OrderNoTrackingNo, string APIKey) {
            return base.Channel.GetOrderList(statusCode, OrderNoTrackingNo, APIKey);
        }
        
        public EyODR_OrderDetail[] GetOrderDetail(string orderNo, string APIKey) {
            return base.Channel.GetOrderDetail(orderNo, APIKey);
        }
        
        public string AddOrderMainToDrafts(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey) {
            return base.Channel.AddOrderMainToDrafts(odr_OrderMain, orderDetails, APIKey);
        }
        
        public string AddOrderMainToDraftsTest(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey) {
            return base.Channel.AddOrderMainToDraftsTest(odr_OrderMain, orderDetails, APIKey);
        }
        
        public string AddOrderMainToConfirm(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] orderDetails, string APIKey) {
            return base.Channel.AddOrderMainToConfirm(odr_OrderMain, orderDetails, APIKey);
        }
        
        public string UpdateOrderMain(EyAddOrderMain odr_OrderMain, EyODR_OrderDetail[] detailList, string APIKey) {
            return base.Channel.UpdateOrderMain(odr_OrderMain, detailList, APIKey);
        }
        
        public string LogicDeleteOrder(string orderNo, string APIKey) {
            return base.Channel.LogicDeleteOrder(orderNo, APIKey);
        }
        
        public string[] SubmitToConfirm(string orderNoList, string APIKey) {
            return base.Channel.SubmitToConfirm(orderNoList, APIKey);
        }
        
        public string DeleteOrder(string orderNo, string APIKey) {
            return base.Channel.DeleteOrder(orderNo, APIKey);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersResponse JSON.GTA.Logistics.XinTong.ServiceReference1.LosAPIServiceSoap.BatchAddOrders(JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersRequest request) {
            return base.Channel.BatchAddOrders(request);
        }
        
        public string[] BatchAddOrders(EyAddOrderMain[] odr_OrderMain, EyODR_OrderDetail[][] odr_OrderDetail, string APIKey, int iStatus) {
            JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersRequest inValue = new JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersRequest();
            inValue.odr_OrderMain = odr_OrderMain;
            inValue.odr_OrderDetail = odr_OrderDetail;
            inValue.APIKey = APIKey;
            inValue.iStatus = iStatus;
            JSON.GTA.Logistics.XinTong.ServiceReference1.BatchAddOrdersResponse retVal = ((JSON.GTA.Logistics.XinTong.ServiceReference1.LosAPIServiceSoap)(this)).BatchAddOrders(inValue);
            return retVal.BatchAddOrdersResult;
        }
        
        public string GetPDFPrintLable(string orderNoList, string format, string APIKey) {
            return base.Channel.GetPDFPrintLable(orderNoList, format, APIKey);
        }
        
        public string GetEUBPdfLable(string trackNoList, string format, string APIKey) {
            return base.Channel.GetEUBPdfLable(trackNoList, format, APIKey);
        }
        
        public string GetStyleInfo(string APIKey, string sName, int i) {
            return base.Channel.GetStyleInfo(APIKey, sName, i);
        }
        
        public System.Data.DataTable GetStockInfo(string APIKey, string sSKUGoodscode) {
            return base.Channel.GetStockInfo(APIKey, sSKUGoodscode);
        }
        
        public EyGFF_Goods[] GetGoodsAllList(string APIKey) {
            return base.Channel.GetGoodsAllList(APIKey);
        }
        
        public System.Data.DataTable GetGoodsInfo(string APIKey, string sProductKey, string sEnName) {
            return base.Channel.GetGoodsInfo(APIKey, sProductKey, sEnName);
        }
        
        public int DeleteGoods(string SKUGoosCode, string APIKey) {
            return base.Channel.DeleteGoods(SKUGoosCode, APIKey);
        }
        
        public string AddDataGoods(EyGFF_Goods GFF_Goods, string APIKey) {
            return base.Channel.AddDataGoods(GFF_Goods, APIKey);
        }
        
        public bool UpdateDataGoods(EyGFF_Goods GFF_Goods, string APIKey) {
            return base.Channel.UpdateDataGoods(GFF_Goods, APIKey);
        }
        
        public string GetTestID(string APIKey) {
            return base.Channel.GetTestID(APIKey);
        }
        
        public bool UpdateODRInfo(string sOrderNo, string sWareHouseID, string APIKey) {
            return base.Channel.UpdateODRInfo(sOrderNo, sWareHouseID, APIKey);
        }
        
        public string UpdateODRInfoTest(string sOrderNo, string sWareHouseID, string APIKey) {
            return base.Channel.UpdateODRInfoTest(sOrderNo, sWareHouseID, APIKey);
        }
        
        public string Update_StockManage(string sOrderNo, string sWareHouseID, string APIKey) {
            return base.Channel.Update_StockManage(sOrderNo, sWareHouseID, APIKey);
        }
        
        public string GetSendAddressID(string sSenderName, string APIKey) {
            return base.Channel.GetSendAddressID(sSenderName, APIKey);
        }
        
        public bool GetLoginInfo(string User, string PSW) {
            return base.Channel.GetLoginInfo(User, PSW);
        }
        
        public System.Data.DataTable GetBaseGoodsInfoAll(string sCondition) {
            return base.Channel.GetBaseGoodsInfoAll(sCondition);
        }
        
        public System.Data.DataTable GetLoginInfoList(string User, string PSW) {
            return base.Channel.GetLoginInfoList(User, PSW);
        }
        
        public System.Data.DataTable GetAllOrderList(string Key, string FromTime, string ToTime) {
            return base.Channel.GetAllOrderList(Key, FromTime, ToTime);
        }
        
        public System.Data.DataTable GetBaseStyleInfo(int iStyle, string APIKey) {
            return base.Channel.GetBaseStyleInfo(iStyle, APIKey);
        }
        
        public bool AddUser(string Username, string Password, string Email, string Mobile, string Address, string CustRemark, string Tel, string Country, string Provin, string City) {
            return base.Channel.AddUser(Username, Password, Email, Mobile, Address, CustRemark, Tel, Country, Provin, City);
        }
        
        public System.Data.DataSet GetPriceInfo(string sTargetCountryID, string sStage, string slong, string sswidth, string ssHeight, string sBranch, string sPackageType, string sGFF_CustomerID, string APIKey) {
            return base.Channel.GetPriceInfo(sTargetCountryID, sStage, slong, sswidth, ssHeight, sBranch, sPackageType, sGFF_CustomerID, APIKey);
        }
    }
}
