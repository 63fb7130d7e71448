/*
 * Plain data classes describing a label request: a label configuration plus a list of orders
 * identified by reference number. Property names use the exact snake_case spellings that appear in
 * the serialized JSON.
 */
using System.Collections.Generic;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// Top-level shape that pairs one configuration with the orders whose labels are requested.
    /// </summary>
    public class GetLabelInfo
    {
        public ConfigInfo configInfo { get;set;}

        public List<ObtainOrderInfo>listorder { get; set; }
    }


    public class ConfigInfo
    {
        public string lable_file_type { get; set; }

        public string lable_paper_type { get; set; }

        public string lable_content_type { get; set; }

        public ConfigAdditionalInfoItem additional_info { get; set; }
    }


    public class ConfigAdditionalInfoItem
    {
        public string lable_print_invoiceinfo { get; set; }
        public string lable_print_buyerid { get; set; }
        public string lable_print_datetime { get; set; }
        public string customsdeclaration_print_actualweight { get; set; }
    }

    /// <summary>
    /// Identifies an order only by its reference number.
    /// </summary>
    public class ObtainOrderInfo
    {
        public string reference_no { get; set; }
    }
}
