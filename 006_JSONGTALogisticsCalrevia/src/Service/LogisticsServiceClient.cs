namespace JSON.GTA.Logistics.Calrevia.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LogisticsServiceClient : System.ServiceModel.ClientBase<ILogisticsService>, ILogisticsService {
        
        public LogisticsServiceClient() {
        }
        
        public LogisticsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LogisticsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LogisticsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LogisticsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public LogisticsResult CreateOrder(int clientId, string clientAccount, JSON.GTA.Logistics.Calrevia.Service.LogisticsOrder order) {
            return base.Channel.CreateOrder(clientId, clientAccount, order);
        }

        public LogisticsResult GetLogisticsInfo(int clientId, string clientAccount, string number) {
            return base.Channel.GetLogisticsInfo(clientId, clientAccount, number);
        }
        
        public bool Verify(int clientId, string clientAccount) {
            return base.Channel.Verify(clientId, clientAccount);
        }
        
        public string[] GetLogisticsWay() {
            return base.Channel.GetLogisticsWay();
        }
        
        public string[] GetLabelType() {
            return base.Channel.GetLabelType();
        }
    }
}
