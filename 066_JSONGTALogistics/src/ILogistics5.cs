using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 支持下载PDF标签的物流插件
    /// </summary>
    public interface ILogistics5
    {
        /// <summary>
        /// 获取包裹的PDF标签
        /// </summary>
        byte[] GetPdfLabel(LogisticsPacket package, ShopType type);
    }
}
