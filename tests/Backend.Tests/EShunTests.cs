using JSON.GTA.Logistics.EShun.EShunServiceReference;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 026 EShun. Its query, create and label jobs start with Helper.ValidationLogin, whose body names
    /// the login window, so Mono (no WPF) cannot compile them; they all call ServiceEntrance on the
    /// PublicServiceSoapClient at the endpoint the shipped configuration names, which is run here.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class EShunTests : IDisposable
    {
        static readonly XNamespace T = "http://tempuri.org/";

        readonly EccangCarrierServer _server = new EccangCarrierServer();

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public void ServiceEntrance_PostsTheCallToTheConfiguredEndpoint_AndReturnsItsResult()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = typeof(PublicServiceSoapClient).Assembly.Location + ".config" };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var endpoint = ServiceModelSectionGroup.GetSectionGroup(config).Client.Endpoints.Cast<ChannelEndpointElement>().Single();
            var contract = (ServiceContractAttribute)typeof(PublicServiceSoap).GetCustomAttributes(typeof(ServiceContractAttribute), false).Single();
            Assert.Equal(contract.ConfigurationName, endpoint.Contract);
            Assert.Equal("basicHttpBinding", endpoint.Binding);
            _server.Answer = c => "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><ServiceEntranceResponse xmlns=\"http://tempuri.org/\">"
                + "<ServiceEntranceResult>{\"success\":1,\"data\":[{\"server_hawbcode\":\"ES001\"}]}</ServiceEntranceResult></ServiceEntranceResponse></s:Body></s:Envelope>";

            string result;
            using (var client = new PublicServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(endpoint.Address)))
            {
                result = client.ServiceEntrance("TOKEN-1", "KEY-1", "gettrack", "{\"hawbcodes\":\"RR1CN\"}");
            }

            var call = _server.Single;
            Assert.Equal(endpoint.Address.ToString(), call.Url);
            Assert.Equal("\"http://tempuri.org/ServiceEntrance\"", call.SoapAction);
            var request = XDocument.Parse(call.Body).Descendants(T + "ServiceEntrance").Single();
            Assert.Equal("TOKEN-1", (string)request.Element(T + "appToken"));
            Assert.Equal("KEY-1", (string)request.Element(T + "appKey"));
            Assert.Equal("gettrack", (string)request.Element(T + "serviceMethod"));
            Assert.Equal("{\"hawbcodes\":\"RR1CN\"}", (string)request.Element(T + "paramsJson"));
            Assert.Equal("{\"success\":1,\"data\":[{\"server_hawbcode\":\"ES001\"}]}", result);
        }
    }
}
