/*
 * Tests the SDK's account and product APIs against one HTTP listener on a free loopback port,
 * started once by the class fixture. The fixture points the SDK's warehouse and product hosts at
 * the /wms and /pms paths of that one listener. Each test sets Answer, calls an API method, and
 * then reads Path, Body and SignOk, which the serving thread records. Every request overwrites
 * those fields, so an assert only describes the most recent call. Comparing Requests before and
 * after a call shows whether the client sent anything at all.
 */
using MS.GTA.SDK;
using MS.GTA.SDK.Api;
using MS.GTA.SDK.Model;
using MS.GTA.SDK.Model.AlibabaProducts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    public class MSGTASDKTests : IClassFixture<MSGTASDKTests.ErpServer>
    {
        /// <summary>
        /// The ERP hosts on 127.0.0.1: records each request, checks its sign and answers Answer.
        /// The SDK keeps the first host it reads, so one server serves the whole class.
        /// </summary>
        public class ErpServer : IDisposable
        {
            readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// Written by the test thread and read by the serving thread for each request, so it
            /// must be set before any call that reaches the server.
            /// </summary>
            public string Answer;
            /// <summary>
            /// Incremented with Interlocked on the serving thread while tests read it to count
            /// calls.
            /// </summary>
            public int Requests;
            public string Path, Body;
            /// <summary>
            /// True when the request's sign query value equals the MD5 hex the server recomputes in
            /// Serve.
            /// </summary>
            public bool SignOk;

            public ErpServer()
            {
                // Binding to port 0 makes the OS choose a free port. The probe is stopped so that
                // HttpListener can claim the same port right after.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                _listener.Start();
                // A background thread, so the blocking GetContext loop does not keep the test
                // process alive.
                new Thread(Serve) { IsBackground = true }.Start();
                // Both hosts share the one listener and differ only by path prefix, which the Path
                // asserts tell apart. JSON.NET produces the request bodies that Body captures.
                ErpStartup.Start.InitHost(new HostConfig { WarehouseHost = "http://127.0.0.1:" + port + "/wms", PmsHost = "http://127.0.0.1:" + port + "/pms" })
                    .Serializer(JsonConvert.SerializeObject)
                    .Deserializer(JsonConvert.DeserializeObject);
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // Blocks until a request arrives. Stopping the listener in Dispose makes
                        // this throw, which ends the loop through the catch filter.
                        HttpListenerContext ctx = _listener.GetContext();
                        Body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                        Path = ctx.Request.Url.AbsolutePath;
                        // The expected sign covers the raw body, then "&TimeStamp=" with the
                        // query's TimeStamp value, then the fixed secret suffix. For example, body
                        // {"ErpUserId":42} is hashed as {"ErpUserId":42}&TimeStamp=<ts>&secret=….
                        string text = Body + "&TimeStamp=" + ctx.Request.QueryString["TimeStamp"] + "&secret=YOUR_APP_SECRET";
                        // The text is hashed as gb2312 bytes, so the client must encode the same
                        // way for any non-ASCII body to match.
                        byte[] hash = MD5.Create().ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(text));
                        // BitConverter yields uppercase pairs such as "AB-CD". Removing the dashes
                        // gives uppercase hex, and the comparison is case-sensitive.
                        SignOk = BitConverter.ToString(hash).Replace("-", "") == ctx.Request.QueryString["sign"];
                        Interlocked.Increment(ref Requests);
                        byte[] answer = Encoding.UTF8.GetBytes(Answer);
                        ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) when (!_listener.IsListening)
                {
                }
            }

            /// <summary>
            /// Stopping turns the blocked GetContext into an exception, and the catch filter
            /// swallows it because IsListening is then false.
            /// </summary>
            public void Dispose() { _listener.Stop(); }
        }

        readonly ErpServer _server;
        public MSGTASDKTests(ErpServer server) { _server = server; }

        [Fact]
        public void AccountCallsPostSignedToTheWarehouseHostAndReadTheAnswer()
        {
            _server.Answer = "{\"Status\":true,\"Data\":[{\"Id\":5,\"Name\":\"shop\",\"IsValid\":true,\"AliId\":\"ali-5\",\"ExpiryTime\":\"2030-01-02T00:00:00\"}]}";
            var api = new AlibabaAccountApi();

            var accounts = api.GetAlibabaAccountList(new AlibabaAccountSearchModel { ErpUserId = 42 });

            Assert.Equal("/wms/api/gta/GetAlibabaAccountList", _server.Path);
            // The search model serializes to just its ErpUserId for this call.
            Assert.Equal("{\"ErpUserId\":42}", _server.Body);
            Assert.True(_server.SignOk);
            Assert.True(accounts.Status);
            AlibabaAccountDto account = Assert.Single(accounts.Data);
            Assert.Equal("ali-5", account.AliId);
            Assert.Equal(new DateTime(2030, 1, 2), account.ExpiryTime);

            _server.Answer = "{\"Status\":true,\"Data\":\"http://127.0.0.1/auth\"}";
            var url = api.GetAlibabaAuthorizationUrl();
            Assert.Equal("/wms/api/gta/GetAlibabaAuthorizationUrl", _server.Path);
            Assert.True(_server.SignOk);
            Assert.Equal("http://127.0.0.1/auth", url.Data);

            // Without a user id nothing is sent.
            int sent = _server.Requests;
            // A null search model is rejected on the client side with an error code. The unchanged
            // Requests count proves that no HTTP request went out.
            Assert.Equal("Gta_UserIdIsNull", api.GetAlibabaAccountList(null).ErrorCode);
            Assert.Equal(sent, _server.Requests);
        }

        [Fact]
        public void ProductPageListPostsSignedToThePmsHostAndReadsThePage()
        {
            _server.Answer = "{\"Status\":true,\"Data\":{\"PageIndex\":2,\"PageSize\":50,\"Total\":52,\"Rows\":[\"p51\",\"p52\"]}}";

            var page = new AlibabaProductApi().GetAlibabaProductPageList(new AlibabaProductSearchModel { ErpUserId = 42, PageIndex = 2, PageSize = 50, AliId = new List<string> { "ali-5" } });

            Assert.Equal("/pms/api/gta/SearchPageList", _server.Path);
            // The unset GreaterLastUpdateTime is still sent as an explicit null, because the
            // serializer is passed with default settings.
            Assert.Equal("{\"PageIndex\":2,\"PageSize\":50,\"AliId\":[\"ali-5\"],\"GreaterLastUpdateTime\":null,\"ErpUserId\":42}", _server.Body);
            Assert.True(_server.SignOk);
            Assert.Equal(52, page.Data.Total);
            // Rows and Total come straight from the page object inside Data; Total 52 is
            // independent of the two rows returned.
            Assert.Equal(new[] { "p51", "p52" }, page.Data.Rows);
        }
    }
}
