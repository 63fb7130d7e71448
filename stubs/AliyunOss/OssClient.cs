// Stands in for the Aliyun OSS SDK (package Aliyun.OSS), which no package registry serves.
// Only what the callers use: OssClient(Uri, accessKeyId, accessKeySecret).PutObject(bucket, key, stream),
// which uploads the object over HTTP to the endpoint given, signed the OSS way
// (Authorization: OSS <AccessKeyId>:<base64 HMAC-SHA1 of the canonical string>).
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Aliyun.OSS.Common;

namespace Aliyun.OSS
{
    public class OssClient
    {
        private readonly Uri _endpoint;
        private readonly string _accessKeyId;
        private readonly string _accessKeySecret;

        public OssClient(Uri endpoint, string accessKeyId, string accessKeySecret)
        {
            _endpoint = endpoint;
            _accessKeyId = accessKeyId;
            _accessKeySecret = accessKeySecret;
        }

        /// <summary>
        /// PUT http(s)://bucket.endpoint/key with the stream's content.
        /// </summary>
        public PutObjectResult PutObject(string bucketName, string key, Stream content)
        {
            var uri = new UriBuilder(_endpoint.Scheme, bucketName + "." + _endpoint.Host, _endpoint.Port, "/" + key).Uri;
            var contentType = "application/octet-stream";
            var now = DateTime.UtcNow;
            var date = now.ToString("r");
            var canonical = "PUT\n\n" + contentType + "\n" + date + "\n/" + bucketName + "/" + key;
            string signature;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(_accessKeySecret)))
            {
                signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(canonical)));
            }

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "PUT";
            request.ContentType = contentType;
            request.Date = now;
            request.Headers[HttpRequestHeader.Authorization] = "OSS " + _accessKeyId + ":" + signature;
            using (var body = request.GetRequestStream())
            {
                content.CopyTo(body);
            }

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return new PutObjectResult { HttpStatusCode = response.StatusCode };
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse error)
            {
                using (error)
                using (var reader = new StreamReader(error.GetResponseStream()))
                {
                    throw new OssException(error.StatusCode + ": " + reader.ReadToEnd());
                }
            }
        }
    }

    public class PutObjectResult
    {
        public HttpStatusCode HttpStatusCode { get; internal set; }
    }
}

namespace Aliyun.OSS.Common
{
    /// <summary>
    /// The OSS server refused the request; Message holds its error reply.
    /// </summary>
    public class OssException : Exception
    {
        public OssException(string message) : base(message)
        {
        }
    }
}
