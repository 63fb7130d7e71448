/*
 * Reads and writes one shop's invoices in SQLite, together with their orders, order products,
 * packages and package products, turning rows into the DHInvoice object graph and back. Each
 * public method opens its own connection for CurrentShop, and most writes run in one transaction
 * that is committed at the end or rolled back and rethrown on an exception. Reading loads all five
 * tables in a single batch and builds the graph in memory: the invoice, then its orders and their
 * products, then its packages, whose products are linked to order products by SeqId. Writing runs
 * the same way: the invoice first to get its new SeqId, then orders and order products, which get
 * new SeqIds, then packages and package products that point at those SeqIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data.Common;
using JSON.GTA.Entity;
using JSON.GTA.DHGate.Entity;
using JSON.GTA.API.Contract;
using System.Data;
using JSON.GTA.Exceptions;
using System.Collections.ObjectModel;

namespace JSON.GTA.DHGate.DAL.Sqlite
{
    /// <summary>
    /// 订单数据访问
    /// </summary>
    public class OrderDAL :IOrderDAL
    {
        #region 构造器
        /// <summary>
        /// 订单数据访问构造器
        /// </summary>
        /// <param name="currentShop">店铺</param>
        public OrderDAL(OnlineShop currentShop)
        {
            // The shop is set only here. Every method passes it to Helper.CreateOrderCollection to
            // get the connection it works on.
            CurrentShop = currentShop;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 当前处理的网店
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }
        #endregion

        #region IOrderDAL 成员
        /// <summary>
        /// 获取指定店铺下的所有订单
        /// </summary>
        /// <returns>订单</returns>
        public DHInvoice[] GetInvoices(MemberMark[] marks)
        {
            // A new connection is made for each call, and the using disposes it even when an
            // exception leaves the block.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteCommand cmd = con.CreateCommand())
                {
                    try
                    {
                        StringBuilder sbSql = new StringBuilder();
                        // All five tables are read whole in one command text of five statements.
                        // The code below indexes Tables[0] to Tables[4], so Helper.GetDataSet must
                        // return one table per statement in this order.
                        sbSql.Append("select * from DHInvoice;");
                        sbSql.Append("select * from DHOrder;");
                        sbSql.Append("select * from DHOrderProduct;");
                        sbSql.Append("select * from DHPackage;");
                        sbSql.Append("select * from DHPackageProduct;");
                        using (DataSet ds = Helper.GetDataSet(sbSql.ToString(), cmd, null, CommandType.Text))
                        {
                            // The indexes follow the order of the selects above: 0 invoices, 1
                            // orders, 2 order products, 3 packages, 4 package products. Reordering
                            // the statements means changing these indexes as well.
                            using (DataTable dtInvoice = ds.Tables[0])
                            using (DataTable dtOrder = ds.Tables[1])
                            using (DataTable dtOrderProduct = ds.Tables[2])
                            using (DataTable dtPackage = ds.Tables[3])
                            using (DataTable dtPackageProduct = ds.Tables[4])
                            {
                                IList<DHInvoice> result = new List<DHInvoice>();
                                // One DHInvoice is built per invoice row, and child rows are
                                // matched per invoice inside GetInvoice. An order or package whose
                                // InvoiceSeqId matches no invoice row is read but not attached to
                                // anything.
                                foreach (DataRow row in dtInvoice.Rows)
                                {
                                    // The same marks array goes to every invoice, so each
                                    // invoice's stored marks text can be resolved against it. A
                                    // null array leaves every invoice's Marks as DHInvoice sets
                                    // it.
                                    result.Add(GetInvoice(row, dtOrder, dtOrderProduct, dtPackage, dtPackageProduct, marks));
                                }
                                return result.ToArray();
                            }
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 将数据行转换为订单发票
        /// </summary>
        /// <param name="row">包含发票数据的数据行</param>
        /// <param name="orderDataTable">包含订单数据的数据表</param>
        /// <param name="orderProductDataTable">包含订单产品数据的数据表</param>
        /// <param name="packageDataTable">发货数据表</param>
        /// <param name="packageProductDataTable">发货订单产品数据表</param>
        /// <param name="AllMarks">所有已有的标识</param>
        /// <returns>订单发票</returns>
        private DHInvoice GetInvoice(DataRow row, DataTable orderDataTable, DataTable orderProductDataTable, DataTable packageDataTable, DataTable packageProductDataTable,MemberMark[] AllMarks)
        {
            // Columns are copied one by one into a new invoice. Receiver fields are written
            // through result.Receiver without assigning it here, so DHInvoice must already supply
            // that object.
            DHInvoice result = new DHInvoice();
            if (row["SeqId"].ToString() != null)
            {
                // Convert.ToInt32 throws on DBNull, so every invoice row needs a SeqId.
                result.SeqId = Convert.ToInt32(row["SeqId"]);
            }
            if (row["LocalStatus"].ToString() != null)
            {
                // LocalStatus holds the byte value of DHOrderLocalStatus, which is the same (byte)
                // cast InsertInvoice and SetLocalStatus write. byte.Parse throws for an empty cell
                // or an out-of-range text such as "300".
                result.LocalStatus = (DHOrderLocalStatus)(byte.Parse(row["LocalStatus"].ToString()));
            }
            if (row["FirstName"].ToString() != null)
            {
                // These are the invoice's own receiver columns. Each order stores its own copy,
                // which GetOrder reads separately.
                result.Receiver.FirstName = row["FirstName"].ToString();
            }
            if (row["LastName"].ToString() != null)
            {
                result.Receiver.LastName = row["LastName"].ToString();
            }
            if (row["Email"].ToString() != null)
            {
                result.Receiver.Email = row["Email"].ToString();
            }
            if (row["AddressLine1"].ToString() != null)
            {
                result.Receiver.AddressLine1 = row["AddressLine1"].ToString();
            }
            if (row["AddressLine2"].ToString() != null)
            {
                result.Receiver.AddressLine2 = row["AddressLine2"].ToString();
            }
            if (row["City"].ToString() != null)
            {
                result.Receiver.City = row["City"].ToString();
            }
            if (row["State"].ToString() != null)
            {
                result.Receiver.State = row["State"].ToString();
            }
            if (row["Country"].ToString() != null)
            {
                result.Receiver.Country = row["Country"].ToString();
            }
            if (row["Tel"].ToString() != null)
            {
                result.Receiver.Tel = row["Tel"].ToString();
            }
            if (row["PostalCode"].ToString() != null)
            {
                result.Receiver.PostalCode = row["PostalCode"].ToString();
            }
            if (row["UpdateTime"].ToString() != null)
            {
                // UpdateTime is stored as an integer (the writers store DateTime.Ticks). It passes
                // through Helper.ToTicks before Convert.ToDateTime gives the invoice its time.
                result.UpdateTime = Convert.ToDateTime(Helper.ToTicks(row["UpdateTime"].ToInt64()));
            }
            // Marks are resolved only when the stored text is non-empty and a marks array was
            // given. The text is what ContractHelper.marksJion produced in InsertInvoice or
            // SetMarks, and GetMarks matches it against AllMarks.
            if (row["Marks"].ToString() != null && row["Marks"].ToString()!="" && AllMarks!=null)
            {
                result.Marks = new MarkCollection(ContractHelper.GetMarks(row["Marks"].ToString(), AllMarks));
            }
            // Children are looked up only for a non-zero SeqId. Orders must be attached before
            // packages, because package products find their order products by searching
            // invoice.ContainOrders, which selectOrder fills.
            if (result.SeqId != 0)
            {
                selectOrder(orderDataTable, orderProductDataTable, result);
                selectPackage(packageDataTable, packageProductDataTable, result);
            }
            return result;
        }

        /// <summary>
        /// 通过数据表获取订单
        /// </summary>
        /// <param name="orderDataTable">订单数据表</param>
        /// <param name="orderProductDataTable">订单产品数据表</param>
        /// <param name="invoice">订单发票</param>
        private void selectOrder(DataTable orderDataTable, DataTable orderProductDataTable, DHInvoice invoice)
        {
            IList<DHOrder> result = new List<DHOrder>();
            // DataTable.Select filters the in-memory table with an expression such as
            // "InvoiceSeqId=7" for invoice 7 and returns the rows sorted by OrderId, so
            // ContainOrders is in OrderId order.
            foreach (DataRow row in orderDataTable.Select("InvoiceSeqId=" + invoice.SeqId, "OrderId"))
            {
                result.Add(GetOrder(row, orderProductDataTable));
            }
            // The list is wrapped read-only. An invoice with no matching order rows gets an empty
            // collection, not null.
            invoice.ContainOrders = new ReadOnlyCollection<DHOrder>(result);
        }
        /// <summary>
        /// 将数据行转换为订单
        /// </summary>
        /// <param name="row">包含属性数据的数据行</param>
        /// <param name="dtOrderProduct">订单产品数据表</param>
        private DHOrder GetOrder(DataRow row, DataTable dtOrderProduct)
        {
            // The unboxing cast (long) needs the OrderId cell to hold an Int64, and any other
            // boxed type or DBNull throws InvalidCastException. A DBNull OrderKey becomes an empty
            // string through ToString.
            DHOrder result = new DHOrder((long)(row["OrderId"]), row["OrderKey"].ToString());
            // Status holds the enum's Int32 value as written by ReplaceOrder. Int32.Parse throws
            // on an empty cell.
            result.Status = (DHOrderStatus)Int32.Parse(row["Status"].ToString());
            if (row["StartedDate"].ToString() != null)
            {
                // Each date column is an integer passed through Helper.ToTicks, the same helper
                // ReplaceOrder applies to the date when writing.
                result.StartedDate = Helper.ToTicks(row["StartedDate"].ToInt64());
            }
            if (row["PayDate"].ToString() != null)
            {
                result.PayDate = Helper.ToTicks(row["PayDate"].ToInt64());
            }
            if (row["ProcessingTime"].ToString() != null)
            {
                result.ProcessingTime = Helper.ToTicks(row["ProcessingTime"].ToInt64());
            }
            if (row["PayConfirmDate"].ToString() != null)
            {
                result.PayConfirmDate = Helper.ToTicks(row["PayConfirmDate"].ToInt64());
            }
            if (row["BuyerCoDate"].ToString() != null)
            {
                result.BuyerCoDate = Helper.ToTicks(row["BuyerCoDate"].ToInt64());
            }
            if (row["ShippingType"].ToString() != null)
            {
                result.ShippingType = row["ShippingType"].ToString();
            }
            if (row["Shipcost"].ToString() != null)
            {
                result.Shipcost = Convert.ToDouble(row["Shipcost"]);
            }
            if (row["TotalPrice"].ToString() != null)
            {
                result.TotalPrice = Convert.ToDouble(row["TotalPrice"]);
            }
            if (row["Save"].ToString() != null)
            {
                result.Save = Convert.ToDouble(row["Save"]);
            }
            if (row["BuyerId"].ToString() != null)
            {
                result.BuyerId = row["BuyerId"].ToString();
            }
            // The order keeps its own receiver columns apart from the invoice's, so SetReceiver
            // changes on the invoice leave these untouched.
            if (row["FirstName"].ToString() != null)
            {
                result.Receiver.FirstName = row["FirstName"].ToString();
            }
            if (row["LastName"].ToString() != null)
            {
                result.Receiver.LastName = row["LastName"].ToString();
            }
            if (row["Email"].ToString() != null)
            {
                result.Receiver.Email = row["Email"].ToString();
            }
            if (row["AddressLine1"].ToString() != null)
            {
                result.Receiver.AddressLine1 = row["AddressLine1"].ToString();
            }
            if (row["AddressLine2"].ToString() != null)
            {
                result.Receiver.AddressLine2 = row["AddressLine2"].ToString();
            }
            if (row["City"].ToString() != null)
            {
                result.Receiver.City = row["City"].ToString();
            }
            if (row["State"].ToString() != null)
            {
                result.Receiver.State = row["State"].ToString();
            }
            if (row["Country"].ToString() != null)
            {
                result.Receiver.Country = row["Country"].ToString();
            }
            if (row["Tel"].ToString() != null)
            {
                result.Receiver.Tel = row["Tel"].ToString();
            }
            if (row["PostalCode"].ToString() != null)
            {
                result.Receiver.PostalCode = row["PostalCode"].ToString();
            }
            if (row["Remark"].ToString() != null)
            {
                result.Remark = row["Remark"].ToString();
            }
            if (row["DeliverTime"].ToString() != null)
            {
                result.DeliverTime = Helper.ToTicks(row["DeliverTime"].ToInt64());
            }
            // Products are loaded only for a non-zero OrderId. Otherwise ContainProducts keeps
            // whatever DHOrder starts with.
            if (result.OrderId != 0)
            {
                selectOrderProduct(dtOrderProduct, result);
            }
            return result;
        }

        /// <summary>
        /// 获取订单中的订单产品
        /// </summary>
        /// <param name="dtOrderProduct">包含订单产品的数据表</param>
        /// <param name="order">订单</param>
        private void selectOrderProduct(DataTable dtOrderProduct, DHOrder order)
        {
            IList<DHOrderProduct> result = new List<DHOrderProduct>();
            // Product rows are matched by OrderId and sorted by SeqId. For example, order 5001
            // uses the filter "OrderId=5001".
            foreach (DataRow row in dtOrderProduct.Select("OrderId=" + order.OrderId, "SeqId"))
            {
                result.Add(GetOrderProduct(row, order));
            }
            // An order without product rows gets an empty read-only collection.
            order.ContainProducts = new ReadOnlyCollection<DHOrderProduct>(result);
        }
        /// <summary>
        /// 将数据行转换为订单产品
        /// </summary>
        /// <param name="row">包含订单产品数据的数据行</param>
        /// <param name="ownerOrder">订单</param>
        private DHOrderProduct GetOrderProduct(DataRow row, DHOrder ownerOrder)
        {
            // The product is created with its owning order, so the back reference exists before
            // any field is read.
            DHOrderProduct result = new DHOrderProduct(ownerOrder);

            if (row["SeqId"].ToString() != null)
            {
                // SeqId is the row key that package products refer to through ProductSeqId, and
                // GetPackageProduct matches on this value.
                result.SeqId = Convert.ToInt32(row["SeqId"]);
            }
            if (row["ProductId"].ToString() != null)
            {
                result.ProductId = Convert.ToInt64(row["ProductId"]);
            }
            if (row["ProductKey"].ToString() != null)
            {
                result.ProductKey = row["ProductKey"].ToString();
            }
            if (row["GrossWeight"].ToString() != null)
            {
                result.GrossWeight = Convert.ToDouble(row["GrossWeight"]);
            }
            if (row["ImageUrl"].ToString() != null)
            {
                result.ImageUrl = row["ImageUrl"].ToString();
            }
            if (row["MeasureId"].ToString() != null)
            {
                result.MeasureId = Convert.ToInt64(row["MeasureId"]);
            }
            if (row["Lots"].ToString() != null)
            {
                result.Lots = Convert.ToInt64(row["Lots"]);
            }
            if (row["PackingQuantity"].ToString() != null)
            {
                result.PackingQuantity = Convert.ToInt64(row["PackingQuantity"]);
            }
            if (row["ProductDiscount"].ToString() != null)
            {
                result.ProductDiscount = Convert.ToDouble(row["ProductDiscount"]);
            }
            if (row["ProductName"].ToString() != null)
            {
                result.ProductName = row["ProductName"].ToString();
            }
            if (row["Quantity"].ToString() != null)
            {
                result.Quantity = Convert.ToInt32(row["Quantity"]);
            }
            if (row["Shipcost"].ToString() != null)
            {
                result.Shipcost = Convert.ToDouble(row["Shipcost"]);
            }
            if (row["ShippingType"].ToString() != null)
            {
                result.ShippingType = row["ShippingType"].ToString();
            }
            if (row["SkuCode"].ToString() != null)
            {
                result.SkuCode = row["SkuCode"].ToString();
            }
            if (row["Specification"].ToString() != null)
            {
                result.Specification = row["Specification"].ToString();
            }
            if (row["SupplierPrice"].ToString() != null)
            {
                result.SupplierPrice = Convert.ToDouble(row["SupplierPrice"]);
            }
            if (row["TargetPrice"].ToString() != null)
            {
                result.TargetPrice = Convert.ToDouble(row["TargetPrice"]);
            }
            if (row["Width"].ToString() != null)
            {
                result.Width = Convert.ToDouble(row["Width"]);
            }
            if (row["Height"].ToString() != null)
            {
                result.Height = Convert.ToDouble(row["Height"]);
            }
            if (row["Length"].ToString() != null)
            {
                result.Length = Convert.ToDouble(row["Length"]);
            }
            if (row["ProAttrDTOLst"].ToString() != null)
            {
                // The stored attribute text is turned back into attribute objects through
                // EncryptAttr, which calls Helper.Decrypt. InsertOrderProduct and
                // UpdateOrderProduct write this column through DecryptAttr, which calls
                // Helper.Encrypt.
                result.ProAttrDTOLst = this.EncryptAttr(row["ProAttrDTOLst"].ToString());
            }
            // DBNull is checked first, so a missing declaration leaves the product as it is
            // instead of calling SetDeclare with the empty string that DBNull.ToString gives.
            if (row["DeclareJson"] != DBNull.Value && row["DeclareJson"].ToString() != null)
            {
                result.SetDeclare(row["DeclareJson"].ToString());
            }
            return result;
        }

        /// <summary>
        /// 加密产品属性
        /// </summary>
        /// <param name="datas">产品属性</param>
        /// <returns>字符串</returns>
        private string DecryptAttr(DHOrderProductAttr[] datas)
        {
            // A null or empty attribute list gives null instead of an encoded empty array.
            if (datas == null || datas.Length == 0)
            {
                return null;
            }
            // Each attribute becomes a four-element string array in the fixed order Name, NameCN,
            // Value, ValueCN. EncryptAttr reads the same positions, so both places must keep this
            // order.
            return Helper.Encrypt(datas.Select(r => new String[] { r.Name, r.NameCN, r.Value, r.ValueCN }).ToArray());
        }

        /// <summary>
        /// 解密产品属性
        /// </summary>
        /// <param name="source">产品属性字符串</param>
        /// <returns>产品属性</returns>
        private DHOrderProductAttr[] EncryptAttr(string source)
        {
            // Helper.Decrypt gives back one string array per attribute, in the layout that
            // DecryptAttr hands to Helper.Encrypt.
            string[][] data = Helper.Decrypt(source);
            if (data != null && data.Length != 0)
            {
                DHOrderProductAttr[] result = new DHOrderProductAttr[data.Length];
                for (int i = 0; i < data.Length; i++)
                {
                    result[i] = new DHOrderProductAttr();
                    // An entry without exactly four elements still yields an attribute object, but
                    // with every field left at its default. For example, three entries where the
                    // second has three elements give three attributes, and the second one is
                    // blank.
                    if (data[i].Length == 4)
                    {
                        result[i].Name = data[i][0];
                        result[i].NameCN = data[i][1];
                        result[i].Value = data[i][2];
                        result[i].ValueCN = data[i][3];
                    }
                }
                // A null or empty decode result gives null, not an empty array.
                return result.ToArray();
            }
            return null;
        }

        /// <summary>
        /// 获取发票中的发货记录
        /// </summary>
        /// <param name="packageDataTable">发货数据表</param>
        /// <param name="packageProductDataTable">包含发货产品数据的数据表</param>
        /// <param name="invoice">发票</param>
        private void selectPackage(DataTable packageDataTable, DataTable packageProductDataTable, DHInvoice invoice)
        {
            IList<DHPackage> result = new List<DHPackage>();
            // Packages are matched by InvoiceSeqId and sorted by PackageId. invoice.ContainOrders
            // is passed down and must already be filled, because package products are linked
            // through it.
            foreach (DataRow row in packageDataTable.Select("InvoiceSeqId=" + invoice.SeqId, "PackageId"))
            {
                result.Add(GetPackage(invoice, row, packageProductDataTable, invoice.ContainOrders));
            }
            invoice.ContainPackages = new ReadOnlyCollection<DHPackage>(result);
        }

        /// <summary>
        /// 将数据行转为发货记录
        /// </summary>
        /// <param name="invoice">订单发票</param>
        /// <param name="row">包含发货数据的数据行</param>
        /// <param name="packageProductDataTable">发货产品数据表</param>
        /// <param name="order">发票中的订单</param>
        /// <returns>发货记录</returns>
        private DHPackage GetPackage(DHInvoice invoice, DataRow row, DataTable packageProductDataTable, ReadOnlyCollection<DHOrder> order)
        {
            // The package is created with its id and owning invoice. Convert.ToInt64 throws on a
            // DBNull PackageId.
            DHPackage result = new DHPackage(Convert.ToInt64(row["PackageId"]), invoice);
            // Text cells holding DBNull become empty strings through ToString.
            result.TrackingNumber = row["TrackingNumber"].ToString();
            result.ShippingType = row["ShippingType"].ToString();
            result.ShippingRemark = row["ShippingRemark"].ToString();
            result.GrossWeight = row["GrossWeight"].ToDouble();
            result.LocalRemark = row["LocalRemark"].ToString();
            result.PostAccountId = row["PostAccountId"].ToString();
            result.PostAccountName = row["PostAccountName"].ToString();
            result.PostAccountAddress = row["PostAccountAddress"].ToString();
            result.ReturnPostOffice = row["ReturnPostOffice"].ToString();
            result.LogisticsCompany = row["LogisticsCompany"].ToString();
            // Package products are looked up only for a non-zero PackageId.
            if (result.PackageId != 0)
            {
                selectPackageProduct(packageProductDataTable, order, result);
            }
            return result;
        }

        /// <summary>
        /// 根据订单产品数据表获取发货产品记录
        /// </summary>
        /// <param name="packageProductDataTable">订单产品</param>
        /// <param name="order">发票中的订单</param>
        /// <param name="package">发货记录</param>
        private void selectPackageProduct(DataTable packageProductDataTable, ReadOnlyCollection<DHOrder> order, DHPackage package)
        {
            IList<DHPackageProduct> result = new List<DHPackageProduct>();
            // Package product rows are matched by PackageId and sorted by ProductSeqId. For
            // example, package 101 uses "PackageId=101".
            foreach (DataRow row in packageProductDataTable.Select("PackageId=" + package.PackageId, "ProductSeqId"))
            {
                result.Add(GetPackageProduct(package, row, order));
            }
            package.ContainProducts = new ReadOnlyCollection<DHPackageProduct>(result);
        }

        /// <summary>
        /// 将数据行转换为发货产品
        /// </summary>
        /// <param name="package">发货记录</param>
        /// <param name="row">发货产品数据行</param>
        /// <param name="order">发票中的订单</param>
        private DHPackageProduct GetPackageProduct(DHPackage package, DataRow row, ReadOnlyCollection<DHOrder> order)
        {
            // The row stores only the SeqId of the order product being shipped. The product object
            // is found by scanning every product of every order in the invoice.
            int productSeqId = Convert.ToInt32(row["ProductSeqId"]);
            foreach (var tmpOrder in order)
            {
                foreach (var tmpOrderProduct in tmpOrder.ContainProducts)
                {
                    // The first product with a matching SeqId is used. For example, ProductSeqId
                    // 12 with orders holding products {10, 11} and {12} returns a package product
                    // for the second order's product, with Quantity, ShippingStatus and Message
                    // taken from this row.
                    if (tmpOrderProduct.SeqId == productSeqId)
                    {
                        return new DHPackageProduct(package, tmpOrderProduct)
                        {
                            Quantity = Convert.ToInt32(row["Quantity"]),
                            ShippingStatus = (DHShippingStatus)Convert.ToByte(row["ShippingStatus"]),
                            Message = row["Message"].ToString()
                        };
                    }
                }
            }
            // This is reached when no order product of this invoice has that SeqId. The exception
            // leaves GetInvoices, so a single such row fails the whole read.
            throw new Exception(lang.PackageProductDataIsIncomplete);
        }


        /// <summary>
        /// 向数据库中插入指定的单据
        /// </summary>
        /// <param name="invoice">发票</param>
        public void Insert(DHInvoice invoice)
        {
            // One transaction covers the invoice and all its children, so on any exception none of
            // the rows stay written.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        // true makes InsertInvoice also write orders, order products, packages and
                        // package products.
                        InsertInvoice(invoice, ts, true);

                        ts.Commit();
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 插入发票
        /// </summary>
        /// <param name="invoice">发票</param>
        /// <param name="transaction">当前交易</param>
        /// <param name="isInsertOrderAndPackage">是否插入订单和发货记录，如果合并订单则不需要插入</param>
        private void InsertInvoice(DHInvoice invoice, SQLiteTransaction transaction,bool isInsertOrderAndPackage)
        {
            //添加发票记录
            StringBuilder sbSql = new StringBuilder();
            // The invoice row is inserted without a SeqId. The database assigns one, and the
            // trailing select returns it.
            sbSql.Append("insert into DHInvoice(");
            sbSql.Append("LocalStatus,FirstName,LastName,Email,AddressLine1,AddressLine2,City,State,Country,Tel,PostalCode,Marks,UpdateTime");
            sbSql.Append(") values(");
            sbSql.Append("@LocalStatus,@FirstName,@LastName,@Email,@AddressLine1,@AddressLine2,@City,@State,@Country,@Tel,@PostalCode,@Marks,@UpdateTime");
            sbSql.Append(");");
            // This select yields last_insert_rowid() once for each row of DHInvoice, all with the
            // same value. ExecuteScalar below takes the first one, which is the new invoice's
            // rowid.
            sbSql.Append("select last_insert_rowid() from DHInvoice;");
            // Receiver fields come from invoice.Receiver, and marks are joined into one string by
            // marksJion, which receives null when the invoice has no marks collection. UpdateTime
            // is written as the raw Ticks value.
            SQLiteParameter[] param = new SQLiteParameter[]{
                new SQLiteParameter("@LocalStatus",DbType.Byte){Value=(byte)invoice.LocalStatus},
                new SQLiteParameter("@FirstName",DbType.String,255){ Value=invoice.Receiver.FirstName},
                new SQLiteParameter("@LastName",DbType.String,255){ Value=invoice.Receiver.LastName},
                new SQLiteParameter("@Email",DbType.String,255){ Value=invoice.Receiver.Email},
                new SQLiteParameter("@AddressLine1",DbType.String,255){ Value=invoice.Receiver.AddressLine1},
                new SQLiteParameter("@AddressLine2",DbType.String,255){ Value=invoice.Receiver.AddressLine2},
                new SQLiteParameter("@City",DbType.String,100){ Value=invoice.Receiver.City},
                new SQLiteParameter("@State",DbType.String,100){ Value=invoice.Receiver.State},
                new SQLiteParameter("@Country",DbType.String,100){ Value=invoice.Receiver.Country},
                new SQLiteParameter("@Tel",DbType.String,100){ Value=invoice.Receiver.Tel},
                new SQLiteParameter("@PostalCode",DbType.String,32){ Value=invoice.Receiver.PostalCode},
                new SQLiteParameter("@Marks",DbType.String,1000) {Value=ContractHelper.marksJion(invoice.Marks == null ? null : invoice.Marks.ToArray())},
                new SQLiteParameter("@UpdateTime",invoice.UpdateTime.Ticks)
            };
            using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameters(cmd, param);
                // The new SeqId is written back into the invoice before its children are saved,
                // because InsertOrder stores it as each order's InvoiceSeqId.
                invoice.SeqId = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // Orders must be written before packages. InsertOrderProduct gives each order product
            // its new SeqId, and ReplacePackageProduct stores packageProduct.OrderProduct.SeqId,
            // which must already hold that value.
            if (isInsertOrderAndPackage)
            {
                InsertOrder(invoice.ContainOrders, invoice.SeqId, transaction);
                InsertPackages(invoice.ContainPackages, transaction);
            }
        }

        /// <summary>
        /// 插入执行的发货数据
        /// </summary>
        /// <param name="packages">发货数据</param>
        /// <param name="transaction">当前交易</param>
        private void InsertPackages(ReadOnlyCollection<DHPackage> packages, SQLiteTransaction transaction)
        {
            // Each package row is written first, then its products.
            foreach (DHPackage package in packages)
            {
                // The invoice id comes from package.OwnerInvoice and not from a parameter, so the
                // owner must already carry its saved SeqId.
                ReplackPackage(transaction, package.OwnerInvoice.SeqId, package.PackageId, package.TrackingNumber, package.ShippingType, package.LogisticsCompany, package.ShippingRemark, package.GrossWeight, package.LocalRemark, package.PostAccountId, package.PostAccountName, package.PostAccountAddress, package.ReturnPostOffice);
                ReplacePackageProduct(package.ContainProducts, transaction);
            }
        }

        /// <summary>
        /// 插入发货记录
        /// </summary>
        /// <param name="transaction">交易</param>
        /// <param name="invoiceSeqId">所属发票ID</param>
        /// <param name="packageId">发货ID</param>
        /// <param name="trackingNumber">包裹单号</param>
        /// <param name="shippingType">运输方式</param>
        /// <param name="logisitcsCompany">物流公司</param>
        /// <param name="shippingRemark">发货备注</param>
        /// <param name="grossWeight">重量</param>
        /// <param name="localRemark">本地备注</param>
        /// <param name="postAccountId">发货账户ID</param>
        /// <param name="postAccountName">发货人姓名</param>
        /// <param name="postAccountAddress">发货人地址</param>
        /// <param name="returnPostOffice">揽件邮局地址</param>
        private static void ReplackPackage(SQLiteTransaction transaction, int invoiceSeqId, long packageId, string trackingNumber, string shippingType, string logisitcsCompany, string shippingRemark, double? grossWeight, string localRemark, string postAccountId, string postAccountName, string postAccountAddress, string returnPostOffice)
        {
            // replace into deletes any row that conflicts on a unique key and then inserts this
            // one. That is why the same method serves both new packages (InsertPackages,
            // SavePackages) and edits (UpdatePackageBasicInfo).
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("replace into [DHPackage](");
            sbSql.Append(" PackageId, InvoiceSeqId, ShippingType, TrackingNumber, LogisticsCompany, ShippingRemark, GrossWeight, LocalRemark, PostAccountId, PostAccountName, PostAccountAddress, ReturnPostOffice");
            sbSql.Append(") values (");
            sbSql.Append("@PackageId,@InvoiceSeqId,@ShippingType,@TrackingNumber,@LogisticsCompany,@ShippingRemark,@GrossWeight,@LocalRemark,@PostAccountId,@PostAccountName,@PostAccountAddress,@ReturnPostOffice");
            sbSql.Append(");");
            SQLiteParameter[] param = new SQLiteParameter[]{
                    new SQLiteParameter("@PackageId",DbType.Int64){Value=packageId},
                    new SQLiteParameter("@InvoiceSeqId",DbType.Int64){Value=invoiceSeqId},
                    new SQLiteParameter("@ShippingType",DbType.String){Value=shippingType},
                    new SQLiteParameter("@TrackingNumber",DbType.String,32){Value=trackingNumber},
                    new SQLiteParameter("@LogisticsCompany",DbType.String,50){Value=logisitcsCompany},
                    new SQLiteParameter("@ShippingRemark",DbType.String,500){Value=shippingRemark},
                    new SQLiteParameter("@GrossWeight",DbType.Double){Value=grossWeight},
                    new SQLiteParameter("@LocalRemark",DbType.String,500){Value=localRemark},
                    new SQLiteParameter("@PostAccountId",DbType.String,50){Value=postAccountId},
                    new SQLiteParameter("@PostAccountName",DbType.String,200){Value=postAccountName},
                    new SQLiteParameter("@PostAccountAddress",DbType.String,500){Value=postAccountAddress},
                    new SQLiteParameter("@ReturnPostOffice",DbType.String,200){Value=returnPostOffice}
            };
            using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameters(cmd, param);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 插入订单信息
        /// </summary>
        /// <param name="orders">订单需要插入的信息</param>
        /// <param name="invoiceSeqID">发票ID</param>
        /// <param name="transaction">当前交易</param>
        private void InsertOrder(ReadOnlyCollection<DHOrder> orders,int invoiceSeqID, SQLiteTransaction transaction)
        {
            // Each order is replaced first, and then its products are inserted under that order's
            // OrderId.
            foreach (DHOrder order in orders)
            {
                ReplaceOrder(order, invoiceSeqID, transaction);

                // InsertOrderProduct sets each product's SeqId as it goes.
                InsertOrderProduct(order.ContainProducts, order.OrderId, transaction);
            }
        }

        /// <summary>
        /// 替换订单数据
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="invoiceSeqID">所属发票序号</param>
        /// <param name="transaction">当前数据库交易</param>
        private void ReplaceOrder(DHOrder order, int invoiceSeqID, SQLiteTransaction transaction)
        {
            // replace into lets one statement both add a new order and overwrite a stored one.
            // UpdateOrder uses it to rewrite an order, and SaveInvoices passes a new invoice's
            // SeqId here to put existing orders under that invoice.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("replace into DHOrder(");
            sbSql.Append("InvoiceSeqId,Status,StartedDate,OrderKey,OrderId,ProcessingTime,BuyerCoDate,PayConfirmDate,ShippingType,Shipcost,TotalPrice,Save,BuyerId,PayDate,DeliverTime,FirstName,LastName,AddressLine1,AddressLine2,City,State,Country,PostalCode,Tel,Email,Remark");
            sbSql.Append(") values (");
            sbSql.Append("@InvoiceSeqId,@Status,@StartedDate,@OrderKey,@OrderId,@ProcessingTime,@BuyerCoDate,@PayConfirmDate,@ShippingType,@Shipcost,@TotalPrice,@Save,@BuyerId,@PayDate,@DeliverTime,@FirstName,@LastName,@AddressLine1,@AddressLine2,@City,@State,@Country,@PostalCode,@Tel,@Email,@Remark");
            sbSql.Append(");");
            // Dates pass through Helper.ToTicks, and Status is written as the enum's Int32 value
            // that GetOrder parses back. The array order differs from the column list, which works
            // because parameters are bound by name.
            SQLiteParameter[] param = new SQLiteParameter[]{
                new SQLiteParameter("@InvoiceSeqId",DbType.Int64){Value=invoiceSeqID},
                new SQLiteParameter("@Status",DbType.Int32){Value=Convert.ToInt32(order.Status)},
                new SQLiteParameter("@StartedDate",DbType.Int64){Value=Helper.ToTicks(order.StartedDate)},
                new SQLiteParameter("@OrderKey",DbType.String,64){Value= order.OrderKey},
                new SQLiteParameter("@PayConfirmDate",DbType.Int64){Value=Helper.ToTicks(order.PayConfirmDate)},
                new SQLiteParameter("@OrderId",DbType.Int64){Value=order.OrderId},
                new SQLiteParameter("@ProcessingTime",DbType.Int64){Value=Helper.ToTicks(order.ProcessingTime)},
                new SQLiteParameter("@BuyerCoDate",DbType.Int64){Value=Helper.ToTicks(order.BuyerCoDate)},
                new SQLiteParameter("@ShippingType",DbType.String,64){Value= order.ShippingType},
                new SQLiteParameter("@Shipcost",DbType.Double){Value=order.Shipcost},
                new SQLiteParameter("@TotalPrice",DbType.Double){Value=order.TotalPrice},
                new SQLiteParameter("@Save",DbType.Double){Value=order.Save},
                new SQLiteParameter("@BuyerId",DbType.String,64){Value=order.BuyerId},
                new SQLiteParameter("@PayDate",DbType.Int64){Value=Helper.ToTicks(order.PayDate)},
                new SQLiteParameter("@DeliverTime",DbType.Int64){Value=Helper.ToTicks(order.DeliverTime)},
                new SQLiteParameter("@FirstName",DbType.String,255){ Value=order.Receiver.FirstName},
                new SQLiteParameter("@LastName",DbType.String,255){ Value=order.Receiver.LastName},
                new SQLiteParameter("@AddressLine1",DbType.String,255){ Value=order.Receiver.AddressLine1},
                new SQLiteParameter("@AddressLine2",DbType.String,255){ Value=order.Receiver.AddressLine2},
                new SQLiteParameter("@City",DbType.String,100){ Value=order.Receiver.City},
                new SQLiteParameter("@State",DbType.String,100){ Value=order.Receiver.State},
                new SQLiteParameter("@Country",DbType.String,100){ Value=order.Receiver.Country},
                new SQLiteParameter("@PostalCode",DbType.String,32){ Value=order.Receiver.PostalCode},
                new SQLiteParameter("@Tel",DbType.String,100){ Value=order.Receiver.Tel},
                new SQLiteParameter("@Email",DbType.String,255){ Value=order.Receiver.Email},
                new SQLiteParameter("@Remark",DbType.String){ Value=order.Remark}
            };
            using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameters(cmd, param);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 插入订单产品
        /// </summary>
        /// <param name="orderProducts">订单产品信息</param>
        /// <param name="orderId">所属订单ID</param>
        /// <param name="transaction">当前交易</param>
        private void InsertOrderProduct(ReadOnlyCollection<DHOrderProduct> orderProducts, long orderId, SQLiteTransaction transaction)
        {
            // Each item is always inserted as a new row, never replaced. An item already stored
            // for the order (same OrderId and ProductId) breaks the table's unique key.
            foreach (DHOrderProduct orderProduct in orderProducts)
            {
                // The command text is rebuilt for each product, and each run inserts the row and
                // then selects its rowid.
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("insert into DHOrderProduct(");
                sbSql.Append("orderId,ProductId,ProductKey,GrossWeight,ImageUrl,MeasureId,Lots,ProAttrDTOLst,PackingQuantity,ProductDiscount,ProductName,Quantity,Shipcost,ShippingType,SkuCode,Specification,SupplierPrice,TargetPrice,Length,Width,Height,DeclareJson");
                sbSql.Append(") values (");
                sbSql.Append("@orderId,@ProductId,@ProductKey,@GrossWeight,@ImageUrl,@MeasureId,@Lots,@ProAttrDTOLst,@PackingQuantity,@ProductDiscount,@ProductName,@Quantity,@Shipcost,@ShippingType,@SkuCode,@Specification,@SupplierPrice,@TargetPrice,@Length,@Width,@Height,@DeclareJson");
                sbSql.Append(");");
                // As in InsertInvoice, the select yields the last rowid once per table row, and
                // ExecuteScalar takes the first.
                sbSql.Append("select last_insert_rowid() from DHOrderProduct;");
                // ProAttrDTOLst is encoded with DecryptAttr, which GetOrderProduct reverses with
                // EncryptAttr. DeclareJson comes from GetDeclareJson and is read back with
                // SetDeclare.
                SQLiteParameter[] param = new SQLiteParameter[]{
                    new SQLiteParameter("@orderId",DbType.Int64){Value=orderId},
                    new SQLiteParameter("@ProductId",DbType.Int64){Value=orderProduct.ProductId},
                    new SQLiteParameter("@ProductKey",DbType.String,64){Value=orderProduct.ProductKey},
                    new SQLiteParameter("@GrossWeight",DbType.Double){Value=orderProduct.GrossWeight},
                    new SQLiteParameter("@ImageUrl",DbType.String,255){Value= orderProduct.ImageUrl},
                    new SQLiteParameter("@MeasureId",DbType.Int64){Value= orderProduct.MeasureId},
                    new SQLiteParameter("@Lots",DbType.Int32){Value=orderProduct.Lots},
                    new SQLiteParameter("@ProAttrDTOLst",DbType.String,2000){Value=DecryptAttr(orderProduct.ProAttrDTOLst)},
                    new SQLiteParameter("@PackingQuantity",DbType.Int64){Value=orderProduct.PackingQuantity},
                    new SQLiteParameter("@ProductDiscount",DbType.Double){Value=orderProduct.ProductDiscount},
                    new SQLiteParameter("@ProductName",DbType.String,255){Value=orderProduct.ProductName},
                    new SQLiteParameter("@Quantity",DbType.Int64){Value=orderProduct.Quantity},
                    new SQLiteParameter("@Shipcost",DbType.Double){Value=orderProduct.Shipcost},
                    new SQLiteParameter("@ShippingType",DbType.String,64){Value=orderProduct.ShippingType},
                    new SQLiteParameter("@SkuCode",DbType.String,64){Value=orderProduct.SkuCode},
                    new SQLiteParameter("@Specification",DbType.String,500){Value=orderProduct.Specification},
                    new SQLiteParameter("@SupplierPrice",DbType.Double){Value=orderProduct.SupplierPrice},
                    new SQLiteParameter("@TargetPrice",DbType.Double){Value=orderProduct.TargetPrice},
                    new SQLiteParameter("@Length",DbType.Double){Value=orderProduct.Length},
                    new SQLiteParameter("@Width",DbType.Double){Value=orderProduct.Width},
                    new SQLiteParameter("@Height",DbType.Double){Value=orderProduct.Height},
                    new SQLiteParameter("@DeclareJson",DbType.String){ Value=orderProduct.GetDeclareJson()}
                };
                using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameters(cmd, param);
                    int seqId = Convert.ToInt32(cmd.ExecuteScalar());
                    // The new SeqId is stored on the product, so package-product writes later in
                    // the same transaction point at this row.
                    orderProduct.SeqId = seqId;
                }
            }
        }

        /// <summary>
        /// 替换发货订单产品
        /// </summary>
        /// <param name="packageProducts">订单产品</param>
        /// <param name="transaction">当前交易</param>
        private void ReplacePackageProduct(ReadOnlyCollection<DHPackageProduct> packageProducts, SQLiteTransaction transaction)
        {
            // Each package product is written with its package's id and the SeqId of the order
            // product it ships.
            foreach (DHPackageProduct packageProduct in packageProducts)
            {
                ReplacePackageProduct(transaction, packageProduct.OwnerPackage.PackageId, packageProduct.OrderProduct.SeqId, packageProduct.Quantity, packageProduct.ShippingStatus, packageProduct.Message);
            }
        }

        /// <summary>
        /// 替换发货订单产品
        /// </summary>
        /// <param name="transaction">数据库当前交易</param>
        /// <param name="packageId">所属发货记录ID</param>
        /// <param name="productSeqId">订单产品序号</param>
        /// <param name="quantity">数量</param>
        /// <param name="shippingStatus">发货状态</param>
        /// <param name="message">错误信息</param>
        private static void ReplacePackageProduct(SQLiteTransaction transaction, long packageId, long productSeqId, int quantity, DHShippingStatus shippingStatus, string message)
        {
            // replace into: a stored row that conflicts on a unique key is removed, and this row
            // is inserted in its place.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("replace into DHPackageProduct(");
            sbSql.Append("PackageId,ProductSeqId,Quantity,ShippingStatus,Message");
            sbSql.Append(") values (");
            sbSql.Append("@PackageId,@ProductSeqId,@Quantity,@ShippingStatus,@Message");
            sbSql.Append(");");
            SQLiteParameter[] param = new SQLiteParameter[]{
                new SQLiteParameter("@PackageId",DbType.Int64),
                new SQLiteParameter("@ProductSeqId",DbType.Int64),
                new SQLiteParameter("@Quantity",DbType.Int32),
                new SQLiteParameter("@ShippingStatus",DbType.Byte),
                new SQLiteParameter("@Message",DbType.String,500)
            };
            // ShippingStatus is stored as its byte value, which GetPackageProduct reads back with
            // Convert.ToByte.
            param[0].Value = packageId;
            param[1].Value = productSeqId;
            param[2].Value = quantity;
            param[3].Value = (byte)shippingStatus;
            // A null, empty or whitespace message is stored as NULL, and GetPackageProduct then
            // reads it back as an empty string through ToString.
            if (string.IsNullOrWhiteSpace(message))
            {
                param[4].Value = DBNull.Value;
            }
            else
            {
                param[4].Value = message;
            }
            using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
            {
                // The parameters are added to the command directly rather than through
                // Helper.AddParameters.
                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新order数据库
        /// </summary>
        /// <param name="invoiceSeqId">所属发票ID</param>
        /// <param name="order">订单数据</param>
        public void UpdateOrder(int invoiceSeqId,DHOrder order)
        {
            // Only the order row is replaced; its products, the invoice and the packages are left
            // as they are.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        ReplaceOrder(order, invoiceSeqId, ts);
                        ts.Commit();
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }

                }
            }
        }

        /// <summary>
        /// 更新订单产品
        /// </summary>
        /// <param name="orderProduct">订单产品</param>
        /// <param name="orderId">订单Id</param>
        public bool UpdateOrderProduct(DHOrderProduct orderProduct, long orderId)
        {
            // No transaction is used here. Any exception ends in a return value of false instead
            // of propagating, and the product's SeqId is then left unchanged.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                try
                {
                    StringBuilder sbSql = new StringBuilder();
                    // Without a SeqId column, the row with the same OrderId and ProductId (the
                    // table's unique key) is replaced, under a new SeqId; shipped items that
                    // pointed at the old SeqId are moved to the new one.
                    sbSql.Append("replace into DHOrderProduct(");
                    sbSql.Append("orderId,ProductId,ProductKey,GrossWeight,ImageUrl,MeasureId,Lots,ProAttrDTOLst,PackingQuantity,ProductDiscount,ProductName,Quantity,Shipcost,ShippingType,SkuCode,Specification,SupplierPrice,TargetPrice,Length,Width,Height,DeclareJson");
                    sbSql.Append(") values (");
                    sbSql.Append("@orderId,@ProductId,@ProductKey,@GrossWeight,@ImageUrl,@MeasureId,@Lots,@ProAttrDTOLst,@PackingQuantity,@ProductDiscount,@ProductName,@Quantity,@Shipcost,@ShippingType,@SkuCode,@Specification,@SupplierPrice,@TargetPrice,@Length,@Width,@Height,@DeclareJson");
                    sbSql.Append(");");
                    // @SeqId is the product's old SeqId, and last_insert_rowid() is the rowid the
                    // replace just inserted. For example, if old SeqId 40 is replaced as 57, every
                    // DHPackageProduct row with ProductSeqId 40 moves to 57.
                    sbSql.Append("update DHPackageProduct set ProductSeqId=last_insert_rowid() where ProductSeqId=@SeqId;");
                    SQLiteParameter[] param = new SQLiteParameter[]{
                        new SQLiteParameter("@SeqId",DbType.Int32){Value=orderProduct.SeqId},
                        new SQLiteParameter("@orderId",DbType.Int64){Value=orderId},
                        new SQLiteParameter("@ProductId",DbType.Int64){Value=orderProduct.ProductId},
                        new SQLiteParameter("@ProductKey",DbType.String,64){Value=orderProduct.ProductKey},
                        new SQLiteParameter("@GrossWeight",DbType.Double){Value=orderProduct.GrossWeight},
                        new SQLiteParameter("@ImageUrl",DbType.String,255){Value= orderProduct.ImageUrl},
                        new SQLiteParameter("@MeasureId",DbType.Int64){Value= orderProduct.MeasureId},
                        new SQLiteParameter("@Lots",DbType.Int32){Value=orderProduct.Lots},
                        new SQLiteParameter("@ProAttrDTOLst",DbType.String,2000){Value=DecryptAttr(orderProduct.ProAttrDTOLst)},
                        new SQLiteParameter("@PackingQuantity",DbType.Int64){Value=orderProduct.PackingQuantity},
                        new SQLiteParameter("@ProductDiscount",DbType.Double){Value=orderProduct.ProductDiscount},
                        new SQLiteParameter("@ProductName",DbType.String,255){Value=orderProduct.ProductName},
                        new SQLiteParameter("@Quantity",DbType.Int64){Value=orderProduct.Quantity},
                        new SQLiteParameter("@Shipcost",DbType.Double){Value=orderProduct.Shipcost},
                        new SQLiteParameter("@ShippingType",DbType.String,64){Value=orderProduct.ShippingType},
                        new SQLiteParameter("@SkuCode",DbType.String,64){Value=orderProduct.SkuCode},
                        new SQLiteParameter("@Specification",DbType.String,500){Value=orderProduct.Specification},
                        new SQLiteParameter("@SupplierPrice",DbType.Double){Value=orderProduct.SupplierPrice},
                        new SQLiteParameter("@TargetPrice",DbType.Double){Value=orderProduct.TargetPrice},
                        new SQLiteParameter("@Length",DbType.Double){Value=orderProduct.Length},
                        new SQLiteParameter("@Width",DbType.Double){Value=orderProduct.Width},
                        new SQLiteParameter("@Height",DbType.Double){Value=orderProduct.Height},
                        new SQLiteParameter("@DeclareJson",DbType.String){ Value=orderProduct.GetDeclareJson()}
                    };
                    using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), con))
                    {
                        Helper.AddParameters(cmd, param);
                        // The result is true when ExecuteNonQuery reports a positive count of
                        // changed rows.
                        bool result = cmd.ExecuteNonQuery() > 0;
                        // The product takes the new rowid from the connection, so its SeqId
                        // matches the row the replace created.
                        orderProduct.SeqId = Convert.ToInt32(con.LastInsertRowId);
                        return result;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 设置发票的更新日期
        /// </summary>
        /// <param name="invoiceSeqId">发票ID</param>
        /// <returns>更新日期</returns>
        public DateTime SetInvoiceUpdateTime(int invoiceSeqId)
        {
            // UpdateInvoiceTime runs in its own transaction here. An unknown invoice id throws
            // NotFoundUpdatedDataException, and the transaction is rolled back.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        DateTime result = UpdateInvoiceTime(invoiceSeqId, ts);
                        ts.Commit();
                        return result;
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新发货信息的修改日期
        /// </summary>
        /// <param name="invoiceSeqId">发货信息ID</param>
        /// <param name="transaction">数据库当前交易</param>
        /// <returns>更改日期</returns>
        private static DateTime UpdateInvoiceTime(int invoiceSeqId, SQLiteTransaction transaction)
        {
            // SetInvoiceUpdateTime, UpdatePackageBasicInfo and SavePackages all share this, so the
            // timestamp change commits or rolls back together with the caller's other writes.
            string sql = "update DHInvoice set UpdateTime=@UpdateTime where SeqId=@SeqId;";
            // This is local time. Its Ticks are stored and the same DateTime is returned, so the
            // caller can keep its object in step with the row.
            DateTime now = DateTime.Now;
            SQLiteParameter[] param = new SQLiteParameter[]{
                new SQLiteParameter("@SeqId",DbType.Int32){Value=invoiceSeqId},
                new SQLiteParameter("@UpdateTime",DbType.Int64){Value=now.Ticks}
            };
            using (SQLiteCommand cmd = new SQLiteCommand(sql, transaction.Connection, transaction))
            {
                Helper.AddParameters(cmd, param);
                cmd.ExecuteNonQuery();
                // A count of zero means no invoice has that SeqId. The exception then makes the
                // calling method roll back its transaction.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    return now;
                }
                else
                {
                    throw new NotFoundUpdatedDataException();
                }
            }
        }

        /// <summary>
        /// 更新发票的本地状态信息
        /// </summary>
        /// <param name="invoiceSeqId">发货信息的ID</param>
        /// <param name="localStatus">需要更新的本地状态</param>
        /// <returns>修改时间</returns>
        public DateTime SetLocalStatus(int invoiceSeqId, DHOrderLocalStatus localStatus)
        {
            // This is a single update without an explicit transaction, and LocalStatus and
            // UpdateTime change together in one statement.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                try
                {
                    using (SQLiteCommand cmd = con.CreateCommand())
                    {
                        string sql = "update DHInvoice set LocalStatus=@LocalStatus,UpdateTime=@UpdateTime where SeqId=@SeqId";
                        // The time written to the row is the same one that is returned.
                        DateTime now = DateTime.Now;
                        SQLiteParameter[] param = new SQLiteParameter[]{
                            new SQLiteParameter("@LocalStatus",DbType.Byte){Value=((byte)localStatus)},
                            new SQLiteParameter("@SeqId",DbType.Int32){Value=invoiceSeqId},
                            new SQLiteParameter("@UpdateTime",DbType.Int64){Value=now.Ticks}
                        };
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Helper.AddParameters(cmd, param);
                        // Zero changed rows means no invoice with that SeqId exists, and this is
                        // reported as NotFoundUpdatedDataException.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            return now;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }

                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// 更新标识信息
        /// </summary>
        /// <param name="invoiceSeqId">订单的ID</param>
        /// <param name="marks">标识信息</param>
        /// <returns>修改时间</returns>
        public DateTime SetMarks(int invoiceSeqId, MarkCollection marks)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                try
                {
                    using (SQLiteCommand cmd = con.CreateCommand())
                    {
                        String markSstring = String.Empty;
                        // marks.ToArray() is called on the argument directly, so a null collection
                        // throws before any SQL runs. The joined text is what GetInvoice later
                        // resolves with ContractHelper.GetMarks.
                        markSstring = ContractHelper.marksJion(marks.ToArray());
                        // SQLite compares column names without regard to case, so "marks" and
                        // "seqid" match the declared names; the parameter name must match @seqId.
                        string sql = "update DHInvoice set marks=@Marks,UpdateTime=@UpdateTime where seqid=@seqId";
                        DateTime now = DateTime.Now;
                        SQLiteParameter[] param = new SQLiteParameter[]{
                            new SQLiteParameter("@Marks",DbType.String){Value=markSstring},
                            new SQLiteParameter("@UpdateTime",DbType.Int64){Value=now.Ticks},
                            new SQLiteParameter("@seqId",DbType.Int32){Value=invoiceSeqId}
                        };
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Helper.AddParameters(cmd, param);
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            return now;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// 设置收货人信息（地址信息）
        /// </summary>
        /// <param name="invoiceSeqId">发票ID</param>
        /// <param name="receiver">收件人</param>
        /// <returns>更新日期</returns>
        public DateTime SetReceiver(int invoiceSeqId, DHReceiver receiver)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                try
                {
                    using (SQLiteCommand cmd = con.CreateCommand())
                    {
                        // Only the invoice's receiver columns and UpdateTime change. The receiver
                        // copies stored on the invoice's orders stay as they were.
                        string sql = "update DHInvoice set FirstName=@FirstName,LastName=@LastName,AddressLine1=@AddressLine1,AddressLine2=@AddressLine2,City=@City,State=@State,Country=@Country,PostalCode=@PostalCode,Tel=@Tel,Email=@Email,UpdateTime=@UpdateTime where SeqId=@InvoiceSeqId;";
                        DateTime now = DateTime.Now;
                        SQLiteParameter[] param = new SQLiteParameter[]{
                            new SQLiteParameter("@FirstName",DbType.String,255){ Value=receiver.FirstName},
                            new SQLiteParameter("@LastName",DbType.String,255){ Value=receiver.LastName},
                            new SQLiteParameter("@AddressLine1",DbType.String,255){ Value=receiver.AddressLine1},
                            new SQLiteParameter("@AddressLine2",DbType.String,255){ Value=receiver.AddressLine2},
                            new SQLiteParameter("@City",DbType.String,100){ Value=receiver.City},
                            new SQLiteParameter("@State",DbType.String,100){ Value=receiver.State},
                            new SQLiteParameter("@Country",DbType.String,100){ Value=receiver.Country},
                            new SQLiteParameter("@PostalCode",DbType.String,32){ Value=receiver.PostalCode},
                            new SQLiteParameter("@Tel",DbType.String,100){ Value=receiver.Tel},
                            new SQLiteParameter("@Email",DbType.String,255){ Value=receiver.Email},
                            new SQLiteParameter("@UpdateTime",DbType.Int64){Value=now.Ticks},
                            new SQLiteParameter("@InvoiceSeqId",DbType.Int32){Value=invoiceSeqId}
                        };
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Helper.AddParameters(cmd, param);
                        // Zero changed rows means no invoice with that SeqId exists, and this is
                        // reported as NotFoundUpdatedDataException.
                        if (cmd.ExecuteNonQuery() > 0)
                        {
                            return now;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// 删除某一发票中的相关信息
        /// </summary>
        /// <param name="invoice">发票</param>
        public void Delete(DHInvoice invoice)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        // true also removes the invoice's order products and orders.
                        DeleteInvoice(invoice, ts, true);
                        ts.Commit();
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除发票中的记录
        /// </summary>
        /// <param name="invoice">发票</param>
        /// <param name="transaction">数据库当前交易</param>
        /// <param name="isDeleteOrder">是否删除订单，如果是合并订单则不删除</param>
        private static void DeleteInvoice(DHInvoice invoice, SQLiteTransaction transaction, bool isDeleteOrder)
        {
            StringBuilder sbSql = new StringBuilder();
            // Package ids come from the in-memory invoice. For example, packages 101 and 102 give
            // "delete from DHPackageProduct where packageId in (101,102);". Package products of a
            // package not in ContainPackages stay in the table.
            string pIdstr = string.Join(",", invoice.ContainPackages.Select(s => s.PackageId));
            sbSql.AppendFormat("delete from DHPackageProduct where packageId in ({0});", pIdstr);
            // Packages are deleted by InvoiceSeqId, so all of the invoice's package rows go,
            // whether or not they are in ContainPackages.
            sbSql.AppendFormat("delete from DHPackage where InvoiceSeqId = {0}; ", invoice.SeqId);

            // All statements are joined into one command text and run in this order inside the
            // caller's transaction. The numeric ids are formatted into the text rather than bound
            // as parameters.
            sbSql.AppendFormat("delete from DHInvoice where SeqId={0}; ", invoice.SeqId);
            // false keeps order and order-product rows. SaveInvoices relies on this after it has
            // moved those orders under new invoices.
            if (isDeleteOrder)
            {
                // This follows the same pattern: order ids from ContainOrders select the order
                // products, while the orders themselves are deleted by InvoiceSeqId.
                string oIdstr = string.Join(",", invoice.ContainOrders.Select(s => s.OrderId));
                sbSql.AppendFormat("delete from DHOrderProduct where OrderId in ({0}); ", oIdstr);
                sbSql.AppendFormat("delete from DHOrder where InvoiceSeqId ={0}; ", invoice.SeqId);
            }
            using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), transaction.Connection, transaction))
            {
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 更改一个发货记录（基本的）
        /// </summary>
        /// <param name="invoiceSeqId">发货记录所属的发票ID</param>
        /// <param name="packageId">发货信息的ID</param>
        /// <param name="trackingNumber">运单号</param>
        /// <param name="shippingType">运输方式</param>
        /// <param name="logisitcsCompany">物流公司</param>
        /// <param name="shippingRemark">发货备注</param>
        /// <param name="grossWeight">毛重</param>
        /// <param name="localRemark">本地备注</param>
        /// <param name="postAccountId">发货账户ID</param>
        /// <param name="postAccountName">发货人姓名</param>
        /// <param name="postAccountAddress">发货人地址</param>
        /// <param name="returnPostOffice">揽件邮局地址</param>
        /// <returns>更改时间</returns>
        public DateTime UpdatePackageBasicInfo(int invoiceSeqId, long packageId, string trackingNumber, string shippingType, string logisitcsCompany, string shippingRemark, double? grossWeight, string localRemark, string postAccountId, string postAccountName, string postAccountAddress, string returnPostOffice)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        // The package row and the invoice timestamp change together. If the
                        // invoice does not exist, UpdateInvoiceTime throws and the package change
                        // is rolled back too.
                        ReplackPackage(ts, invoiceSeqId, packageId, trackingNumber, shippingType, logisitcsCompany, shippingRemark, grossWeight, localRemark, postAccountId, postAccountName, postAccountAddress, returnPostOffice);
                        DateTime result = UpdateInvoiceTime(invoiceSeqId, ts);
                        ts.Commit();
                        return result;
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 合并保存发票与订单（先删掉以前的，然后插入新的）
        /// </summary>
        /// <param name="newInvoices">需要插入的发票和订单数据</param>
        /// <param name="oldInvoices">需要删除的发票和订单信息</param>
        public void SaveInvoices(DHInvoice[] newInvoices, DHInvoice[] oldInvoices)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        #region 插入数据
                        // Step 1: each new invoice is inserted on its own (false skips its
                        // children) to get a new SeqId, and then its existing orders are replaced
                        // under that SeqId. Order products are not rewritten, so their SeqIds stay
                        // valid for the package products written in step 3.
                        if (newInvoices != null)
                        {
                            foreach (DHInvoice invoice in newInvoices)
                            {
                                // Each merged invoice gets the current time as UpdateTime, and
                                // InsertInvoice stores it.
                                invoice.UpdateTime = DateTime.Now;
                                InsertInvoice(invoice, ts,false);
                                foreach (var order in invoice.ContainOrders)
                                {
                                    // ReplaceOrder rewrites the order row with the new invoice's
                                    // SeqId, and its products are not touched.
                                    ReplaceOrder(order, invoice.SeqId, ts);
                                }
                            }
                        }
                        else
                        {
                            // A null array aborts the whole save, and the catch below rolls it
                            // back.
                            throw new Exception(lang.OrderNoDataCaneMerged);
                        }
                        #endregion
                        #region 删除数据
                        if (oldInvoices != null)
                        {
                            foreach (var invoice in oldInvoices)
                            {
                                // Old invoices lose their invoice, package and package-product
                                // rows but keep their orders and order products, which now belong
                                // to the new invoices.
                                DeleteInvoice(invoice, ts, false);
                            }
                        }
                        else
                        {
                            // A null array here also undoes the new invoices inserted above,
                            // because the whole transaction is rolled back.
                            throw new Exception(lang.NoCanEraseData);
                        }
                        #endregion
                        #region 插入发货订单产品数据
                        // Packages are written last, after the old ones are deleted. DeleteInvoice
                        // removes package products by PackageId, so a new package written earlier
                        // under a reused PackageId would lose its products.
                        foreach (var invoice in newInvoices)
                        {
                            this.InsertPackages(invoice.ContainPackages, ts);
                        }
                        #endregion
                        // The commit happens only after inserts, deletes and package writes have
                        // all succeeded.
                        ts.Commit();
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }


                }

            }
        }

        /// <summary>
        /// 保存生成的发货记录(先删除，再插入)
        /// </summary>
        /// <param name="invoiceSeqId">发货记录所属的发票ID</param>
        /// <param name="addPackages">新建的发货记录</param>
        /// <param name="removePackages">删除的发货记录</param>
        /// <returns>更改时间</returns>
        public DateTime SavePackages(int invoiceSeqId, DHPackage[] addPackages, DHPackage[] removePackages)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction ts = con.BeginTransaction())
                {
                    try
                    {
                        // Removal runs before adding, so a package that is in both arrays ends up
                        // stored with its new data.
                        if (removePackages != null)
                        {
                            using (SQLiteCommand cmd = con.CreateCommand())
                            {
                                // Ids are joined into the text; for example, 101 and 102 give "in
                                // (101,102)". Package products are deleted first, then the
                                // packages themselves.
                                string pIdString = string.Join(",", removePackages.Select(s => s.PackageId));
                                StringBuilder sbSql = new StringBuilder();
                                sbSql.AppendFormat("delete from DHPackageProduct where PackageId in ({0});", pIdString);
                                sbSql.AppendFormat("delete from DHPackage where PackageId in ({0});", pIdString);
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = sbSql.ToString();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        if (addPackages != null)
                        {
                            foreach (DHPackage package in addPackages)
                            {
                                // The invoice id comes from the argument, not from each package's
                                // owner.
                                ReplackPackage(ts, invoiceSeqId, package.PackageId, package.TrackingNumber, package.ShippingType, package.LogisticsCompany, package.ShippingRemark, package.GrossWeight, package.LocalRemark, package.PostAccountId, package.PostAccountName, package.PostAccountAddress, package.ReturnPostOffice);
                                this.ReplacePackageProduct(package.ContainProducts, ts);
                            }
                        }
                        // The timestamp update comes last and throws if the invoice does not
                        // exist, which undoes the removals and additions above.
                        DateTime result = UpdateInvoiceTime(invoiceSeqId, ts);

                        ts.Commit();
                        return result;
                    }
                    catch (Exception)
                    {
                        ts.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }


                }
            }
        }

        /// <summary>
        /// 更新发货记录订单产品发货状态，批量处理状态一致的订单数
        /// </summary>
        /// <param name="packageProducts">需要处理的发货记录订发货订单产品</param>
        /// <param name="shippingStatus">发货状态</param>
        /// <param name="message">反馈的信息</param>
        public void UpdatePackageProductShipInfo(DHPackageProduct[] packageProducts, DHShippingStatus shippingStatus, string message)
        {
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();
                using (SQLiteTransaction transaction = con.BeginTransaction())
                {
                    try
                    {
                        // Each given package product gets the same status and message, and its
                        // quantity comes from the object. Because replace rewrites the whole row,
                        // the stored values are exactly these.
                        foreach (DHPackageProduct packageProduct in packageProducts)
                        {
                            ReplacePackageProduct(transaction, packageProduct.OwnerPackage.PackageId, packageProduct.OrderProduct.SeqId, packageProduct.Quantity, shippingStatus, message);
                        }
                        transaction.Commit();
                    }
                    catch
                    {
                        // Any failure rolls back every status change made in this call.
                        transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        con.Close();
                    }


                }
            }
        }

        /// <summary>
        /// 更新发货记录发货重试的次数
        /// </summary>
        /// <param name="packageId">发货记录ID</param>
        /// <param name="deliveryCount">发货次数</param>
        /// <param name="message">错误信息</param>
        public bool UpdatePackageDeliveryCount(long packageId, int deliveryCount, string message)
        {
            // This is a single update without a transaction, setting the retry count and error
            // message of one package.
            using (SQLiteConnection con = Helper.CreateOrderCollection(CurrentShop))
            {
                con.Open();

                try
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("update DHPackage set ");
                    sbSql.Append(" DeliveryCount=@DeliveryCount, ");
                    sbSql.Append(" ErrorMessage=@ErrorMessage ");
                    sbSql.Append(" where PackageId = @PackageId;");
                    SQLiteParameter[] param = new SQLiteParameter[]{
                        new SQLiteParameter("@PackageId",DbType.Int64){Value=packageId},
                        new SQLiteParameter("@DeliveryCount",DbType.Int32){Value=deliveryCount},
                        new SQLiteParameter("@ErrorMessage",DbType.String,500){Value=message}
                    };
                    using (SQLiteCommand cmd = new SQLiteCommand(sbSql.ToString(), con))
                    {
                        Helper.AddParameters(cmd, param);
                        cmd.CommandType = CommandType.Text;
                        // The result is true when a package with that id was updated. Exceptions
                        // are rethrown after the connection is closed.
                        return cmd.ExecuteNonQuery() > 0;
                    };
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    con.Close();
                }
            }
        }
        #endregion
    }
}
