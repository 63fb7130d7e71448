namespace JSON.GTA.Logistics.HY_express.Service {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Service.PublicServiceSoap")]
    public interface PublicServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServiceEntrance", ReplyAction="*")]
        string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface PublicServiceSoapChannel : JSON.GTA.Logistics.HY_express.Service.PublicServiceSoap, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PublicServiceSoapClient : System.ServiceModel.ClientBase<JSON.GTA.Logistics.HY_express.Service.PublicServiceSoap>, JSON.GTA.Logistics.HY_express.Service.PublicServiceSoap {
        
        public PublicServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson) {
            return base.Channel.ServiceEntrance(appToken, appKey, serviceMethod, paramsJson);
        }
    }
}
