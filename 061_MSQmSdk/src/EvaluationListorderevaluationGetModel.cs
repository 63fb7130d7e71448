namespace MS.Qm.SDK
{
    /// <summary>
    /// Relay reply of the order evaluation list; only the shared error fields are read.
    /// </summary>
    public class EvaluationListorderevaluationGetModel : MS.Qm.Sdk.ErrorMsgBase
    {
    }
}
