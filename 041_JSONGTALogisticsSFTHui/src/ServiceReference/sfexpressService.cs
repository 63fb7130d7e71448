using System.CodeDom.Compiler;
using System.ServiceModel;

namespace JSON.GTA.Logistics.SFTHui.ServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "sfexpressService", WrapperNamespace = "http://impl.server.order.services.wbs.osms.sf.com/", IsWrapped = true)]
    public partial class sfexpressService
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public string data;

        [MessageBodyMember(Namespace = "", Order = 1)]
        public string validateStr;

        [MessageBodyMember(Namespace = "", Order = 2)]
        public string customerCode;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "sfexpressServiceResponse", WrapperNamespace = "http://impl.server.order.services.wbs.osms.sf.com/", IsWrapped = true)]
    public partial class sfexpressServiceResponse
    {
        [MessageBodyMember(Namespace = "", Order = 0)]
        public string @return;
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "expressService", WrapperNamespace = "http://impl.server.order.services.wbs.osms.sf.com/", IsWrapped = true)]
    public partial class expressService
    {
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(WrapperName = "expressServiceResponse", WrapperNamespace = "http://impl.server.order.services.wbs.osms.sf.com/", IsWrapped = true)]
    public partial class expressServiceResponse
    {
    }
}
