/*
 * Stores and loads Wish products, their variants and per-SKU declaration data in SQLite. Each
 * public method opens its own connection. Product data uses
 * Helper.CreateProductConnection(CurrentShop), declarations use
 * Helper.CreateShopDeclareConnection, and order declaration updates use
 * Helper.CreateConnection(CurrentShop). Most writes begin a transaction and hand it to private
 * static helpers, so a product row and its variant rows commit or roll back together. An inserted
 * product's last_insert_rowid becomes the ProductSeqID that keys its variants. Reads run a
 * two-statement batch into a DataSet and attach to each product the variant rows carrying its
 * ProductSeqID, and images and shipping lists are stored as strings serialized by SerializeHelper
 * in Binary mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using JSON.GTA.Wish.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;

namespace JSON.GTA.Wish.DAL.Sqlite
{
    /// <summary>
    /// 产品数据操作
    /// </summary>
    public class ProductDAL:IProductDAL
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductDAL(OnlineShop currentShop)
        {
            // The shop is fixed for the instance's lifetime through the private setter. Every
            // product method and SaveDeclareOrderInfo build their connection from it at call time,
            // while the WishSDeclare methods do not use it.
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// 当前所选店铺
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// 保存产品
        /// </summary>
        public bool SaveProduct(WishProduct product)
        {
            // A fresh connection is made per call and nothing stays open between calls, so
            // CurrentShop is the only state the methods share.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                // One transaction spans the product insert and every variant insert done inside
                // SaveProductData, so a failing variant also undoes the product row.
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // SaveProductData writes the new row ids into product.ProductSeqID and
                        // each variant's SeqID on the objects themselves. A rollback undoes the
                        // rows but not those in-memory assignments.
                        SaveProductData(product, transaction);

                        transaction.Commit();
                        // The method only ever returns true. Every failure leaves through the
                        // rethrow below, so callers must handle exceptions rather than test for
                        // false.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rollback runs before the exception is passed on, so the rows from a
                        // failed call are undone before the caller sees the error.
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        // Runs on success and on failure, and the using blocks still dispose the
                        // transaction and connection afterwards.
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 保存产品数据
        /// </summary>        
        private static void SaveProductData(WishProduct product, SQLiteTransaction transaction)
        {
            try
            {
                // The insert and a rowid query go out as one batch, so ExecuteScalar returns the
                // new row's id from the same command.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WishProduct(");
                // SeqID is not in the column list, so SQLite assigns it. The id read back is what
                // later lookups, deletes and REPLACE statements use as SeqID. The error column is
                // spelled PrdocutErrorMessage here, in the REPLACE and in the loader, and all
                // three must stay the same.
                strSql.Append("ProductID,ShopSeqID,ShopName,Name,Description,ParentSku,NumSold,NumSaves,Tags,Brand,LandingPageUrl,UPC,IsUpdateMainImage,MainImage,IsUpdateExtraImage,ExtraImage,ProductLocaStatus,IsEnable,IsUpdateImage,LocaUpdateTime,PrdocutErrorMessage,ReviewStatus,Shippings,ShippingIsChange,ShippingCost,ShippingMaxTime,ShippingMinTime");
                strSql.Append(") values(");
                strSql.Append("@ProductID,@ShopSeqID,@ShopName,@Name,@Description,@ParentSku,@NumSold,@NumSaves,@Tags,@Brand,@LandingPageUrl,@UPC,@IsUpdateMainImage,@MainImage,@IsUpdateExtraImage,@ExtraImage,@ProductLocaStatus,@IsEnable,@IsUpdateImage,@LocaUpdateTime,@PrdocutErrorMessage,@ReviewStatus,@Shippings,@ShippingIsChange,@ShippingCost,@ShippingMaxTime,@ShippingMinTime");
                strSql.Append(");");
                // last_insert_rowid() belongs to the connection, and selecting it "from
                // WishProduct" yields one identical row per table row. ExecuteScalar takes the
                // first row, which exists because the insert just added one. For example, with 40
                // rows stored it produces 40 copies of the new id and uses one.
                strSql.Append("select last_insert_rowid() from WishProduct;");

                // An empty string is the fallback when serialization throws. On load, blank
                // Shippings text is skipped, so such a product comes back without shipping entries
                // instead of failing.
                string strShippings = "";
                try
                {
                    strShippings = SerializeHelper.Serialize(product.Shippings, SerializeType.Binary);
                }
                catch (Exception)
                { }

                //产品参数对象
                SQLiteParameter[] parameters ={
					new SQLiteParameter("@ProductID", DbType.String,50){ Value = product.ProductID},
					new SQLiteParameter("@ShopSeqID", DbType.Int32){ Value = product.Shop == null ? 0 : product.Shop.ShopSeqID},
					new SQLiteParameter("@ShopName", DbType.String,100){ Value = product.Shop == null ? string.Empty : product.Shop.ShopName},
					new SQLiteParameter("@Name", DbType.String,400){ Value = product.Name},
					new SQLiteParameter("@Description", DbType.String,4000){ Value = product.Description},
					new SQLiteParameter("@ParentSku", DbType.String,300){ Value = product.ParentSku},
					new SQLiteParameter("@NumSold", DbType.Int32){ Value = product.NumSold},
					new SQLiteParameter("@NumSaves", DbType.Int32){ Value = product.NumSaves},
					new SQLiteParameter("@Tags",  DbType.String,2000){ Value = product.Tags},
					new SQLiteParameter("@Brand", DbType.String,200){ Value = product.Brand},
					new SQLiteParameter("@LandingPageUrl", DbType.String,500){ Value = product.LandingPageUrl},
					new SQLiteParameter("@UPC", DbType.String,100){ Value = product.UPC},
					new SQLiteParameter("@IsUpdateMainImage", DbType.Boolean){ Value = product.IsUpdateMainImage},
					new SQLiteParameter("@MainImage", DbType.String,300){ Value = product.MainImage!=null?SerializeHelper.Serialize(product.MainImage, SerializeType.Binary):null},
					new SQLiteParameter("@IsUpdateExtraImage", DbType.Boolean){ Value =product.IsUpdateExtraImage},
					new SQLiteParameter("@ExtraImage", DbType.String,5000){ Value = product.ExtraImage!=null?SerializeHelper.Serialize(product.ExtraImage, SerializeType.Binary):null},
					new SQLiteParameter("@ProductLocaStatus", DbType.String,20){ Value = product.ProductLocaStatus},
					new SQLiteParameter("@IsEnable", DbType.Boolean){ Value = product.IsEnable},
					new SQLiteParameter("@IsUpdateImage", DbType.Boolean){ Value = product.IsUpdateImage},
					new SQLiteParameter("@LocaUpdateTime", DbType.DateTime){ Value = product.LocaUpdateTime},
					new SQLiteParameter("@PrdocutErrorMessage", DbType.String,1000){ Value = product.ProductErrorMessage},
					new SQLiteParameter("@ReviewStatus", DbType.String,20){ Value =  product.ReviewStatus},
					new SQLiteParameter("@Shippings", DbType.String){ Value = strShippings},
					new SQLiteParameter("@ShippingIsChange", DbType.Boolean){ Value = product.ShippingIsChange},
					new SQLiteParameter("@ShippingCost", DbType.Double){ Value = product.ShippingCost},
					new SQLiteParameter("@ShippingMaxTime", DbType.Int32){ Value = product.ShippingMaxTime},
					new SQLiteParameter("@ShippingMinTime", DbType.Int32){ Value = product.ShippingMinTime}};
                // The command is bound to the transaction's connection and transaction, so it
                // joins the caller's unit of work. A product without a Shop was given ShopSeqID 0
                // and an empty ShopName above, which GetAllProduct's "in(...,0)" clause and the
                // loader's "> 0" test rely on.
                using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    // Every @name in the SQL text has a matching entry in the array above (27
                    // columns, 27 parameters), and they must be attached before the batch runs.
                    // ProductLocaStatus and ReviewStatus go in as enum values, and the loader
                    // reads them back with Enum.Parse, which accepts a member name or its numeric
                    // text.
                    Helper.AddParameter(cmd, parameters);
                    //获取插入产品的主键，于下面保存变体使用
                    product.ProductSeqID = Convert.ToInt64(cmd.ExecuteScalar());

                    //循环保存变体
                    foreach (var pv in product.Variants)
                    {
                        // Variants are inserted only after ExecuteScalar has set ProductSeqID,
                        // since each variant row stores it as its link to the product.
                        // product.Variants must not be null; an empty array stores the product
                        // alone.
                        SaveProductVariants(pv, product.ProductSeqID, transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown so the public caller's catch can roll back the transaction.
                throw ex;
            }

        }

        /// <summary>
        /// 保存产品变体
        /// </summary>
        /// <param name="variants"></param>
        /// <param name="productSeqID"></param>
        /// <param name="transaction"></param>
        private static void SaveProductVariants(WishProductVariants variants, long productSeqID, SQLiteTransaction transaction)
        {
            try
            {
                // Same insert-then-rowid batch as for products. The returned id becomes
                // variants.SeqID, the key that UpdateVariantsIsEnable, DeleteVariants and
                // ReplaceProductVariants match on.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into WishProductVariants(");
                strSql.Append("ProductSeqID,VariantsID,SKU,Color,Size,Inventory,Price,ShippingCost,Msrp,Enabled,ShippingMaxTime,ShippingMinTime,IsUpdateImage,IsUpdateVariants,MainImage,VariantsErrorMessage");
                strSql.Append(") values(");
                strSql.Append("@ProductSeqID,@VariantsID,@SKU,@Color,@Size,@Inventory,@Price,@ShippingCost,@Msrp,@Enabled,@ShippingMaxTime,@ShippingMinTime,@IsUpdateImage,@IsUpdateVariants,@MainImage,@VariantsErrorMessage");
                strSql.Append(");");

                strSql.Append("select last_insert_rowid() from WishProductVariants;");

                //变体参数对象
                SQLiteParameter[] parameters ={
					new SQLiteParameter("@ProductSeqID", DbType.Int64){ Value = productSeqID},
					new SQLiteParameter("@VariantsID", DbType.String, 100){ Value = variants.VariantsID},
					new SQLiteParameter("@SKU", DbType.String, 100){ Value = variants.SKU},
					new SQLiteParameter("@Color",  DbType.String, 100){ Value = variants.Color},
					new SQLiteParameter("@Size", DbType.String, 100){ Value = variants.Size},
					new SQLiteParameter("@Inventory", DbType.Int32){ Value = variants.Inventory},
					new SQLiteParameter("@Price", DbType.Double){ Value = variants.Price},
					new SQLiteParameter("@ShippingCost", DbType.Double){ Value = variants.ShippingCost},
					new SQLiteParameter("@Msrp", DbType.Double){ Value = variants.Msrp},
					new SQLiteParameter("@Enabled", DbType.Boolean){ Value =  variants.Enabled},
                    new SQLiteParameter("@ShippingMaxTime", DbType.Int32){ Value = variants.ShippingMaxTime},
					new SQLiteParameter("@ShippingMinTime", DbType.Int32){ Value = variants.ShippingMinTime},	
                    new SQLiteParameter("@IsUpdateImage", DbType.Boolean){ Value = variants.IsUpdateImage},
                    new SQLiteParameter("@IsUpdateVariants", DbType.Boolean) {Value = variants.IsUpdateVariants},
					new SQLiteParameter("@MainImage", DbType.String, 400){ Value =ImageToJson(variants.MainImage)},
					new SQLiteParameter("@VariantsErrorMessage", DbType.String, 1000){ Value = variants.VariantsErrorMessage}};
                // Attached to the caller's transaction, so the variant is committed or rolled back
                // together with its product.
                using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    // The variant's MainImage goes through ImageToJson, which writes "" for a
                    // missing image where the product insert writes NULL. GetProductVariant treats
                    // both as no image.
                    Helper.AddParameter(cmd, parameters);
                    //获取插入变体的主键
                    variants.SeqID = Convert.ToInt64(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                // Rethrown to SaveProductData and on to the method that owns the transaction.
                throw ex;
            }

        }

        /// <summary>
        /// 获取所有店铺的产品
        /// </summary>
        public WishProduct[] GetAllProduct(WishShop[] wishShops,bool isAll = true)
        {
            // Reads from the current shop's product database only, whichever shops are in
            // wishShops.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        StringBuilder strSql = new StringBuilder();
                        // With isAll, the query also takes ShopSeqID 0, the value saved for
                        // products without a shop; shops 3 and 5 give "in(3,5,0)". Without isAll
                        // only the listed shops match, so shop-less products are left out.
                        if (isAll)
                        {
                            // string.Join over an empty wishShops yields "", which would leave
                            // "in(,0)". This branch falls back to "in(0)", so only shop-less
                            // products are returned.
                            if (!string.IsNullOrWhiteSpace(string.Join(",",wishShops.Select(s=>s.ShopSeqID))))
	                        {
                                strSql.AppendFormat("select * from WishProduct where ShopSeqID in({0},0);", string.Join(",", wishShops.Select(s => s.ShopSeqID)));
	                        }
                            else
                            {
                                strSql.AppendFormat("select * from WishProduct where ShopSeqID in(0);");
                            }
                        }
                        else
                        {
                            strSql.AppendFormat("select * from WishProduct where ShopSeqID in({0});", string.Join(",",wishShops.Select(s=>s.ShopSeqID)));
                        }

                        // All variant rows are loaded in one pass, not filtered by product.
                        // GetProductVariants later picks each product's rows out of this table.
                        strSql.Append("select * from WishProductVariants;");


                        // The DataSet's tables follow the statement order: Tables[0] holds the
                        // product rows and Tables[1] the variant rows.
                        using (DataSet ds = Helper.GetDataSet(strSql.ToString(), cmd, null, CommandType.Text))
                        {
                            using (DataTable productTable = ds.Tables[0])
                            using (DataTable variantsTable = ds.Tables[1])
                            {

                                IList<WishProduct> productList = new List<WishProduct>();

                                foreach (DataRow dr in productTable.Rows)
                                {
                                    // wishShops is passed so each product's Shop becomes the
                                    // matching WishShop object from that array, while ShopSeqID 0
                                    // gives a null Shop.
                                    productList.Add(GetOneProduct(dr, variantsTable, wishShops));
                                }
                                // Products come back in the order SQLite returned them, and an
                                // empty table yields an empty array.
                                return productList.ToArray();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取一条产品数据
        /// </summary>
        /// <param name="product">要查询的产品实体</param>
        /// <returns>返回从数据库中对应的产品实体数据</returns>
        public WishProduct GetOneProduct(WishProduct product)
        {
            // Looks up by product.ProductSeqID only. The argument is not changed; a new object is
            // built from the stored row.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        StringBuilder strSql = new StringBuilder();
                        // Both statements use the same id, the product's SeqID and the variants'
                        // ProductSeqID, so Tables[1] holds only this product's variants.
                        strSql.AppendFormat("select * from WishProduct where SeqID={0};", product.ProductSeqID);
                        strSql.AppendFormat("select * from WishProductVariants where ProductSeqID={0};", product.ProductSeqID);

                        using (DataSet ds = Helper.GetDataSet(strSql.ToString(), cmd, null, CommandType.Text))
                        {
                            using (DataTable productTable = ds.Tables[0])
                            using (DataTable variantsTable = ds.Tables[1])
                            {
                                // A SeqID matches at most one row. The loop returns on the first
                                // row, and no match falls through to null.
                                foreach (DataRow dr in productTable.Rows)
                                {
                                    // Only product.Shop is offered for the Shop lookup. When it is
                                    // set, the result's Shop is that same object if the stored
                                    // ShopSeqID equals its ShopSeqID, and null otherwise.
                                    return GetOneProduct(dr, variantsTable, new WishShop[] { product.Shop });
                                }
                                return null;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 获取本地数据库产品表中主键ID最大的记录ID（最大的本地产品ID）
        /// 如果没有数据返回0
        /// </summary>
        /// <returns>返回本地产品ID</returns>
        public int GetMaxProductLocalId()
        {
            // Opens the current shop's product database. A single read needs no transaction.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("select MAX(SeqID) from WishProduct", connection))
                    {
                        object obj = cmd.ExecuteScalar();
                        // MAX over an empty table returns NULL, which arrives as DBNull, so the
                        // method returns 0. With rows having SeqID 1, 4 and 9 it returns 9.
                        if (obj != null && obj != DBNull.Value)
                        {
                            // The value is parsed through its text form, so it has to fit in an
                            // int.
                            return int.Parse(obj.ToString());
                        }
                        return 0;
                    }
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Maps one WishProduct row to an entity. shops resolves the Shop reference, and
        /// variantsTable supplies the variant rows.
        /// </summary>
        private static WishProduct GetOneProduct(DataRow dr, DataTable variantsTable, WishShop[] shops)
        {
            WishProduct product = new WishProduct();
            // ShopSeqID 0 is what the savers write for a product without a shop, so anything not
            // above 0 maps to a null Shop. A positive id missing from shops also gives null
            // through FirstOrDefault.
            if (Convert.ToInt32(dr["ShopSeqID"]) > 0)
            {
                product.Shop = shops.FirstOrDefault(s => s.ShopSeqID == Convert.ToInt32(dr["ShopSeqID"]));
            }
            else
            {
                product.Shop = null;
            }
            if (dr["SeqID"].ToString() != null)
            {
                // SeqID becomes ProductSeqID, the key used further down to pick this product's
                // variants.
                product.ProductSeqID = Convert.ToInt64(dr["SeqID"]);
            }
            if (dr["ProductID"].ToString() != null)
            {
                product.ProductID = dr["ProductID"].ToString();
            }
            if (dr["Name"].ToString() != null)
            {
                product.Name = dr["Name"].ToString();
            }
            if (dr["Description"].ToString() != null)
            {
                product.Description = dr["Description"].ToString();
            }
            if (dr["ParentSku"].ToString() != null)
            {
                product.ParentSku = dr["ParentSku"].ToString();
            }
            if (dr["NumSold"].ToString() != null)
            {
                product.NumSold = Convert.ToInt32(dr["NumSold"]);
            }
            if (dr["NumSaves"].ToString() != null)
            {
                product.NumSaves = Convert.ToInt32(dr["NumSaves"]);
            }
            if (dr["Tags"].ToString() != null)
            {
                product.Tags = dr["Tags"].ToString();
            }
            if (dr["Brand"].ToString() != null)
            {
                product.Brand = dr["Brand"].ToString();
            }
            if (dr["LandingPageUrl"].ToString() != null)
            {
                product.LandingPageUrl = dr["LandingPageUrl"].ToString();
            }
            if (dr["UPC"].ToString() != null)
            {
                product.UPC = dr["UPC"].ToString();
            }
            // Flag columns are read only when not DBNull, so a NULL leaves the property at
            // whatever the new WishProduct holds.
            if (dr["IsUpdateMainImage"] != DBNull.Value)
            {
                product.IsUpdateMainImage = Convert.ToBoolean(dr["IsUpdateMainImage"]);
            }
            // DBNull.ToString() is empty, so the blank test already skips both a NULL column
            // (written for a null image) and an empty string.
            if (!string.IsNullOrWhiteSpace(dr["MainImage"].ToString()) && dr["MainImage"] != DBNull.Value)
            {
                // StringToImage tries the Binary form first and falls back to building an image
                // from the raw text.
                product.MainImage = StringToImage(dr["MainImage"].ToString());
            }
            if (dr["IsUpdateExtraImage"] != DBNull.Value)
            {
                product.IsUpdateExtraImage = Convert.ToBoolean(dr["IsUpdateExtraImage"]);
            }
            if (!string.IsNullOrWhiteSpace(dr["ExtraImage"].ToString()) && dr["ExtraImage"] != DBNull.Value)
            {
                // Extra images use the array version, whose fallback splits the text on '|'.
                product.ExtraImage = StringToImages(dr["ExtraImage"].ToString());
            }
            if (dr["ProductLocaStatus"].ToString() != null)
            {
                // Enum.Parse throws on empty or unknown text, and that exception ends the whole
                // load, including GetAllProduct.
                product.ProductLocaStatus = (WSProductLocalStatus)Enum.Parse(typeof(WSProductLocalStatus), dr["ProductLocaStatus"].ToString());
            }
            if (dr["IsEnable"] != DBNull.Value)
            {
                product.IsEnable = Convert.ToBoolean(dr["IsEnable"]);
            }
            if (dr["IsUpdateImage"] != DBNull.Value)
            {
                product.IsUpdateImage = Convert.ToBoolean(dr["IsUpdateImage"]);
            }
            if (dr["LocaUpdateTime"].ToString() != null)
            {
                // LocaUpdateTime is converted directly from whatever the DateTime parameter
                // stored.
                product.LocaUpdateTime = Convert.ToDateTime(dr["LocaUpdateTime"]);
            }
            if (!string.IsNullOrWhiteSpace(dr["PrdocutErrorMessage"].ToString()) && dr["PrdocutErrorMessage"] != DBNull.Value)
            {
                product.ProductErrorMessage = dr["PrdocutErrorMessage"].ToString();
            }
            // A blank or NULL review status is read as ReviewStatusEnum.Unchecked rather than left
            // unset.
            if (!string.IsNullOrWhiteSpace(dr["ReviewStatus"].ToString()) && dr["ReviewStatus"] != DBNull.Value)
            {
                product.ReviewStatus = (ReviewStatusEnum)Enum.Parse(typeof(ReviewStatusEnum), dr["ReviewStatus"].ToString());
            }
            else
            {
                product.ReviewStatus = ReviewStatusEnum.Unchecked;
            }
            // Variants are looked up only for a positive SeqID. Otherwise Variants is left as the
            // new WishProduct initialises it.
            if (product.ProductSeqID > 0)
            {
                product.Variants = GetProductVariants(variantsTable, product);
            }
            // Blank text, including the "" written after a failed serialization, skips
            // ConvertShippings. Text that cannot be decoded gives a null Shippings.
            if (!string.IsNullOrWhiteSpace(dr["Shippings"].ToString()))
            {
                product.Shippings = ConvertShippings(dr["Shippings"].ToString());
            }
            // ShippingCost and the shipping times are read only when not NULL, leaving the
            // entity's values otherwise.
            if (dr["ShippingCost"] != DBNull.Value)
            {
                product.ShippingCost = Convert.ToDouble(dr["ShippingCost"]);
            }
            if (dr["ShippingMaxTime"] != DBNull.Value)
            {
                product.ShippingMaxTime = Convert.ToInt32(dr["ShippingMaxTime"]);
            }
            if (dr["ShippingMinTime"] != DBNull.Value)
            {
                product.ShippingMinTime = Convert.ToInt32(dr["ShippingMinTime"]);
            }

            return product;
        }

        /// <summary>
        /// 将图片转换为字符串
        /// </summary>
        private static string ImageToJson(WishProductImage image)
        {
            // A missing image becomes "" rather than NULL. The loaders treat both as no image.
            if (image != null)
            {
                return SerializeHelper.Serialize(image, SerializeType.Binary);
            }
            return "";
        }


        /// <summary>
        /// 从字符串转换到运送地列表
        /// </summary>

        private static CountryShipping[] ConvertShippings(string str)
        {
            try
            {
                // Decodes the string that SerializeHelper.Serialize produced in Binary mode on
                // save.
                var array = SerializeHelper.DeserializeString<CountryShipping[]>(str, SerializeType.Binary);
                // The null-conditional returns null for a null array, and sorting still works with
                // null entries. Codes "US", "CA" and "DE" come back as CA, DE, US.
                return array?.OrderBy(s => s?.CountryCode).ToArray();
            }
            catch (Exception)
            {
                // Any decoding failure yields null instead of aborting the product load.
                return null;
            }

        }
        /// <summary>
        /// 从字符串中转获取图片列表
        /// </summary>
        /// <param name="images"></param>
        /// <returns></returns>
        private static WishProductImage[] StringToImages(string images)
        {
            try
            {
                // Values written by this class decode here, and anything else falls to the catch.
                // There the text is split on '|', so "a|b|c" gives a three-item list for
                // WishProductImage.Create.
                return SerializeHelper.DeserializeString<WishProductImage[]>(images, SerializeType.Binary);
            }
            catch (Exception)
            {
                //兼容旧版本
                return WishProductImage.Create(images.Split('|').ToList());
            }
        }

        /// <summary>
        /// 从字符串转获取图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        private static WishProductImage StringToImage(string image)
        {
            try
            {
                // Same approach for a single image: Binary text decodes here, and anything else is
                // handed whole to WishProductImage.Create.
                return SerializeHelper.DeserializeString<WishProductImage>(image, SerializeType.Binary);
            }
            catch (Exception)
            {
                //兼容旧版本
                return WishProductImage.Create(image);
            }
        }

        /// <summary>
        /// 获取商品的变体列表
        /// </summary>       
        /// <param name="VariantsTable">变体数据表</param>
        /// <returns>返回对应变体列表</returns>
        private static WishProductVariants[] GetProductVariants(DataTable VariantsTable, WishProduct product)
        {
            // Builds the product's variants from the preloaded table instead of querying the
            // database again.
            IList<WishProductVariants> result = new List<WishProductVariants>();
            // DataTable.Select evaluates the filter in memory; for ProductSeqID 42 the expression
            // is "ProductSeqID=42". No match gives an empty array, not null.
            foreach (DataRow dr in VariantsTable.Select("ProductSeqID=" + product.ProductSeqID))
            {
                // Each variant is built with its owning product passed in.
                result.Add(GetProductVariant(dr, product));
            }
            return result.ToArray();
        }

        /// <summary>
        /// 获取一条变体数据
        /// </summary>        
        private static WishProductVariants GetProductVariant(DataRow dr, WishProduct product)
        {
            // The product passed to the constructor is the owner, and DeleteVariants later reads
            // variants.OwnerProduct.ProductSeqID.
            WishProductVariants variants = new WishProductVariants(product);
            if (dr["SeqID"].ToString() != null)
            {
                // SeqID is the variant's own row id, the key used by the enable, delete and
                // replace operations.
                variants.SeqID = Convert.ToInt32(dr["SeqID"]);
            }
            if (dr["VariantsID"].ToString() != null)
            {
                variants.VariantsID = dr["VariantsID"].ToString();
            }
            if (dr["SKU"].ToString() != null)
            {
                variants.SKU = dr["SKU"].ToString();
            }
            if (dr["Color"].ToString() != null)
            {
                variants.Color = dr["Color"].ToString();
            }
            if (dr["Size"].ToString() != null)
            {
                variants.Size = dr["Size"].ToString();
            }
            if (dr["Inventory"].ToString() != null)
            {
                variants.Inventory = Convert.ToInt32(dr["Inventory"]);
            }
            if (dr["Price"].ToString() != null)
            {
                variants.Price = Convert.ToDouble(dr["Price"]);
            }
            if (dr["ShippingCost"].ToString() != null)
            {
                variants.ShippingCost = Convert.ToDouble(dr["ShippingCost"]);
            }
            // Msrp is read only when the column is not NULL, so a missing value leaves the
            // entity's default.
            if (dr["Msrp"].ToString() != null && dr["Msrp"] != DBNull.Value)
            {
                variants.Msrp = Convert.ToDouble(dr["Msrp"]);
            }
            // Enabled, IsUpdateImage and IsUpdateVariants are read only when not NULL, just like
            // the product flags.
            if (dr["Enabled"] != DBNull.Value)
            {
                variants.Enabled = Convert.ToBoolean(dr["Enabled"]);
            }
            if (dr["ShippingMaxTime"].ToString() != null)
            {
                variants.ShippingMaxTime = Convert.ToInt32(dr["ShippingMaxTime"]);
            }
            if (dr["ShippingMinTime"].ToString() != null)
            {
                variants.ShippingMinTime = Convert.ToInt32(dr["ShippingMinTime"]);
            }
            if (dr["IsUpdateImage"] != DBNull.Value)
            {
                variants.IsUpdateImage = Convert.ToBoolean(dr["IsUpdateImage"]);
            }
            if (dr["IsUpdateVariants"] != DBNull.Value)
            {
                variants.IsUpdateVariants = Convert.ToBoolean(dr["IsUpdateVariants"]);
            }
            // A NULL or "" image leaves MainImage unset; ImageToJson writes "" when a variant had
            // none.
            if (!string.IsNullOrWhiteSpace(dr["MainImage"].ToString()) && dr["MainImage"] != DBNull.Value)
            {
                variants.MainImage = StringToImage(dr["MainImage"].ToString());
            }
            // Blank error messages leave VariantsErrorMessage unset instead of storing "".
            if (!string.IsNullOrWhiteSpace(dr["VariantsErrorMessage"].ToString()) && dr["VariantsErrorMessage"] != DBNull.Value)
            {
                variants.VariantsErrorMessage = dr["VariantsErrorMessage"].ToString();
            }

            return variants;
        }

        /// <summary>
        /// 更新产品
        /// </summary>
        public bool UpdateProduct(WishProduct product)
        {
            // Same connection-and-transaction frame as SaveProduct, so the product row and its
            // rebuilt variants commit together.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Calls the private overload with isDeleteVariants false, so all stored
                        // variants are deleted and inserted again.
                        UpdateProduct(product, transaction);

                        transaction.Commit();
                        // Only true is returned; a failure surfaces as an exception after the
                        // rollback.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 更新产品数据
        /// </summary>
        /// <param name="product"></param>
        /// <param name="transaction"></param>
        /// <param name="isDeleteVariants"></param>
        private static void UpdateProduct(WishProduct product, SQLiteTransaction transaction, bool isDeleteVariants = false)
        {
            // Rewrites one product row and its variants inside the caller's transaction, and
            // isDeleteVariants picks how the variants are written.
            try
            {
                StringBuilder strSql = new StringBuilder();
                // REPLACE deletes a row that conflicts on a unique key and inserts the new one.
                // With an existing SeqID every column is overwritten, so each column must be
                // listed here or it would fall back to its default.
                strSql.Append("replace into WishProduct(");
                strSql.Append("SeqID,ProductID,ShopSeqID,ShopName,Name,Description,ParentSku,NumSold,NumSaves,Tags,Brand,LandingPageUrl,UPC,IsUpdateMainImage,MainImage,IsUpdateExtraImage,ExtraImage,ProductLocaStatus,IsEnable,IsUpdateImage,LocaUpdateTime,PrdocutErrorMessage,ReviewStatus,Shippings,ShippingIsChange,ShippingCost,ShippingMaxTime,ShippingMinTime");
                strSql.Append(") values(");
                strSql.Append("@SeqID,@ProductID,@ShopSeqID,@ShopName,@Name,@Description,@ParentSku,@NumSold,@NumSaves,@Tags,@Brand,@LandingPageUrl,@UPC,@IsUpdateMainImage,@MainImage,@IsUpdateExtraImage,@ExtraImage,@ProductLocaStatus,@IsEnable,@IsUpdateImage,@LocaUpdateTime,@PrdocutErrorMessage,@ReviewStatus,@Shippings,@ShippingIsChange,@ShippingCost,@ShippingMaxTime,@ShippingMinTime");
                strSql.Append(");");

                // Same empty-string fallback as the insert path if Shippings cannot be serialized.
                string strShippings = "";
                try
                {
                    strShippings = SerializeHelper.Serialize(product.Shippings, SerializeType.Binary);
                }
                catch (Exception)
                { }

                //产品参数对象
                SQLiteParameter[] parameters ={
					new SQLiteParameter("@SeqID", DbType.Int64){ Value = product.ProductSeqID},
					new SQLiteParameter("@ProductID", DbType.String,50){ Value = product.ProductID},
					new SQLiteParameter("@ShopSeqID", DbType.Int32){ Value = product.Shop == null ? 0 : product.Shop.ShopSeqID},
					new SQLiteParameter("@ShopName", DbType.String,100){ Value = product.Shop == null ? string.Empty : product.Shop.ShopName},
					new SQLiteParameter("@Name", DbType.String,400){ Value = product.Name},
					new SQLiteParameter("@Description", DbType.String,4000){ Value = product.Description},
					new SQLiteParameter("@ParentSku", DbType.String,300){ Value = product.ParentSku},
					new SQLiteParameter("@NumSold", DbType.Int32){ Value = product.NumSold},
					new SQLiteParameter("@NumSaves", DbType.Int32){ Value = product.NumSaves},
					new SQLiteParameter("@Tags",  DbType.String,2000){ Value = product.Tags},
					new SQLiteParameter("@Brand", DbType.String,200){ Value = product.Brand},
					new SQLiteParameter("@LandingPageUrl", DbType.String,500){ Value = product.LandingPageUrl},
					new SQLiteParameter("@UPC", DbType.String,100){ Value = product.UPC},
					new SQLiteParameter("@IsUpdateMainImage", DbType.Boolean){ Value = product.IsUpdateMainImage},
					new SQLiteParameter("@MainImage", DbType.String,300){ Value = product.MainImage!=null?SerializeHelper.Serialize(product.MainImage, SerializeType.Binary):null},
					new SQLiteParameter("@IsUpdateExtraImage", DbType.Boolean){ Value =product.IsUpdateExtraImage},
					new SQLiteParameter("@ExtraImage", DbType.String,5000){ Value = product.ExtraImage!=null? SerializeHelper.Serialize(product.ExtraImage, SerializeType.Binary):null},
					new SQLiteParameter("@ProductLocaStatus", DbType.String,20){ Value = product.ProductLocaStatus},
					new SQLiteParameter("@IsEnable", DbType.Boolean){ Value = product.IsEnable},
					new SQLiteParameter("@IsUpdateImage", DbType.Boolean){ Value = product.IsUpdateImage},
					new SQLiteParameter("@LocaUpdateTime", DbType.DateTime){ Value = product.LocaUpdateTime},
					new SQLiteParameter("@PrdocutErrorMessage", DbType.String,1000){ Value = product.ProductErrorMessage},
					new SQLiteParameter("@ReviewStatus", DbType.String,20){ Value = product.ReviewStatus},
					new SQLiteParameter("@Shippings", DbType.String){ Value = strShippings},
					new SQLiteParameter("@ShippingIsChange", DbType.Boolean){ Value = product.ShippingIsChange},
					new SQLiteParameter("@ShippingCost", DbType.Double){ Value = product.ShippingCost},
					new SQLiteParameter("@ShippingMaxTime", DbType.Int32){ Value = product.ShippingMaxTime},
					new SQLiteParameter("@ShippingMinTime", DbType.Int32){ Value = product.ShippingMinTime}};

                // Runs on the caller's transaction, so the row replacement and the variant changes
                // are applied together.
                using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    Helper.AddParameter(cmd, parameters);
                    // ExecuteNonQuery is enough here, because SeqID is supplied and no new id
                    // needs reading back.
                    cmd.ExecuteNonQuery();

                    if (isDeleteVariants)//如果是在队列里面反向操作的数据，再需要变体删除的话，这个时候的图片都是这次执行操作返回的地址，所以无法在查询数据库的图片，只能点击本地再重新设置变体的图片地址才可以
                    {
                        // This branch keeps each variant's existing SeqID through REPLACE and
                        // deletes nothing. Stored variants missing from product.Variants stay in
                        // the table.
                        foreach (var variant in product.Variants)
                        {
                            ReplaceProductVariants(variant, product.ProductSeqID, transaction);
                        }
                    }
                    else
                    {
                        // In the default branch, isOnlyVariants true deletes every variant row of
                        // this product but keeps the product row just replaced. The inserts then
                        // give each variant a new SeqID, so variants stored as 10 and 11 come back
                        // with new ids.
                        deleteProduct(product, transaction, true);
                        foreach (var variants in product.Variants)
                        {
                            SaveProductVariants(variants, product.ProductSeqID, transaction);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown so the method that owns the transaction rolls it back.
                throw ex;
            }

        }

        /// <summary>
        /// 更新产品物流信息
        /// </summary>
        public bool UpdateProductShipping(WishProduct product)
        {
            // Updates only the shipping columns of one product, inside its own transaction.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        try
                        {
                            StringBuilder strSql = new StringBuilder();
                            // Only Shippings and ShippingIsChange change; ShippingCost and the
                            // shipping times keep their stored values. A SeqID that matches no row
                            // updates nothing, and the method still returns true.
                            strSql.Append("update  WishProduct set Shippings=@Shippings, ShippingIsChange=@ShippingIsChange where SeqID=@SeqID;");

                            string strShippings = "";
                            try
                            {
                                // A serialization failure stores "", which loads as no shipping
                                // entries.
                                strShippings = SerializeHelper.Serialize(product.Shippings, SerializeType.Binary);
                            }
                            catch (Exception)
                            { }

                            //产品参数对象
                            SQLiteParameter[] parameters ={ new SQLiteParameter("@SeqID", DbType.Int64){ Value = product.ProductSeqID},
					new SQLiteParameter("@Shippings", DbType.String){ Value = strShippings},
					new SQLiteParameter("@ShippingIsChange", DbType.Boolean){ Value = product.ShippingIsChange}};

                            using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                            {
                                cmd.CommandType = CommandType.Text;
                                Helper.AddParameter(cmd, parameters);
                                // The inner try only rethrows. The outer catch does the rollback.
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除产品
        /// </summary>
        public void DeleteProduct(WishProduct[] products)
        {
            // All products are deleted in one transaction, so if any delete fails none are
            // removed. An empty array commits an empty transaction.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var product in products)
                        {
                            // deleteProduct with its default argument removes the variants and
                            // then the product row.
                            deleteProduct(product, transaction);
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 删除产品
        /// </summary>
        /// <param name="product">要删除的产品</param>
        /// <param name="transaction"></param>
        /// <param name="isOnlyVariants">
        /// 用于确定是否只删除产品下的变体，目的用于修改产品时，删除原有变体 
        /// true 是 
        /// false 否
        /// </param>
        private static void deleteProduct(WishProduct product, SQLiteTransaction transaction, bool isOnlyVariants = false)
        {
            // Builds one batch keyed on ProductSeqID, run by a single ExecuteNonQuery within the
            // caller's transaction.
            StringBuilder strSql = new StringBuilder();
            //删除变体
            strSql.AppendFormat("delete from WishProductVariants where ProductSeqID={0};", product.ProductSeqID);
            // Variants are deleted first in every case. The product row goes only when
            // isOnlyVariants is false, as in DeleteProduct and BatchDeleteAndSave, while
            // UpdateProduct passes true to clear variants before inserting them again.
            if (!isOnlyVariants)
            {
                //删除产品
                strSql.AppendFormat("delete from WishProduct where SeqID={0};", product.ProductSeqID);
            }

            //执行删除
            using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.Text;
                // A ProductSeqID with no rows deletes nothing and raises no error.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>   
        /// 删除单个产品变体
        /// </summary>
        public void DeleteVariants(WishProductVariants variants)
        {
            // Runs a single delete without a transaction, so it takes effect as soon as it
            // executes.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        // Both the variant's SeqID and its owner's ProductSeqID must match the
                        // stored row, or nothing is deleted. OwnerProduct must be set for the id
                        // to be read.
                        string strSql = string.Format("delete from WishProductVariants where SeqID={0} and ProductSeqID={1}", variants.SeqID, variants.OwnerProduct.ProductSeqID);
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = strSql;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }


        /// <summary>
        /// 更新产品最后更新时间 
        /// </summary>
        private void ProductLoadTimeUpdate(WishProduct product, SQLiteTransaction transaction)
        {
            // The in-memory time is set before the update and is not reset if the caller's
            // transaction later rolls back.
            product.LocaUpdateTime = DateTime.Now;
            // Uses the caller's transaction and changes only LocaUpdateTime.
            using (SQLiteCommand cmd = new SQLiteCommand("update WishProduct set LocaUpdateTime=@LocaUpdateTime where SeqID=@SeqID", transaction.Connection, transaction))
            {
                SQLiteParameter[] parameters ={ new SQLiteParameter("@LocaUpdateTime", DbType.DateTime){ Value = product.LocaUpdateTime},
					new SQLiteParameter("@SeqID", DbType.Int64){ Value = product.ProductSeqID}};
                cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 产品启用/停用
        /// </summary>
        /// <param name="product">要启用/停用产品实体</param>
        /// <param name="isEnable">true 启用 false 停用</param>
        public void ProductEnableOrDisable(WishProduct product, bool isEnable)
        {
            // Enables or disables a product and, when its row exists, all of its variants, in one
            // transaction.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // One timestamp is taken so the stored LocaUpdateTime and the in-memory
                        // one are equal.
                        DateTime dtTime = DateTime.Now;
                        string strSql = "update WishProduct set IsEnable=@IsEnable,LocaUpdateTime=@LocaUpdateTime where SeqID=@SeqID;";
                        SQLiteParameter[] parameters ={ new SQLiteParameter("@IsEnable", DbType.Boolean){ Value = isEnable},
					new SQLiteParameter("@LocaUpdateTime", DbType.DateTime){ Value =  dtTime},
					new SQLiteParameter("@SeqID", DbType.Int64){ Value = product.ProductSeqID}};

                        int count = 0;
                        using (SQLiteCommand cmd = new SQLiteCommand(strSql, transaction.Connection, transaction))
                        {
                            cmd.CommandType = CommandType.Text;
                            Helper.AddParameter(cmd, parameters);
                            // The affected-row count shows whether the product row exists.
                            count = cmd.ExecuteNonQuery();
                        }
                        // With no matching SeqID the count is 0, so the object's time and the
                        // variants are left alone and the empty transaction still commits. Only
                        // LocaUpdateTime is copied back to the object; product.IsEnable and each
                        // variant's Enabled keep their previous in-memory values.
                        if (count > 0)
                        {
                            product.LocaUpdateTime = dtTime;
                            foreach (var variants in product.Variants)
                            {
                                // Each variant is matched on its own SeqID, so a variant with no
                                // stored row changes nothing.
                                UpdateVariantsIsEnable(variants, isEnable, transaction);
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 变体启用/停用
        /// </summary>               
        public void VariantsEnableOrDisable(WishProductVariants variants, bool isEnable)
        {
            // Changes one variant's flag in its own transaction. The product row and its
            // LocaUpdateTime are not touched.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        UpdateVariantsIsEnable(variants, isEnable, transaction);

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新变体启用
        /// </summary>
        /// <param name="variants"></param>
        /// <param name="isEnable"></param>
        /// <param name="transaction"></param>
        private static void UpdateVariantsIsEnable(WishProductVariants variants, bool isEnable, SQLiteTransaction transaction)
        {
            // Matches only on the variant's SeqID; its product id is not checked.
            string strSql = "update WishProductVariants set Enabled=@Enabled where SeqID=@SeqID;";
            SQLiteParameter[] parameters ={ new SQLiteParameter("@Enabled", DbType.Boolean){ Value = isEnable},
					new SQLiteParameter("@SeqID", DbType.Int64){ Value = variants.SeqID}};

            using (SQLiteCommand cmd = new SQLiteCommand(strSql, transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, parameters);
                // The row count is not used, so an unknown SeqID changes nothing and raises no
                // error.
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// 批量保存
        /// </summary>
        public void SaveProducts(WishProduct[] products)
        {
            // Inserts every product and its variants in one transaction, so a failure in any
            // product rolls back all of them.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var product in products)
                        {
                            // Each call writes fresh ids into the product and its variants. The
                            // insert supplies no SeqID, so a product already stored gets another
                            // row instead of being overwritten, unless a table constraint rejects
                            // it and the whole batch rolls back.
                            SaveProductData(product, transaction);
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 批量删除和保存
        /// </summary>
        public void BatchDeleteAndSave(WishProduct[] delProducts, WishProduct[] saveProducts)
        {
            // Saves and deletes in one transaction, so both lists are applied or neither is.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // Saves run before deletes. If the same object is in both arrays, saving
                        // first gives it a new ProductSeqID, for example 7 becoming 12. The delete
                        // then removes row 12 while row 7 stays.
                        foreach (var product in saveProducts)
                        {
                            SaveProductData(product, transaction);
                        }
                        // Each delete removes the product's variants and then its row, keyed on
                        // ProductSeqID.
                        foreach (var product in delProducts)
                        {
                            deleteProduct(product, transaction);
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public void UpdateProducts(WishProduct[] products)
        {
            // Updates every product in one transaction, so one failure rolls back all of them.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var product in products)
                        {
                            // Passes isDeleteVariants true, so variants are REPLACEd by their
                            // SeqID and none are deleted. The single-product UpdateProduct instead
                            // deletes them and inserts them again.
                            UpdateProduct(product, transaction, true);
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }


        /// <summary>
        /// 替换保存产品变体
        /// </summary>
        /// <param name="variants"></param>
        /// <param name="productSeqID"></param>
        /// <param name="transaction"></param>
        private static void ReplaceProductVariants(WishProductVariants variants, long productSeqID, SQLiteTransaction transaction)
        {
            // Writes one variant under its existing SeqID. It overwrites a stored row with that
            // key, or inserts a row with that id when none exists.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("replace into WishProductVariants(");
                strSql.Append("SeqID,ProductSeqID,VariantsID,SKU,Color,Size,Inventory,Price,ShippingCost,Msrp,Enabled,ShippingMaxTime,ShippingMinTime,IsUpdateImage,IsUpdateVariants,MainImage,VariantsErrorMessage");
                strSql.Append(") values(");
                strSql.Append("@SeqID,@ProductSeqID,@VariantsID,@SKU,@Color,@Size,@Inventory,@Price,@ShippingCost,@Msrp,@Enabled,@ShippingMaxTime,@ShippingMinTime,@IsUpdateImage,@IsUpdateVariants,@MainImage,@VariantsErrorMessage");
                // No rowid query follows, because SeqID is supplied and the in-memory variant
                // already carries it.
                strSql.Append(");");

                //变体参数对象
                SQLiteParameter[] parameters ={
					new SQLiteParameter("@SeqID", DbType.Int64){ Value = variants.SeqID},
					new SQLiteParameter("@ProductSeqID", DbType.Int64){ Value = productSeqID},
					new SQLiteParameter("@VariantsID", DbType.String, 100){ Value = variants.VariantsID},
					new SQLiteParameter("@SKU", DbType.String, 100){ Value = variants.SKU},
					new SQLiteParameter("@Color",  DbType.String, 100){ Value = variants.Color},
					new SQLiteParameter("@Size", DbType.String, 100){ Value = variants.Size},
					new SQLiteParameter("@Inventory", DbType.Int32){ Value = variants.Inventory},
					new SQLiteParameter("@Price", DbType.Double){ Value = variants.Price},
					new SQLiteParameter("@ShippingCost", DbType.Double){ Value = variants.ShippingCost},
					new SQLiteParameter("@Msrp", DbType.Double){ Value = variants.Msrp},
					new SQLiteParameter("@Enabled", DbType.Boolean){ Value =  variants.Enabled},
                    new SQLiteParameter("@ShippingMaxTime", DbType.Int32){ Value = variants.ShippingMaxTime},
					new SQLiteParameter("@ShippingMinTime", DbType.Int32){ Value = variants.ShippingMinTime},	
                    new SQLiteParameter("@IsUpdateImage", DbType.Boolean){ Value = variants.IsUpdateImage},
                    new SQLiteParameter("@IsUpdateVariants", DbType.Boolean){ Value = variants.IsUpdateVariants},
					new SQLiteParameter("@MainImage", DbType.String, 400){ Value =variants.MainImage!=null? SerializeHelper.Serialize(variants.MainImage, SerializeType.Binary):""},
					new SQLiteParameter("@VariantsErrorMessage", DbType.String, 1000){ Value =  variants.VariantsErrorMessage}};

                // Runs on the caller's transaction, together with the product's REPLACE.
                using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    Helper.AddParameter(cmd, parameters);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取申报数据
        /// </summary>
        /// <param name="listSku"></param>
        /// <returns></returns>
        public List<ProductDeclare> LoadProductDeclare(List<string> listSku)
        {
            // Reads declaration rows from the declaration database; CurrentShop plays no part.
            List<ProductDeclare> list = new List<ProductDeclare>();
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateShopDeclareConnection()))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        // "1=0" is a base that matches nothing, so the OR terms added below decide
                        // the result. An empty listSku returns an empty list.
                        string strSql = string.Format("select * from [WishSDeclare] where 1=0");
                        cmd.CommandText = strSql;
                        int i = 1;
                        // Each SKU gets its own numbered parameter, so ["A","B"] gives "where 1=0
                        // or SKU=@sku1 or SKU=@sku2". A SKU listed twice adds two equal terms, but
                        // each stored row is still returned once.
                        foreach (string sku in listSku)
                        {
                            strSql += string.Format(" or SKU=@sku{0}", i);
                            cmd.Parameters.AddWithValue("@sku" + i, sku);
                            i += 1;
                        }
                        // The final text replaces the provisional one set before the loop.
                        cmd.CommandText = strSql;

                        // The reader is walked to the end, and each row becomes one
                        // ProductDeclare.
                        var sqlReader = cmd.ExecuteReader();
                        while (sqlReader.Read())
                        {
                            var declare = new ProductDeclare();
                            // Columns are read by position: 0 SKU, 1 price, 2 weight, 3 cost, then
                            // DeclareTradeName, DeclareTradeNameCN and DeclareRemark. The table's
                            // column order must match.
                            declare.SKU = sqlReader[0].ToString();
                            // A NULL reads as "" through ToString and is mapped to "0", so a
                            // missing price becomes 0.
                            declare.DeclarePrice = Convert.ToDouble(sqlReader[1].ToString() == "" ? "0" : sqlReader[1].ToString());
                            declare.DeclareWeight = Convert.ToDouble(sqlReader[2].ToString() == "" ? "0" : sqlReader[2].ToString());
                            declare.DeclareCost = Convert.ToDouble(sqlReader[3].ToString() == "" ? "0" : sqlReader[3].ToString());
                            declare.DeclareTradeName = sqlReader[4].ToString();
                            declare.DeclareTradeNameCN = sqlReader[5].ToString();
                            declare.DeclareRemark = sqlReader[6].ToString();
                            list.Add(declare);
                        }
                        cmd.Dispose();

                    }
                    // Rows come back in SQLite's order, not the order of listSku. SKUs with no
                    // stored row are absent from the list.
                    return list;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Writes all declarations in one transaction on the declaration database.
        /// </summary>
        public void SaveProductDeclare(ProductDeclare[] datas)
        {
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateShopDeclareConnection()))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        try
                        {
                            foreach (var data in datas)
                            {
                                // A new statement text is built for each declaration. Null price,
                                // weight and cost are written as 0.
                                StringBuilder strSql = new StringBuilder();
                                // With REPLACE, a row conflicting on any unique key of
                                // WishSDeclare is removed and the new one inserted, instead of the
                                // insert failing.
                                strSql.Append("replace into WishSDeclare(");
                                strSql.Append("SKU,DECLAREPRICE,DECLAREWEIGHT,DECLARECOST,DECLARETRADENAME,DECLARETRADENAMECN,DECLAREREMARK");
                                strSql.Append(") values(");
                                strSql.Append("@SKU,@DECLAREPRICE,@DECLAREWEIGHT,@DECLARECOST,@DECLARETRADENAME,@DECLARETRADENAMECN,@DECLAREREMARK");
                                strSql.Append(");");
                                SQLiteParameter[] parameters ={ new SQLiteParameter("@SKU", DbType.String, 225){ Value = data.SKU},
                                                                        new SQLiteParameter("@DECLAREPRICE", DbType.Double){ Value=data.DeclarePrice==null?0:data.DeclarePrice},
                                                                        new SQLiteParameter("@DECLAREWEIGHT", DbType.Double){ Value=data.DeclareWeight==null?0:data.DeclareWeight},
                                                                        new SQLiteParameter("@DECLARECOST", DbType.Double){ Value=data.DeclareCost==null?0:data.DeclareCost},
                                                                        new SQLiteParameter("@DECLARETRADENAME", DbType.String, 225){ Value = data.DeclareTradeName},
                                                                        new SQLiteParameter("@DECLARETRADENAMECN", DbType.String, 225){ Value = data.DeclareTradeNameCN},
                                                                        new SQLiteParameter("@DECLAREREMARK", DbType.String, 500){ Value = data.DeclareRemark}};
                                // The same command object is reused for every declaration; its
                                // text is set again and the new parameters are attached on each
                                // pass.
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = strSql.ToString();
                                Helper.AddParameter(cmd, parameters);
                                cmd.ExecuteNonQuery();
                            }

                            // Committed once after the loop, so any failing declaration rolls back
                            // the whole array.
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the declaration for one SKU, or null when there is none.
        /// </summary>
        public ProductDeclare GetProductDeclareBySku(string sku)
        {
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateShopDeclareConnection()))
            using (SQLiteCommand cmd = connection.CreateCommand())
            {
                connection.Open();
                cmd.CommandType = CommandType.Text;
                SQLiteParameter[] parameters ={
					  new SQLiteParameter("@SKU", DbType.String){ Value = sku}};
                // The SKU is bound as a parameter and matched exactly.
                cmd.CommandText = string.Format("select * from [WishSDeclare] where SKU = @SKU");
                Helper.AddParameter(cmd, parameters);
                try
                {
                    var sqlReader = cmd.ExecuteReader();
                    // Returns from the first row read and ignores any further matches.
                    while (sqlReader.Read())
                    {

                        // Columns are read by name here, unlike LoadProductDeclare, and blank or
                        // NULL numbers become 0.
                        return new ProductDeclare()
                        {
                            SKU = sqlReader["SKU"].ToString(),
                            DeclareCost = Convert.ToDouble(sqlReader["DECLARECOST"].ToString() == "" ? "0" : sqlReader["DECLARECOST"].ToString()),
                            DeclarePrice = Convert.ToDouble(sqlReader["DECLAREPRICE"].ToString() == "" ? "0" : sqlReader["DECLAREPRICE"].ToString()),
                            DeclareWeight = Convert.ToDouble(sqlReader["DECLAREWEIGHT"].ToString() == "" ? "0" : sqlReader["DECLAREWEIGHT"].ToString()),
                            DeclareTradeName = sqlReader["DECLARETRADENAME"].ToString(),
                            DeclareTradeNameCN = sqlReader["DECLARETRADENAMECN"].ToString(),
                            DeclareRemark = sqlReader["DECLAREREMARK"].ToString()
                        };

                    }
                    return null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 保存包裹申报信息
        /// </summary>
        /// <param name="datas"></param>
        public void SaveDeclareOrderInfo(ProductDeclare[] datas)
        {
            // Updates declaration fields on order rows in the database from
            // Helper.CreateConnection(CurrentShop), not in the product or declaration databases.
            using (SQLiteConnection connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            using (SQLiteCommand cmd = connection.CreateCommand())
            {
                connection.Open();
                // No transaction is opened, so each update takes effect on its own. A failure
                // partway leaves the earlier SKUs updated.
                try
                {
                    foreach (var data in datas)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update [WishOrderInfo] set ");
                        strSql.Append(" DeclarePrice = @DeclarePrice, ");
                        strSql.Append(" DeclareWeight = @DeclareWeight, ");
                        strSql.Append(" DeclareCost =@DeclareCost, ");
                        strSql.Append(" DeclareTradeName=@DeclareTradeName, ");
                        strSql.Append(" DeclareTradeNameCN=@DeclareTradeNameCN, ");
                        strSql.Append(" DeclareRemark=@DeclareRemark ");
                        // Every WishOrderInfo row with that sku gets the same values, and a sku
                        // with no order rows changes nothing.
                        strSql.Append(" where sku =@sku ;");
                        
                        // Null prices, weights and costs are sent as 0, and the text fields are
                        // sent as given.
                        SQLiteParameter[] parameters ={ 
                                                    new SQLiteParameter("@DeclarePrice", DbType.Double){ Value=data.DeclarePrice==null?0:data.DeclarePrice},
                                                    new SQLiteParameter("@DeclareWeight", DbType.Double){ Value=data.DeclareWeight==null?0:data.DeclareWeight},
                                                    new SQLiteParameter("@DeclareCost", DbType.Double){ Value=data.DeclareCost==null?0:data.DeclareCost},
                                                    new SQLiteParameter("@DeclareTradeName", DbType.String){ Value = data.DeclareTradeName},
                                                    new SQLiteParameter("@DeclareTradeNameCN", DbType.String){ Value = data.DeclareTradeNameCN},
                                                    new SQLiteParameter("@DeclareRemark", DbType.String){ Value = data.DeclareRemark},
                                                    new SQLiteParameter("@sku", DbType.String, 225){ Value = data.SKU},};
                        cmd.CommandType = CommandType.Text;
                        // Parameters are attached before the text is set. Both are in place before
                        // ExecuteNonQuery runs.
                        Helper.AddParameter(cmd, parameters);
                        cmd.CommandText = strSql.ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
