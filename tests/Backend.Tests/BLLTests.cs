using System.IO;
using JSON.GTA;
using JSON.GTA.BLL;
using JSON.GTA.Entity;
using Xunit;

namespace Backend.Tests
{
    public class BLLTests
    {
        [Fact]
        public void AddresserBLL_GivesTheShopsDefaultSender()
        {
            var shop = new OnlineShop { ShopId = 910001 };
            var other = new OnlineShop { ShopId = 910002 };
            string file = Path.Combine(AppUtility.SettingsPath, "Addresser910001.xml");
            try
            {
                Assert.Null(AddresserBLL.EnsureInstance().GetShopDefaultAddress(shop));
                AddresserBLL.EnsureInstance().SaveShopAddresses(shop, new[]
                {
                    new Addresser { Name = "Warehouse", City = "Yiwu" },
                    new Addresser { Name = "Office", City = "深圳", Street = "1 Road", IsDefault = true },
                });

                var sender = AddresserBLL.EnsureInstance().GetShopDefaultAddress(shop);
                Assert.Equal("Office", sender.Name);
                Assert.Equal("深圳", sender.City);
                Assert.Equal("1 Road", sender.Address);
                Assert.Null(AddresserBLL.EnsureInstance().GetShopDefaultAddress(other));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
