namespace JSON.GTA.Logistics.Veldevex.QServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PublicServiceSoapClient : System.ServiceModel.ClientBase<JSON.GTA.Logistics.Veldevex.QServiceReference.PublicServiceSoap>, JSON.GTA.Logistics.Veldevex.QServiceReference.PublicServiceSoap {
        
        public PublicServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson) {
            return base.Channel.ServiceEntrance(appToken, appKey, serviceMethod, paramsJson);
        }
    }
}
