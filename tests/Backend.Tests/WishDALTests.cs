/*
 * Tests the Wish data-access classes that DALFactory creates for one shop: invoices and orders,
 * products, per-SKU declarations, shops and product attributes. The shop's Online and Product
 * databases go into a new temp folder for each test. The shared shop, declaration and attribute
 * databases sit at fixed paths, so they are deleted both before and after each test. Each test
 * writes through one DAL and reads back through the same or another one. Reads join the stored
 * rows to the _shops array and the mark list passed in. NewInvoice builds invoices for shop 3, the
 * only shop in _shops.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Wish.DAL;
using JSON.GTA.Wish.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    public class WishDALTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own folder.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "WishDALTests" + Guid.NewGuid().ToString("N"));
        readonly OnlineShop _shop = new OnlineShop();
        /// <summary>
        /// Reads look shops up by ShopSeqID; 3 matches the invoices and products saved here.
        /// </summary>
        readonly WishShop[] _shops = { new WishShop { ShopSeqID = 3, ShopName = "Shop A" } };
        /// <summary>
        /// An empty mark list for reads that do not care about marks.
        /// </summary>
        readonly MemberMark[] _marks = new MemberMark[0];

        public WishDALTests()
        {
            // Orders and products sit in the shop's Online and Product databases; shops, declarations
            // and attributes in shared databases beside the program (the first two password-protected).
            Directory.CreateDirectory(_dir);
            _shop.Databases[DatabaseType.Online] = new DatabaseInfo(Path.Combine(_dir, "Online.db"), string.Empty);
            _shop.Databases[DatabaseType.Product] = new DatabaseInfo(Path.Combine(_dir, "Product.db"), string.Empty);
            // Cleared at the start as well, in case an earlier run left the shared files behind.
            DeleteSharedDatabases();
        }

        public void Dispose()
        {
            // Recursive delete removes both shop databases along with the folder.
            Directory.Delete(_dir, true);
            DeleteSharedDatabases();
        }

        static void DeleteSharedDatabases()
        {
            foreach (DatabaseInfo db in new[] { DatabaseInfo.WSShopDB, DatabaseInfo.WSDeclareDB, DatabaseInfo.WsAttributeDB })
                File.Delete(db.FullFilePath);
        }

        /// <summary>
        /// Each order id becomes one order with SKU "SKU-" plus the id and quantity 2. Only "o1"
        /// gets a declared trade name.
        /// </summary>
        static WishInvoice NewInvoice(WishOrderLocalStatus status, params string[] orderIds)
        {
            var invoice = new WishInvoice { ShopSeqID = 3, LocalStatus = status, AddressIsConsistent = AddressIsConsistentEunm.Consistent, LocalUpdateTime = DateTime.Now };
            invoice.Receiver.ReceiverName = "Ann";
            invoice.OrderList = orderIds.Select(id => new WishOrder
            {
                OrderID = id,
                SKU = "SKU-" + id,
                Quantity = 2,
                OnlineState = WishOrderOnlineState.SHIPPED,
                OrderTime = DateTime.Now.AddDays(-2),
                LastUpdate = DateTime.Now,
                IsWishExpress = true,
                DeclareTradeName = id == "o1" ? "cup" : null
            }).ToArray();
            return invoice;
        }

        [Fact]
        public void SavedInvoicesReadBackByLocalStatus_AnInvoiceWithoutOrdersIsRefused()
        {
            // Two invoices, one PendingApproval and one Sent, each holding a single order.
            IOrderDAL dal = DALFactory.CreateOrderDAL(_shop);
            WishInvoice open = NewInvoice(WishOrderLocalStatus.PendingApproval, "o1");
            dal.SaveInvoice(open);
            dal.SaveInvoice(NewInvoice(WishOrderLocalStatus.Sent, "o2"));

            WishInvoice[] all = dal.GetAllInvoice(_shops, _marks, DateTime.Now);
            // GetAllInvoice returns invoices of both statuses, here in the order they were saved.
            Assert.Equal(new[] { "o1", "o2" }, all.Select(i => i.OrderList.Single().OrderID));
            WishInvoice invoice = all[0];
            // SaveInvoice sets InvoiceSeqID on the object it was given, and the stored row keeps
            // that id.
            Assert.Equal(open.InvoiceSeqID, invoice.InvoiceSeqID);
            // The shop name matches the _shops entry with ShopSeqID 3.
            Assert.Equal("Shop A", invoice.ShopName);
            Assert.Equal("Ann", invoice.Receiver.ReceiverName);
            Assert.Equal(AddressIsConsistentEunm.Consistent, invoice.AddressIsConsistent);
            WishOrder order = invoice.OrderList.Single();
            Assert.Equal(WishOrderOnlineState.SHIPPED, order.OnlineState);
            Assert.Equal("cup", order.DeclareTradeName);
            Assert.True(order.IsWishExpress);
            // Sent invoices whose orders all predate the asked day are left out.
            Assert.Empty(dal.GetSendOffOrFinish(_shops, _marks, DateTime.Now.AddDays(-1)));
            // An invoice with no orders is refused with an exception rather than saved.
            Assert.Equal("没有订单数据，保存失败！", Assert.Throws<Exception>(() => dal.SaveInvoice(new WishInvoice())).Message);
        }

        [Fact]
        public void StatusMarksPackageAndDeliveryUpdatesAreStored_UnknownInvoiceIsReported()
        {
            IOrderDAL dal = DALFactory.CreateOrderDAL(_shop);
            WishInvoice saved = NewInvoice(WishOrderLocalStatus.PendingApproval, "o1");
            dal.SaveInvoice(saved);

            // Each update below finds the invoice by its InvoiceSeqID.
            dal.UpdateLocalState(saved, WishOrderLocalStatus.Completed);
            dal.UpdatePackage(saved.InvoiceSeqID, AddressIsConsistentEunm.Consistent, "EMS", "LX1", "note", 1.5, null, "P1", "Post", "Addr", "Office", "China Post");
            // Replaces the 1.5 weight written by UpdatePackage; the read below sees 2.5.
            dal.UpdatePackageWeight(saved.InvoiceSeqID, 2.5);
            // Sets the package id and each order's reference number by order id, so o1 gets 77.
            dal.UpdatePackageCode(saved.InvoiceSeqID, "PK1", new Dictionary<string, long> { { "o1", 77 } });
            dal.UpdateMarks(saved.InvoiceSeqID, new MarkCollection(new[] { new MemberMark { SeqId = 17 } }));

            // Completed status and mark 17 let GetSendOffOrFinish return this invoice with its
            // marks filled.
            WishInvoice invoice = Assert.Single(dal.GetSendOffOrFinish(_shops, new[] { new MemberMark { SeqId = 17 } }, DateTime.Now));
            Assert.Equal(17, Assert.Single(invoice.Marks).SeqId);
            Assert.Equal(WishOrderLocalStatus.Completed, invoice.LocalStatus);
            Assert.Equal(new object[] { "EMS", "LX1", 2.5, "PK1", "China Post", AddressIsConsistentEunm.Consistent },
                new object[] { invoice.ShippingProvider, invoice.TrackingNumber, invoice.Weight, invoice.PackageID, invoice.LogisticsCompany, invoice.ShippingIsConsistent });
            Assert.Equal(77, invoice.OrderList.Single().ReferencenNo);
            // UpdateDeliveryCount reports an unknown invoice by returning false, whereas
            // UpdateLocalTime and UpdateLocalState throw NotFoundUpdatedDataException.
            Assert.True(dal.UpdateDeliveryCount(saved.InvoiceSeqID, 2, "timeout"));
            Assert.False(dal.UpdateDeliveryCount(saved.InvoiceSeqID + 1, 2, "timeout"));
            Assert.Throws<NotFoundUpdatedDataException>(() => dal.UpdateLocalTime(saved.InvoiceSeqID + 1));
            Assert.Throws<NotFoundUpdatedDataException>(() => dal.UpdateLocalState(new WishInvoice { InvoiceSeqID = saved.InvoiceSeqID + 1 }, WishOrderLocalStatus.Sent));
        }

        [Fact]
        public void SplitAndMergeMovesOrdersToTheNewInvoice_AndRefusesMissingSides()
        {
            IOrderDAL dal = DALFactory.CreateOrderDAL(_shop);
            dal.SaveInvoice(NewInvoice(WishOrderLocalStatus.PendingApproval, "o1"));
            dal.SaveInvoice(NewInvoice(WishOrderLocalStatus.PendingApproval, "o2"));
            WishInvoice[] old = dal.GetAllInvoice(_shops, _marks, DateTime.Now);
            // Built with no orders, then given every order read from the two stored invoices.
            WishInvoice merged = NewInvoice(WishOrderLocalStatus.PendingApproval);
            merged.OrderList = old.SelectMany(i => i.OrderList).ToArray();

            // A missing side is refused: null new invoices and null old invoices each throw, and
            // the count check below shows nothing was changed.
            Assert.Equal("没有可以合并的数据", Assert.Throws<Exception>(() => dal.SplitAndMergeOrder(old, null)).Message);
            Assert.Equal("没有可以删除的数据", Assert.Throws<Exception>(() => dal.SplitAndMergeOrder(null, new[] { merged })).Message);
            Assert.Equal(2, dal.GetAllInvoice(_shops, _marks, DateTime.Now).Length);

            // Removes the old invoices and stores the merged one, which receives a new
            // InvoiceSeqID.
            dal.SplitAndMergeOrder(old, new[] { merged });

            WishInvoice invoice = Assert.Single(dal.GetAllInvoice(_shops, _marks, DateTime.Now));
            Assert.Equal(merged.InvoiceSeqID, invoice.InvoiceSeqID);
            // The read order of orders is not relied on, so ids are sorted before comparing.
            Assert.Equal(new[] { "o1", "o2" }, invoice.OrderList.Select(o => o.OrderID).OrderBy(id => id));
        }

        [Fact]
        public void UpdateInvoiceAndOrderRewriteRows_DeleteInvoiceRemovesThem()
        {
            IOrderDAL dal = DALFactory.CreateOrderDAL(_shop);
            WishInvoice saved = NewInvoice(WishOrderLocalStatus.PendingApproval, "o1");
            dal.SaveInvoice(saved);
            saved.LocalRemark = "check";
            saved.OrderList[0].Quantity = 5;

            // Passing true also rewrites the invoice's orders, which is how the quantity of 5 is
            // stored.
            dal.UpdateInvoice(saved, true);
            // An order id not yet stored is added to the invoice, so o2 appears with quantity 0.
            dal.UpdateOrder(saved.InvoiceSeqID, new WishOrder { OrderID = "o2", SKU = "SKU-o2", OrderTime = DateTime.Now, LastUpdate = DateTime.Now });

            WishInvoice invoice = Assert.Single(dal.GetAllInvoice(_shops, _marks, DateTime.Now));
            Assert.Equal("check", invoice.LocalRemark);
            Assert.Equal(new[] { 5, 0 }, invoice.OrderList.OrderBy(o => o.OrderID).Select(o => o.Quantity));
            // An unknown invoice id throws instead of adding the order.
            Assert.Throws<NotFoundUpdatedDataException>(() => dal.UpdateOrder(saved.InvoiceSeqID + 1, saved.OrderList[0]));

            // After the delete, GetAllInvoice finds nothing.
            dal.DeleteInvoice(new[] { invoice });

            Assert.Empty(dal.GetAllInvoice(_shops, _marks, DateTime.Now));
        }

        [Fact]
        public void UpdateInvoicesRewritesTheOrdersWhenAsked()
        {
            IOrderDAL dal = DALFactory.CreateOrderDAL(_shop);
            WishInvoice saved = NewInvoice(WishOrderLocalStatus.PendingApproval, "o1");
            dal.SaveInvoice(saved);
            saved.OrderList[0].Quantity = 5;

            // With true the orders are rewritten along with the invoice.
            dal.UpdateInvoices(new[] { saved }, true);

            Assert.Equal(5, Assert.Single(dal.GetAllInvoice(_shops, _marks, DateTime.Now)).OrderList.Single().Quantity);
        }

        [Fact]
        public void ProductsAreStoredWithVariantsImagesAndShippings()
        {
            IProductDAL dal = DALFactory.CreateProductDAL(_shop);
            // One main image, two extra images and two shipping countries saved in the order US,
            // DE.
            var product = new WishProduct { Shop = _shops[0], Name = "Cup", ParentSku = "C", MainImage = WishProductImage.Create("http://img/1.jpg"), ExtraImage = WishProductImage.Create(new List<string> { "a.jpg", "b.jpg" }), Shippings = new[] { new CountryShipping { CountryCode = "US" }, new CountryShipping { CountryCode = "DE" } }, ReviewStatus = ReviewStatusEnum.Approved, IsEnable = true, LocaUpdateTime = DateTime.Now };
            // Each variant is built with the product it belongs to.
            product.Variants = new[] { new WishProductVariants(product) { SKU = "C-1", Price = 2.5, Enabled = true }, new WishProductVariants(product) { SKU = "C-2", Enabled = true } };

            Assert.True(dal.SaveProduct(product));
            // Disabling the product also disables both variants, as the read below shows.
            dal.ProductEnableOrDisable(product, false);

            WishProduct read = Assert.Single(dal.GetAllProduct(_shops));
            // With only one product stored, the highest local id is the ProductSeqID that
            // SaveProduct assigned.
            Assert.Equal(product.ProductSeqID, dal.GetMaxProductLocalId());
            // The read product refers to the same WishShop instance that was passed in, not a
            // copy.
            Assert.Same(_shops[0], read.Shop);
            Assert.Equal("http://img/1.jpg", read.MainImage.Url);
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, read.ExtraImage.Select(i => i.Url));
            // Shippings come back as DE then US, not in the order they were saved.
            Assert.Equal(new[] { "DE", "US" }, read.Shippings.Select(s => s.CountryCode));
            Assert.Equal(ReviewStatusEnum.Approved, read.ReviewStatus);
            Assert.False(read.IsEnable);
            Assert.Equal(new[] { "C-1", "C-2" }, read.Variants.Select(v => v.SKU));
            Assert.All(read.Variants, v => Assert.False(v.Enabled));
            Assert.Equal(2.5, read.Variants[0].Price);

            read.Name = "Mug";
            // Keeping only C-2 and updating removes C-1 from storage.
            read.Variants = new[] { read.Variants[1] };
            dal.UpdateProduct(read);
            Assert.Equal("Mug", dal.GetOneProduct(read).Name);
            Assert.Equal("C-2", Assert.Single(dal.GetOneProduct(read).Variants).SKU);

            dal.DeleteProduct(new[] { read });
            Assert.Empty(dal.GetAllProduct(_shops));
        }

        [Fact]
        public void DeclarationsAreKeptPerSkuAndCopiedToOrders()
        {
            IProductDAL dal = DALFactory.CreateProductDAL(_shop);
            IOrderDAL orders = DALFactory.CreateOrderDAL(_shop);
            // This order's SKU, SKU-o2, matches a declaration saved below.
            orders.SaveInvoice(NewInvoice(WishOrderLocalStatus.PendingApproval, "o2"));

            dal.SaveProductDeclare(new[] { new ProductDeclare { SKU = "S1", DeclarePrice = 3 }, new ProductDeclare { SKU = "SKU-o2", DeclarePrice = 4, DeclareTradeName = "mug" } });
            // A second save for S1 replaces the first, giving price 5 and the Chinese name.
            dal.SaveProductDeclare(new[] { new ProductDeclare { SKU = "S1", DeclarePrice = 5, DeclareTradeNameCN = "杯" } });
            // Copies the SKU-o2 declaration onto stored orders with that SKU, so o2 gets price 4
            // and name mug.
            dal.SaveDeclareOrderInfo(new[] { dal.GetProductDeclareBySku("SKU-o2") });

            ProductDeclare declare = dal.GetProductDeclareBySku("S1");
            Assert.Equal(5, declare.DeclarePrice);
            Assert.Equal("杯", declare.DeclareTradeNameCN);
            // An unknown SKU gives null rather than an empty declaration.
            Assert.Null(dal.GetProductDeclareBySku("S3"));
            Assert.Equal(new[] { "SKU-o2" }, dal.LoadProductDeclare(new List<string> { "SKU-o2" }).Select(d => d.SKU));
            WishOrder order = Assert.Single(orders.GetAllInvoice(_shops, _marks, DateTime.Now)).OrderList.Single();
            Assert.Equal(4, order.DeclarePrice);
            Assert.Equal("mug", order.DeclareTradeName);
        }

        [Fact]
        public void ShopsAreReplacedByIdAndListedPerMember()
        {
            IShopDAL dal = DALFactory.CreateShopDAL(_shop);

            // The same ShopSeqID is saved twice; the second row replaces the first entirely.
            Assert.True(dal.InsertOrUpdateShop(new WishShop { ShopSeqID = 1, LoginMemberId = 7, ShopName = "A", ShopToken = "t1", UpdateTime = DateTime.Now }));
            Assert.True(dal.InsertOrUpdateShop(new WishShop { ShopSeqID = 1, LoginMemberId = 7, ShopName = "A", ShopToken = "t2", ShopMerchantId = "m1", RefreshToken = "r2", UpdateTime = DateTime.Now, IsEnable = true }));
            Assert.True(dal.InsertOrUpdateShop(new WishShop { ShopSeqID = 2, LoginMemberId = 1, ShopName = "B", UpdateTime = DateTime.Now }));

            // Only member 7's shop is listed, with the second save's values; OrderLastTime was
            // never set, so it is null.
            WishShop shop = Assert.Single(dal.GetShop(7));
            Assert.Equal(new object[] { "t2", "m1", "r2", true, null }, new object[] { shop.ShopToken, shop.ShopMerchantId, shop.RefreshToken, shop.IsEnable, shop.OrderLastTime });
            // Here only shop B, saved for member 1, comes back.
            Assert.Equal("B", Assert.Single(dal.GetOldShop()).ShopName);
        }

        [Fact]
        public void AttributeUpdateKeepsUserValues_ValuesAreSavedAndDeleted()
        {
            IProductAttrDAL dal = DALFactory.CreateProductAttrDAL(_shop);
            // IsUserIncrease marks a value the user added.
            var color = new ProductAttribute { AttrName = "Color", IsCustom = true };
            color.AttrValue = new[] { new ProductAttrValue(color) { Value = "Red" }, new ProductAttrValue(color) { Value = "Blue", IsUserIncrease = true } };
            dal.SaveAttribute(color);

            color.AttrValue = new[] { new ProductAttrValue(color) { Value = "Green" } };
            // The new list drops Red, keeps the user-added Blue and adds Green, and IsCustom
            // survives.
            dal.UpdateAttribute(color);
            ProductAttribute read = Assert.Single(dal.GetAllAttribute());
            Assert.True(read.IsCustom);
            Assert.Equal(new[] { "Blue", "Green" }, read.AttrValue.Select(v => v.Value));

            read.AttrValue[0].Value = "Navy";
            // Saves Blue renamed to Navy plus a new White, then deletes Green by its SeqID,
            // leaving Navy and White.
            dal.SaveAttrValeuByAttrName(new[] { read.AttrValue[0], new ProductAttrValue(read) { Value = "White" } });
            dal.DeleteAttrValue(read.AttrValue[1].SeqID);
            Assert.Equal(new[] { "Navy", "White" }, Assert.Single(dal.GetAllAttribute()).AttrValue.Select(v => v.Value));

            // Clears all attributes together with their values.
            dal.DeleteAllAttrData();
            Assert.Empty(dal.GetAllAttribute());
        }

        [Fact]
        public void AttributeUpdateOfTheLoadedAttributeStoresUserValuesOnce()
        {
            IProductAttrDAL dal = DALFactory.CreateProductAttrDAL(_shop);
            var color = new ProductAttribute { AttrName = "Color" };
            color.AttrValue = new[] { new ProductAttrValue(color) { Value = "Red" }, new ProductAttrValue(color) { Value = "Blue", IsUserIncrease = true } };
            dal.SaveAttribute(color);

            // Updating with the loaded attribute, whose list already contains Blue, must not store
            // Blue a second time. The values are sorted because their read order is not checked.
            dal.UpdateAttribute(Assert.Single(dal.GetAllAttribute()));
            Assert.Equal(new[] { "Blue", "Red" }, Assert.Single(dal.GetAllAttribute()).AttrValue.Select(v => v.Value).OrderBy(v => v));
        }
    }
}
