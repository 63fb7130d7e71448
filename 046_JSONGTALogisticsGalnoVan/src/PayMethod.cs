/*
 * Payment methods are numbered 1 to 3, so zero, the default value, matches none.
 */
namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// 付款方式
    /// </summary>
    public enum PayMethod
    {
        寄方付 = 1,
        收方付 = 2,
        第三方付 = 3
    }
}
