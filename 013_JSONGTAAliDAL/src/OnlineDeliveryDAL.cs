/*
 * Stores and reads shipping details for online deliveries in the AliOnlineDelivery2 table of a
 * shop's SQLite order database, looking rows up by PackerId. Save writes a full row with REPLACE,
 * and Read turns the first matching row back into an AliOnlineDelivery. Update spreads one
 * package's total declared value evenly over the units of its declared items.
 * SetPackageDeclareValue sums those per-unit amounts back into a total for each package of a list
 * of orders. The declared items live in the DeclareDetails column as the text made by
 * DeclareProduct.Serialize, so every method that touches them goes through Serialize or
 * Deserialize and expects that same form. The shop argument only picks the database through its
 * OrderConnectionString, and no method here locks on it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Logistics;
using System.Collections.Generic;


namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// Holds no per-instance state; callers reach it through the Current singleton, and each call
    /// opens its own connection.
    /// </summary>
    public class OnlineDeliveryDAL : IOnlineDeliveryDAL
    {
        #region Field
        private static readonly OnlineDeliveryDAL _current = new OnlineDeliveryDAL();
        #endregion

        #region Public Property
        /// <summary>
        /// 获取当前发货管理数据访问对象的单一实例。
        /// </summary>
        public static OnlineDeliveryDAL Current { get { return _current; } }
        #endregion

        #region Public Method

        /// <summary>
        /// 保存发货信息。
        /// </summary>
        /// <param name="value">要保存的发货信息实例。</param>
        /// <returns>如果保存成功则为 真(True)，否则为假。</returns>
        /// <exception cref="System.ArgumentNullException">
        ///		<para>value 为 空(null) 。</para>
        /// </exception>
        public Boolean Save(OnlineShop currentShop, AliOnlineDelivery value)
        {
            // A null delivery is rejected before any parameter is built, since every parameter
            // reads a member of value.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Parameters are matched to the SQL by name, so their order here need not follow the
            // column list. DeclareProducts is stored as its serialized text, and IsRefund is the
            // enum cast to a Byte, which Read turns back into the enum with GetValue.
            var parameters = new[]
			{
				new SQLiteParameter("@PackerId", DbType.Int64){ Value= value.PackerId}, 
                new SQLiteParameter("@Seller", DbType.String)
                    {Value= value.Seller, Size = 50} , 
                new SQLiteParameter("@SellerPhone", DbType.String)
                    {Value= value.SellerPhone, Size = 100} ,
                   new SQLiteParameter("@WarehouseOrderId", DbType.Int64){ Value= value.WarehouseOrderId},  
                new SQLiteParameter("@IntlTrackingNumber", DbType.String)
                    {Value= value.IntlTrackingNumber,Size = 50} ,
				new SQLiteParameter("@IntlShippingWayId", DbType.String)
                    {Value= value.IntlShippingWayId, Size = 100},
                new SQLiteParameter("@IntlShippingWayName", DbType.String)
                    {Value= value.IntlShippingWayName, Size = 100},
				new SQLiteParameter("@IntlWarehouse", DbType.String)
                    {Value=value.IntlWarehouse, Size = 200},
				new SQLiteParameter("@InlandTrackingNumber", DbType.String)
                    {Value=value.InlandTrackingNumber, Size = 50},
				new SQLiteParameter("@InlandShippingWay", DbType.String)
                    {Value=value.InlandShippingWay, Size = 100},
				new SQLiteParameter("@HasBattery", DbType.Boolean){ Value=value.HasBattery},
                new SQLiteParameter("@HasAneroidMarkup", DbType.Boolean){ Value=value.HasAneroidMarkup},
				new SQLiteParameter("@DeclareDetails", DbType.String)
                    {Value=SqliteHelper.ToSqlParamterValue(DeclareProduct.Serialize(value.DeclareProducts))},
				new SQLiteParameter("@CreateTime", DbType.DateTime){Value = DateTime.Now}, 
                new SQLiteParameter("@ChannelCode", DbType.String)
                    {Value=SqliteHelper.ToSqlParamterValue(value.ChannelCode), Size = 63},
				new SQLiteParameter("@LPNumber", DbType.String)
                    {Value=SqliteHelper.ToSqlParamterValue(value.LPNumber), Size = 63},
                new SQLiteParameter("@LogisticsFee", DbType.Double) { Value = value.LogisticsFee},
                new SQLiteParameter("@TradeOrderId", DbType.Int64)
                { Value = value.TradeOrderId},
				new SQLiteParameter("@PrintPresorting", DbType.Boolean)
                    { Value = value.PrintPresorting},
				new SQLiteParameter("@PresortingCode", DbType.String)
                    {Value=SqliteHelper.ToSqlParamterValue(value.PresortingCode), Size = 100},
                new SQLiteParameter("@ZoningCode", DbType.String)
                        {Value=SqliteHelper.ToSqlParamterValue(value.ZoningCode), Size = 20},
                new SQLiteParameter("@SendAddressId", DbType.Int64){ Value= value.SendAddressId},
                new SQLiteParameter("@PickAddressId", DbType.Int64){ Value= value.PickAddressId},
                new SQLiteParameter("@RefundAddressId", DbType.Int64){ Value= value.RefundAddressId},
                new SQLiteParameter("@IsPickup", DbType.Boolean){ Value = value.IsPickUp},
                new SQLiteParameter("@IsRefund", DbType.Byte){ Value = (Byte)value.IsRefund}
                
			};

            var sb = new StringBuilder();
            // REPLACE INTO adds a row, or, when a uniqueness constraint is hit, deletes the
            // clashing row and inserts this one. CreateTime is set to the local current time on
            // every call, so a replaced row gets a fresh timestamp.
            sb.AppendLine(@"REPLACE INTO [AliOnlineDelivery2] (");
            sb.AppendLine("    [PackerId], [Seller], [SellerPhone], [WarehouseOrderId], [IntlTrackingNumber], [IntlShippingWayId], [IntlShippingWayName], [IntlWarehouse], [InlandTrackingNumber], [InlandShippingWay], [HasBattery],[HasAneroidMarkup], [ChannelCode], [LPNumber], [DeclareDetails], [CreateTime], [LogisticsFee], [TradeOrderId], [PrintPresorting], [PresortingCode], [ZoningCode], [SendAddressId], [PickAddressId], [RefundAddressId], [IsPickup], [IsRefund]");
            sb.AppendLine(") Values ");
            sb.AppendLine("   (@PackerId , @Seller , @SellerPhone , @WarehouseOrderId , @IntlTrackingNumber , @IntlShippingWayId , @IntlShippingWayName , @IntlWarehouse , @InlandTrackingNumber , @InlandShippingWay , @HasBattery ,@HasAneroidMarkup, @ChannelCode , @LPNumber , @DeclareDetails , @CreateTime,  @LogisticsFee, @TradeOrderId , @PrintPresorting , @PresortingCode , @ZoningCode, @SendAddressId, @PickAddressId, @RefundAddressId, @IsPickup, @IsRefund);");

            // True when SQLite reports at least one row changed.
            return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sb.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 读取发货信息。
        /// </summary>
        /// <param name="currentShop">要访问的店铺。</param>
        /// <param name="packageId">ID</param>
        /// <returns>返回该配送信息。</returns>
        public AliOnlineDelivery Read(OnlineShop currentShop, long packageId)
        {

            // Selects the same columns that Save writes, except CreateTime, which Read does not
            // load.
            var txt = "select [PackerId], [Seller], [SellerPhone], [WarehouseOrderId], [IntlTrackingNumber], [IntlShippingWayId], [IntlShippingWayName], [IntlWarehouse], [InlandTrackingNumber], [InlandShippingWay], [HasBattery],[HasAneroidMarkup], [ChannelCode], [LPNumber], [DeclareDetails], [LogisticsFee], [TradeOrderId], [PrintPresorting], [PresortingCode], [ZoningCode], [SendAddressId], [PickAddressId], [RefundAddressId], [IsPickup], [IsRefund] from AliOnlineDelivery2 where PackerId = @PackerId;";

            using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(txt, conn))
                {
                    cmd.Parameters.AddWithValue("@PackerId", packageId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is used. The second arguments passed to the
                        // reader helpers (0L for ids, false for flags, Sendback for IsRefund) are
                        // the defaults handed to them.
                        if (reader.Read())
                            return new AliOnlineDelivery(packerId: reader.GetInt64("PackerId", 0L),
                                warehouseOrderId: reader.GetInt64("WarehouseOrderId", 0L),
                                intlTrackingNumber: reader.GetString("IntlTrackingNumber"),
                                intlShippingWayId: reader.GetString("IntlShippingWayId"),
                                intlShippingWayName: reader.GetString("IntlShippingWayName"),
                                intlWarehouse: reader.GetString("IntlWarehouse"),
                                inlandTrackingNumber: reader.GetString("InlandTrackingNumber"),
                                inlandShippingWay: reader.GetString("InlandShippingWay"),
                                seller: reader.GetString("Seller"),
                                sellerPhone: reader.GetString("SellerPhone"),
                                hasBattery: reader.GetBoolean("HasBattery", false),
                                hasAneroidMarkup: reader.GetBoolean("HasAneroidMarkup", false),
                                channelCode: reader.GetString("ChannelCode"),
                                lPNumber: reader.GetString("LPNumber"),
                                declareProducts: DeclareProduct.Deserialize(reader.GetString("DeclareDetails")),
                                logisticsFee: reader.GetDouble("LogisticsFee"),
                                tradeOrderId: reader.GetInt64("TradeOrderId"),
                                printPresorting: reader.GetBoolean("PrintPresorting", false),
                                presortingCode: reader.GetString("PresortingCode"),
                                zoningCode: reader.GetString("ZoningCode"),
                                sendAddressId: reader.GetInt64("SendAddressId", 0L),
                                pickAddressId: reader.GetInt64("PickAddressId", 0L),
                                refundAddressId: reader.GetInt64("RefundAddressId", 0L),
                                isPickUp: reader.GetBoolean("IsPickup", false),
                                isRefund: reader.GetValue<WarehouseOrder.UndeliverableDecision>("IsRefund", WarehouseOrder.UndeliverableDecision.Sendback)
                                );
                        // No row has this PackerId.
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// 根据运单ID修改物品价值
        /// </summary>
        /// <param name="currentShop">当前登录店铺</param>
        /// <param name="PacketData">订单数据实体类</param>
        public void Update(OnlineShop currentShop, OrderPacketInfo PacketData)
        {
            // Rewrites every declared item's per-unit amount so the items together carry
            // PacketData.DeclareValue, reading and writing the row for PacketData.PackageID on one
            // connection.
            using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                {
                    //根据运单ID，读取该运单对应的配送信息
                    var cmdInfo = "select * from AliOnlineDelivery2 where PackerId = @PackerId;";
                    cmd.CommandText = cmdInfo;
                    cmd.Parameters.AddWithValue("@PackerId", PacketData.PackageID);
                    // The first row for the package supplies the current DeclareDetails.
                    var reader = cmd.ExecuteReader();
                    cmd.Dispose();

                    // Nothing is written when the package has no row or the new DeclareValue is 0.
                    if (reader.Read() && PacketData.DeclareValue != 0)
                    {
                        //申报详细信息
                        var DeclareArray = DeclareProduct.Deserialize(reader.GetString("DeclareDetails"));
                        // num counts units, not lines: each item adds its ProductNum.
                        int num = 0;
                        //一个运单下有多少个物品
                        foreach (DeclareProduct item in DeclareArray)
                        {
                            num += item.ProductNum;
                        }
                        //得到一个物品的申报价值
                        String value = (PacketData.DeclareValue / num).ToString("0.00");
                        //替换
                        for (int index = DeclareArray.Count() - 1; index >= 0; index--)
                        {
                            DeclareArray[index].ProductDeclareAmount = Double.Parse(value);
                        }

                        // The changed list is serialized back into the same text form that Read
                        // and SetPackageDeclareValue deserialize.
                        var parameters = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@DeclareDetails",DbType.String){Value = SqliteHelper.ToSqlParamterValue(DeclareProduct.Serialize(DeclareArray)).ToString()},
                            new SQLiteParameter("@PackerId",DbType.Int64){ Value = PacketData.PackageID}
                        };

                        // The command object is reused, so the @PackerId parameter from the select
                        // is cleared before the update's two are added.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddRange(parameters);

                        //保存到数据库
                        cmd.CommandText = "update AliOnlineDelivery2 set DeclareDetails = @DeclareDetails where PackerId = @PackerId";
                        // Rounding can make the stored total differ from DeclareValue: 100 over 3
                        // units stores 33.33 each, which sums back to 99.99 in
                        // SetPackageDeclareValue.
                        cmd.ExecuteNonQuery();
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Loads every delivery row once, then for each package of each order sums the stored
        /// ProductDeclareAmount values times ProductNum into DeclareValue; the same list is returned with its items
        /// changed in place.
        /// </summary>
        public List<AliOrder> SetPackageDeclareValue(OnlineShop currentShop, List<AliOrder> datas)
        {
            // One query loads the whole table, and matching is then done in memory with
            // DataTable.Select for each package, not one query per package.
            var exeSql = "select * from AliOnlineDelivery2";
            using (var reader = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, exeSql))
            {
                var dt = reader.Tables[0];
                foreach (var order in datas)
                {
                    foreach (var inf in order.OrderPacketInfoList)
                    {
                        // The sum starts at zero, so a package with no matching row ends with
                        // DeclareValue 0.
                        var pValue = 0d;
                        // The filter compares PackerId with the package id written as a quoted
                        // literal. When several rows match, their amounts all add into the same
                        // total.
                        foreach (var dr in dt.Select("PackerId='" + inf.PackageID + "'"))
                        {
                            var details = DeclareProduct.Deserialize(dr["DeclareDetails"].ToString());
                            // Rows whose details deserialize to null add nothing to the sum.
                            if (details != null)
                            {
                                foreach (var pd in details)
                                {
                                    // Each line's stored per-item amount is multiplied by its
                                    // ProductNum. Example: counts 2 and 3 at 20.00 give 100.
                                    pValue += pd.ProductDeclareAmount * pd.ProductNum;
                                }
                            }
                        }
                        // The computed total overwrites the package's previous DeclareValue on the
                        // caller's own object.
                        inf.DeclareValue = pValue;
                    }
                }
            }

            // The same list instance is returned, already changed in place.
            return datas;
        }
        #endregion
    }
}
