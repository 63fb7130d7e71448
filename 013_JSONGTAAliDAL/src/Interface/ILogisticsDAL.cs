/*
 * Contract for stored logistics ways with a settable connection string: list all, find one by
 * display and service name, delete by ID, or run a bulk delete.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 物流方式数据访问
    /// </summary>
    public interface ILogisticsDAL
    {
        string ConnectionString { get; set; }

        IEnumerable<MemberAliLogisticsWay> GetAllLogistics();

        void DelServerLogisticses();

        bool DeleteLogistics(Int32 ID);

        MemberAliLogisticsWay GetLogistics(string display_name, string service_name);
    }
}
