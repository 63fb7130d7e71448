/*
 * Single entry point that hands out this library's DAL implementations. Most methods build a new
 * object on each call, bound to the given shop or connection string. The order DAL and the buyer
 * group DAL instead return shared instances. The static constructor registers the Ali database
 * before any of them is used.
 */
using JSON.GTA.Entity;
using JSON.GTA.API.Contract.DAL;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// JSONGTA平台的API平台工厂类,使用单例模式,任何地方使用方式 DALFactory.EnsureInstance.Xxxxxx
    /// </summary>
    public class DALFactory
    {
        /// <summary>
        /// Created lazily by EnsureInstance and reused by every later access.
        /// </summary>
        static DALFactory instance;

        /// <summary>
        /// 打开还不存在的数据库文件时建立它的表
        /// </summary>
        static DALFactory()
        {
            // A static constructor runs once, before the first access to any static member, so
            // EnsureInstance cannot return a factory before Register has run.
            AliDatabase.Register();
        }

        /// <summary>
        /// 工厂类必须为单例模式
        /// </summary>
        public static DALFactory EnsureInstance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DALFactory();
                }
                return instance;
            }
        }

        /// <summary>
        /// 获取产品分组接口实现
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public IProductGroupDAL CreateProductGroupDAL(OnlineShop shop)
        {
            return new AliProductGroupDAL { CurrentShop = shop };
        }

        /// <summary>
        /// 获取产品类目接口实现
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public IProductCategoryDAL CreateProductCategoryDAL(OnlineShop shop)
        {
            // ProductCategoryDAL receives the shop through its constructor, unlike the other
            // shop-bound DALs here, which take it through a CurrentShop property.
            return new ProductCategoryDAL(shop);
        }

        /// <summary>
        /// 获取图片中心接口实现
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public IImageDAL CreateImageDAL(OnlineShop shop)
        {
            // For ImageDAL, setting CurrentShop also picks the shop's shared lock by nickname. The
            // shop must therefore be non-null before the returned object's write methods are used.
            return new ImageDAL { CurrentShop = shop };
        }


        /// <summary>
        /// 获取运费模板接口实现
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public IFreightTemplateDAL CreateFreightTemplateDAL(OnlineShop shop)
        {
            return new DALFreightTemplate { CurrentShop = shop };
        }

        /// <summary>
        /// 获取产品接口实现
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public IProductDAL CreateProductDAL(OnlineShop shop)
        {
            return new ProductDAL { CurrentShop = shop };
        }

        /// <summary>
        /// 获取管理系统订单数据库操作接口实现
        /// </summary>
        /// <returns></returns>
        public IMSOrderDAL CreateMSOrderDAL()
        {
            // Returns the shared MSOrderDAL.Current rather than a new object, so every caller
            // works on the same instance.
            return MSOrderDAL.Current;
        }

        public ILogisticsDAL CreateLogisticsDAL(string commonConnectionString)
        {
            // Logistics data is addressed by a connection string passed in by the caller, not by a
            // shop.
            return new DALLogistics { ConnectionString = commonConnectionString };
        }

        /// <summary>
        /// 获取产品详细模块设置接口实现
        /// </summary>
        /// <param name="CurrentShop"></param>
        /// <returns></returns>
        public IProductDetailModuleDAL CreateProductDetailModuleDAL(OnlineShop CurrentShop)
        {
            return new DALProductDetailModule { CurrentShop = CurrentShop };
        }

        /// <summary>
        /// 获取承诺模板接口实现
        /// </summary>
        /// <param name="CurrentShop"></param>
        /// <returns></returns>
        public IPromiseTemplateDAL CreatePromiseTemplateDAL(OnlineShop CurrentShop)
        {
            return new DALPromiseTemplate { CurrentShop = CurrentShop };
        }

        /// <summary>
        /// 获取阿里买家分组信息接口实现
        /// </summary>
        public IBuyerGroupDAL CreateBuyerGroupDAL
        {
            // This is a property, not a method. Each read uses AppContext.CurrentShop at that
            // moment and returns BuyerGroupDAL's cached instance for that shop, so changing the
            // current shop changes the returned object.
            get { return BuyerGroupDAL.CreateInstance(AppContext.CurrentShop); }
        }

        /// <summary>
        /// 获取阿里平台无线端映射关系接口实现
        /// </summary>
        /// <returns></returns>
        public IMappingDAL CreateMappingDAL()
        {
            return new MappingDAL();
        }

        /// <summary>
        /// 获取阿里淘宝本地配送接口实现
        /// </summary>
        /// <returns></returns>
        public IOnlineDeliveryDAL CreateOnlineDeliveryDAL()
        {
            return new OnlineDeliveryDAL();
        }

        /// <summary>
        /// 获取维权接口实现
        /// </summary>
        /// <returns></returns>
        public IIssueDAL CreateIssueDAL()
        {
            return new IssueDAL();
        }

        /// <summary>
        /// 获取消息接口实现
        /// </summary>
        /// <returns></returns>
        public IMessageDAL CreateMessageDAL()
        {
            return new MessageDAL();
        }

        /// <summary>
        /// 获取买家信誉等级接口实现
        /// </summary>
        /// <returns></returns>
        public IAliBuyerLevelDAL CreateBuyerLevelDAL()
        {
            // AliBuyerLevelDAL has no instance fields, and its lock is static, so a new object per
            // call still shares one lock with every other instance.
            return new AliBuyerLevelDAL();
        }
    }
}
