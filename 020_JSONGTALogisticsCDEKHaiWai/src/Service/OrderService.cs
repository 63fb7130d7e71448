namespace JSON.GTA.Logistics.CDEKHaiWai.Service {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.soap.sfiec.com/", ConfigurationName="Service.OrderService")]
    public interface OrderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        cancelResponse cancel(cancel request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        releaseResponse release(release request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        addResponse add(add request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        queryResponse query(query request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        modifyResponse modify(modify request);
    }
}
