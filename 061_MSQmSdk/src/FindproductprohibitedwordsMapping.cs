/*
 * Maps the prohibited-words lookup model into its response. It starts with the header mapping:
 * non-blank msg and message are joined with "-", so "X" with an empty message gives "X", and the
 * sub message is passed through Commom.ErrorCn. The result is then rebuilt with four lists of
 * prohibited words: detail, keywords, product properties and title. Each list is built the same
 * way. It starts empty, then each source entry becomes a new word entry with its primary word and
 * a fresh copy of its types list.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class FindproductprohibitedwordsMapping
    {
        public static AliexpressPostproductFindproductprohibitedwordsResponse MappingTo(this FindproductprohibitedwordsModel ali)
        {
            var res = new AliexpressPostproductFindproductprohibitedwordsResponse();
            if (ali == null)
            {
                return res;
            }

            string message = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMessage = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMessage = Commom.ErrorCn(subMessage);

            res.Code = ali.code;
            res.Message = message;
            res.SubCode = ali.sub_code;
            res.SubMessage = subMessage;
            res.RequestId = ali.request_id;

            // Without a result only the header is returned, and Result stays null.
            if (ali.result == null)
            {
                return res;
            }
            // Error code and message are set here together with the detail list; each of the other
            // three lists is created just before it is filled.
            res.Result = new AliexpressPostproductFindproductprohibitedwordsResponse.AeopProhibitedWordsResultDtoDomain()
            {
                ErrorCode = ali.result.error_code,
                ErrorMessage = ali.result.error_message,
                DetailProhibitedWord = new List<AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain>()
            };
            if (ali.result.detail_prohibited_words?.Any() ?? false)
            {
                foreach (var item in ali.result.detail_prohibited_words)
                {
                    var list = new List<string>();
                    // An entry with no types still appears, with an empty Types list.
                    if (item.types?.Any() ?? false)
                    {
                        foreach (var itemtyps in item.types)
                        {
                            list.Add(itemtyps);
                        }
                    }

                    res.Result.DetailProhibitedWord.Add(new AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain()
                    {
                        PrimaryWord = item.primary_word,
                        Types = list
                    });
                }
            }

            // Created empty before filling, so a missing keywords list gives an empty list rather
            // than null.
            res.Result.KeywordsProhibitedWords = new List<AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain>();
            if (ali.result.keywords_prohibited_words?.Any() ?? false)
            {
                foreach (var item in ali.result.keywords_prohibited_words)
                {
                    var list = new List<string>();
                    if (item.types?.Any() ?? false)
                    {
                        foreach (var itemtyps in item.types)
                        {
                            list.Add(itemtyps);
                        }
                    }

                    res.Result.KeywordsProhibitedWords.Add(new AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain()
                    {
                        PrimaryWord = item.primary_word,
                        Types = list
                    });
                }
            }

            // Same pattern for words found in product properties; a null or empty source leaves
            // this list empty.
            res.Result.ProductPropertiesProhibitedWords = new List<AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain>();
            if (ali.result.product_properties_prohibited_words?.Any() ?? false)
            {
                foreach (var item in ali.result.product_properties_prohibited_words)
                {
                    var list = new List<string>();
                    if (item.types?.Any() ?? false)
                    {
                        foreach (var itemtyps in item.types)
                        {
                            list.Add(itemtyps);
                        }
                    }

                    res.Result.ProductPropertiesProhibitedWords.Add(new AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain()
                    {
                        PrimaryWord = item.primary_word,
                        Types = list
                    });
                }
            }

            // Same pattern for title words; each entry's types are copied into a new list of
            // strings.
            res.Result.TitleProhibitedWords = new List<AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain>();
            if (ali.result.title_prohibited_words?.Any() ?? false)
            {
                foreach (var item in ali.result.title_prohibited_words)
                {
                    var list = new List<string>();
                    if (item.types?.Any() ?? false)
                    {
                        foreach (var itemtyps in item.types)
                        {
                            list.Add(itemtyps);
                        }
                    }

                    res.Result.TitleProhibitedWords.Add(new AliexpressPostproductFindproductprohibitedwordsResponse.ProhibitedWordDomain()
                    {
                        PrimaryWord = item.primary_word,
                        Types = list
                    });
                }
            }

            res.Result.ErrorCode = ali.result.error_code;
            res.Result.ErrorMessage = ali.result.error_message;


            return res;
        }
    }
}
