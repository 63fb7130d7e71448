/*
 * Contract for stored disputes: save one, read all using member marks the caller supplies, delete
 * by id or by shop id, and set marks from an id-to-marks map.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 纠纷数据访问
    /// </summary>
    public interface IIssueDAL
    {
        Boolean SaveIssueInfo(AliIssueInfo issue);

        AliIssueInfo[] GetAllIssueInfo(MemberMark[] marks);

        Boolean DeleteIssueInfo(Int64 issueID);

        bool DeleteAllIssureOrder(long shopId);

        Boolean SetMark(Dictionary<long, IList<MemberMark>> dict);
    }
}
