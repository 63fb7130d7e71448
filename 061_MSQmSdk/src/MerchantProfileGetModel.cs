namespace MS.Qm.SDK
{
    /// <summary>
    /// Relay reply of the merchant profile query; only the shared error fields are read.
    /// </summary>
    public class MerchantProfileGetModel : MS.Qm.Sdk.ErrorMsgBase
    {
    }
}
