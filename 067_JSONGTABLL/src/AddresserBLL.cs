/*
 * Keeps each shop's sender addresses in its own XML file, named by ShopId, under the settings
 * folder. The class is reached through one shared instance. Reads deserialize the whole array.
 * Saves overwrite the whole file. The default address is the first one flagged IsDefault.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using JSON.GTA.Entity;

namespace JSON.GTA.BLL
{
    /// <summary>
    /// 店铺的发件人地址，每个店铺一个文件保存在程序设置目录。
    /// </summary>
    public class AddresserBLL
    {
        private static readonly AddresserBLL _instance = new AddresserBLL();

        private AddresserBLL()
        {
        }

        public static AddresserBLL EnsureInstance()
        {
            return _instance;
        }

        private static string GetFileName(OnlineShop shop)
        {
            // Example: ShopId 12 uses Addresser12.xml.
            return Path.Combine(AppUtility.SettingsPath, string.Format("Addresser{0}.xml", shop.ShopId));
        }

        /// <summary>
        /// 店铺的全部发件人地址，未保存时为空
        /// </summary>
        public Addresser[] GetShopAddresses(OnlineShop shop)
        {
            string fileName = GetFileName(shop);
            // A shop with no file gets an empty array rather than null.
            if (!File.Exists(fileName))
                return new Addresser[0];
            using (var stream = File.OpenRead(fileName))
            {
                return (Addresser[])new XmlSerializer(typeof(Addresser[])).Deserialize(stream);
            }
        }

        /// <summary>
        /// 保存店铺的发件人地址
        /// </summary>
        public void SaveShopAddresses(OnlineShop shop, IEnumerable<Addresser> addressers)
        {
            // File.Create truncates the file, so the given addresses fully replace what was saved.
            using (var stream = File.Create(GetFileName(shop)))
            {
                new XmlSerializer(typeof(Addresser[])).Serialize(stream, addressers.ToArray());
            }
        }

        /// <summary>
        /// 店铺的默认发件人地址，没有时返回 null
        /// </summary>
        public Addresser GetShopDefaultAddress(OnlineShop shop)
        {
            // With several addresses flagged, the first one in file order wins.
            return GetShopAddresses(shop).FirstOrDefault(a => a.IsDefault);
        }
    }
}
