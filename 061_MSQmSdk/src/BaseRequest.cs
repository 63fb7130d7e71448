/*
 * Base request carrying a required shop identity and a GoPlatform flag.
 */
namespace MS.Qm.Sdk
{
    using System.ComponentModel.DataAnnotations;
    /// <summary>
    /// 通用Request
    /// </summary>
    public class BaseRequest
    {
        public BaseRequest()
        {
            // GoPlatform is true unless a caller sets it false.
            this.GoPlatform = true;
        }
        [Required]
        public string ShopIdentity { get; set; }
        public bool GoPlatform { get; set; }
    }
}
