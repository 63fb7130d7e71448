using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 按店铺访问数据的DAL
    /// </summary>
    public interface IBaseDAL
    {
        /// <summary>
        /// 当前店铺
        /// </summary>
        OnlineShop CurrentShop { get; set; }
    }
}
