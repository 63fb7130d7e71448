namespace JSON.GTA.Logistics.Equick.EquickService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="EquickService.EOCWebServicesSoap")]
    public interface EOCWebServicesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RequestEOCShipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EOCShipmentResponse RequestEOCShipment(EOCShipmentRequest EOCShipment);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface EOCWebServicesSoapChannel : EOCWebServicesSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class EOCWebServicesSoapClient : System.ServiceModel.ClientBase<EOCWebServicesSoap>, EOCWebServicesSoap {
        
        public EOCWebServicesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public EOCShipmentResponse RequestEOCShipment(EOCShipmentRequest EOCShipment) {
            return base.Channel.RequestEOCShipment(EOCShipment);
        }
    }
}
