/*
 * Looks up, reads and updates rows of the DHPackage table in a shop's sales-data database,
 * matching on PackageId. Each method gets its own connection from Helper.CreateOrderCollection,
 * which also creates the database on first use. It binds the package id as an Int64 parameter and
 * disposes the command and connection before returning. The methods keep no shared state, so they
 * can be called in any order.
 */
using JSON.GTA.DHGate.Entity;
using JSON.GTA.Entity;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace JSON.GTA.DHGate.DAL
{
    public class SelectParcelDAL
    {

        /// <summary>
        /// 检查DHPackage单号是否存在
        /// </summary>
        /// <param name="PackageCode"></param>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public static bool SelectPackageCode(long PackageCode, OnlineShop currentShop)
        {
            using (SQLiteConnection conn = Helper.CreateOrderCollection(currentShop))
            {
                // string.Format with no arguments returns the text unchanged. The id reaches the
                // query only through the parameter.
                string sql = string.Format("select * from [DHPackage] where [PackageId]= @PackageId");
                SQLiteParameter[] pa = new SQLiteParameter[]{
                        new SQLiteParameter("@PackageId", DbType.Int64) { Value = PackageCode }
                    };
                conn.Open();
                using (SQLiteCommand command = new SQLiteCommand(conn))
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    command.AddParameters(pa);
                    // ExecuteScalar gives null when no row matches. A matched row whose first
                    // column is NULL yields DBNull.Value, which still counts as found.
                    object result = command.ExecuteScalar();
                    if (result != null)
                        return true;
                    return false;
                }
            }

        }

        /// <summary>
        /// 选择单号
        /// </summary>
        /// <param name="PackageCodes"></param>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public static DHPackage SelectPackage(long PackageCodes, OnlineShop currentShop)
        {

            using (SQLiteConnection conn = Helper.CreateOrderCollection(currentShop))
            {
                string sql = string.Format("select * from [DHPackage] where [PackageId]= @PackageId");
                SQLiteParameter[] pa = new SQLiteParameter[]{
                        new SQLiteParameter("@PackageId", DbType.Int64) { Value = PackageCodes }
                    };
                conn.Open();
                using (SQLiteCommand command = new SQLiteCommand(conn))
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    command.AddParameters(pa);
                    // The package is created before reading, so an unknown id returns an empty
                    // DHPackage rather than null. PackageId, ShippingType and TrackingNumber are
                    // never read back into it.
                    DHPackage package = new DHPackage();
                    using (SQLiteDataReader r = command.ExecuteReader())
                    {
                        // If several rows share the id, each one overwrites the fields, so the
                        // last row read wins.
                        while (r.Read())
                        {
                            // A NULL column turns into an empty string through ToString, so
                            // GrossWeight keeps its default value. Other text that is not a number
                            // makes double.Parse throw, and the parse follows the current
                            // culture's decimal separator.
                            if (!string.IsNullOrWhiteSpace(r["GrossWeight"].ToString()))
                            {
                                package.GrossWeight = double.Parse(r["GrossWeight"].ToString());
                            }
                            package.ShippingRemark = r["ShippingRemark"].ToString();
                            package.PostAccountId= r["PostAccountId"].ToString();
                            package.PostAccountName = r["PostAccountName"].ToString();
                            package.PostAccountAddress = r["PostAccountAddress"].ToString();
                            package.ReturnPostOffice = r["ReturnPostOffice"].ToString();
                        }
                    }
                    return package;
                }
            }
        }
        /// <summary>
        /// 更新包裹信息
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="PackageId"></param>
        /// <param name="ShippingType"></param>
        /// <param name="TrackingNumber"></param>
        /// <param name="ShippingRemark"></param>
        /// <param name="GrossWeight"></param>
        /// <param name="PostAccountId"></param>
        /// <param name="PostAccountName"></param>
        /// <param name="PostAccountAddress"></param>
        /// <param name="ReturnPostOffice"></param>
        /// <returns></returns>
        public static bool UpdateDHPackage(OnlineShop currentShop, long PackageId, string ShippingType, string TrackingNumber, string ShippingRemark, double? GrossWeight, string PostAccountId, string PostAccountName, string PostAccountAddress, string ReturnPostOffice)
        {
            using (SQLiteConnection conn = Helper.CreateOrderCollection(currentShop))
            {
                conn.Open();
                // All eight columns are overwritten from the arguments, so passing null for one of
                // them replaces its stored value too.
                string sql = string.Format("Update [DHPackage] set [ShippingType]=@ShippingType,[TrackingNumber]=@TrackingNumber,[ShippingRemark]=@ShippingRemark,[GrossWeight]=@GrossWeight,[PostAccountId]=@PostAccountId,[PostAccountName]=@PostAccountName,[PostAccountAddress]=@PostAccountAddress,[ReturnPostOffice]=@ReturnPostOffice where  [PackageId]=@PackageId ");
                SQLiteParameter[] pa = new SQLiteParameter[]
                {
                    new SQLiteParameter("@PackageId", DbType.Int64) { Value = PackageId },
                    new SQLiteParameter("@ShippingType",DbType.String,64) { Value = ShippingType },
                    new SQLiteParameter("@TrackingNumber",DbType.String,32) { Value = TrackingNumber },
                    new SQLiteParameter("@ShippingRemark",DbType.String,500) { Value = ShippingRemark },
                    new SQLiteParameter("@GrossWeight",DbType.Double) { Value = GrossWeight },
                    new SQLiteParameter("@PostAccountId",DbType.String,50) { Value = PostAccountId },
                    new SQLiteParameter("@PostAccountName",DbType.String,200) { Value = PostAccountName },
                    new SQLiteParameter("@PostAccountAddress",DbType.String,200) { Value = PostAccountAddress },
                    new SQLiteParameter("@ReturnPostOffice",DbType.String,200) { Value = ReturnPostOffice },
                };
                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    cmd.AddParameters(pa);
                    // ExecuteNonQuery returns the number of rows changed. An unknown PackageId
                    // changes nothing and inserts nothing, so the method returns false; true means
                    // at least one row matched.
                    int result = cmd.ExecuteNonQuery();
                    if (result > 0)
                        return true;
                    return false;
                }
            }
        }
    }
}
