/*
 * Converts a category forecast model into its response type. It joins the message parts with a
 * hyphen, copies the header fields and, when the model has a result, wraps its category
 * suitability list in a new result object.
 */
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CategoryForecastMapping
    {

        public static AliexpressPostproductRedefiningCategoryForecastResponse MappingTo(this AliexpressPostproductRedefiningCategoryForecastModel ali)
        {
            AliexpressPostproductRedefiningCategoryForecastResponse aliexpress = new AliexpressPostproductRedefiningCategoryForecastResponse();if (ali == null) { return aliexpress; }

            // Blank or null parts are dropped before joining: msg "A" with message "B" gives
            // "A-B", msg "A" with a blank message gives "A", and two blanks give an empty string.
            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            if (ali.result != null)
            {
                var Result = new AliexpressPostproductRedefiningCategoryForecastResponse.CategoryForecastResponseDomain();
                Result.CategorySuitabilityList = ali.result.category_suitability_list;
                aliexpress.Result = Result;
            }

            return aliexpress;
        }
    }
}
