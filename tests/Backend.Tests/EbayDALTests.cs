/*
 * Tests the SQLite data layer of the eBay shop. OrderDAL covers invoices, orders, packages, PayPal
 * emails and shipping services. EbayProductDAL and EbayImageDAL cover listings, pictures, shipping
 * templates and reusable settings, and StoreDAL covers store details and custom categories. Each
 * test gets a fresh OnlineShop whose Content and Product databases sit in a new temporary folder.
 * It writes through one DAL and reads back through the same DAL to check what was stored,
 * replaced, refused or deleted. Dispose clears the SQLite connection pools before removing the
 * folder.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Ebay.DAL.Sqlite;
using JSON.GTA.Ebay.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using Xunit;

namespace Backend.Tests
{
    public class EbayDALTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance; xUnit creates one instance per Fact, so no test sees another's
        /// database.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ebaydal" + Guid.NewGuid().ToString("N"));
        private readonly OnlineShop _shop;

        public EbayDALTests()
        {
            // A random nickname too, so each instance's shop is distinct.
            _shop = new OnlineShop { ShopId = 1, Nickname = "ebay" + Guid.NewGuid().ToString("N") };
            _shop.Databases[DatabaseType.Content] = new DatabaseInfo(Path.Combine(_folder, "Content.db"), string.Empty);
            _shop.Databases[DatabaseType.Product] = new DatabaseInfo(Path.Combine(_folder, "Product.db"), string.Empty);
        }

        public void Dispose()
        {
            // Pooled connections keep the database files open; clearing the pools lets the folder
            // be deleted.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // A failed delete is ignored so cleanup never fails a test.
            try { Directory.Delete(_folder, true); } catch { }
        }

        /// <summary>
        /// Builds an invoice with one order of two lamps, one PayPal payment of 12.5, and one
        /// package holding both lamps as already uploaded. The package's tracking number is TN
        /// followed by the package id, so K1 gives TNK1.
        /// </summary>
        private static EbayInvoice NewInvoice(string orderId, string packageId)
        {
            EbayInvoice invoice = new EbayInvoice { UpdateTime = new DateTime(2020, 1, 2) };
            invoice.Address.Name = "Ann Buyer";
            invoice.Address.CityName = "Berlin";
            EbayOrder order = new EbayOrder { OrderID = orderId, Total = 12.5, CreatedTime = new DateTime(2020, 1, 1), LastTimeModified = new DateTime(2020, 1, 1) };
            EbayItem item = new EbayItem(order) { OrderLineItemID = orderId + "-1", Title = "Lamp", QuantityPurchased = 2, DeclareTradeName = "lamp", DeclarePrice = 3 };
            // A variation value with a colon and a caret, checked later to read back unchanged.
            item.Variation = new[] { new EbayItemAttr { Name = "Size", Value = new[] { "EU:58^A" } } };
            order.ItemArray = new[] { item };
            order.PayPalDetails = new[] { new EbayPayPalTransactionDetails(order) { ExternalTransactionID = orderId + "-P", PaymentOrRefundAmount = 12.5 } };
            EbayPackage package = new EbayPackage { PackageId = packageId, TrackingNumber = "TN" + packageId, ShippingType = "Post" };
            package.PackageProduct = new ReadOnlyCollection<EbayPackageProduct>(new[] { new EbayPackageProduct(package, item) { Quantity = 2, ShippingStatus = EbayPackageUploadStatus.Uploaded } });
            invoice.ContainOrders = new[] { order };
            invoice.ContainPackage = new[] { package };
            return invoice;
        }

        [Fact]
        public void Orders_InsertedInvoiceReadsBackWithOrdersItemsPaymentsAndPackages()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            dal.Insert(invoice);

            // A null mark list reads every invoice; the single result is the one just inserted,
            // whose SeqID Insert set.
            EbayInvoice read = dal.GetEbayInvoce(null).Single();
            Assert.Equal(invoice.SeqID, read.SeqID);
            Assert.Equal("Berlin", read.Address.CityName);
            EbayItem item = read.ContainOrders.Single().ItemArray.Single();
            Assert.Equal(new[] { "EU:58^A" }, item.Variation.Single().Value);
            Assert.Equal("lamp", item.DeclareTradeName);
            Assert.Equal(12.5, read.ContainOrders.Single().PayPalDetails.Single().PaymentOrRefundAmount);
            EbayPackageProduct product = read.ContainPackage.Single().PackageProduct.Single();
            // The package product refers to the same item object as the order's item list, not a
            // separate copy.
            Assert.Same(item, product.EbayItem);
            // The invoice reads back as Uploaded, the status of its only package product.
            Assert.Equal(EbayPackageUploadStatus.Uploaded, read.ShippingStatus);
            Assert.True(read.HasLogistics);
        }

        [Fact]
        public void Orders_AddressMarkLocalStatusRemarkAndShippingUpdatesAreStored()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            dal.Insert(invoice);
            // Mark 7 is attached below; the later read filters by marks 7 and 8 and still finds
            // this invoice.
            MemberMark mark = new MemberMark { SeqId = 7 };

            dal.UpdateAddress(invoice, new EbayAddress { Name = "Bob", CityName = "Paris", Street1 = "1 Rue" });
            dal.UpdateMark(invoice.SeqID, new MarkCollection(new[] { mark }));
            // Cast from a plain number; only the round trip of the value matters here.
            dal.SetLocalStatus(invoice.SeqID, (EbayOrderLoaclStatusCode)3);
            dal.UpdateLocalRemark(invoice, "call first");
            dal.SavePaypalAddress(new EbayAddress { Name = "Pay Pal", CityName = "Rome" }, "O1");
            // The asserts show TN9 landing in package K1's TrackingNumber, 20 in TradePrice and
            // true in IsAlreadyUpload.
            dal.UpdateShippingBasicInfo(invoice.SeqID, "K1", "Express", "DHL", "local", "remark", 1.5, "TN9", 4, 20, true, null);

            EbayInvoice read = dal.GetEbayInvoce(new[] { mark, new MemberMark { SeqId = 8 } }).Single();
            Assert.Equal("Paris", read.Address.CityName);
            Assert.Equal(7, read.Marks.Single().SeqId);
            Assert.Equal((EbayOrderLoaclStatusCode)3, read.LocalStatus);
            Assert.Equal("call first", read.LocalRemark);
            Assert.Equal("Rome", read.ContainOrders.Single().PaypalAddress.CityName);
            EbayPackage package = read.ContainPackage.Single();
            Assert.Equal("TN9", package.TrackingNumber);
            Assert.Equal(20, package.TradePrice);
            Assert.True(package.IsAlreadyUpload);
        }

        [Fact]
        public void Orders_UpdatesOfAMissingInvoiceOrPackageThrowAndChangeNothing()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            dal.Insert(invoice);

            // Only one invoice exists, so SeqID + 1 matches no row.
            Assert.Throws<NotFoundUpdatedDataException>(() => dal.SetLocalStatus(invoice.SeqID + 1, (EbayOrderLoaclStatusCode)1));
            // K9 is not a package of this invoice; after the throw, K1's tracking number is still
            // TNK1, as the next line checks.
            Assert.Throws<NotFoundUpdatedDataException>(() => dal.UpdateShippingBasicInfo(invoice.SeqID, "K9", "Express", "DHL", null, null, null, "TN9", 0, 0));
            Assert.Equal("TNK1", dal.GetEbayInvoce(null).Single().ContainPackage.Single().TrackingNumber);
        }

        [Fact]
        public void Orders_MergeMovesOrdersToTheNewInvoiceAndRefusesMissingData()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice first = NewInvoice("O1", "K1");
            EbayInvoice second = NewInvoice("O2", "K2");
            dal.Insert(first);
            dal.Insert(second);
            // The new invoice takes both orders and one package, K3, holding one lamp from each
            // order.
            EbayInvoice merged = new EbayInvoice { UpdateTime = DateTime.Now };
            merged.ContainOrders = first.ContainOrders.Concat(second.ContainOrders).ToArray();
            EbayPackage package = new EbayPackage { PackageId = "K3" };
            package.PackageProduct = new ReadOnlyCollection<EbayPackageProduct>(merged.ContainOrders.Select(o => new EbayPackageProduct(package, o.ItemArray[0]) { Quantity = 1 }).ToArray());
            merged.ContainPackage = new[] { package };

            // Without a list of invoices to remove, the save is refused with Lang.NotDeleteData
            // and both originals remain.
            Exception refused = Assert.Throws<Exception>(() => dal.SaveInvoices(new[] { merged }, null));
            Assert.Equal(Lang.NotDeleteData, refused.Message);
            Assert.Equal(2, dal.GetEbayInvoce(null).Length);

            // With the two originals listed for removal, the merged invoice replaces them.
            dal.SaveInvoices(new[] { merged }, new[] { first, second });
            EbayInvoice read = dal.GetEbayInvoce(null).Single();
            Assert.Equal(new[] { "O1", "O2" }, read.ContainOrders.Select(o => o.OrderID).OrderBy(o => o));
            Assert.Equal(2, read.ContainPackage.Single().PackageProduct.Count);

            dal.DeleteInvoice(read);
            Assert.Empty(dal.GetEbayInvoce(null));
        }

        [Fact]
        public void Orders_PackageSaveRefusesANullRemovalList()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            dal.Insert(invoice);

            // A null list of packages to remove is refused just as SaveInvoices refuses it.
            Exception refused = Assert.Throws<Exception>(() => dal.SavePackage(invoice.SeqID, new EbayPackage[0], null));
            Assert.Equal(Lang.NotDeleteData, refused.Message);
            // Passing the invoice's current packages as the removal list replaces K1 with K2.
            dal.SavePackage(invoice.SeqID, new[] { new EbayPackage { PackageId = "K2" } }, invoice.ContainPackage);
            Assert.Equal("K2", dal.GetEbayInvoce(null).Single().ContainPackage.Single().PackageId);
        }

        [Fact]
        public void Orders_PaypalEmailsAndShippingServicesAreSavedUpdatedAndDeleted()
        {
            OrderDAL dal = new OrderDAL(_shop);
            PaypalEmailInfo paypal = new PaypalEmailInfo { PaypalEmail = "a@shop.example", IsDefault = true };
            dal.SavePaypalEmail(paypal);
            // Changing the loaded object and calling UpdatePaypalEmail rewrites the row
            // SavePaypalEmail created, which the later delete finds by SeqID.
            paypal.PaypalEmail = "b@shop.example";
            dal.UpdatePaypalEmail(paypal);
            Assert.Equal("b@shop.example", dal.GetPaypalEmail().Single().PaypalEmail);
            dal.DeletePaypalEmail(paypal.SeqID);
            Assert.Empty(dal.GetPaypalEmail());

            EbayShippingDetails ship = new EbayShippingDetails { ShippingServiceId = 5, ShippingServiceName = "Post", IsChecked = true };
            dal.SaveShipping(new[] { ship, new EbayShippingDetails { ShippingServiceId = 6, ShippingServiceName = "Air" } });
            // Removes only the Post service, leaving Air.
            dal.DeteleShipping(ship);
            Assert.Equal("Air", dal.GetShippingDetails().Single().ShippingServiceName);
        }

        [Fact]
        public void Orders_ResavedOrderAndPackageKeepTheirPaypalAddressAndPostAccount()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            dal.Insert(invoice);
            dal.SavePaypalAddress(new EbayAddress { Name = "Pay Pal", CityName = "Rome" }, "O1");
            // Package K1 gets China Post as logistics company, P1 as account and Office as return
            // post office, which the final assert reads back.
            dal.UpdatePackageInfo(invoice, "K1", "Post", "DHL", null, null, 1.5, "TN1", 0, "China Post", "P1", "Post", "Addr", "Office");

            // Resaving the order, then the packages read back with themselves as the removal list,
            // must keep the PayPal address and those package fields.
            dal.UpdateOrder(invoice.SeqID, invoice.ContainOrders[0]);
            EbayPackage[] packages = dal.GetEbayInvoce(null).Single().ContainPackage;
            dal.SavePackage(invoice.SeqID, packages, packages);

            EbayInvoice read = dal.GetEbayInvoce(null).Single();
            Assert.Equal("Rome", read.ContainOrders.Single().PaypalAddress.CityName);
            EbayPackage package = read.ContainPackage.Single();
            Assert.Equal(new object[] { "China Post", "P1", "Office" }, new object[] { package.LogisticsCompany, package.AccountID, package.ReturnPostOffice });
        }

        [Fact]
        public void Orders_UpdateItemChangesTheQuantityInThePackageHoldingIt()
        {
            OrderDAL dal = new OrderDAL(_shop);
            EbayInvoice invoice = NewInvoice("O1", "K1");
            // K0 holds nothing and K1 holds the lamp; UpdateItem has to change the package that
            // holds the item.
            invoice.ContainPackage = new[] { new EbayPackage { PackageId = "K0" }, invoice.ContainPackage[0] };
            dal.Insert(invoice);
            EbayItem item = invoice.ContainOrders[0].ItemArray[0];
            item.QuantityPurchased = 3;

            dal.UpdateItem(item, invoice);
            EbayPackage[] packages = dal.GetEbayInvoce(null).Single().ContainPackage.OrderBy(p => p.PackageId).ToArray();
            // K0 has null or no products and counts 0; K1's quantity follows QuantityPurchased to
            // 3.
            Assert.Equal(new[] { 0, 3 }, packages.Select(p => p.PackageProduct == null ? 0 : p.PackageProduct.Sum(i => i.Quantity)));
        }
    

        /// <summary>
        /// A listing with two variations priced 7 and 12, a custom item specific with two values, a
        /// return policy and one shipping option. Its description has an image that points into the
        /// shop's image folder.
        /// </summary>
        private EbayItemBusinessProduct NewProduct(int seqId)
        {
            EbayItemBusinessProduct product = new EbayItemBusinessProduct(_shop) { ProLoadSeqID = seqId, Title = "Lamp " + seqId, Currency = "GBP", StartPrice = 9, ListingType = EbayListingTypeCode.FixedPriceItem };
            product.Description = "<p><img src=\"" + Path.Combine(_shop.GetPlatformImagePath(), "a.jpg") + "\"></p>";
            product.ItemSpecifics = new[] { new EbayItemAttr { Name = "Colour", Value = new[] { "Red", "Blue" }, IsCustom = true } };
            product.Variation = new[] { new EbayItemVariation { SKU = "L-S", StatrPrice = 7 }, new EbayItemVariation { SKU = "L-M", StatrPrice = 12 } };
            product.ReturnPolicy = new EbayItemReturnPolicyDetails { ReturnsWithin = "Days_30" };
            product.ShippingDetails = new EbayItemShippingDetails { ShippingName = "Std" };
            product.ShippingDetails.ShippingServiceOptions = new[] { new EbayItemShippingServiceOptions { ShippingService = "Post", ShippingServiceCost = 2 } };
            return product;
        }

        [Fact]
        public void Listings_ProductIsSavedReadUpdatedAndDeletedWithItsChildRows()
        {
            EbayProductDAL dal = new EbayProductDAL(_shop);
            // On an empty database the max local id is 0, as the end of this test shows, so this
            // product gets id 1.
            dal.SaveEbayProduct(NewProduct(dal.GetMaxProductLocalID() + 1));

            EbayItemBusinessProduct read = dal.GetOneItem(1);
            // The image path in the description reads back the same as the one written.
            Assert.Equal(Path.Combine(_shop.GetPlatformImagePath(), "a.jpg"), new System.Text.RegularExpressions.Regex("src=\"([^\"]+)\"").Match(read.Description).Groups[1].Value);
            Assert.Equal(new[] { "Red", "Blue" }, read.ItemSpecifics.Single().Value);
            Assert.True(read.ItemSpecifics.Single().IsCustom);
            Assert.Equal("Days_30", read.ReturnPolicy.ReturnsWithin);
            Assert.Equal("Post", read.ShippingDetails.ShippingServiceOptions.Single().ShippingService);
            EbayProductBasicInfo basic = dal.GetEbayAllProduct().Single();
            // StartPrice and HighPrice are the lowest and highest variation prices, 7 and 12;
            // MergeSku joins the variation SKUs with ; in order.
            Assert.Equal(7, basic.StartPrice);
            Assert.Equal(12, basic.HighPrice);
            Assert.Equal("L-S;L-M", basic.MergeSku);

            read.Title = "Desk lamp";
            read.Variation = new[] { read.Variation[0] };
            // Updating with one variation removes the other; the local id stays 1, so max + 1 is
            // 2.
            dal.UpdateEbayProduct(read);
            read = dal.GetDetailProductList(new[] { 1 }).Single();
            Assert.Equal("Desk lamp", read.Title);
            Assert.Single(read.Variation);
            Assert.Equal(2, dal.GetMaxProductLocalID() + 1);

            dal.UpdateStatus(new[] { basic }, (ProductLocalStatus)2, null);
            Assert.Equal((ProductLocalStatus)2, dal.GetEbayAllProduct().Single().LocalStatus);

            dal.DeleteEbayProduct(new[] { basic });
            Assert.Empty(dal.GetEbayAllProduct());
            // After the delete no product remains and the max local id falls back to 0.
            Assert.Equal(0, dal.GetMaxProductLocalID());
        }

        [Fact]
        public void Listings_ProductSavedWithoutShippingIsDeleted()
        {
            EbayProductDAL dal = new EbayProductDAL(_shop);
            EbayItemBusinessProduct product = NewProduct(1);
            // Saved with no shipping details; deleting it must still work.
            product.ShippingDetails = null;
            dal.SaveEbayProduct(product);

            dal.DeleteEbayProduct(dal.GetOneItem(1));
            Assert.Empty(dal.GetEbayAllProduct());
        }

        [Fact]
        public void Pictures_SavedPicturesResolveFromTheListing()
        {
            EbayImageDAL images = new EbayImageDAL(_shop);
            EbayPictures remote = new EbayPictures { FullURL = "http://img.example/c.jpg" };
            EbayPictures local = new EbayPictures { FullURL = Path.Combine(_shop.GetPlatformImagePath(), "b.jpg") };
            Assert.True(images.SaveImage(remote));
            Assert.True(images.SaveImage(local));
            EbayProductDAL dal = new EbayProductDAL(_shop);
            EbayItemBusinessProduct product = NewProduct(1);
            product.PictureDetails = new EbayItemPictureDetails { Picture = new[] { local, remote } };
            dal.SaveEbayProduct(product);

            // PicturesUrl is the first picture's URL, here the local one.
            Assert.Equal(local.FullURL, dal.GetEbayAllProduct().Single().PicturesUrl);
            // The listing's PictureDetails.URL resolves to the saved pictures in listing order.
            Assert.Equal(new[] { local.FullURL, remote.FullURL }, images.GetImagesByID(dal.GetOneItem(1).PictureDetails.URL).Select(p => p.FullURL));
            // SaveImage set SeqID on the object, and the lookup by URL returns the same id.
            Assert.Equal(local.SeqID, images.GetPictures(local.FullURL).SeqID);
            images.DeleteImage(local.SeqID);
            Assert.Null(images.GetPictures(local.FullURL));
        }

        [Fact]
        public void Listings_ShippingTemplatesAndReusableSettingsAreSavedAndRead()
        {
            EbayProductDAL dal = new EbayProductDAL(_shop);
            ShipPingTemplate template = new ShipPingTemplate(new EbaySiteDetails { SiteID = 3, Site = "UK" }) { TemplateName = "UK post" };
            template.ShippingServiceOptions = new[] { new EbayItemShippingServiceOptions { ShippingService = "Royal" }, new EbayItemShippingServiceOptions { ShippingService = "Parcel" } };
            template.InternationalShippingServiceOption = new[] { new EbayItemInternationalShippingServiceOptions { ShippingService = "Intl", ShipToLocation = new[] { new EbayShippingLocationDetails { ShippingLocation = "DE" } } } };
            dal.SaveShippingTemplate(template);

            // SaveShippingTemplate set TemplateSeqID, which is used here to read the template
            // back.
            ShipPingTemplate read = dal.GetShipPingTemplate(template.TemplateSeqID.Value);
            Assert.Equal("UK", read.Site.Site);
            Assert.Equal(new[] { "Royal", "Parcel" }, read.ShippingServiceOptions.Select(o => o.ShippingService));
            Assert.Equal("DE", read.InternationalShippingServiceOption.Single().ShipToLocation.Single().ShippingLocation);
            read.ShippingServiceOptions = new[] { read.ShippingServiceOptions[1] };
            // Resaving with one option replaces the old options rather than adding to them.
            dal.SaveShippingTemplate(read);
            Assert.Equal("Parcel", dal.GetShipPingTemplateAll().Single().ShippingServiceOptions.Single().ShippingService);
            dal.DeleteServiceTemplate(read);
            Assert.Empty(dal.GetShipPingTemplateAll());

            dal.SaveShipping(new EbayItemShippingDetails { ShippingName = "Std", ShippingServiceOptions = new[] { new EbayItemShippingServiceOptions { ShippingService = "Post" } } });
            dal.SaveReturnPolicy(new EbayItemReturnPolicyDetails { ReturnPolicyName = "30 days" });
            Assert.Equal("Post", dal.GetShippingDetails().Single().ShippingServiceOptions.Single().ShippingService);
            Assert.Equal("30 days", dal.GetReturnPolicyDetails().Single().ReturnPolicyName);
        }

        [Fact]
        public void Store_DetailsAndCustomCategoryTreeAreReplacedAndRead()
        {
            StoreDAL dal = new StoreDAL(_shop);
            CustomCategory child = new CustomCategory { CategoryID = 11, CategoryName = "Lamps", ParentCategory = 10 };
            dal.SaveStoreDetails(new EbayStoreDetails { Name = "Old", URL = "http://stores.example/a", CustomCategorys = new[] { new CustomCategory { CategoryID = 9, CategoryName = "Gone" } } });
            // This second save replaces the first: the name becomes Shop and category 9 is gone.
            dal.SaveStoreDetails(new EbayStoreDetails { Name = "Shop", URL = "http://stores.example/a", CustomCategorys = new[] { new CustomCategory { CategoryID = 10, CategoryName = "Home", ChildCategory = new[] { child } } } });

            EbayStoreDetails read = dal.GetStoreDetails();
            Assert.Equal("Shop", read.Name);
            // The child category is stored alongside its parent, so both ids come back; they are
            // sorted because the read order isn't part of the check.
            Assert.Equal(new long[] { 10, 11 }, read.CustomCategorys.Select(c => c.CategoryID).OrderBy(c => c));
            Assert.Equal("Lamps", dal.GetCustomCategory(11).CategoryName);
            Assert.Null(dal.GetCustomCategory(9));
        }
    }
}
