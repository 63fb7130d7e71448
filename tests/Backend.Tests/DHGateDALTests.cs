/*
 * Runs the DHGate order DAL against a fresh database file per test, created through DALFactory for
 * a shop whose SalesData entry points at that file. NewInvoice builds one invoice holding one
 * order with one item, plus one package that ships that item. Tests insert it, change it through
 * the DAL's update, merge and delete calls, and read it back with GetInvoices to check what was
 * stored. SelectParcelDAL is given the same shop, so it reads and writes the same file. Dispose
 * deletes the file.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.DHGate.DAL;
using JSON.GTA.DHGate.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    public class DHGateDALTests : IDisposable
    {
        /// <summary>
        /// A unique name per test instance keeps tests from sharing a database.
        /// </summary>
        readonly string _file = Path.Combine(Path.GetTempPath(), "DHGateDALTests" + Guid.NewGuid().ToString("N") + ".db");
        readonly OnlineShop _shop = new OnlineShop();
        readonly IOrderDAL _dal;

        public DHGateDALTests()
        {
            // The order DAL opens the shop's SalesData database; a new file gets the schema.
            _shop.Databases[DatabaseType.SalesData] = new DatabaseInfo(_file, string.Empty);
            // Created only after the shop's SalesData entry is set, since the DAL opens that file.
            _dal = DALFactory.CreateOrderDAL(_shop);
        }

        public void Dispose() { File.Delete(_file); }

        /// <summary>
        /// The order id also forms the order key (11 gives K11), and the package id forms the
        /// tracking number (21 gives T21).
        /// </summary>
        static DHInvoice NewInvoice(long orderId, long packageId)
        {
            var invoice = new DHInvoice { Receiver = new DHReceiver { FirstName = "Ann", City = "Oslo" } };
            var order = new DHOrder(orderId, "K" + orderId) { Status = (DHOrderStatus)101003, PayDate = new DateTime(2024, 5, 6), TotalPrice = 9.5 };
            var item = new DHOrderProduct(order)
            {
                ProductName = "Cup",
                Quantity = 2,
                SkuCode = "S1",
                ProAttrDTOLst = new[] { new DHOrderProductAttr { Name = "Size", NameCN = "尺码", Value = "59;60^94", ValueCN = "大" } },
                DeclareTradeName = "cup",
                DeclarePrice = 3
            };
            order.ContainProducts = new ReadOnlyCollection<DHOrderProduct>(new[] { item });
            invoice.ContainOrders = new ReadOnlyCollection<DHOrder>(new[] { order });
            // The package product refers to the order item object itself; this is the link the
            // read-back checks with Assert.Same.
            var package = new DHPackage(packageId, invoice) { TrackingNumber = "T" + packageId, GrossWeight = 1.5 };
            package.ContainProducts = new ReadOnlyCollection<DHPackageProduct>(new[] { new DHPackageProduct(package, item) { Quantity = 2 } });
            invoice.ContainPackages = new ReadOnlyCollection<DHPackage>(new[] { package });
            return invoice;
        }

        [Fact]
        public void InsertedInvoiceReadsBackWithItsOrdersItemsAndPackages()
        {
            DHInvoice saved = NewInvoice(11, 21);
            _dal.Insert(saved);

            // A null mark filter returns every stored invoice, and there is exactly one.
            DHInvoice invoice = Assert.Single(_dal.GetInvoices(null));
            // Insert gives the invoice its SeqId, and the read-back carries the same value.
            Assert.Equal(saved.SeqId, invoice.SeqId);
            Assert.Equal("Oslo", invoice.Receiver.City);
            DHOrder order = Assert.Single(invoice.ContainOrders);
            Assert.Equal("K11", order.OrderKey);
            Assert.Equal((DHOrderStatus)101003, order.Status);
            Assert.Equal(new DateTime(2024, 5, 6), order.PayDate);
            DHOrderProduct item = Assert.Single(order.ContainProducts);
            // Attribute text holding the split characters and their codes survives the packing.
            DHOrderProductAttr attr = Assert.Single(item.ProAttrDTOLst);
            Assert.Equal(new[] { "Size", "尺码", "59;60^94", "大" }, new[] { attr.Name, attr.NameCN, attr.Value, attr.ValueCN });
            Assert.Equal("cup", item.DeclareTradeName);
            Assert.Equal(3, item.DeclarePrice);
            DHPackage package = Assert.Single(invoice.ContainPackages);
            Assert.Equal("T21", package.TrackingNumber);
            Assert.Equal(1.5, package.GrossWeight);
            // The reader links a package product to the same item object it read for the order,
            // not to a second copy.
            Assert.Same(item, Assert.Single(package.ContainProducts).OrderProduct);
        }

        [Fact]
        public void InsertedOrderKeepsItsRemark()
        {
            DHInvoice saved = NewInvoice(11, 21);
            saved.ContainOrders[0].Remark = "gift wrap";
            _dal.Insert(saved);

            Assert.Equal("gift wrap", Assert.Single(Assert.Single(_dal.GetInvoices(null)).ContainOrders).Remark);
        }

        [Fact]
        public void LocalStatusMarksAndReceiverAreStored_UnknownInvoiceIsReported()
        {
            DHInvoice saved = NewInvoice(11, 21);
            _dal.Insert(saved);

            // SetLocalStatus returns the update time it wrote.
            DateTime time = _dal.SetLocalStatus(saved.SeqId, DHOrderLocalStatus.Sent);
            _dal.SetReceiver(saved.SeqId, new DHReceiver { FirstName = "Bob", Country = "NO" });
            _dal.SetMarks(saved.SeqId, new MarkCollection(new[] { new MemberMark { SeqId = 17 } }));

            // Filtering by marks 16 and 17 still finds the invoice, which holds only mark 17.
            DHInvoice invoice = Assert.Single(_dal.GetInvoices(new[] { new MemberMark { SeqId = 16 }, new MemberMark { SeqId = 17 } }));
            Assert.Equal(17, Assert.Single(invoice.Marks).SeqId);
            Assert.Equal(DHOrderLocalStatus.Sent, invoice.LocalStatus);
            Assert.Equal("Bob", invoice.Receiver.FirstName);
            Assert.Equal("NO", invoice.Receiver.Country);
            // The stored update time is no earlier than the one returned by the status change.
            Assert.True(invoice.UpdateTime >= time);
            // SeqId + 1 names no invoice, so both updates throw instead of silently doing nothing.
            Assert.Throws<NotFoundUpdatedDataException>(() => _dal.SetLocalStatus(saved.SeqId + 1, DHOrderLocalStatus.Sent));
            Assert.Throws<NotFoundUpdatedDataException>(() => _dal.SetInvoiceUpdateTime(saved.SeqId + 1));
        }

        [Fact]
        public void ShippingStatusTrackingAndDeliveryCountAreStoredInTheSalesDatabase()
        {
            DHInvoice saved = NewInvoice(11, 21);
            _dal.Insert(saved);
            DHPackage package = Assert.Single(Assert.Single(_dal.GetInvoices(null)).ContainPackages);

            // The status and message are written on each package product passed.
            _dal.UpdatePackageProductShipInfo(package.ContainProducts.ToArray(), DHShippingStatus.Failed, "refused");
            // The arguments are the invoice SeqId, the package id, then the package fields. The
            // read-back checks tracking number, shipping type, company, weight and return post
            // office.
            _dal.UpdatePackageBasicInfo(saved.SeqId, 21, "LX1", "EMS", "China Post", "note", 2.5, "local", "P1", "Post", "Addr", "Office");

            package = Assert.Single(Assert.Single(_dal.GetInvoices(null)).ContainPackages);
            DHPackageProduct shipped = Assert.Single(package.ContainProducts);
            Assert.Equal(DHShippingStatus.Failed, shipped.ShippingStatus);
            Assert.Equal("refused", shipped.Message);
            Assert.Equal(new object[] { "LX1", "EMS", "China Post", 2.5, "Office" },
                new object[] { package.TrackingNumber, package.ShippingType, package.LogisticsCompany, package.GrossWeight, package.ReturnPostOffice });
            // Returns true for the stored package 21 and false for 22, which does not exist.
            Assert.True(_dal.UpdatePackageDeliveryCount(21, 3, "timeout"));
            Assert.False(_dal.UpdatePackageDeliveryCount(22, 3, "timeout"));
            // An unknown invoice rolls the package write back.
            Assert.Throws<NotFoundUpdatedDataException>(() => _dal.UpdatePackageBasicInfo(saved.SeqId + 1, 21, "LX2", "EMS", "China Post", null, null, null, null, null, null, null));
            // The tracking number is still LX1 after the failed call.
            Assert.Equal("LX1", Assert.Single(Assert.Single(_dal.GetInvoices(null)).ContainPackages).TrackingNumber);
        }

        [Fact]
        public void SavePackagesReplacesTheInvoicePackages_UpdateOrderRewritesTheOrder()
        {
            DHInvoice saved = NewInvoice(11, 21);
            _dal.Insert(saved);
            DHInvoice invoice = Assert.Single(_dal.GetInvoices(null));
            DHOrder order = Assert.Single(invoice.ContainOrders);
            var added = new DHPackage(22, invoice) { TrackingNumber = "T22" };
            added.ContainProducts = new ReadOnlyCollection<DHPackageProduct>(new[] { new DHPackageProduct(added, order.ContainProducts[0]) { Quantity = 1 } });

            // The second argument holds the packages to save and the third the ones they replace,
            // so T21 gives way to T22.
            _dal.SavePackages(invoice.SeqId, new[] { added }, invoice.ContainPackages.ToArray());
            // A new DHOrder with the same id 11 rewrites the stored order's total while keeping
            // its items.
            _dal.UpdateOrder(invoice.SeqId, new DHOrder(11, "K11") { TotalPrice = 12, ContainProducts = order.ContainProducts });

            invoice = Assert.Single(_dal.GetInvoices(null));
            DHPackage package = Assert.Single(invoice.ContainPackages);
            Assert.Equal("T22", package.TrackingNumber);
            // The quantity 1 belongs to the new package, not the original 2.
            Assert.Equal(1, Assert.Single(package.ContainProducts).Quantity);
            order = Assert.Single(invoice.ContainOrders);
            Assert.Equal(12, order.TotalPrice);
            Assert.Equal("Cup", Assert.Single(order.ContainProducts).ProductName);
        }

        [Fact]
        public void UpdateOrderProductReplacesTheStoredItem()
        {
            DHInvoice saved = NewInvoice(11, 21);
            DHOrderProduct item = saved.ContainOrders[0].ContainProducts[0];
            // An id past the Int32 range.
            item.ProductId = 3000000001;
            _dal.Insert(saved);

            item.Quantity = 5;
            // Updates the item of order 11 and reports success.
            Assert.True(_dal.UpdateOrderProduct(item, 11));

            DHInvoice invoice = Assert.Single(_dal.GetInvoices(null));
            DHOrderProduct read = Assert.Single(Assert.Single(invoice.ContainOrders).ContainProducts);
            // The id past the Int32 range reads back unchanged, together with the new quantity.
            Assert.Equal(3000000001, read.ProductId);
            Assert.Equal(5, read.Quantity);
            // After the update, the package still points to the re-read item object.
            Assert.Same(read, Assert.Single(Assert.Single(invoice.ContainPackages).ContainProducts).OrderProduct);
        }

        [Fact]
        public void SaveInvoicesMergesOrdersIntoTheNewInvoice_AndRefusesMissingSides()
        {
            _dal.Insert(NewInvoice(11, 21));
            _dal.Insert(NewInvoice(12, 22));
            DHInvoice[] old = _dal.GetInvoices(null);
            // The merged invoice is new and has no SeqId yet; it holds every order of the two
            // stored invoices.
            var merged = new DHInvoice { ContainOrders = new ReadOnlyCollection<DHOrder>(old.SelectMany(i => i.ContainOrders).ToList()) };

            // Without new invoices, or without old ones, the call throws, and both stored invoices
            // remain untouched.
            Assert.Equal("没有可以合并的数据", Assert.Throws<Exception>(() => _dal.SaveInvoices(null, old)).Message);
            Assert.Equal("没有可以删除的数据", Assert.Throws<Exception>(() => _dal.SaveInvoices(new[] { merged }, null)).Message);
            Assert.Equal(2, _dal.GetInvoices(null).Length);

            // Replaces the two old invoices with the merged one.
            _dal.SaveInvoices(new[] { merged }, old);

            DHInvoice invoice = Assert.Single(_dal.GetInvoices(null));
            Assert.Equal(merged.SeqId, invoice.SeqId);
            Assert.Equal(new long[] { 11, 12 }, invoice.ContainOrders.Select(o => o.OrderId));
            Assert.All(invoice.ContainOrders, o => Assert.Single(o.ContainProducts));
            // Packages of the old invoices are not carried over, and SelectPackageCode no longer
            // finds package 21.
            Assert.Empty(invoice.ContainPackages);
            Assert.False(SelectParcelDAL.SelectPackageCode(21, _shop));
        }

        [Fact]
        public void SelectParcelDALFindsAndUpdatesPackages_DeleteRemovesThem()
        {
            DHInvoice saved = NewInvoice(11, 21);
            _dal.Insert(saved);

            // These lookups and updates by package id report whether package 21 or 22 exists.
            Assert.True(SelectParcelDAL.SelectPackageCode(21, _shop));
            Assert.False(SelectParcelDAL.SelectPackageCode(22, _shop));
            Assert.True(SelectParcelDAL.UpdateDHPackage(_shop, 21, "EMS", "LX1", "fragile", 0.5, "P1", "Post", "Addr", "Office"));
            Assert.False(SelectParcelDAL.UpdateDHPackage(_shop, 22, "EMS", "LX1", "fragile", 0.5, "P1", "Post", "Addr", "Office"));
            DHPackage package = SelectParcelDAL.SelectPackage(21, _shop);
            // The update's remark, weight, post account id and return post office are read back.
            Assert.Equal(new object[] { "fragile", 0.5, "P1", "Office" }, new object[] { package.ShippingRemark, package.GrossWeight, package.PostAccountId, package.ReturnPostOffice });

            // Deleting the invoice also removes its package, as the SelectPackageCode check after
            // it shows.
            _dal.Delete(saved);

            Assert.Empty(_dal.GetInvoices(null));
            Assert.False(SelectParcelDAL.SelectPackageCode(21, _shop));
        }
    }
}
