/*
 * Account mark definitions are copied onto orders and products, each copy carrying its own mark
 * time. ContractHelper turns a mark list into the stored text and back: marksJion writes each
 * mark's time and id, and GetMarks rebuilds copies by looking each id up in the account's
 * definitions. A round trip keeps the time only to the minute and drops any mark whose id is no
 * longer defined. MarkCollection is an observable list for binding.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using JSON.GTA.Entity;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 账户定义的标记（订单、产品上的标记），打标时记下打标时间
    /// </summary>
    [Serializable]
    public class MemberMark
    {
        /// <summary>
        /// 服务器ID
        /// </summary>
        public int SeqId { get; set; }

        /// <summary>
        /// 本地ID
        /// </summary>
        public int LocalSeqId { get; set; }

        /// <summary>
        /// 标记类型
        /// </summary>
        public MarkType MType { get; set; }

        /// <summary>
        /// 打标时间
        /// </summary>
        public DateTime? MarkDateTime { get; set; }

        /// <summary>
        /// 复制标记；keepMarkDateTime 为 false 时不复制打标时间
        /// </summary>
        public MemberMark Clone(bool keepMarkDateTime)
        {
            // MemberwiseClone makes a shallow copy, so assigning the copy's properties leaves the
            // definition untouched.
            var mark = (MemberMark)this.MemberwiseClone();
            if (!keepMarkDateTime)
                mark.MarkDateTime = null;
            return mark;
        }
    }

    /// <summary>
    /// 标记集合
    /// </summary>
    [Serializable]
    public class MarkCollection : ObservableCollection<MemberMark>
    {
        public MarkCollection()
        {
        }

        /// <summary>
        /// A null source gives an empty collection instead of the base constructor's
        /// ArgumentNullException.
        /// </summary>
        public MarkCollection(IEnumerable<MemberMark> marks)
            : base(marks ?? Enumerable.Empty<MemberMark>())
        {
        }
    }

    /// <summary>
    /// 标记的保存格式：每个标记一项，打标时间（yyMMddHHmm，没有时省略）接标记ID（SeqId），各项以逗号分隔。
    /// 例如 2001021530 时打的标记 17 为 "200102153017"。
    /// </summary>
    public static class ContractHelper
    {
        private const string DateTimeFormat = "yyMMddHHmm";

        /// <summary>
        /// 标记连接为保存的字符串；没有标记时为空字符串
        /// </summary>
        public static string marksJion(this MemberMark[] marks)
        {
            if (marks == null || marks.Length == 0)
                return string.Empty;
            // Seconds are dropped, and invariant culture keeps the digits fixed; an untimed mark
            // writes just its id, as "17".
            return string.Join(",", marks.Select(m => (m.MarkDateTime.HasValue ? m.MarkDateTime.Value.ToString(DateTimeFormat, CultureInfo.InvariantCulture) : string.Empty) + m.SeqId));
        }

        /// <summary>
        /// 从保存的字符串取出标记：按 SeqId 在 allMarks 中找到定义并复制，设上打标时间；找不到定义或格式不对的项略过
        /// </summary>
        public static IEnumerable<MemberMark> GetMarks(string marksString, MemberMark[] allMarks)
        {
            var result = new List<MemberMark>();
            if (string.IsNullOrWhiteSpace(marksString) || allMarks == null)
                return result;

            foreach (var token in marksString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var item = token.Trim();
                DateTime? markDateTime = null;
                string idText = item;
                // Only a token longer than the ten-character time is read as time plus id;
                // "200102153017" splits into 2001021530 and 17.
                if (item.Length > DateTimeFormat.Length)
                {
                    DateTime dt;
                    // A bad time prefix drops the whole token rather than reading it as an id.
                    if (!DateTime.TryParseExact(item.Substring(0, DateTimeFormat.Length), DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                        continue;
                    markDateTime = dt;
                    idText = item.Substring(DateTimeFormat.Length);
                }
                int id;
                if (!int.TryParse(idText, out id))
                    continue;
                // The first definition with that SeqId wins; a repeated token yields a repeated
                // mark.
                var mark = allMarks.FirstOrDefault(m => m.SeqId == id);
                if (mark == null)
                    continue;
                var newMark = mark.Clone(false);
                newMark.MarkDateTime = markDateTime;
                result.Add(newMark);
            }
            return result;
        }
    }
}
