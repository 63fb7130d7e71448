/*
 * Buyer group with an id, name, description, an auto-group-by-country flag and its countries,
 * readable either as CountryCode objects or as plain code strings.
 */
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 阿里买家分组
    /// </summary>
    public class AliBuyerGroup
    {
        /// <summary>
        /// 未分组项：GroupId 为 0，不保存到数据库
        /// </summary>
        public static readonly AliBuyerGroup Ungrouped = new AliBuyerGroup { GroupId = 0, GroupName = "未分组", IsAutoGroup = false };

        public long GroupId { get; set; }

        public string GroupName { get; set; }

        public string GroupDesc { get; set; }

        /// <summary>
        /// 是否按国家自动分组
        /// </summary>
        public bool IsAutoGroup { get; set; }

        /// <summary>
        /// 分组包含的国家
        /// </summary>
        public List<CountryCode> ContainCountries { get; set; }

        /// <summary>
        /// 分组包含的国家代码
        /// </summary>
        public List<string> ContainCountryCodes
        {
            // Builds a new list of codes on each read, so changes to the returned list never reach
            // ContainCountries; a null country list reads as null.
            get { return this.ContainCountries == null ? null : this.ContainCountries.Select(c => c.Code).ToList(); }
            // Replaces ContainCountries with new CountryCode objects that have only Code set; for
            // example ["US","RU"] gives two objects, and null clears the list.
            set { this.ContainCountries = value == null ? null : value.Select(c => new CountryCode { Code = c }).ToList(); }
        }
    }
}
