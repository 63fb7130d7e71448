/*
 * Acts as the default proxy for HTTPS calls. A loopback TcpListener accepts one connection at a
 * time and records its CONNECT line, then replies 200. It then runs the server side of TLS with
 * the embedded certificate, reads one request, records that request's line and body, answers with
 * Answer and closes the connection. The constructor swaps both the proxy and the certificate
 * validation callback, which accepts everything; Dispose restores both and stops the listener.
 * Answer must be set before the client sends its request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>
    /// The default proxy, on 127.0.0.1, for code that calls a fixed https address: it takes the CONNECT,
    /// opens the tunnel itself with a self-signed test certificate and answers each request in it with
    /// Answer, as the carrier would. The request lines and the last body are kept for the test.
    /// </summary>
    sealed class HttpsTunnel : IDisposable
    {
        /// <summary>
        /// Self-signed certificate (CN=localhost, no password) that the tunnel presents in place of the carrier's.
        /// </summary>
        const string Certificate =
            "MIIGAQIBAzCCBccGCSqGSIb3DQEHAaCCBbgEggW0MIIFsDCCAq8GCSqGSIb3DQEHBqCCAqAwggKcAgEAMIIClQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMw"
            + "DgQIBKmyScTCzD4CAggAgIICaARb9iUTSUDQPfrd/9ifkCfXnTo+x8EzqGoJj7Z4REBHaYLog4cudbYL29Q51IR1RfJsSECcE8cbuJ7EMm66b6lV4N8tRhvS"
            + "/vkTldvLPFxd2W3+rZdc7PJ3U2500NdTvU1kWcQx0K8CIpDvj4ulOXYg3B++0Dnh3O8rpdq37TTdswFOMUHv9tCzRo2Mc7mqt6qFyKPhF/B7FqEkTQqPmkRX"
            + "LosEXSLsvrycjJDD9u0kf8nwkmJG/xKrIm1tareQ/zcmTOAX9+cQadrx+u+HhdLniH2D4cAR8C3y1imAjWtedf/Fv05AY34k3pUkag5shUr1KvDycae5EFIs"
            + "HRyf63oGaHIvpPOkC82JMCyB2GwPY2KnVKCBEV42VB3n11ww2quNbwbxVEVrG2LxxqM5FUEG3ifeYsLNMd2OcJr+q39WfNt8o50oyA9CViNZufWkxLmzoYNC"
            + "Nietxb51xM6ztrMiH7AQN9dliXmsbabIiXlMm088QYVChjs+fpqopHx+aQ2cr+5n72AKWZxMiHBMDslzP49geYk1WM2v4Zqzh+4AOT8SSF7Eu3wcLft/RV0z"
            + "60bRvzlumu6/krLhuRTl0pgkRHYmSlYpqaTfS6Xoq9uo+/5dpeuLoRvFLe8ElYk4TMkq4Wljd43KZ23NBSYH+6ipQneK+l0jVlRsRfvkIjRjYWW60+g4Vsl9"
            + "8hWkWh45Z2Y0keHuV2qQkeaUeVodB3lHXk5tXdoHHrbzFWOuQnKJu60nc1PJsnyxY5zlnwGD9hUx57KugdFGe5HIqkENeCaRORQi9P0QFIwSnjUVsgfnDVzu"
            + "Q7ZkMSYwggL5BgkqhkiG9w0BBwGgggLqBIIC5jCCAuIwggLeBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQIGguimcxXzdICAggABIIC"
            + "gIMR6miRL6Hk9eBScUsJzV911Pl1A/wBm+FZ1vvNZbfxliVT7SgKktOkZa0kXUwSN98H/W010TPRjIcUQ3r5j1JsoYDrFhnAsEtnRVHNcID59XD2npqbMR/c"
            + "cyNoDj+vMi9caJDLguRbzQx4rTwXw5QFrg/y0tRfc27gpaQsxoBWCe6+nLk2Jtw8GSOMlaQaZJEEpc68W0DKsBnodJBS4crX8Mj7IB0dl1FDc7Aabo22qDTU"
            + "jvkJqBWocu+/3eIo26O/9eOIFiKeaKpJwN9NqpBzfyJxPKg3usunTHYUM9kGPKgt/TovtfIWgQRVo3mnp9rGLfQ2DUVVRS2YlTZzBe0Myl/6ClJJf0BZiK6F"
            + "pMRdfmrWmZQe3E1o9S0ULqoZ4JoQTGc2HnLC7yMMffhMJuvYpKSOY5eNPQJ2e+SgC2ikTTnKeBCfaTcES6dlhnHBkTl3ustbx2hfUTP4/H4c2+T1XR+P80TP"
            + "i/It4Q2K+tZdVrpm0n1fG7tX4dP5j4RiAri1/ztebWUJX9U/ILKsiptAo2juEb37TSeHHewY7+mkLhm8WeJgs/Mq1m3uT/X0w7LxNsiYIkzbHTZIdbgj3tj8"
            + "i7712fjJRtnsifS9FitVFE+9AmiIJrf9jtLkExhz2CieUbtb35z7TKZIJcxMfcS0C77akB8Og8OMbMLcgRfOVSRq0RLE2vj0vTG9Ey8+/5GQGPoJT7do8U7Z"
            + "Luku2etV2iicdL447bTTDya06o+ntu5aQX1ctDGtXBFdXF+ilEFCZLCagbknjcAeECytLrKoxVdY/rWaRq3ypUf6Fs3Q2ccLzwvoFZ2YbR3cbWnGj92MK0Qf"
            + "Nq+C6IOVd4xO4LcxJTAjBgkqhkiG9w0BCRUxFgQUaQHRe3TquW6MrjNcH3zN2w02zhQwMTAhMAkGBSsOAwIaBQAEFEbG2Q1qXd2UHsPh4yVWFVp/blIsBAhU"
            + "+D7sMWXchgICCAA=";

        /// <summary>
        /// Port 0 lets the OS pick a free port, which the constructor reads back to build the proxy
        /// address.
        /// </summary>
        readonly TcpListener _proxy = new TcpListener(IPAddress.Loopback, 0);
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// The callback is process-wide, so it is saved here and restored in Dispose.
        /// </summary>
        readonly RemoteCertificateValidationCallback _oldValidation = ServicePointManager.ServerCertificateValidationCallback;
        /// <summary>
        /// Each connection adds two lines: the CONNECT line and the first line of the request
        /// inside the tunnel.
        /// </summary>
        public readonly List<string> RequestLines = new List<string>();
        /// <summary>
        /// Only the body of the most recent request is kept; each new request overwrites it.
        /// </summary>
        public string Body;
        /// <summary>
        /// If this is null when a request arrives, GetByteCount throws, the catch below ends the
        /// loop, and no later connection is served.
        /// </summary>
        public string Answer;

        public HttpsTunnel()
        {
            _proxy.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_proxy.LocalEndpoint).Port);
            // Accepting any certificate lets the self-signed one pass for every HTTPS call in the
            // process until Dispose.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        }

        void Serve()
        {
            // Any exception ends the loop for good. This includes the one AcceptTcpClient raises
            // once Dispose stops the listener.
            try
            {
                while (true)
                {
                    // The using block closes the connection after one exchange, which matches the
                    // "Connection: close" header in the reply.
                    using (var client = _proxy.AcceptTcpClient())
                    {
                        // Splitting at '\r' keeps only the request line, for example "CONNECT
                        // …:443 HTTP/1.1".
                        lock (RequestLines) RequestLines.Add(ReadHead(client.GetStream()).Split('\r')[0]);
                        // Once this reply is sent, the client starts its TLS handshake on the same
                        // socket.
                        Write(client.GetStream(), "HTTP/1.1 200 Connection established\r\n\r\n");
                        var tls = new SslStream(client.GetStream());
                        // The embedded PKCS#12 bytes are loaded with an empty password.
                        tls.AuthenticateAsServer(new X509Certificate2(Convert.FromBase64String(Certificate), ""));
                        string head = ReadHead(tls);
                        lock (RequestLines) RequestLines.Add(head.Split('\r')[0]);
                        // A client that sends Expect: 100-continue can wait for this interim reply
                        // before sending the body, which would otherwise stall the read below.
                        if (head.Contains("100-continue"))
                            Write(tls, "HTTP/1.1 100 Continue\r\n\r\n");
                        // A Content-Length header is required and matched case-sensitively;
                        // without it the group value is empty, int.Parse throws, and serving
                        // stops.
                        var body = new byte[int.Parse(Regex.Match(head, @"Content-Length: (\d+)").Groups[1].Value)];
                        // Read may return fewer bytes than asked for, so the loop continues until
                        // the buffer is full. A return of 0 means the client closed early.
                        for (int read = 0, n; read < body.Length; read += n)
                            if ((n = tls.Read(body, read, body.Length - read)) == 0)
                                throw new EndOfStreamException();
                        Body = Encoding.UTF8.GetString(body);
                        // Content-Length counts UTF-8 bytes, not characters, so a Chinese
                        // character in Answer adds 3 to it.
                        Write(tls, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + Encoding.UTF8.GetByteCount(Answer) + "\r\nConnection: close\r\n\r\n" + Answer);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reading one byte at a time stops exactly at the blank line, leaving the body unread in
        /// the stream for the caller. Casting bytes to char is only correct for ASCII headers.
        /// </summary>
        static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                head.Append((char)b);
            }
            return head.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            // Both process-wide settings are restored before the listener stops.
            WebRequest.DefaultWebProxy = _oldProxy;
            ServicePointManager.ServerCertificateValidationCallback = _oldValidation;
            _proxy.Stop();
        }
    }
}
