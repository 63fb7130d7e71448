namespace JSON.GTA.Logistics.CDEKHaiWai.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancel {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancel", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.cancelBody Body;
        
        public cancel() {
        }
        
        public cancel(JSON.GTA.Logistics.CDEKHaiWai.Service.cancelBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class cancelBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        public cancelBody() {
        }
        
        public cancelBody(string xml) {
            this.xml = xml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class cancelResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="cancelResponse", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.cancelResponseBody Body;
        
        public cancelResponse() {
        }
        
        public cancelResponse(JSON.GTA.Logistics.CDEKHaiWai.Service.cancelResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class cancelResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public cancelResponseBody() {
        }
        
        public cancelResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class release {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="release", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.releaseBody Body;
        
        public release() {
        }
        
        public release(JSON.GTA.Logistics.CDEKHaiWai.Service.releaseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class releaseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        public releaseBody() {
        }
        
        public releaseBody(string xml) {
            this.xml = xml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class releaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="releaseResponse", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.releaseResponseBody Body;
        
        public releaseResponse() {
        }
        
        public releaseResponse(JSON.GTA.Logistics.CDEKHaiWai.Service.releaseResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class releaseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public releaseResponseBody() {
        }
        
        public releaseResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class add {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="add", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.addBody Body;
        
        public add() {
        }
        
        public add(JSON.GTA.Logistics.CDEKHaiWai.Service.addBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class addBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        public addBody() {
        }
        
        public addBody(string xml) {
            this.xml = xml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class addResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="addResponse", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.addResponseBody Body;
        
        public addResponse() {
        }
        
        public addResponse(JSON.GTA.Logistics.CDEKHaiWai.Service.addResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class addResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public addResponseBody() {
        }
        
        public addResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class query {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="query", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.queryBody Body;
        
        public query() {
        }
        
        public query(JSON.GTA.Logistics.CDEKHaiWai.Service.queryBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class queryBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        public queryBody() {
        }
        
        public queryBody(string xml) {
            this.xml = xml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class queryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="queryResponse", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.queryResponseBody Body;
        
        public queryResponse() {
        }
        
        public queryResponse(JSON.GTA.Logistics.CDEKHaiWai.Service.queryResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class queryResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public queryResponseBody() {
        }
        
        public queryResponseBody(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class modify {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="modify", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.modifyBody Body;
        
        public modify() {
        }
        
        public modify(JSON.GTA.Logistics.CDEKHaiWai.Service.modifyBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class modifyBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string xml;
        
        public modifyBody() {
        }
        
        public modifyBody(string xml) {
            this.xml = xml;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class modifyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="modifyResponse", Namespace="http://service.soap.sfiec.com/", Order=0)]
        public JSON.GTA.Logistics.CDEKHaiWai.Service.modifyResponseBody Body;
        
        public modifyResponse() {
        }
        
        public modifyResponse(JSON.GTA.Logistics.CDEKHaiWai.Service.modifyResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="")]
    public partial class modifyResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
        
        public modifyResponseBody() {
        }
        
        public modifyResponseBody(string @return) {
            this.@return = @return;
        }
    }
}
