namespace JSON.GTA.Logistics.Calrevia.Service {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogisticsOrder", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
    public partial class LogisticsOrder {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DeclareAmount { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DeclareWeight { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Postcode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JSON.GTA.Logistics.Calrevia.Service.LogisticsProduct[] ProductList { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Province { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingWay { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SkuCodes { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Street { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackingNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeNameCn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeNameEn { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogisticsProduct", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
    public partial class LogisticsProduct {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Quantity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SkuCode { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SkuPriperties { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Unit { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UnitPrice { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogisticsResult", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
    public partial class LogisticsResult {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostAccountAddress { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostAccountId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PostAccountName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnPostOffice { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingWay { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackingNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Weight { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FaultMessage", Namespace="http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity")]
    public partial class FaultMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
    }
}
