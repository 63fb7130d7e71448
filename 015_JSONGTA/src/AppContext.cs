/*
 * Holds the process-wide session state as static members: the logged-in server and local accounts,
 * the distributor token, the authorized shops and the shop being worked on. SetAccount fills the
 * account and shop list after login, and most account getters then read through OnlineAccount,
 * falling back to empty strings, zero or defaults when no one is logged in. Setting CurrentShop
 * raises CurrentShopChanged when the shop id differs, and OnShopAuthorized raises ShopAuthorized.
 * The static constructor captures a synchronization context for cross-thread posting and reads the
 * build number from a Version.txt file beside the executable.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Web;

using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA
{
    /// <summary>
    /// 软件运行上下文
    /// </summary>
    [Serializable]
    public class AppContext : ILogicalThreadAffinative
    {
        /// <summary>
        /// 多线程中的同步上下文
        /// </summary>
        public static AsyncOperation asyncOperation;

        /// <summary>
        /// 订购的授权店铺
        /// </summary>
        private static readonly ObservableCollection<OnlineShop> _associatedShops = new ObservableCollection<OnlineShop>();

        /// <summary>
        /// 当前正在操作的店铺
        /// </summary>
        private static OnlineShop currentShop = null;

        /// <summary>
        /// Runs once, on first access to any AppContext member; touching AppUtility.ExecPath here
        /// also runs AppUtility's constructor and creates its folders.
        /// </summary>
        static AppContext()
        {
            if (asyncOperation == null)
            {
                // AsyncOperationManager.CreateOperation captures the SynchronizationContext
                // current on the calling thread, so the thread that first touches AppContext
                // decides where posted work runs.
                asyncOperation = AsyncOperationManager.CreateOperation("MainThread");
            }
            int ver;
            // The file must hold only an integer, with surrounding whitespace allowed by Trim; for
            // example " 57\r\n" gives 57.
            if (System.IO.File.Exists(System.IO.Path.Combine(AppUtility.ExecPath, "Version.txt")) && int.TryParse(System.IO.File.ReadAllText(System.IO.Path.Combine(AppUtility.ExecPath, "Version.txt")).Trim(), out ver))
            {
                Version = ver;
            }
            else
            {
                // A missing file and unparsable text both land here, so -1 means the version is
                // unknown.
                Version = -1;
            }
        }

        /// <summary>
        /// 订购商城授权的店铺
        /// </summary>
        public static ObservableCollection<OnlineShop> AssociatedShops
        {
            get
            {
                return _associatedShops;
            }
        }

        /// <summary>
        /// 当前正在操作的店铺
        /// </summary>
        public static OnlineShop CurrentShop
        {
            get
            {
                return currentShop;
            }
            set
            {
                // The event fires only on a real change: the first assignment, or a different
                // ShopId; re-assigning the same shop id just replaces the stored object silently.
                if (currentShop == null || (currentShop.ShopId != value.ShopId))
                {
                    if (CurrentShopChanged != null)
                    {
                        // The sender is the AssociatedShops collection. On the first assignment
                        // there is no old shop, so the new shop is passed as both old and new.
                        CurrentShopChanged.Invoke(AssociatedShops, new CurrentShopChangedEventArgs(currentShop == null ? value : currentShop, value));
                    }
                }
                // Assigned after the event, so handlers still see the previous shop through
                // CurrentShop.
                currentShop = value;
            }
        }

        public static string ServiceMarketBuyUrl
        {
            get
            {
                // Builds the service detail page address with its service code as a query
                // parameter.
                string tempUrl = "https://marketplace.seller.aliexpress.com/detail.html";
                tempUrl += "?code=FW_GOODS-1000527472";

                // The detail address goes into goto, which sits inside the already-encoded
                // return_url value, so it is encoded twice to survive both levels of decoding.
                tempUrl = "https://login.aliexpress.com/seller.htm?return_url=http%3A%2F%2Flogin.aliexpress.com%2FopenLogin.htm%3Fgoto%3D" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(tempUrl));
                return tempUrl;
            }
        }

        /// <summary>
        /// 当前店铺发生了变化
        /// </summary>
        public static event EventHandler<CurrentShopChangedEventArgs> CurrentShopChanged;

        /// <summary>
        /// 当有商城授权数据更新时触发
        /// </summary>
        public static event EventHandler<ShopAuthorizeEventArgs> ShopAuthorized;

        /// <summary>
        /// 触发商城数据更新的事件
        /// </summary>
        /// <param name="shop">授权的商城对象</param>
        internal static void OnShopAuthorized(OnlineShop shop)
        {
            // The sender is the authorized shop itself, also carried in the event args.
            if (ShopAuthorized != null)
                ShopAuthorized.Invoke(shop, new ShopAuthorizeEventArgs(shop));
        }

        /// <summary>
        /// （文件保存）分销商账户
        /// </summary>
        public static Entity.Distributor ProductToken { get; private set; }

        /// <summary>
        /// Merges into a single long-lived Distributor instead of replacing it, so existing
        /// references see the new tokens.
        /// </summary>
        public static void SetProductToken(Entity.Distributor entity)
        {
            if (ProductToken == null)
            {
                ProductToken = new Entity.Distributor();
            }
            // DRPUserName is copied only when the refresh token changes; for example, a call with
            // a new access token but the same refresh token keeps the stored user name.
            if (ProductToken.Refresh_token != entity.Refresh_token)
            {
                ProductToken.DRPUserName = entity.DRPUserName;
            }
            ProductToken.Access_token = entity.Access_token;
            ProductToken.LocalId = entity.LocalId;
            ProductToken.Refresh_token = entity.Refresh_token;
        }

        /// <summary>
        /// After this, ProductToken is null until the next SetProductToken call creates a fresh
        /// instance.
        /// </summary>
        public static void ClerProductToken()
        {
            ProductToken = null;
        }
        /// <summary>
        /// （本地）登录的账户详细,未登录时直接返回NULL
        /// </summary>
        public static LocalAccount LocalAccount { get; private set; }

        /// <summary>
        /// （服务器）登录的账户详细，未登录时直接返回NULL
        /// </summary>
        public static MemberInfo OnlineAccount { get; private set; }
        /// <summary>
        /// 设置账户信息
        /// </summary>
        /// <param name="onlineAccount"></param>
        /// <param name="localAccount"></param>
        /// <param name="shops"></param>
        public static void SetAccount(MemberInfo onlineAccount, LocalAccount localAccount, OnlineShop[] shops)
        {
            // Both accounts are replaced as a pair; passing null logs that side out for every
            // getter below.
            OnlineAccount = onlineAccount;
            LocalAccount = localAccount;
            if (shops != null)
                foreach (var item in shops)
                {
                    // Each shop in the array must have a matching Id in OnlineAccount.Shops, since
                    // First throws InvalidOperationException when none matches; the expiration
                    // date comes from the server record.
                    item.ExpirationDate = (OnlineAccount.Shops.First( s => s.Id == item.ShopId ).ExpirationDate);
                    // Appends to the shared collection without clearing it, so entries already
                    // present are kept.
                    AssociatedShops.Add(item);

                }
        }

        /// <summary>
        /// 检查店铺是否已经购买
        /// </summary>
        /// <param name="shopIdentity"></param>
        /// <returns></returns>
        public static bool CheckUpShopIsPurchase(string shopIdentity)
        {
            // Returns false when not logged in or the account has no shop list.
            if (OnlineAccount?.Shops != null)
            {
                foreach (var shop in OnlineAccount.Shops)
                {
                    if (shop.Identity == shopIdentity)
                    {
                        // The first shop whose Identity matches decides the answer; later
                        // duplicates are ignored.
                        return shop.IsPurchase;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 更改账户的登录密码
        /// </summary>
        /// <param name="newPassword"></param>
        public static void SetAccountPassword(string newPassword)
        {
            if (LocalAccount != null)
            {
                // The local and server copies are updated independently, each only if that account
                // is loaded.
                LocalAccount.AccountPassword = newPassword;
            }
            if (OnlineAccount != null)
            {
                OnlineAccount.Password = newPassword;
            }
        }
        /// <summary>
        /// 更改账户的二级密码
        /// </summary>
        /// <param name="newPassword"></param>
        public static void SetAccountSecondaryPassword(string newPassword)
        {
            if (OnlineAccount != null)
            {
                OnlineAccount.SecondaryPassword = newPassword;
            }
        }
        /// <summary>
        /// 更新电话账户
        /// </summary>
        /// <param name="Phone"></param>
        public static void SetAccountPhone(string Phone)
        {
            if (OnlineAccount != null)
            {
                OnlineAccount.Phone = Phone;
                // Setting a phone through this method marks it verified at the same time.
                OnlineAccount.IsVerifyPhone = true;
            }
        }
        /// <summary>
        /// 当前账户的本地ID
        /// </summary>
        public static int AccountLocalId
        {
            get
            {
                if (LocalAccount != null)
                {
                    // Returns 0 when no local account is loaded, so 0 stands for "no account".
                    return LocalAccount.LocalId;
                }
                else return 0;
            }
        }

        /// <summary>
        /// 账户的远程ID
        /// </summary>
        public static int AccountId
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Id;
                }
                else return 0;
            }
        }
        /// <summary>
        /// 是否为主账户
        /// </summary>
        public static bool IsMainAccount
        {
            get
            {
                // With no server account the user counts as main; otherwise only a ParentId of 0
                // makes a main account.
                if (OnlineAccount == null)
                    return true;
                else return OnlineAccount.ParentId == 0;
            }
        }
        /// <summary>
        /// 可用淘宝店铺
        /// </summary>
        public static ReadOnlyCollection<ShopInfo> ShopInfos
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Shops;
                }
                else return null;
            }
        }

        /// <summary>
        /// 可用功能列表
        /// </summary>
        public static NavigationMenus NavigationMenus
        {
            get
            {
                // Main accounts, including the logged-out case, get every feature; a sub-account
                // gets its own menu setting from OnlineAccount.
                if (IsMainAccount)
                {
                    return NavigationMenus.开放所有功能;
                }
                else return OnlineAccount.NavigationMenu;
            }
        }

        /// <summary>
        /// 当前账户的用户名
        /// </summary>
        public static string AccountName
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Account;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// 当前账户的登录密码
        /// </summary>
        public static string AccountPassword
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Password;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// 当前账户的二级登录密码
        /// </summary>
        public static string AccountSecondaryPassword
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.SecondaryPassword;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// 当前账户的登录电话
        /// </summary>
        public static string AccountPhone
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Phone;
                }
                else return string.Empty;
            }
        }
        /// <summary>
        /// 是否已经认证
        /// </summary>
        public static bool AccountIsVerifyPhone
        {
            get
            {
                if (OnlineAccount != null)
                {
                    // Reports true when no account is loaded, so an absent account is treated as
                    // verified.
                    return OnlineAccount.IsVerifyPhone;
                }
                else return true;
            }
        }
        /// <summary>
        /// 当前账户的QQ
        /// </summary>
        public static string AccountQQ
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.QQ;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// 当前账户的地址
        /// </summary>
        public static string AccountAddress
        {
            get
            {
                if (OnlineAccount != null)
                {
                    return OnlineAccount.Address;
                }
                else return string.Empty;
            }
        }

        /// <summary>
        /// 获取用户数据库字符串
        /// </summary>
        public static string UserDBConnectionString
        {
            get
            {
                return DatabaseInfo.UserDB.ConnectionString;
            }
        }

        /// <summary>
        /// 获取指定店铺的SQLite数据库文件的绝对路径
        /// </summary>
        /// <param name="shop">店铺对象</param>
        /// <param name="absolute">是否绝对路径</param>
        /// <returns></returns>
        public static string GetShopDBPath(OnlineShop shop, bool absolute = false)
        {
            // Only forwards to the shop's own path logic; shop must not be null.
            return shop.GetShopDBPath(absolute);
        }

        /// <summary>
        /// 当前软件实际版本号
        /// </summary>
        public static int Version { get; private set; }

        /// <summary>
        /// 发现指定的店铺名
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static OnlineShop FindShop(long shopId)
        {
            // Matches by ShopId among the shops added by SetAccount.
            return AssociatedShops.FirstOrDefaultForThread(s => s.ShopId == shopId);
        }

        /// <summary>
        /// 商城网站设置参数
        /// </summary>
        public static WebSeeting WebSetting { get; set; }

        /// <summary>
        /// Reads the API version from the server account, so OnlineAccount must be set before this
        /// is used.
        /// </summary>
        public static ApiVersion ApiVersion => OnlineAccount.ApiVersion2;
    }
}
