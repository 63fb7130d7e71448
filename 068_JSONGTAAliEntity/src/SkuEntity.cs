/*
 * Holds one SKU attribute of an order product and compares two attribute sets for equality.
 */
using System.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 订单产品的一个SKU属性
    /// </summary>
    public class SkuEntity
    {
        /// <summary>
        /// 属性顺序，从1开始
        /// </summary>
        public int order { get; set; }

        public long Pid { get; set; }

        public string PName { get; set; }

        public long PValueId { get; set; }

        public string PValue { get; set; }

        public string SelfDefineValue { get; set; }

        public string showType { get; set; }

        public string skuImg { get; set; }

        public string skuImgVersion { get; set; }

        /// <summary>
        /// 两组SKU属性是否相同：属性ID与属性值ID一一对应（空与空数组视为相同）
        /// </summary>
        public static bool Compare(SkuEntity[] x, SkuEntity[] y)
        {
            // Null is treated as an empty array, so null and empty, or two nulls, compare equal.
            x = x ?? new SkuEntity[0];
            y = y ?? new SkuEntity[0];
            if (x.Length != y.Length)
            {
                return false;
            }
            // Each entry of x must find an entry of y with equal Pid, PValueId and
            // SelfDefineValue, so order does not matter; SelfDefineValue uses string equality, so
            // null and an empty string differ.
            return x.All(a => y.Any(b => b.Pid == a.Pid && b.PValueId == a.PValueId && b.SelfDefineValue == a.SelfDefineValue));
        }
    }
}
