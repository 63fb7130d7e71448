using JSON.GTA.Logistics.Szyys;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 044 Szyys. Its channel, create and label jobs start with Helper.ValidationLogin, whose body
    /// names the login window, so Mono cannot compile them; the SOAP request they build and the
    /// label templates a channel offers are run here.
    /// </summary>
    public class SzyysTests
    {
        [Fact]
        public void Request_CarriesTheAccountInTheHeader_AndTheDataAsCData()
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace yys = "yysOrdersWebService";

            var order = XDocument.Parse(Helper.CreatePostData(new[] { "U1", "T1" }, "[{\"customerCode\":\"A1\"}]", "createOrder"));
            Assert.Equal("U1", (string)order.Root.Element(soap + "Header").Element("userName"));
            Assert.Equal("T1", (string)order.Root.Element(soap + "Header").Element("token"));
            Assert.Equal("[{\"customerCode\":\"A1\"}]", (string)order.Root.Element(soap + "Body").Element(yys + "createOrder").Element("arg0"));

            // The channel list asks with no data at all.
            var channels = XDocument.Parse(Helper.CreatePostData(new[] { "U1", "T1" }, string.Empty, "getShipments"));
            Assert.Empty(channels.Root.Element(soap + "Body").Element(yys + "getShipments").Elements());
        }

        [Fact]
        public void LabelTemplates_AreThoseOfTheChannel()
        {
            Helper.SzyysChannelsList = new List<SzyysChannels>
            {
                new SzyysChannels { Key = "K1", Name = "平邮", PrintTypes = new List<SzyysPrintType> { new SzyysPrintType { Key = "10x10", Name = "标签10x10" } } },
                new SzyysChannels { Key = "K2", Name = "挂号", PrintTypes = new List<SzyysPrintType> { new SzyysPrintType { Key = "A4", Name = "A4纸" } } },
            };
            try
            {
                Assert.Equal(new[] { new KeyValuePair<string, string>("A4纸", "A4") }, Helper.GetPrintTypeByChannel("K2").ToArray());
                Assert.Empty(Helper.GetPrintTypeByChannel("K9"));
            }
            finally
            {
                Helper.SzyysChannelsList = null;
            }
        }
    }
}
