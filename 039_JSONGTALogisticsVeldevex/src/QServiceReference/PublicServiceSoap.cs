namespace JSON.GTA.Logistics.Veldevex.QServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="QServiceReference.PublicServiceSoap")]
    public interface PublicServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServiceEntrance", ReplyAction="*")]
        string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson);
    }
}
