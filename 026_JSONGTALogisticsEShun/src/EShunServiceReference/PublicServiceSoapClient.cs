namespace JSON.GTA.Logistics.EShun.EShunServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PublicServiceSoapClient : System.ServiceModel.ClientBase<JSON.GTA.Logistics.EShun.EShunServiceReference.PublicServiceSoap>, JSON.GTA.Logistics.EShun.EShunServiceReference.PublicServiceSoap {
        
        public PublicServiceSoapClient() {
        }
        
        public PublicServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PublicServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PublicServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PublicServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson) {
            return base.Channel.ServiceEntrance(appToken, appKey, serviceMethod, paramsJson);
        }
    }
}
