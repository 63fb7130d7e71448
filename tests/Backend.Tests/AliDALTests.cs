/*
 * Runs the Ali data layer against real SQLite files. The static constructor runs first: it creates
 * the temp folder, points the static DatabaseInfo entries at files inside it, and deletes the
 * common database named by a shop's CommonDBConnStr, so the logistics test starts from an empty
 * table. Each test builds fixtures with NewShop and NewOrder and gets its DAL objects from the
 * factory. It checks results through the DAL's own reads, with Load wrapping the order list, or
 * through raw SQL via Exec. The program-wide databases and AppContext.CurrentShop stay shared
 * between tests within one run.
 */
using JSON.GTA.Ali.DAL;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Ali data layer through DALFactory.EnsureInstance on databases in a temp folder: each test
    /// gets its own shop (order, product and platform-product files); the program-wide databases
    /// (issues, mappings, buyer levels, countries) are pointed at the temp folder once.
    /// </summary>
    public class AliDALTests
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each run gets its own folder and
        /// never reads files from another run.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "AliDALTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The ticks modulo 1,000,000,000 keep the seed at most 999,999,999, well below
        /// int.MaxValue, so increments cannot overflow. For example, ticks ending in 123456789 give
        /// a first shop id of 123456790, because Interlocked.Increment adds one before the value is
        /// used.
        /// </summary>
        static int _shopId = (int)(DateTime.Now.Ticks % 1000000000);
        /// <summary>
        /// Passed wherever an order read asks for the member's logistics ways, so no way lookup
        /// takes part in the results.
        /// </summary>
        static readonly MemberAliLogisticsWay[] NoWays = new MemberAliLogisticsWay[0];
        /// <summary>
        /// SeqId 5 is what later tests expect back: the issue's stored Mark column reads "5" and
        /// the product's mark has SeqId 5.
        /// </summary>
        static readonly MemberMark Unnormal = new MemberMark { SeqId = 5, LocalSeqId = 5, MType = MarkType.UNNORMAL };

        static AliDALTests()
        {
            // The folder must exist before any redirected DatabaseInfo points into it.
            Directory.CreateDirectory(Dir);
            // The factory starts the schema creation for databases the Ali DAL opens before they exist.
            var factory = DALFactory.EnsureInstance;
            // Each name is a public static DatabaseInfo property, read and replaced by reflection.
            foreach (var name in new[] { "IssueDB", "AliMappingDB", "AliBuyerLevel", "LogisticsDB" })
            {
                var property = typeof(DatabaseInfo).GetProperty(name);
                var info = (DatabaseInfo)property.GetValue(null);
                // Backslashes are turned into slashes first, so Path.GetFileName also finds the
                // file name where backslash is not a separator. A path such as "Data\x.db" becomes
                // Dir/x.db. The password is kept, so an encrypted database still opens.
                property.SetValue(null, new DatabaseInfo(Path.Combine(Dir, Path.GetFileName(info.FilePath.Replace('\\', '/'))), info.Password));
            }
            // Splitting on '=' and ';' and taking element 1 yields the value of the first key. For
            // "Data Source=c.db;..." that is c.db. The throwaway shop only supplies this path.
            string commonDb = NewShop().CommonDBConnStr.Split('=', ';')[1];
            // Removing the file here keeps rows from an earlier run out of the logistics test,
            // which first asserts that the table is empty.
            File.Delete(commonDb);
            // Runs when the test process ends, after all tests. The recursive Directory.Delete
            // also removes every shop's subfolder.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                File.Delete(commonDb);
                Directory.Delete(Dir, true);
            };
        }

        /// <summary>
        /// Each call takes the next id, so shops never share files. The Nickname "ali" plus the id
        /// is also the key of the shop's database lock checked in the last test.
        /// </summary>
        static OnlineShop NewShop()
        {
            var shop = new OnlineShop { ShopId = Interlocked.Increment(ref _shopId), ShopType = ShopType.Ali };
            shop.Nickname = "ali" + shop.ShopId;
            // Each file is named after the enum value. Shop 5 gets Dir/5/Order.db,
            // Dir/5/Product.db and Dir/5/PlatformProduct.db, all without a password.
            foreach (var type in new[] { DatabaseType.Order, DatabaseType.Product, DatabaseType.PlatformProduct })
                shop.Databases[type] = new DatabaseInfo(Path.Combine(Dir, shop.ShopId.ToString(), type + ".db"), string.Empty);
            return shop;
        }

        /// <summary>
        /// Opens a new connection for each statement and returns the first column of the first row.
        /// That is null for an insert or update and Int64 for count(*), which is why the counts are
        /// compared with 0L.
        /// </summary>
        static object Exec(string connectionString, string sql)
        {
            using (var conn = new SQLiteConnection(connectionString))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Builds one order with one product line and one packet carrying that line. Tests pass the
        /// online order id; 0 stands for a local order.
        /// </summary>
        static AliOrder NewOrder(OnlineShop shop, long orderId)
        {
            var order = new AliOrder(shop)
            {
                OrderID = orderId,
                CountryCode = "US",
                City = "Austin",
                ContactName = "John Doe",
                OrderBeginDate = DateTime.Today.AddDays(-1),
                OrderState = AliOrderState.WAIT_SELLER_SEND_GOODS,
                PayAmount = 20,
                BuyerInfo = new BuyerPersonInfo(shop) { LoginId = "buyer1", FirstName = "John", LastName = "Doe", CountryCode = "US" }
            };
            // The read-back test expects Quantity 2 and TotalAmount 20.0 from these constructor
            // arguments.
            var product = new AliOrderProduct(shop, order, 10, 20, 2, "http://img.example/1.jpg")
            {
                ProductID = orderId * 10,
                ProductName = "Cup",
                StoreCode = "CUP-RED",
                SKU = "{\"skus\":[{\"order\":1,\"Pid\":14,\"PValueId\":29,\"PValue\":\"Red\"}]}",
                ENDeclareName = "Cup",
                CHDeclareName = "杯子",
                DeclaredValue = 3,
                DeclaredWeight = 0.2,
                IsBattery = true
            };
            // The product object is shared: the packet line below points at the same instance held
            // in OrderProducts.
            order.OrderProducts = new[] { product };
            var packet = new OrderPacketInfo(order)
            {
                PackageCode = orderId + "P1",
                TrackingNumber = "LP" + orderId,
                Logistics = new MemberAliLogisticsWay { DisplayName = "China Post", ServiceName = "CPAM" },
                IsPickup = true
            };
            // The packet carries both units of the product. The split test later moves one unit
            // into a new packet.
            packet.PacketOrderProductList = new[] { new PacketOrderProduct(shop, packet, product, 2) };
            order.OrderPacketInfoList = new[] { packet };
            return order;
        }

        static AliOrder Load(IMSOrderDAL dal, OnlineShop shop, long orderId)
        {
            // SingleOrDefault gives null when the order is not in the working list, which the mark
            // test relies on. It throws if two rows share the online id.
            return dal.GetOrderList(shop, new[] { Unnormal }, NoWays, DateTime.Today).SingleOrDefault(o => o.OrderID == orderId);
        }

        /// <summary>
        /// Saves one order and reads it back, checking fields the DAL derives as well as those it
        /// stores.
        /// </summary>
        [Fact]
        public void Orders_SavedWithProductsPacketsAndBuyer_ReadBackAsOneOrder()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();

            Assert.True(dal.AddOrder(shop, NewOrder(shop, 1001)));
            var order = Load(dal, shop, 1001);

            // Only CountryCode "US" was set; the country name comes back filled in on read.
            Assert.Equal("United States", order.Country);
            Assert.Equal("John Doe", order.BuyerInfo.Name);
            // A buyer with no group gets the shared Ungrouped instance, not a copy.
            Assert.Same(AliBuyerGroup.Ungrouped, order.BuyerInfo.Group);
            var product = order.OrderProducts.Single();
            // Assert.Equal on object arrays compares the boxed values, so types matter. Quantity
            // must be int and TotalAmount double; a long or int there would fail.
            Assert.Equal(new object[] { "Cup", "CUP-RED", 2, 20.0, 0.2, true }, new object[] { product.ProductName, product.StoreCode, product.Quantity, product.TotalAmount, product.DeclaredWeight, product.IsBattery });
            var packet = order.OrderPacketInfoList.Single();
            Assert.Equal(new object[] { "1001P1", "LP1001", "CPAM", true }, new object[] { packet.PackageCode, packet.TrackingNumber, packet.Logistics.ServiceName, packet.IsPickup });
            // After the read, the packet line refers to the same product object as OrderProducts,
            // not a second copy.
            Assert.Same(product, packet.PacketOrderProductList.Single().Product);
            Assert.True(dal.Exist(shop, 1001));
        }

        /// <summary>
        /// Changes contact, remark, marks and local state, then checks which list the order shows
        /// up in.
        /// </summary>
        [Fact]
        public void Orders_UpdateMarkAndLocalState_MoveTheOrderBetweenWorkingAndFinishedLists()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 2001));
            var order = Load(dal, shop, 2001);

            // The positional arguments that matter here are the contact name "Jane Roe" and the
            // city "Dallas", which are asserted below.
            dal.UpdateContact(shop, order, "Jane Roe", "1 Main St", null, "Dallas", "TX", "United States", "US", "555", null, null, null, null, "75001");
            dal.UpdateLocalRemark(shop, order, "fragile");
            // The key is the local row id order.ID, not the online OrderID 2001.
            dal.SetMark(shop, new Dictionary<long, IList<MemberMark>> { { order.ID, new[] { Unnormal } } });
            dal.SetLocalState(shop, order, AliOrderLocalState.PaySuccess);

            // Paid but marked as an exception: still in the working list, not among the finished orders.
            order = Load(dal, shop, 2001);
            Assert.Equal(new object[] { "Jane Roe", "Dallas", "fragile", AliOrderLocalState.PaySuccess }, new object[] { order.ContactName, order.City, order.LocalRemark, order.LocalState });
            Assert.True(order.IsMarksContaiException);
            // While the order carries the mark, the finished list over the last seven days is
            // empty.
            Assert.Empty(dal.GetFinishAndSendOffOrderList(shop, null, NoWays, DateTime.Today.AddDays(-7)));

            // An empty mark array clears the marks.
            dal.SetMark(shop, new Dictionary<long, IList<MemberMark>> { { order.ID, new MemberMark[0] } });
            // Without the mark, the paid order leaves the working list and appears in the finished
            // list.
            Assert.Null(Load(dal, shop, 2001));
            Assert.Equal(2001, dal.GetFinishAndSendOffOrderList(shop, null, NoWays, DateTime.Today.AddDays(-7)).Single().OrderID);
        }

        /// <summary>
        /// Merges two saved orders into a new parent, then splits the parent back into the two
        /// orders.
        /// </summary>
        [Fact]
        public void Orders_MergeThenSplit_ChildrenMoveUnderTheParentAndBack()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 3001));
            dal.AddOrder(shop, NewOrder(shop, 3002));
            // A null mark filter reads the whole working list, which here holds just the two
            // orders.
            var children = dal.GetOrderList(shop, null, NoWays, DateTime.Today).ToArray();

            // The parent has no online OrderID and borrows the first child's buyer.
            var parent = new AliOrder(shop) { MergeFlag = true, CountryCode = "US", ChildOrders = children, BuyerInfo = children[0].BuyerInfo };
            var packet = new OrderPacketInfo(parent) { PackageCode = "M1" };
            // One packet line for each child's product, each with quantity 2, so the merged packet
            // carries both products.
            packet.PacketOrderProductList = children.Select(c => new PacketOrderProduct(shop, packet, c.OrderProducts[0], 2)).ToArray();
            parent.OrderPacketInfoList = new[] { packet };
            // After the merge the working list shows only the parent.
            Assert.True(dal.UpdateOrderForMerger(shop, parent, children));

            var merged = dal.GetOrderList(shop, null, NoWays, DateTime.Today).Single();
            Assert.True(merged.MergeFlag);
            Assert.Equal(new long[] { 3001, 3002 }, merged.ChildOrders.Select(c => c.OrderID).OrderBy(i => i));
            Assert.Equal(2, merged.OrderPacketInfoList.Single().PacketOrderProductList.Length);
            // A merged child can still be found by its online id, and its OwnID holds the parent's
            // local ID.
            Assert.Equal(merged.ID, dal.GetOrder(shop, null, NoWays, 3002).OwnID);

            // Splitting brings back both orders and clears each one's OwnID.
            Assert.True(dal.UpdateOrderForSplit(shop, merged));
            var split = dal.GetOrderList(shop, null, NoWays, DateTime.Today);
            Assert.Equal(new long[] { 3001, 3002 }, split.Select(o => o.OrderID).OrderBy(i => i));
            Assert.All(split, o => Assert.Null(o.OwnID));
        }

        /// <summary>
        /// Moves one unit out of a packet into a new packet, then deletes both packets by id.
        /// </summary>
        [Fact]
        public void Packets_SplitKeepsTheDrpErrorAndDeletingByIdsRemovesBoth()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 4001));
            var order = Load(dal, shop, 4001);
            var from = order.OrderPacketInfoList.Single();
            // The source packet's quantity is lowered in memory before the call. SplitPacket saves
            // it, as the 1 and 1 quantities below show.
            from.PacketOrderProductList[0].Quantity = 1;
            var added = new OrderPacketInfo(order) { PackageCode = "4001P2", DRPErrorMessage = "DRP refused" };
            added.PacketOrderProductList = new[] { new PacketOrderProduct(shop, added, order.OrderProducts[0], 1) };

            // The in-memory order gains the new packet as well.
            Assert.True(dal.SplitPacket(shop, from, added));
            Assert.Equal(2, order.OrderPacketInfoList.Length);
            // The query uses added.PackageID, so it depends on SplitPacket filling in the new
            // packet's id.
            Assert.Equal("DRP refused", Exec(shop.OrderConnectionString, "select DRPError from ALI_ORDER_PACKET where PACKAGEID = " + added.PackageID));
            var packets = Load(dal, shop, 4001).OrderPacketInfoList;
            Assert.Equal(new[] { 1, 1 }, packets.Select(p => p.PacketOrderProductList.Single().Quantity));

            // DeletePacket takes an array of ids and removes every packet listed.
            dal.DeletePacket(shop, packets.Select(p => p.PackageID).ToArray());
            Assert.Equal(0L, Exec(shop.OrderConnectionString, "select count(*) from ALI_ORDER_PACKET"));
        }

        /// <summary>
        /// Archives an order, searches and deletes the archive entry, then removes the order
        /// itself.
        /// </summary>
        [Fact]
        public void Orders_ArchiveThenShiftDelete_RemoveEveryTrace()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 5001));
            var order = Load(dal, shop, 5001);

            Assert.True(dal.AddOrderArchive(shop, order));
            int total;
            // The search matches the country code and the buyer's last name "Doe". It asks for
            // page 1 with 10 rows and returns the match count in total.
            var archived = dal.GetOrderArchive(shop, new AliOrderArchiveSeach { CountryCode = "US", BuyerName = "Doe" }, 1, 10, out total);
            Assert.Equal(1, total);
            Assert.Equal(new object[] { 5001L, "John Doe" }, new object[] { archived[0].OrderID, archived[0].BuyerInfo.FirstName });
            dal.DeleteOrderArchive(shop, order);
            dal.GetOrderArchive(shop, new AliOrderArchiveSeach(), 1, 10, out total);
            Assert.Equal(0, total);

            // ShiftDelete removes the order row and its dependent rows, as the count of 0 from
            // both tables shows.
            Assert.True(dal.ShiftDelete(shop, order));
            Assert.False(dal.Exist(shop, 5001));
            Assert.Equal(0L, Exec(shop.OrderConnectionString, "select (select count(*) from ALI_ORDER_PRODUCT) + (select count(*) from ALI_PACKET_PRODUCT)"));
        }

        /// <summary>
        /// Round-trips a product with attributes, SKUs, sources and images, then marks it and flags
        /// it deleted.
        /// </summary>
        [Fact]
        public void Products_SavedWithSkusPropertiesAndSources_ReadBackAndMarked()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateProductDAL(shop);
            // The same property object goes into SkuPropertyList and into the SKU price, so the
            // read can be checked for one shared instance.
            var red = new AliProductSkuProperty(14, 29) { CustomAttrValue = "Red" };
            var product = new AliProduct
            {
                ID = 7,
                ProductId = 9001,
                Subject = "Mug",
                CategoryId = 201,
                PropertyList = new ReadOnlyCollection<AliProductProperty>(new[] { new AliProductProperty(2, 200L), new AliProductProperty(3, "Ceramic") }),
                SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(new[] { red }),
                SkuPriceList = new ReadOnlyCollection<AliProductSkuPrice>(new[] { new AliProductSkuPrice(new[] { red }) { SkuPrice = 9.5, SkuCode = "MUG-R", IpmSkuStock = 5 } }),
                SourceList = new[] { new AliProductSource { Id = Guid.NewGuid(), Title = "1688", Uri = "http://src.example/1" } },
                Images = AliProductImage.Create(new[] { "http://img.example/m.jpg" })
            };
            // ProductRefrence is never assigned in the initializer, so AliProduct itself must
            // supply it before TradeName can be set.
            product.ProductRefrence.TradeName = "Mug";

            Assert.True(dal.Save(product));
            var read = dal.GetProductList(false, new[] { 7 }, null, null).Single();
            Assert.Equal(new object[] { "Mug", "MUG-R", 5L, "Ceramic", "http://src.example/1", "Mug", "http://img.example/m.jpg" },
                new object[] { read.Subject, read.SkuCode, read.IpmSkuStock, read.PropertyList[1].AttrValue, read.SourceList[0].Uri, read.ProductRefrence.TradeName, read.Images[0].ImageUri });
            // After the read, the price's SKU property and the product's list point at one object.
            Assert.Same(read.SkuPropertyList[0], read.SkuPriceList[0].SkuPropertyList[0]);
            Assert.Equal(new object[] { 14L, 29L, "Red" }, new object[] { read.SkuPropertyList[0].AttrId, read.SkuPropertyList[0].AttrValueId, read.SkuPropertyList[0].CustomAttrValue });

            dal.SetMark(shop, new Dictionary<long, IList<MemberMark>> { { 7, new[] { Unnormal } } });
            // With false, the row is kept and flagged: it still comes back below with
            // LocalState.Delete.
            dal.DeleteProductList(new[] { 7 }, false);
            var item = dal.GetProductList(new[] { Unnormal }).Single();
            Assert.Equal(5, item.Marks.Single().SeqId);
            Assert.Equal(LocalState.Delete, item.LocalState);
            // The highest local id is still 7, because the flagged row was not removed.
            Assert.Equal(7, dal.GetMaxProductLocalId());
        }

        /// <summary>
        /// Saves a nested category tree, reads it flat, and renames and deletes an attribute
        /// template.
        /// </summary>
        [Fact]
        public void CategoriesAndAttributeTemplates_SaveReadRenameDelete()
        {
            var dal = DALFactory.EnsureInstance.CreateProductCategoryDAL(NewShop());
            var mugs = new AliProductCategory { ID = 201, Isleaf = true };
            mugs.Names["en"] = "Mugs";
            mugs.Names["zh"] = "杯子";
            var home = new AliProductCategory { ID = 200, ChildCategories = new[] { mugs } };
            home.Names["en"] = "Home";

            // Only the root is passed; the child is saved through ChildCategories and comes back
            // with ParentCategoryId 200.
            dal.SaveCategoryList(new[] { home });
            var list = dal.GetCategoryList();
            var child = list.Single(c => c.ID == 201);
            Assert.Equal(new object[] { 200L, true, "Mugs", "杯子" }, new object[] { child.ParentCategoryId, child.Isleaf, child.EnName, child.CnName });
            // Only 201 comes back because 200 is not a leaf.
            Assert.Equal(new long[] { 201 }, dal.GetLeafCategoryListByIds(200, 201).Select(c => c.ID));

            dal.AddProAttrTemplate(new CategoryProAttrTemplate { CategoryId = 201, TemplateName = "T1", CategoryAttribute = new ReadOnlyCollection<AliProductProperty>(new[] { new AliProductProperty(2, 200L) }), UpdateTime = DateTime.Now });
            // Templates are addressed by category id and name, so the rename needs both the old
            // and the new name.
            dal.UpdateTemplateName(201, "T1", "T2");
            var template = dal.GetAllProAttrTemplate().Single();
            Assert.Equal(new object[] { "T2", 2L, 200L }, new object[] { template.TemplateName, template.CategoryAttribute[0].AttrId, template.CategoryAttribute[0].AttrValueId });
            dal.DeleteProAttrTemplate(201, "T2");
            Assert.Empty(dal.GetAllProAttrTemplate());
        }

        /// <summary>
        /// Saves and reads product groups, images, freight templates and promise templates, each
        /// through a separate DAL from the factory.
        /// </summary>
        [Fact]
        public void ProductGroupsImagesAndTemplates_SaveAndReadBack()
        {
            var shop = NewShop();
            var factory = DALFactory.EnsureInstance;

            // Groups come back in the order saved, with children nested under their parent.
            factory.CreateProductGroupDAL(shop).SaveAll(new[] { new AliProductGroup(1, "Kitchen", new[] { new AliProductGroup(11, "Mugs", null) }), new AliProductGroup(2, "Garden", null) });
            var groups = factory.CreateProductGroupDAL(shop).ReadAll();
            Assert.Equal(new[] { "Kitchen", "Garden" }, groups.Select(g => g.Name));
            Assert.Equal(11, groups[0].ChildGroups.Single().Id);

            var images = factory.CreateImageDAL(shop);
            long sort = 0;
            // sort is passed by ref and may be changed by the DAL.
            images.SaveImages(new[] { new AliImage2(1, "a.jpg", "http://img.example/a.jpg", 5, 100, 80, 0, 1024), new AliImage2(2, "b.jpg", "http://img.example/b.jpg", 5, 60, 40, 3, 512) }, ref sort);
            int total;
            // Both images have 5 as their fourth argument. With NaviReference, only image 1 comes
            // back, the one whose seventh argument is 0 rather than 3.
            var unused = images.GetPageItems(5, 1, 10, out total, "默认排序", null, HasReferenceImage.NaviReference).Single();
            Assert.Equal(new object[] { 1, 1L, 100, 80, 1024L }, new object[] { total, unused.Id, unused.Width, unused.Height, unused.FileSize });
            images.DeleteImage(1);
            // A null first argument with HasReferenceImage.None lists image 2 alone once image 1
            // is deleted.
            Assert.Equal(2L, images.GetPageItems(null, 1, 10, out total, "默认排序", null, HasReferenceImage.None).Single().Id);

            factory.CreateFreightTemplateDAL(shop).SaveAll(new[] { new AliFreightTemplate { ID = 1, Name = "Free", IsDefault = true }, new AliFreightTemplate { ID = 2, Name = "EMS" } });
            // Only the template saved with IsDefault true reads back as default.
            Assert.Equal(new[] { "Free" }, factory.CreateFreightTemplateDAL(shop).ReadAll().Where(t => t.IsDefault).Select(t => t.Name));
            factory.CreatePromiseTemplateDAL(shop).SaveAll(new[] { new AliPromiseTemplate { OnineID = 3, Name = "7 days" } });
            Assert.Equal(3, factory.CreatePromiseTemplateDAL(shop).ReadAll().Single().OnineID);
        }

        /// <summary>
        /// Adds, renames and deletes a product detail module.
        /// </summary>
        [Fact]
        public void DetailModules_AddUpdateDelete()
        {
            var dal = DALFactory.EnsureInstance.CreateProductDetailModuleDAL(NewShop());
            var module = new ProductDetailModuleInfo { Id = 100, Name = "Size", Type = ModuleType.USER_DEFINED, ModuleContents = "<p>S</p>", ModifiedDate = DateTime.Today, CreatedDate = DateTime.Today };

            Assert.True(dal.Add(module));
            module.Name = "Sizes";
            dal.Update(module);
            var read = dal.GetAllModules().Single();
            // The update changes the name and leaves the type, content and created date as they
            // were.
            Assert.Equal(new object[] { "Sizes", ModuleType.USER_DEFINED, "<p>S</p>", DateTime.Today }, new object[] { read.Name, read.Type, read.ModuleContents, read.CreatedDate });
            dal.Del(read);
            Assert.Empty(dal.GetAllModules());
        }

        /// <summary>
        /// Reads buyer groups for the current shop and assigns one to a buyer.
        /// </summary>
        [Fact]
        public void BuyerGroups_ReadWithUngroupedAndGiveBuyersTheirGroup()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 6001));
            // The group table lives in the shop's order database, so a raw insert is enough to set
            // up a group.
            Exec(shop.OrderConnectionString, "insert into AliBuyerGroup(GroupId,GroupName,CountryCodes,IsAutoGroup) values(9,'VIP','US;GB',0)");

            // The buyer group DAL is a property with no shop argument, so it reads the shop from
            // AppContext.CurrentShop. That static value stays set after this test.
            JSON.GTA.AppContext.CurrentShop = shop;
            var groups = DALFactory.EnsureInstance.CreateBuyerGroupDAL.Datas;
            // The stored group comes first and Ungrouped is appended last. 'US;GB' is split on
            // ';'.
            Assert.Equal(new[] { "VIP", AliBuyerGroup.Ungrouped.GroupName }, groups.Select(g => g.GroupName));
            Assert.Equal(new[] { "US", "GB" }, groups[0].ContainCountryCodes);
            Assert.False(groups[0].IsAutoGroup);

            dal.SetBuyerGroup(shop, "buyer1", 9);
            // GetBuyer returns the same group instance held in Datas.
            Assert.Same(groups[0], dal.GetBuyer(shop, "buyer1").Group);
        }

        /// <summary>
        /// Saves a buyer level, shows the file cannot be read without its password, then ages the
        /// row past the limit.
        /// </summary>
        [Fact]
        public void BuyerLevels_KeptInTheEncryptedDatabaseForTwentyDays()
        {
            var dal = DALFactory.EnsureInstance.CreateBuyerLevelDAL();

            Assert.True(dal.SaveOrReplate("cn1001", "A3"));
            Assert.Equal("A3", dal.GetBuyerLevel("cn1001"));
            // Opening the file without a password and querying it throws, so the data is not
            // stored as plain SQLite.
            Assert.Throws<SQLiteException>(() => Exec(DatabaseInfo.GenConnectionString(DatabaseInfo.AliBuyerLevel.FullFilePath, null), "select count(*) from BuyerLevels"));

            // Setting UpdateTime to 21 days back, one day past the limit, makes the level read as
            // null.
            Exec(DatabaseInfo.AliBuyerLevel.ConnectionString, "update BuyerLevels set UpdateTime = '" + DateTime.Now.AddDays(-21).ToString("yyyy-MM-dd HH:mm:ss") + "'");
            Assert.Null(dal.GetBuyerLevel("cn1001"));
        }

        /// <summary>
        /// Uses the common database, which the static constructor emptied, and separates
        /// server-supplied ways from the user's own.
        /// </summary>
        [Fact]
        public void LogisticsWays_ReadFoundAndOnlyServerWaysCleared()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateLogisticsDAL(shop.CommonDBConnStr);
            // Passes only if no earlier test in this run wrote to ALI_LOGISTICS.
            Assert.Empty(dal.GetAllLogistics());
            Exec(shop.CommonDBConnStr, "insert into ALI_LOGISTICS(IS_DEFAULT,DISPLAY_NAME,SERVICE_NAME,IS_SERVER,TRACKING_WEBSITE) values(1,'China Post','CPAM',1,'http://t.example'),(0,'My Courier','MINE',0,null)");

            var cpam = dal.GetLogistics("China Post", "CPAM");
            Assert.Equal(new object[] { true, true, "http://t.example" }, new object[] { cpam.IsDefault, cpam.IsSystem, cpam.TrackingWebSite });
            // Only the row with IS_SERVER 1 is removed; the user's own "MINE" row stays.
            dal.DelServerLogisticses();
            var mine = dal.GetAllLogistics().Single();
            Assert.Equal("MINE", mine.ServiceName);
            dal.DeleteLogistics(mine.SeqId);
            Assert.Empty(dal.GetAllLogistics());
        }

        /// <summary>
        /// The mapping database is program-wide, so these rows persist for the whole run.
        /// </summary>
        [Fact]
        public void Mappings_CategoryAndAttributesPerCategory()
        {
            var dal = DALFactory.EnsureInstance.CreateMappingDAL();

            // The name is trimmed on save, so " Mugs " is found as "Mugs".
            dal.SaveCategory(" Mugs ", 201);
            Assert.Equal(201, dal.ReadCategory("Mugs"));
            dal.SaveAttribute(1, "Color", "Red", 14, new List<AliProductProperty> { new AliProductProperty(14, 29L) });
            // The same name and value under category 257 map to attribute 15, separate from
            // category 1's 14.
            dal.SaveAttribute(257, "Color", "Red", 15, new List<AliProductProperty> { new AliProductProperty(15, 30L) });
            Assert.Equal(14, dal.ReadAttributeName(1, "Color"));
            Assert.Equal(29L, dal.ReadAttributeValue(1, "Color", "Red").Single().AttrValueId);
            Assert.Equal(15, dal.ReadAttributeName(257, "Color"));
        }

        /// <summary>
        /// Saves an issue with buyer and seller solutions, clears its marks, then deletes it.
        /// </summary>
        [Fact]
        public void Issues_SavedWithSolutionsAndMarksThenDeleted()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateIssueDAL();
            var issue = new AliIssueInfo(shop) { IssueID = 71, OrderID = 7001, IssueStatus = AliIssueStatusEnum.ACCEPTISSUE, GmtCreate = DateTime.Today, GmtModified = DateTime.Today };
            // Two marks are given, but only the first has LocalSeqId and MType set, and the stored
            // Mark column holds just "5".
            issue.Marks = new MarkCollection(new[] { Unnormal, new MemberMark { SeqId = 8 } });
            issue.BuyerSolutionList = new[] { new AliIssueProcessDTO(issue) { Id = 1, IssueID = 71, SolutionOwner = MenberType.Buyer, RefundMoney = new AliIssueMoney(5.5, "USD") } };
            issue.SellerSolutionList = new[] { new AliIssueProcessDTO(issue) { Id = 2, IssueID = 71, SolutionOwner = MenberType.Seller } };

            Assert.True(dal.SaveIssueInfo(issue));
            string db = DatabaseInfo.IssueDB.ConnectionString;
            // The Mark column is stored as text next to the status name, so the concatenation
            // reads "ACCEPTISSUE|5".
            Assert.Equal("ACCEPTISSUE|5", Exec(db, "select IssueStatus || '|' || Mark from IssueInfo where IssueID = 71"));
            Assert.Contains("5.5", (string)Exec(db, "select RefundMoney from AliIssueProcessDTO where ProcessID = 1"));
            dal.SetMark(new Dictionary<long, IList<MemberMark>> { { 71, null } });
            // A null mark list leaves an empty string in the column, not NULL.
            Assert.Equal("", Exec(db, "select Mark from IssueInfo where IssueID = 71"));

            Assert.True(dal.DeleteIssueInfo(71));
            // Deleting the issue also removes its solution rows.
            Assert.Equal(0L, Exec(db, "select (select count(*) from IssueInfo) + (select count(*) from AliIssueProcessDTO)"));
        }

        /// <summary>
        /// Saves an online delivery, then spreads a packet's declared value over its products.
        /// </summary>
        [Fact]
        public void OnlineDelivery_SavedReadAndDeclaredValueSpreadPerItem()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateOnlineDeliveryDAL();
            var declared = new[] { new JSON.GTA.Entity.Warehouse.DeclareProduct { ProductId = 1, ProductNum = 2, ProductDeclareAmount = 1 }, new JSON.GTA.Entity.Warehouse.DeclareProduct { ProductId = 2, ProductNum = 3, ProductDeclareAmount = 1 } };
            // Two declared products with 2 and 3 units, each declared at 1.
            var delivery = new AliOnlineDelivery(77, 880, "LP77", "CAINIAO", "Cainiao", "Warehouse A", null, null, "Seller", "123", true, false, "CH1", "LP77", declared, 4.5, 8001, false, null, null, 1, 2, 3, true, JSON.GTA.Entity.Warehouse.WarehouseOrder.UndeliverableDecision.Destruction);

            Assert.True(dal.Save(shop, delivery));
            var read = dal.Read(shop, 77);
            Assert.Equal(new object[] { 880L, "LP77", true, 4.5, 8001L, 2L, true, JSON.GTA.Entity.Warehouse.WarehouseOrder.UndeliverableDecision.Destruction, 2 },
                new object[] { read.WarehouseOrderId, read.IntlTrackingNumber, read.HasBattery, read.LogisticsFee, read.TradeOrderId, read.PickAddressId, read.IsPickUp, read.IsRefund, read.DeclareProducts.Length });

            var order = new AliOrder(shop);
            var packet = new OrderPacketInfo(order) { PackageID = 77, DeclareValue = 10 };
            order.OrderPacketInfoList = new[] { packet };
            dal.Update(shop, packet);
            // The packet's declared value of 10 spread over 5 units (2 + 3) gives 2.0 for each
            // product.
            Assert.Equal(new[] { 2.0, 2.0 }, dal.Read(shop, 77).DeclareProducts.Select(p => p.ProductDeclareAmount));
            // This reads the stored value back onto the in-memory packet.
            dal.SetPackageDeclareValue(shop, new List<AliOrder> { order });
            Assert.Equal(10.0, packet.DeclareValue);
        }

        /// <summary>
        /// Sets the submitted logistics choice and an out-of-stock count, then resaves the packet
        /// and checks that neither was lost.
        /// </summary>
        [Fact]
        public void Packets_ResavedPackageKeepsItsLogisticsChoiceAndOutOfStockCount()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            dal.AddOrder(shop, NewOrder(shop, 8001));
            var packet = Load(dal, shop, 8001).OrderPacketInfoList.Single();
            // 206, 9 and "CH1" are the company, client account and channel read back by the query
            // below.
            dal.UpdatePackageIsSubmit(shop, packet, true, 206, 9, "CH1");
            dal.SetOutOfStockNum(shop, packet.PacketOrderProductList[0], 1);

            // A resave through UpdatePackageInfo must keep the columns set by the two calls above.
            Assert.True(dal.UpdatePackageInfo(shop, packet));
            Assert.Equal("206|9|CH1|1", Exec(shop.OrderConnectionString, "select LogisticsCompany || '|' || LogisticsClientAccountId || '|' || LogisticsChannel || '|' || (select OUTOFSTOCK_NUM from ALI_PACKET_PRODUCT) from ALI_ORDER_PACKET"));
        }

        /// <summary>
        /// An order with online id 0 can be removed, together with its packet rows.
        /// </summary>
        [Fact]
        public void Orders_ShiftDeleteRemovesALocalOrderWithoutOnlineId()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            // Online id 0 also gives package code "0P1" and tracking number "LP0".
            var order = NewOrder(shop, 0);
            dal.AddOrder(shop, order);

            Assert.True(dal.ShiftDelete(shop, order));
            // Both the order and its packet rows must be gone.
            Assert.Equal(0L, Exec(shop.OrderConnectionString, "select (select count(*) from ALI_ORDER_INFO) + (select count(*) from ALI_ORDER_PACKET)"));
        }

        /// <summary>
        /// Archives two orders in one call, one of which has no buyer.
        /// </summary>
        [Fact]
        public void Orders_ArchiveKeepsAnOrderWithoutBuyer()
        {
            var shop = NewShop();
            var dal = DALFactory.EnsureInstance.CreateMSOrderDAL();
            var order = NewOrder(shop, 9001);
            // Only the first order loses its buyer; the second keeps the default one.
            order.BuyerInfo = null;

            // The call takes several orders and returns true when both are stored.
            Assert.True(dal.AddOrderArchive(shop, order, NewOrder(shop, 9002)));
            int total;
            dal.GetOrderArchive(shop, new AliOrderArchiveSeach(), 1, 10, out total);
            Assert.Equal(2, total);
        }

        /// <summary>
        /// A failed Save must release the shop's database lock.
        /// </summary>
        [Fact]
        public void Products_SaveReleasesTheShopLockWhenTheDatabaseCannotOpen()
        {
            var shop = NewShop();
            // The file is placed in a folder that does not exist, so opening the database fails.
            shop.Databases[DatabaseType.AliProduct] = new DatabaseInfo(Path.Combine(Dir, "missing", "product.data"), string.Empty);
            var dal = DALFactory.EnsureInstance.CreateProductDAL(shop);

            Assert.Throws<SQLiteException>(() => dal.Save(new AliProduct { ID = 1 }));
            // WaitOne(0) gets the lock named after the shop's nickname without waiting, which
            // shows Save released it. The test never releases it, but the shop is not used again.
            Assert.True(CommonDAL.GetCurrentDBLock(shop.Nickname).WaitOne(0));
        }
    }
}
