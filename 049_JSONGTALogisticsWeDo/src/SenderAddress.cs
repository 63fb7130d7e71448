/*
 * Address record used for senders, pickup contacts and recipients, validated through
 * IDataErrorInfo. The indexer returns a message for a blank required field and an empty string
 * otherwise, and Error asks the indexer for seven fields and joins the non-blank messages. Only
 * sender and pickup fields are required, so recipient-only fields such as Province, Address1 and
 * Address2 never produce a message.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// 地址：寄件人、揽件人（保存为 XML）和订单的收件人
    /// </summary>
    [Serializable]
    public class SenderAddress : IDataErrorInfo
    {
        public string Name { get; set; }

        public string Company { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string CountryCode { get; set; }

        public string CountryNameEn { get; set; }

        /// <summary>
        /// 收件人州/省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 寄件人、揽件人所在的省
        /// </summary>
        public string Province2 { get; set; }

        public string City { get; set; }

        public string PostCode { get; set; }

        /// <summary>
        /// 寄件人、揽件人详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 收件人地址1
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>
        /// 收件人地址2
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// 寄件人、揽件人必填项的错误，每条一行
        /// </summary>
        public string Error
        {
            get
            {
                // The order of this array sets the order of the lines. Example: blank Phone and
                // City give two lines, phone first; a fully filled address gives an empty string.
                var errors = new[] { this["Name"], this["Phone"], this["CountryCode"], this["CountryNameEn"], this["City"], this["PostCode"], this["Address"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Column names are matched case-sensitively; any other name, including Mobile,
                // Email and Province2, falls to default and counts as valid.
                switch (columnName)
                {
                    case "Name":
                        // IsNullOrWhiteSpace treats null, empty and spaces-only values alike as
                        // missing.
                        return string.IsNullOrWhiteSpace(Name) ? "姓名不能为空" : string.Empty;
                    case "Phone":
                        return string.IsNullOrWhiteSpace(Phone) ? "电话不能为空" : string.Empty;
                    case "CountryCode":
                        return string.IsNullOrWhiteSpace(CountryCode) ? "国家二字简码不能为空" : string.Empty;
                    case "CountryNameEn":
                        return string.IsNullOrWhiteSpace(CountryNameEn) ? "国家英文名称不能为空" : string.Empty;
                    case "City":
                        return string.IsNullOrWhiteSpace(City) ? "城市不能为空" : string.Empty;
                    case "PostCode":
                        return string.IsNullOrWhiteSpace(PostCode) ? "邮编不能为空" : string.Empty;
                    case "Address":
                        return string.IsNullOrWhiteSpace(Address) ? "详细地址不能为空" : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
