/*
 * Keeps one authorized shop's identity, platform, tokens and expiry, plus a platform controller
 * and settings object that are not serialized. Database locations come from
 * DatabaseInfoCollection, which builds default entries on demand under the shop's data folder
 * (Shops\ShopId) and caches them per database type. The connection string properties read through
 * that collection, except CommonDBConnStr, which points at a per-platform Common.db. After
 * deserialization the controller, the settings and the cached database entries are empty: the
 * entries are rebuilt on the next lookup, so any entries assigned earlier through the indexer are
 * lost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 授权的店铺：平台、令牌、到期时间和店铺的本地数据库。
    /// </summary>
    [Serializable]
    public class OnlineShop
    {
        /// <summary>
        /// Not serialized, so it is null after the shop is loaded from a serialized form until it
        /// is assigned again.
        /// </summary>
        [NonSerialized]
        private IShopContrller _contrller;

        private readonly DatabaseInfoCollection _databases;

        public OnlineShop()
        {
            // The collection keeps a reference back to this shop and reads ShopId when it first
            // builds a default entry. Entries already cached keep their old path if ShopId changes
            // later.
            _databases = new DatabaseInfoCollection(this);
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }

        /// <summary>
        /// 店铺标识（平台登录名）
        /// </summary>
        public string ShopIdentity { get; set; }

        /// <summary>
        /// 店铺昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 店铺所在平台
        /// </summary>
        public ShopType ShopType { get; set; }

        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        /// <summary>
        /// 是否已授权（登录）
        /// </summary>
        public bool Authrized { get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// 是否在界面中显示
        /// </summary>
        public bool IsDisplay { get; set; }

        /// <summary>
        /// 店铺所在平台的控制器（登录、页面）
        /// </summary>
        public IShopContrller Contrller
        {
            get { return _contrller; }
            set { _contrller = value; }
        }

        /// <summary>
        /// 店铺的设置（平台的 IShopSetting，成员因平台而异）
        /// </summary>
        [NonSerialized]
        private dynamic _setting;

        public dynamic Setting
        {
            get { return _setting; }
            set { _setting = value; }
        }

        /// <summary>
        /// 店铺的数据库，按数据库类型取
        /// </summary>
        public DatabaseInfoCollection Databases
        {
            get { return _databases; }
        }

        public string OrderConnectionString
        {
            // With no entry assigned and ShopId 12, this resolves to the relative file
            // Shops\12\Order.db.
            get { return Databases[DatabaseType.Order].ConnectionString; }
        }

        public string ProductConnectionString
        {
            get { return Databases[DatabaseType.Product].ConnectionString; }
        }

        /// <summary>
        /// 同一平台的店铺共用的数据库（物流方式、类目）
        /// </summary>
        public string CommonDBConnStr
        {
            // A new DatabaseInfo is built on every read and never cached, so shops with the same
            // ShopType share Platforms\ShopType\Data\Common.db.
            get { return new DatabaseInfo(Path.Combine("Platforms", ShopType.ToString(), "Data", "Common.db"), string.Empty).ConnectionString; }
        }

        /// <summary>
        /// 店铺图片文件夹（绝对路径）：店铺数据文件夹下的 Images
        /// </summary>
        public string GetPlatformImagePath()
        {
            return Path.Combine(GetShopDBPath(true), "Images");
        }

        /// <summary>
        /// 店铺数据文件夹：相对软件目录的 Shops\店铺ID，absolute 为 true 时给出绝对路径
        /// </summary>
        public string GetShopDBPath(bool absolute = false)
        {
            // For example, ShopId 12 gives "Shops\12", or that path joined under
            // AppUtility.ExecPath when absolute is true.
            string path = Path.Combine("Shops", ShopId.ToString());
            return absolute ? Path.Combine(AppUtility.ExecPath, path) : path;
        }
    }

    /// <summary>
    /// 店铺的数据库。未指定的类型默认为店铺数据文件夹下的“类型名.db”，未指定的 AliProduct 与 Product 相同。
    /// </summary>
    [Serializable]
    public class DatabaseInfoCollection
    {
        private readonly OnlineShop _shop;

        [NonSerialized]
        private Dictionary<DatabaseType, DatabaseInfo> _items;

        public DatabaseInfoCollection(OnlineShop shop)
        {
            _shop = shop;
        }

        public DatabaseInfo this[DatabaseType type]
        {
            get
            {
                // The dictionary is not serialized, so it is null after loading and is recreated
                // here on first use.
                if (_items == null)
                    _items = new Dictionary<DatabaseType, DatabaseInfo>();
                DatabaseInfo info;
                // 速卖通产品与产品是同一个数据库
                if (!_items.TryGetValue(type, out info) && type == DatabaseType.AliProduct)
                    return this[DatabaseType.Product];
                // The default file is named after the enum value, such as Shops\12\Product.db. It
                // is cached so later lookups return the same instance.
                if (info == null)
                {
                    info = new DatabaseInfo(Path.Combine(_shop.GetShopDBPath(), type.ToString() + ".db"), string.Empty);
                    _items[type] = info;
                }
                return info;
            }
            set
            {
                if (_items == null)
                    _items = new Dictionary<DatabaseType, DatabaseInfo>();
                _items[type] = value;
            }
        }

        /// <summary>
        /// The number is cast without a range check. An undefined value such as 7 still gets a
        /// default file named "7.db", because the enum's ToString yields the number.
        /// </summary>
        public DatabaseInfo this[int type]
        {
            get { return this[(DatabaseType)type]; }
            set { this[(DatabaseType)type] = value; }
        }
    }

    /// <summary>
    /// 当前店铺发生变化的事件参数
    /// </summary>
    public class CurrentShopChangedEventArgs : EventArgs
    {
        public CurrentShopChangedEventArgs(OnlineShop oldShop, OnlineShop newShop)
        {
            this.OldShop = oldShop;
            this.NewShop = newShop;
        }

        public OnlineShop OldShop { get; private set; }

        public OnlineShop NewShop { get; private set; }
    }

    /// <summary>
    /// 店铺授权数据更新的事件参数
    /// </summary>
    public class ShopAuthorizeEventArgs : EventArgs
    {
        public ShopAuthorizeEventArgs(OnlineShop shop)
        {
            this.Shop = shop;
        }

        public OnlineShop Shop { get; private set; }
    }
}
