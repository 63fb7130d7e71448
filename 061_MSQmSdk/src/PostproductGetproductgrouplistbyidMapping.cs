/*
 * Turns the product-group reply model into an AliexpressProductProductgroupsGetResponse,
 * rebuilding a two-level group tree. After the shared message merge and code copy, each top-level
 * entry of result.target_list becomes a tree-group domain that holds its own list of child groups.
 * A missing result returns early with no Result set. A present result always gets a TargetList,
 * which is empty when there are no groups.
 */
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PostproductGetproductgrouplistbyidMapping
    {
        public static AliexpressProductProductgroupsGetResponse MappingTo(this ProductProductgroupsGetbyidModel ali)
        {
            AliexpressProductProductgroupsGetResponse res = new AliexpressProductProductgroupsGetResponse();
            if (ali == null)
            {
                return res;
            }
            else
            {
                // Blank parts are dropped before joining with a dash, so a lone msg of "x" yields
                // "x" with no stray dash.
                string msg = string.Join("-", (new string[] { ali.msg, ali.message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                string submsg = string.Join("-", (new string[] { ali.sub_msg, ali.sub_message }).Where(t => !string.IsNullOrWhiteSpace(t)));
                submsg = Commom.ErrorCn(submsg);
                res.Code = ali.code;
                res.Message = msg;
                res.SubCode = ali.sub_code;
                res.SubMessage = submsg;
                res.RequestId = ali.request_id;
                if (ali.result == null)
                {
                    return res;
                }
                else
                {
                    var Items = ali.result.target_list;
                    List<AliexpressProductProductgroupsGetResponse.AeopAeProductTreeGroupDomain> data = new List<AliexpressProductProductgroupsGetResponse.AeopAeProductTreeGroupDomain>();

                    // A null or empty target list leaves data empty, and the result built below
                    // still wraps that empty list.
                    if (Items != null && Items.Length > 0)
                    {
                        foreach (var item in Items)
                        {                            
                            // A fresh child list for each group means a group without children
                            // maps to an empty ChildGroupList rather than a missing one. For
                            // example, a group with two children yields two entries here.
                            List<AliexpressProductProductgroupsGetResponse.AeopAeProductChildGroupDomain> temp = new List<AliexpressProductProductgroupsGetResponse.AeopAeProductChildGroupDomain>();
                            if (item.child_group_list != null && item.child_group_list.Length > 0)
                            {
                                foreach (var e in item.child_group_list)
                                {
                                    temp.Add(new AliexpressProductProductgroupsGetResponse.AeopAeProductChildGroupDomain()
                                    {
                                        GroupId = e.group_id,
                                        GroupName = e.group_name
                                    });
                                }
                            }
                            // Each top-level group is added after its children are collected, so
                            // data keeps the reply's group order.
                            data.Add(new AliexpressProductProductgroupsGetResponse.AeopAeProductTreeGroupDomain()
                            {
                                GroupName = item.group_name,
                                GroupId = item.group_id,
                                ChildGroupList = temp
                            });
                        }


                    }
                    var result = new AliexpressProductProductgroupsGetResponse.AeopResultDtoDomain()
                    {
                        TargetList = data
                    };
                    res.Result = result;
                }

                return res;

            }
        }
    }
}
