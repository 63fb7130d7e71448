namespace MS.Qm.SDK.Common
{
    /// <summary>
    /// The signed-in user a Qimen tool works for; handed on to HttpHelper with each post.
    /// </summary>
    public class UserInfo
    {
    }
}
