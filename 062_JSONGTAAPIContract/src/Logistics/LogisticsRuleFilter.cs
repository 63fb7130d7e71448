/*
 * Parses the filter JSON once, at construction. Filter then reads each named property from the
 * order by reflection and compares the property's ToString text against the allowed strings.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 物流规则的订单筛选：条件为 JSON 对象 {"属性名": ["允许的值", ...], ...}，
    /// 订单（平台的包裹对象）每个条件属性的值都在允许的值中时符合；没有条件时所有订单都符合。
    /// </summary>
    public class LogisticsRuleFilter
    {
        private readonly Dictionary<string, string[]> _conditions;

        public LogisticsRuleFilter(string orderFilterRule)
        {
            // A null, empty or whitespace rule gives no conditions, so Filter returns true for
            // every order.
            _conditions = string.IsNullOrWhiteSpace(orderFilterRule)
                ? new Dictionary<string, string[]>()
                : JsonConvert.DeserializeObject<Dictionary<string, string[]>>(orderFilterRule);
        }

        /// <summary>
        /// 订单是否符合条件
        /// </summary>
        public bool Filter(object source)
        {
            foreach (var condition in _conditions)
            {
                var property = source.GetType().GetProperty(condition.Key);
                // A missing property or a null value fails the order. With
                // {"Country":["US","GB"]}, Country "US" passes and "FR" fails, and the comparison
                // is case-sensitive.
                object value = property == null ? null : property.GetValue(source, null);
                if (value == null || !condition.Value.Contains(value.ToString()))
                    return false;
            }
            return true;
        }
    }
}
