/*
 * Describes an authorization reply: status, loosely typed code, message and error link wrap a data
 * block holding an authorization code, URL and platform type.
 */
namespace MS.Qm.Sdk
{
    public class AuthrizeInfo
    {
        public bool Status { get; set; }
        public object Code { get; set; }
        public object Message { get; set; }
        public DataInfo Data { get; set; }
        public class DataInfo
        {
            public string AuthrizeCode { get; set; }
            public string AuthrizeUrl { get; set; }
            public string PlatformType { get; set; }
        }
        public object ErrorLink { get; set; }
    }
}
