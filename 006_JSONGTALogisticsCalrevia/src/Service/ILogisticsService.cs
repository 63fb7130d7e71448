namespace JSON.GTA.Logistics.Calrevia.Service {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Service.ILogisticsService")]
    public interface ILogisticsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILogisticsService/CreateOrder", ReplyAction="http://tempuri.org/ILogisticsService/CreateOrderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JSON.GTA.Logistics.Calrevia.Service.FaultMessage), Action="http://tempuri.org/ILogisticsService/CreateOrderFaultMessageFault", Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
        LogisticsResult CreateOrder(int clientId, string clientAccount, LogisticsOrder order);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILogisticsService/GetLogisticsInfo", ReplyAction="http://tempuri.org/ILogisticsService/GetLogisticsInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JSON.GTA.Logistics.Calrevia.Service.FaultMessage), Action="http://tempuri.org/ILogisticsService/GetLogisticsInfoFaultMessageFault", Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
        LogisticsResult GetLogisticsInfo(int clientId, string clientAccount, string number);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILogisticsService/Verify", ReplyAction="http://tempuri.org/ILogisticsService/VerifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JSON.GTA.Logistics.Calrevia.Service.FaultMessage), Action="http://tempuri.org/ILogisticsService/VerifyFaultMessageFault", Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
        bool Verify(int clientId, string clientAccount);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILogisticsService/GetLogisticsWay", ReplyAction="http://tempuri.org/ILogisticsService/GetLogisticsWayResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JSON.GTA.Logistics.Calrevia.Service.FaultMessage), Action="http://tempuri.org/ILogisticsService/GetLogisticsWayFaultMessageFault", Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
        string[] GetLogisticsWay();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILogisticsService/GetLabelType", ReplyAction="http://tempuri.org/ILogisticsService/GetLabelTypeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(JSON.GTA.Logistics.Calrevia.Service.FaultMessage), Action="http://tempuri.org/ILogisticsService/GetLabelTypeFaultMessageFault", Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
        string[] GetLabelType();
    }
}
