/*
 * Exception for a shop that is not logged in. It carries the shop and builds its message from the
 * shop's Nickname. It also overrides the base flags ShouldRecord and ShowErrorWindow so that both
 * return false.
 */
namespace JSON.GTA.Security
{
    /// <summary>
    /// 店铺未登录异常
    /// </summary>
    public class ShopNoLoginException : Exceptions.NORSALIOException
    {
        private Entity.OnlineShop nologinShop;

        //构造函数
        public ShopNoLoginException(Entity.OnlineShop shop)
        {
            NoLoginShop = shop;
        }

        /// <summary>
        /// 未登录的店铺
        /// </summary>
        public Entity.OnlineShop NoLoginShop
        {
            get { return nologinShop; }
            set { nologinShop = value; }
        }

        public override string Message
        {
            // A null shop gives an empty name in the message rather than a NullReferenceException.
            get { return string.Format("用户{0}未登录", NoLoginShop == null ? "" : NoLoginShop.Nickname); }
        }

        public override bool ShouldRecord
        {
            get
            {
                return false;
            }
        }

        public override bool ShowErrorWindow
        {
            get
            {
                return false;
            }
        }
    }
}
