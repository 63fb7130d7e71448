/*
 * Carries one reference_no value of any type T, set by the constructor and writable afterwards.
 */
namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// 按客户参考号查询订单（getOrder）的参数
    /// </summary>
    public class QueryParams<T>
    {
        public QueryParams(T reference_no)
        {
            this.reference_no = reference_no;
        }

        public T reference_no { get; set; }
    }
}
