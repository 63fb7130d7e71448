namespace JSON.GTA.Logistics.Etg56.Service {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cxf.pl/", ConfigurationName="Service.ParcelOprWebService")]
    public interface ParcelOprWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.forecastServiceResponse forecastService(JSON.GTA.Logistics.Etg56.Service.forecastService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.addParcelServiceResponse addParcelService(JSON.GTA.Logistics.Etg56.Service.addParcelService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoServiceResponse deleteParcelByRefNoService(JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastServiceResponse addParcelAndForecastService(JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoServiceResponse changeShippingMethodByRefNoService(JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoServiceResponse queryParcelShippingCostByRefNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelServiceResponse queryParcelService(JSON.GTA.Logistics.Etg56.Service.queryParcelService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoServiceResponse queryParcelByRefNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoServiceResponse queryParcelShippingCostByTarckingNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.changeShippingMethodServiceResponse changeShippingMethodService(JSON.GTA.Logistics.Etg56.Service.changeShippingMethodService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.forecastByRefNoServiceResponse forecastByRefNoService(JSON.GTA.Logistics.Etg56.Service.forecastByRefNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoningResponse queryShipTypeZoning(JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoning request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoServiceResponse deleteParcelByNoService(JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoService request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        JSON.GTA.Logistics.Etg56.Service.queryShipTypeResponse queryShipType(JSON.GTA.Logistics.Etg56.Service.queryShipType request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ParcelOprWebServiceChannel : JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forecastService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class forecastService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("vsnumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] vsnumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forecastServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class forecastServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParcelService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class addParcelService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("parcelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcel[] parcelList;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParcelServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class addParcelServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteParcelByRefNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class deleteParcelByRefNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("refNos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] refNos;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteParcelByRefNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class deleteParcelByRefNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParcelAndForecastService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class addParcelAndForecastService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("parcelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcel[] parcelList;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addParcelAndForecastServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class addParcelAndForecastServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeShippingMethodByRefNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class changeShippingMethodByRefNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("refNos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] refNos;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("methods", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] methods;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeShippingMethodByRefNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class changeShippingMethodByRefNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelShippingCostByRefNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelShippingCostByRefNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("arg2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] arg2;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelShippingCostByRefNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelShippingCostByRefNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcelShippingCost[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("vsnumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] vsnumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcel[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelByRefNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelByRefNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("refNos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] refNos;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelByRefNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelByRefNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcel[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelShippingCostByTarckingNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelShippingCostByTarckingNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg0;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string arg1;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("arg2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] arg2;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryParcelShippingCostByTarckingNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryParcelShippingCostByTarckingNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.parcelShippingCost[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeShippingMethodService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class changeShippingMethodService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("vsnumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] vsnumbers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("methods", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] methods;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="changeShippingMethodServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class changeShippingMethodServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forecastByRefNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class forecastByRefNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("refNos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] refNos;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="forecastByRefNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class forecastByRefNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryShipTypeZoning", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryShipTypeZoning {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string shipCode;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryShipTypeZoningResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryShipTypeZoningResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.shipTypeZoning[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteParcelByNoService", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class deleteParcelByNoService {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("vsnumbers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] vsnumbers;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteParcelByNoServiceResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class deleteParcelByNoServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryShipType", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryShipType {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string companyID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pwd;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="queryShipTypeResponse", WrapperNamespace="http://cxf.pl/", IsWrapped=true)]
    public partial class queryShipTypeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://cxf.pl/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public JSON.GTA.Logistics.Etg56.Service.shipType[] @return;
    }
}
