namespace JSON.GTA.Magento.API.MagentoService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Mage_Api_Model_Server_Wsi_HandlerPortTypeClient : System.ServiceModel.ClientBase<JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType>, JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType {
        
        public Mage_Api_Model_Server_Wsi_HandlerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderList(JSON.GTA.Magento.API.MagentoService.salesOrderListRequest request) {
            return base.Channel.salesOrderList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.salesOrderListEntity[] salesOrderList(string sessionId, JSON.GTA.Magento.API.MagentoService.filters filters) {
            JSON.GTA.Magento.API.MagentoService.salesOrderListRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderListRequest();
            inValue.sessionId = sessionId;
            inValue.filters = filters;
            JSON.GTA.Magento.API.MagentoService.salesOrderListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInfoResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInfo(JSON.GTA.Magento.API.MagentoService.salesOrderInfoRequest request) {
            return base.Channel.salesOrderInfo(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.salesOrderEntity salesOrderInfo(string sessionId, string orderIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInfoRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInfoRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderInfoResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInfo(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentRequest request) {
            return base.Channel.salesOrderAddComment(request);
        }
        
        public bool salesOrderAddComment(string sessionId, string orderIncrementId, string status, string comment, string notify) {
            JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            inValue.status = status;
            inValue.comment = comment;
            inValue.notify = notify;
            JSON.GTA.Magento.API.MagentoService.salesOrderAddCommentResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderAddComment(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderHoldResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderHold(JSON.GTA.Magento.API.MagentoService.salesOrderHoldRequest request) {
            return base.Channel.salesOrderHold(request);
        }
        
        public bool salesOrderHold(string sessionId, string orderIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderHoldRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderHoldRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderHoldResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderHold(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderUnholdResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderUnhold(JSON.GTA.Magento.API.MagentoService.salesOrderUnholdRequest request) {
            return base.Channel.salesOrderUnhold(request);
        }
        
        public bool salesOrderUnhold(string sessionId, string orderIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderUnholdRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderUnholdRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderUnholdResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderUnhold(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCancelResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderCancel(JSON.GTA.Magento.API.MagentoService.salesOrderCancelRequest request) {
            return base.Channel.salesOrderCancel(request);
        }
        
        public bool salesOrderCancel(string sessionId, string orderIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderCancelRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderCancelRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderCancelResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderCancel(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderShipmentList(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListRequest request) {
            return base.Channel.salesOrderShipmentList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.salesOrderShipmentEntity[] salesOrderShipmentList(string sessionId, JSON.GTA.Magento.API.MagentoService.filters filters) {
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListRequest();
            inValue.sessionId = sessionId;
            inValue.filters = filters;
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderShipmentList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderShipmentCreate(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateRequest request) {
            return base.Channel.salesOrderShipmentCreate(request);
        }
        
        public string salesOrderShipmentCreate(string sessionId, string orderIncrementId, JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] itemsQty, string comment, int email, int includeComment) {
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            inValue.itemsQty = itemsQty;
            inValue.comment = comment;
            inValue.email = email;
            inValue.includeComment = includeComment;
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentCreateResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderShipmentCreate(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderShipmentAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentRequest request) {
            return base.Channel.salesOrderShipmentAddComment(request);
        }
        
        public void salesOrderShipmentAddComment(out bool result, string sessionId, string shipmentIncrementId, string comment, string email, string includeInEmail) {
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentRequest();
            inValue.sessionId = sessionId;
            inValue.shipmentIncrementId = shipmentIncrementId;
            inValue.comment = comment;
            inValue.email = email;
            inValue.includeInEmail = includeInEmail;
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddCommentResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderShipmentAddComment(inValue);
            result = retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderShipmentAddTrack(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackRequest request) {
            return base.Channel.salesOrderShipmentAddTrack(request);
        }
        
        public int salesOrderShipmentAddTrack(string sessionId, string shipmentIncrementId, string carrier, string title, string trackNumber) {
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackRequest();
            inValue.sessionId = sessionId;
            inValue.shipmentIncrementId = shipmentIncrementId;
            inValue.carrier = carrier;
            inValue.title = title;
            inValue.trackNumber = trackNumber;
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentAddTrackResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderShipmentAddTrack(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderShipmentRemoveTrack(JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackRequest request) {
            return base.Channel.salesOrderShipmentRemoveTrack(request);
        }
        
        public bool salesOrderShipmentRemoveTrack(string sessionId, string shipmentIncrementId, string trackId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackRequest();
            inValue.sessionId = sessionId;
            inValue.shipmentIncrementId = shipmentIncrementId;
            inValue.trackId = trackId;
            JSON.GTA.Magento.API.MagentoService.salesOrderShipmentRemoveTrackResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderShipmentRemoveTrack(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInvoiceList(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListRequest request) {
            return base.Channel.salesOrderInvoiceList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceEntity[] salesOrderInvoiceList(string sessionId, JSON.GTA.Magento.API.MagentoService.filters filters) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListRequest();
            inValue.sessionId = sessionId;
            inValue.filters = filters;
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInvoiceList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInvoiceCreate(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateRequest request) {
            return base.Channel.salesOrderInvoiceCreate(request);
        }
        
        public string salesOrderInvoiceCreate(string sessionId, string orderIncrementId, JSON.GTA.Magento.API.MagentoService.orderItemIdQty[] itemsQty, string comment, string email, string includeComment) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            inValue.itemsQty = itemsQty;
            inValue.comment = comment;
            inValue.email = email;
            inValue.includeComment = includeComment;
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCreateResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInvoiceCreate(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInvoiceAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentRequest request) {
            return base.Channel.salesOrderInvoiceAddComment(request);
        }
        
        public bool salesOrderInvoiceAddComment(string sessionId, string invoiceIncrementId, string comment, string email, string includeComment) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentRequest();
            inValue.sessionId = sessionId;
            inValue.invoiceIncrementId = invoiceIncrementId;
            inValue.comment = comment;
            inValue.email = email;
            inValue.includeComment = includeComment;
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceAddCommentResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInvoiceAddComment(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInvoiceCapture(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureRequest request) {
            return base.Channel.salesOrderInvoiceCapture(request);
        }
        
        public bool salesOrderInvoiceCapture(string sessionId, string invoiceIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureRequest();
            inValue.sessionId = sessionId;
            inValue.invoiceIncrementId = invoiceIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCaptureResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInvoiceCapture(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderInvoiceCancel(JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelRequest request) {
            return base.Channel.salesOrderInvoiceCancel(request);
        }
        
        public bool salesOrderInvoiceCancel(string sessionId, string invoiceIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelRequest();
            inValue.sessionId = sessionId;
            inValue.invoiceIncrementId = invoiceIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderInvoiceCancelResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderInvoiceCancel(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderCreditmemoList(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListRequest request) {
            return base.Channel.salesOrderCreditmemoList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoEntity[] salesOrderCreditmemoList(string sessionId, JSON.GTA.Magento.API.MagentoService.filters filters) {
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListRequest();
            inValue.sessionId = sessionId;
            inValue.filters = filters;
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderCreditmemoList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderCreditmemoCreate(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateRequest request) {
            return base.Channel.salesOrderCreditmemoCreate(request);
        }
        
        public string salesOrderCreditmemoCreate(string sessionId, string orderIncrementId, JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoData creditmemoData, string comment, int notifyCustomer, int includeComment, string refundToStoreCreditAmount) {
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateRequest();
            inValue.sessionId = sessionId;
            inValue.orderIncrementId = orderIncrementId;
            inValue.creditmemoData = creditmemoData;
            inValue.comment = comment;
            inValue.notifyCustomer = notifyCustomer;
            inValue.includeComment = includeComment;
            inValue.refundToStoreCreditAmount = refundToStoreCreditAmount;
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCreateResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderCreditmemoCreate(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderCreditmemoAddComment(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentRequest request) {
            return base.Channel.salesOrderCreditmemoAddComment(request);
        }
        
        public bool salesOrderCreditmemoAddComment(string sessionId, string creditmemoIncrementId, string comment, int notifyCustomer, int includeComment) {
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentRequest();
            inValue.sessionId = sessionId;
            inValue.creditmemoIncrementId = creditmemoIncrementId;
            inValue.comment = comment;
            inValue.notifyCustomer = notifyCustomer;
            inValue.includeComment = includeComment;
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoAddCommentResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderCreditmemoAddComment(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.salesOrderCreditmemoCancel(JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelRequest request) {
            return base.Channel.salesOrderCreditmemoCancel(request);
        }
        
        public bool salesOrderCreditmemoCancel(string sessionId, string creditmemoIncrementId) {
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelRequest inValue = new JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelRequest();
            inValue.sessionId = sessionId;
            inValue.creditmemoIncrementId = creditmemoIncrementId;
            JSON.GTA.Magento.API.MagentoService.salesOrderCreditmemoCancelResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).salesOrderCreditmemoCancel(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.customerGroupListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.customerGroupList(JSON.GTA.Magento.API.MagentoService.customerGroupListRequest request) {
            return base.Channel.customerGroupList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.customerGroupEntity[] customerGroupList(string sessionId) {
            JSON.GTA.Magento.API.MagentoService.customerGroupListRequest inValue = new JSON.GTA.Magento.API.MagentoService.customerGroupListRequest();
            inValue.sessionId = sessionId;
            JSON.GTA.Magento.API.MagentoService.customerGroupListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).customerGroupList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.customerCustomerInfoResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.customerCustomerInfo(JSON.GTA.Magento.API.MagentoService.customerCustomerInfoRequest request) {
            return base.Channel.customerCustomerInfo(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.customerCustomerEntity customerCustomerInfo(string sessionId, int customerId, string[] attributes) {
            JSON.GTA.Magento.API.MagentoService.customerCustomerInfoRequest inValue = new JSON.GTA.Magento.API.MagentoService.customerCustomerInfoRequest();
            inValue.sessionId = sessionId;
            inValue.customerId = customerId;
            inValue.attributes = attributes;
            JSON.GTA.Magento.API.MagentoService.customerCustomerInfoResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).customerCustomerInfo(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.customerCustomerUpdate(JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateRequest request) {
            return base.Channel.customerCustomerUpdate(request);
        }
        
        public bool customerCustomerUpdate(string sessionId, int customerId, JSON.GTA.Magento.API.MagentoService.customerCustomerEntityToCreate customerData) {
            JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateRequest inValue = new JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateRequest();
            inValue.sessionId = sessionId;
            inValue.customerId = customerId;
            inValue.customerData = customerData;
            JSON.GTA.Magento.API.MagentoService.customerCustomerUpdateResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).customerCustomerUpdate(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.customerAddressInfoResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.customerAddressInfo(JSON.GTA.Magento.API.MagentoService.customerAddressInfoRequest request) {
            return base.Channel.customerAddressInfo(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.customerAddressEntityItem customerAddressInfo(string sessionId, int addressId) {
            JSON.GTA.Magento.API.MagentoService.customerAddressInfoRequest inValue = new JSON.GTA.Magento.API.MagentoService.customerAddressInfoRequest();
            inValue.sessionId = sessionId;
            inValue.addressId = addressId;
            JSON.GTA.Magento.API.MagentoService.customerAddressInfoResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).customerAddressInfo(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.customerAddressUpdateResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.customerAddressUpdate(JSON.GTA.Magento.API.MagentoService.customerAddressUpdateRequest request) {
            return base.Channel.customerAddressUpdate(request);
        }
        
        public bool customerAddressUpdate(string sessionId, int addressId, JSON.GTA.Magento.API.MagentoService.customerAddressEntityCreate addressData) {
            JSON.GTA.Magento.API.MagentoService.customerAddressUpdateRequest inValue = new JSON.GTA.Magento.API.MagentoService.customerAddressUpdateRequest();
            inValue.sessionId = sessionId;
            inValue.addressId = addressId;
            inValue.addressData = addressData;
            JSON.GTA.Magento.API.MagentoService.customerAddressUpdateResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).customerAddressUpdate(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.directoryCountryListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.directoryCountryList(JSON.GTA.Magento.API.MagentoService.directoryCountryListRequest request) {
            return base.Channel.directoryCountryList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.directoryCountryEntity[] directoryCountryList(string sessionId) {
            JSON.GTA.Magento.API.MagentoService.directoryCountryListRequest inValue = new JSON.GTA.Magento.API.MagentoService.directoryCountryListRequest();
            inValue.sessionId = sessionId;
            JSON.GTA.Magento.API.MagentoService.directoryCountryListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).directoryCountryList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.directoryRegionListResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.directoryRegionList(JSON.GTA.Magento.API.MagentoService.directoryRegionListRequest request) {
            return base.Channel.directoryRegionList(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.directoryRegionEntity[] directoryRegionList(string sessionId, string country) {
            JSON.GTA.Magento.API.MagentoService.directoryRegionListRequest inValue = new JSON.GTA.Magento.API.MagentoService.directoryRegionListRequest();
            inValue.sessionId = sessionId;
            inValue.country = country;
            JSON.GTA.Magento.API.MagentoService.directoryRegionListResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).directoryRegionList(inValue);
            return retVal.result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeResponse JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType.catalogCategoryTree(JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeRequest request) {
            return base.Channel.catalogCategoryTree(request);
        }
        
        public JSON.GTA.Magento.API.MagentoService.catalogCategoryTree catalogCategoryTree(string sessionId, string parentId, string storeView) {
            JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeRequest inValue = new JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeRequest();
            inValue.sessionId = sessionId;
            inValue.parentId = parentId;
            inValue.storeView = storeView;
            JSON.GTA.Magento.API.MagentoService.catalogCategoryTreeResponse retVal = ((JSON.GTA.Magento.API.MagentoService.Mage_Api_Model_Server_Wsi_HandlerPortType)(this)).catalogCategoryTree(inValue);
            return retVal.result;
        }
        
    }
}
