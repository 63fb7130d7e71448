/*
 * Shared shapes: a generic page of results, a success flag with error details that other result
 * types extend, and a start–end pair of times.
 */
using System;
using System.Collections.Generic;

namespace MS.Sdk
{
    /// <summary>
    /// 分页结果
    /// </summary>
    public class PageListModel<T>
    {
        public int TotalCount { get; set; }

        public List<T> Rows { get; set; }
    }

    /// <summary>
    /// 操作结果：Data 为 false 时 ErrorCode/ErrorMsg/Remark 说明原因
    /// </summary>
    public class ResultModel
    {
        /// <summary>
        /// A bool defaults to false, so a result that is never filled in reads as a failure.
        /// </summary>
        public bool Data { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMsg { get; set; }

        public string Remark { get; set; }
    }

    /// <summary>
    /// 起止时间
    /// </summary>
    public class DateTimeRange
    {
        /// <summary>
        /// Leaves Start and End at default(DateTime), that is DateTime.MinValue, until they are
        /// set.
        /// </summary>
        public DateTimeRange()
        {
        }

        /// <summary>
        /// Stores both values as given; nothing here checks that start comes before end.
        /// </summary>
        public DateTimeRange(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
