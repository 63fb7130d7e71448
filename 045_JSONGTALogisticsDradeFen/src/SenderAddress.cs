/*
 * Holds a sender's name, company, address, city, province, post code and telephone, and reports
 * any blank required fields as one message.
 */
using System;
using System.Linq;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 寄件人地址，以二进制保存在 Helper.pathAddress；勾选“上传”时随订单提交。
    /// </summary>
    [Serializable]
    public class SenderAddress
    {
        public string Name { get; set; }

        public string Company { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string PostCode { get; set; }

        public string Telephone { get; set; }

        /// <summary>
        /// 姓名、地址和电话必填
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new[]
                {
                    string.IsNullOrWhiteSpace(Name) ? "寄件人姓名不能为空" : null,
                    string.IsNullOrWhiteSpace(Address) ? "寄件人地址不能为空" : null,
                    string.IsNullOrWhiteSpace(Telephone) ? "寄件人电话不能为空" : null
                };
                // A check that passes yields null and is filtered out, so all three blank gives
                // three lines, and none blank gives an empty string.
                return string.Join(Environment.NewLine, errors.Where(e => e != null));
            }
        }
    }
}
