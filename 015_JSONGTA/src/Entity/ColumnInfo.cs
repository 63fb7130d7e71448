/*
 * Names one column of imported data by position and title. The name is trimmed, and a blank name
 * is stored as an empty string. ToString shows a one-based label, or a fixed prompt when the index
 * is negative.
 */
using System;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示数据类列的信息
    /// </summary>
    [global::System.Serializable()]
    public class ColumnInfo
    {
        /// <summary>
        /// 初始化类的新实例
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="index">列下标</param>
        public ColumnInfo(string columnName, int index)
        {
            this.Index = index;
            // A null or whitespace name becomes string.Empty, so ColumnName is never null. " Price
            // " is stored as "Price".
            if (string.IsNullOrWhiteSpace(columnName)) { this.ColumnName = string.Empty; } else { this.ColumnName = columnName.Trim(); }
        }
        /// <summary>
        /// 获取当前列的下标
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// 获取列名
        /// </summary>
        public string ColumnName { get; private set; }

        public override string ToString()
        {
            // A negative index marks the "nothing chosen" entry. Index 2 with name "Price" shows
            // as "3.Price".
            if (this.Index >= 0)
            {
                return string.Format("{0}.{1}", this.Index + 1, this.ColumnName);
            }
            else
            {
                return "请选择";
            }
        }
    }
}
