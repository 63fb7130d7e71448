namespace JSON.GTA.Logistics.CDEKHaiWai.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OrderServiceClient : System.ServiceModel.ClientBase<OrderService>, OrderService {
        
        public OrderServiceClient() {
        }
        
        public OrderServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OrderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelResponse Service.OrderService.cancel(cancel request) {
            return base.Channel.cancel(request);
        }
        
        public string cancel(string xml) {
            cancel inValue = new cancel();
            inValue.Body = new cancelBody();
            inValue.Body.xml = xml;
            cancelResponse retVal = ((OrderService)(this)).cancel(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        releaseResponse Service.OrderService.release(release request) {
            return base.Channel.release(request);
        }
        
        public string release(string xml) {
            release inValue = new release();
            inValue.Body = new releaseBody();
            inValue.Body.xml = xml;
            releaseResponse retVal = ((OrderService)(this)).release(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addResponse Service.OrderService.add(add request) {
            return base.Channel.add(request);
        }
        
        public string add(string xml) {
            add inValue = new add();
            inValue.Body = new addBody();
            inValue.Body.xml = xml;
            addResponse retVal = ((OrderService)(this)).add(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryResponse Service.OrderService.query(query request) {
            return base.Channel.query(request);
        }
        
        public string query(string xml) {
            query inValue = new query();
            inValue.Body = new queryBody();
            inValue.Body.xml = xml;
            queryResponse retVal = ((OrderService)(this)).query(inValue);
            return retVal.Body.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        modifyResponse Service.OrderService.modify(modify request) {
            return base.Channel.modify(request);
        }
        
        public string modify(string xml) {
            modify inValue = new modify();
            inValue.Body = new modifyBody();
            inValue.Body.xml = xml;
            modifyResponse retVal = ((OrderService)(this)).modify(inValue);
            return retVal.Body.@return;
        }
    }
}
