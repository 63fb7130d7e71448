/*
 * Represents a look-back window, a count plus a unit, and turns a choice such as one of the preset
 * order ranges into a start date. OrderItems exposes a fixed list that the static constructor
 * builds once. GetDatetime turns a window into a date measured back from today, and CompareTo
 * orders windows by unit first and count second.
 */
using System;
namespace JSON.GTA.Entity
{
    public class DateTimeSpan : IComparable
    {
        private static DateTimeSpan[] _orderItems;
        static DateTimeSpan()
        {
            _orderItems = new DateTimeSpan[] {
                new DateTimeSpan("7天内订单",7,DateTimeUnit.Day),
                new DateTimeSpan("15天内订单",15,DateTimeUnit.Day),
                new DateTimeSpan("1个月内订单",1,DateTimeUnit.Month),
                new DateTimeSpan("3个月内订单",3,DateTimeUnit.Month),
                new DateTimeSpan("6个月内订单",6,DateTimeUnit.Month),
                new DateTimeSpan("1年内订单",1,DateTimeUnit.Year),
                new DateTimeSpan("3年内订单",3,DateTimeUnit.Year),
                new DateTimeSpan("5年内订单",5,DateTimeUnit.Year),
                new DateTimeSpan("所有订单",0,DateTimeUnit.All)
            };
        }
        public int Value { get; private set; }
        public DateTimeUnit Unit { get; private set; }
        public string Title { get; private set; }
        /// <summary>
        /// Value holds the count in whatever Unit says, despite the parameter name. The
        /// two-argument overload leaves Title null.
        /// </summary>
        public DateTimeSpan(string title, int months, DateTimeUnit unit)
        {
            this.Value = months;
            this.Title = title;
            this.Unit = unit;
        }
        public DateTimeSpan(int months, DateTimeUnit unit)
        {
            this.Value = months;
            this.Unit = unit;
        }
        public static DateTimeSpan[] OrderItems
        {
            get { return _orderItems; }
        }
        public DateTime GetDatetime
        {
            get
            {
                // Starts as default(DateTime), the minimum date. That is what any unit other than
                // Day, Month or Year returns, including the All preset. Example: 15 with Day gives
                // today's midnight minus 15 days.
                DateTime dtReturn = new DateTime();
                if (this.Unit == DateTimeUnit.Day)
                {
                    dtReturn = DateTime.Now.Date.AddDays(-this.Value);
                }
                if (this.Unit == DateTimeUnit.Month)
                {
                    dtReturn = DateTime.Now.Date.AddMonths(-this.Value);
                }
                if (this.Unit == DateTimeUnit.Year)
                {
                    dtReturn = DateTime.Now.Date.AddYears(-this.Value);
                }
                return dtReturn;
            }
        }
        /// <summary>
        /// Units compare by their underlying enum values. A null or non-DateTimeSpan argument
        /// returns -1, which sorts this instance first.
        /// </summary>
        public int CompareTo(object obj)
        {
            DateTimeSpan target = obj as DateTimeSpan;
            if (target != null)
            {
                int compareResult= this.Unit.CompareTo(target.Unit);
                if (compareResult == 0)
                {
                    return this.Value.CompareTo(target.Value);
                }
                return compareResult;
            }
            return -1;
        }
    }
}
