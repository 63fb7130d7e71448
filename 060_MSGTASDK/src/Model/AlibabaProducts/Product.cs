using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MS.GTA.SDK.Model.AlibabaProducts
{
    /// <summary>
    /// ProductType and Status have 0 values Wholesale and Published, so a new instance starts with
    /// both of those.
    /// </summary>
    public class AlibabaProductDto : ProductIdDto
    {
        public AlibabaProductDto()
        {
            // The chained assignment gives all three times the same local instant, so a new
            // instance never holds DateTime.MinValue. A deserializer overwrites them when the
            // fields are present.
            ExpireTime = LastUpdateTime = CreateTime = DateTime.Now;
        }

        /// <summary>
        /// 产品类型
        /// </summary>
        public AlibabaProductType ProductType { get; set; }

        /// <summary>
        /// 产品状态
        /// </summary>
        public AlibabaProductStatus Status { get; set; }

        /// <summary>
        /// 产品类目id
        /// </summary>
        public long CategoryId { get; set; }

        /// <summary>
        /// 产品标题
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 产品详情
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 现货供应量
        /// </summary>
        public double? AmountOnSale { get; set; }

        /// <summary>
        /// 最小起订量对应的价格
        /// </summary>
        public double? RetailPrice { get; set; }

        /// <summary>
        /// 产品单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 单位重量
        /// </summary>
        public double? UnitWeight { get; set; }

        /// <summary>
        /// 包装大小
        /// </summary>
        public string PackageSize { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// 主视频网址
        /// </summary>
        public string MainVedio { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string ProductCargoNumber { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public DateTime LastUpdateTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpireTime { get; set; }

        /// <summary>
        /// 阿里登录名
        /// </summary>
        public string MemberId { get; set; }
    }

    /// <summary>
    /// Id identifies the image itself. The inherited ProductId links it to its product.
    /// </summary>
    public class AlibabaProductImageDto : ProductIdDto
    {
        /// <summary>
        /// 产品图片Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 图片url
        /// </summary>
        public string ImageUrl { get; set; }
    }
    /// <summary>
    /// A list row combining a product with its category and a single image.
    /// </summary>
    public class AlibabaProductListDto : AlibabaProductDto
    {
        public CategoriesDto CateModel { get; set; }
        public AlibabaProductImageDto ImageModel { get; set; }
    }
    /// <summary>
    /// Sent by GetAlibabaProductPageList, which requires ErpUserId. Paging starts at page 1 with
    /// 200 rows. Both paging fields are read with .Value, so setting either to null makes the call
    /// throw. AliId is sent as it stands, including null.
    /// </summary>
    public class AlibabaProductSearchModel
    {
        /// <summary>
        /// erp用户id （ErpUserId，GTA渠道授权查询的时候传，alibaba拉取数据的时候不传）
        /// </summary>
        public int? ErpUserId { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int? PageIndex { get; set; } = 1;

        /// <summary>
        /// 页尺寸
        /// </summary>
        public int? PageSize { get; set; } = 200;

        /// <summary>
        /// lasetUpdataTime of products
        /// </summary>
        public DateTime? GreaterLastUpdateTime { get; set; }
        /// <summary>
        /// 阿里登录名
        /// </summary>
        public List<string> AliId { get; set; }
    }
    /// <summary>
    /// 类目Dto
    /// </summary>
    public class CategoriesDto
    {
        /// <summary>
        /// 类目id
        /// </summary>
        public long CateId { get; set; }
        /// <summary>
        /// 类目名称
        /// </summary>
        public string CateNameCn { get; set; }
        /// <summary>
        /// 类目名称
        /// </summary>
        public string CateNameEn { get; set; }
        /// <summary>
        /// 上一层Id
        /// </summary>
        public long ParentId { get; set; }
        /// <summary>
        /// 是否为子节点
        /// </summary>
        public bool IsLeaf { get; set; }
    }

    /// <summary>
    /// Shared base that gives each product-related dto its long ProductId.
    /// </summary>
    public class ProductIdDto : IProductIdDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }
    }

    /// <summary>
    /// 产品Id接口
    /// </summary>
    public interface IProductIdDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        long ProductId { get; set; }
    }

    /// <summary>
    /// 产品类型
    /// </summary>
    public enum AlibabaProductType
    {
        /// <summary>
        /// 在线批发商品
        /// </summary>
        [Description("在线批发商品")]
        Wholesale = 0,

        /// <summary>
        /// 询盘商品
        /// </summary>
        [Description("询盘商品")]
        Sourcing = 1
    }

    /// <summary>
    /// 产品状态
    /// </summary>
    public enum AlibabaProductStatus
    {
        /// <summary>
        /// 上网状态
        /// </summary>
        [Description("上网状态")]
        Published = 0,

        /// <summary>
        /// 会员撤销
        /// </summary>
        [Description("会员撤销")]
        MemberExpired = 1,

        /// <summary>
        /// 自然过期
        /// </summary>
        [Description("自然过期")]
        AutoExpired = 1,

        /// <summary>
        /// 过期(包含手动过期与自动过期)
        /// </summary>
        [Description("过期(包含手动过期与自动过期)")]
        Expired = 2,

        /// <summary>
        /// 会员删除
        /// </summary>
        [Description("会员删除")]
        MemberDeleted = 3,

        /// <summary>
        /// 修改
        /// </summary>
        [Description("修改")]
        Modified = 4,

        /// <summary>
        /// 新发
        /// </summary>
        [Description("新发")]
        New = 5,

        /// <summary>
        /// 删除
        /// </summary>
        [Description("删除")]
        Deleted = 6,

        /// <summary>
        /// 审批通过
        /// </summary>
        [Description("审批通过")]
        Approved = 7,

        /// <summary>
        /// 审核中
        /// </summary>
        [Description("审核中")]
        Auditing = 8,

        /// <summary>
        /// 审核不通过
        /// </summary>
        [Description("审核不通过")]
        Untread = 9
    }
}
