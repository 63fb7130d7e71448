namespace JSON.GTA.Logistics.Etg56.Service {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ParcelOprWebServiceClient : System.ServiceModel.ClientBase<JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService>, JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService {
        
        public ParcelOprWebServiceClient() {
        }
        
        public ParcelOprWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ParcelOprWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParcelOprWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParcelOprWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.forecastServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.forecastService(JSON.GTA.Logistics.Etg56.Service.forecastService request) {
            return base.Channel.forecastService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] forecastService(string companyID, string pwd, string[] vsnumbers) {
            JSON.GTA.Logistics.Etg56.Service.forecastService inValue = new JSON.GTA.Logistics.Etg56.Service.forecastService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.vsnumbers = vsnumbers;
            JSON.GTA.Logistics.Etg56.Service.forecastServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).forecastService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.addParcelServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.addParcelService(JSON.GTA.Logistics.Etg56.Service.addParcelService request) {
            return base.Channel.addParcelService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] addParcelService(string companyID, string pwd, JSON.GTA.Logistics.Etg56.Service.parcel[] parcelList) {
            JSON.GTA.Logistics.Etg56.Service.addParcelService inValue = new JSON.GTA.Logistics.Etg56.Service.addParcelService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.parcelList = parcelList;
            JSON.GTA.Logistics.Etg56.Service.addParcelServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).addParcelService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.deleteParcelByRefNoService(JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoService request) {
            return base.Channel.deleteParcelByRefNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] deleteParcelByRefNoService(string companyID, string pwd, string[] refNos) {
            JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoService inValue = new JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.refNos = refNos;
            JSON.GTA.Logistics.Etg56.Service.deleteParcelByRefNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).deleteParcelByRefNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.addParcelAndForecastService(JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastService request) {
            return base.Channel.addParcelAndForecastService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] addParcelAndForecastService(string companyID, string pwd, JSON.GTA.Logistics.Etg56.Service.parcel[] parcelList) {
            JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastService inValue = new JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.parcelList = parcelList;
            JSON.GTA.Logistics.Etg56.Service.addParcelAndForecastServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).addParcelAndForecastService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.changeShippingMethodByRefNoService(JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoService request) {
            return base.Channel.changeShippingMethodByRefNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] changeShippingMethodByRefNoService(string companyID, string pwd, string[] refNos, string[] methods) {
            JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoService inValue = new JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.refNos = refNos;
            inValue.methods = methods;
            JSON.GTA.Logistics.Etg56.Service.changeShippingMethodByRefNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).changeShippingMethodByRefNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryParcelShippingCostByRefNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoService request) {
            return base.Channel.queryParcelShippingCostByRefNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.parcelShippingCost[] queryParcelShippingCostByRefNoService(string arg0, string arg1, string[] arg2) {
            JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoService inValue = new JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoService();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByRefNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryParcelShippingCostByRefNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryParcelService(JSON.GTA.Logistics.Etg56.Service.queryParcelService request) {
            return base.Channel.queryParcelService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.parcel[] queryParcelService(string companyID, string pwd, string[] vsnumbers) {
            JSON.GTA.Logistics.Etg56.Service.queryParcelService inValue = new JSON.GTA.Logistics.Etg56.Service.queryParcelService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.vsnumbers = vsnumbers;
            JSON.GTA.Logistics.Etg56.Service.queryParcelServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryParcelService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryParcelByRefNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoService request) {
            return base.Channel.queryParcelByRefNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.parcel[] queryParcelByRefNoService(string companyID, string pwd, string[] refNos) {
            JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoService inValue = new JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.refNos = refNos;
            JSON.GTA.Logistics.Etg56.Service.queryParcelByRefNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryParcelByRefNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryParcelShippingCostByTarckingNoService(JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoService request) {
            return base.Channel.queryParcelShippingCostByTarckingNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.parcelShippingCost[] queryParcelShippingCostByTarckingNoService(string arg0, string arg1, string[] arg2) {
            JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoService inValue = new JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoService();
            inValue.arg0 = arg0;
            inValue.arg1 = arg1;
            inValue.arg2 = arg2;
            JSON.GTA.Logistics.Etg56.Service.queryParcelShippingCostByTarckingNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryParcelShippingCostByTarckingNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.changeShippingMethodServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.changeShippingMethodService(JSON.GTA.Logistics.Etg56.Service.changeShippingMethodService request) {
            return base.Channel.changeShippingMethodService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] changeShippingMethodService(string companyID, string pwd, string[] vsnumbers, string[] methods) {
            JSON.GTA.Logistics.Etg56.Service.changeShippingMethodService inValue = new JSON.GTA.Logistics.Etg56.Service.changeShippingMethodService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.vsnumbers = vsnumbers;
            inValue.methods = methods;
            JSON.GTA.Logistics.Etg56.Service.changeShippingMethodServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).changeShippingMethodService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.forecastByRefNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.forecastByRefNoService(JSON.GTA.Logistics.Etg56.Service.forecastByRefNoService request) {
            return base.Channel.forecastByRefNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] forecastByRefNoService(string companyID, string pwd, string[] refNos) {
            JSON.GTA.Logistics.Etg56.Service.forecastByRefNoService inValue = new JSON.GTA.Logistics.Etg56.Service.forecastByRefNoService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.refNos = refNos;
            JSON.GTA.Logistics.Etg56.Service.forecastByRefNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).forecastByRefNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoningResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryShipTypeZoning(JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoning request) {
            return base.Channel.queryShipTypeZoning(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.shipTypeZoning[] queryShipTypeZoning(string companyID, string pwd, string shipCode) {
            JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoning inValue = new JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoning();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.shipCode = shipCode;
            JSON.GTA.Logistics.Etg56.Service.queryShipTypeZoningResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryShipTypeZoning(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoServiceResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.deleteParcelByNoService(JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoService request) {
            return base.Channel.deleteParcelByNoService(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.returnObject[] deleteParcelByNoService(string companyID, string pwd, string[] vsnumbers) {
            JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoService inValue = new JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoService();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            inValue.vsnumbers = vsnumbers;
            JSON.GTA.Logistics.Etg56.Service.deleteParcelByNoServiceResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).deleteParcelByNoService(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JSON.GTA.Logistics.Etg56.Service.queryShipTypeResponse JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService.queryShipType(JSON.GTA.Logistics.Etg56.Service.queryShipType request) {
            return base.Channel.queryShipType(request);
        }
        
        public JSON.GTA.Logistics.Etg56.Service.shipType[] queryShipType(string companyID, string pwd) {
            JSON.GTA.Logistics.Etg56.Service.queryShipType inValue = new JSON.GTA.Logistics.Etg56.Service.queryShipType();
            inValue.companyID = companyID;
            inValue.pwd = pwd;
            JSON.GTA.Logistics.Etg56.Service.queryShipTypeResponse retVal = ((JSON.GTA.Logistics.Etg56.Service.ParcelOprWebService)(this)).queryShipType(inValue);
            return retVal.@return;
        }
    }
}
