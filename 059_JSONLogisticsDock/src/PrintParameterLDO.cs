/*
 * Carries the label selection and invoice flag handed to LogisticsApi's print calls.
 */
namespace JSON.LogisticsDock
{
    public class PrintParameterLDO
    {
        /// <summary>
        /// 需要打印的标签，以“,”进行分隔
        /// </summary>
        public string Label { get; set; }
        public bool IsInvoice { get; set; }
    }
}
