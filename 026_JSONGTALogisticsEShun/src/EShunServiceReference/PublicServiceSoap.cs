namespace JSON.GTA.Logistics.EShun.EShunServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EShunServiceReference.PublicServiceSoap")]
    public interface PublicServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ServiceEntrance", ReplyAction="*")]
        string ServiceEntrance(string appToken, string appKey, string serviceMethod, string paramsJson);
    }
}
