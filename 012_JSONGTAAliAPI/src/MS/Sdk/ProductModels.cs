/*
 * Product data shapes: query criteria, the product record with its SKUs, attributes and
 * per-country quotes, edit requests, category and attribute trees, prohibited-word checks, groups,
 * size charts, detail modules, templates and status enums. Two types carry logic:
 * ProhibitedWord.Convert turns a found word into a ProhibitedInfo, and CategoryInfo.ToJsonString
 * serializes a category with Newtonsoft.Json. ProductSkus is shared by the product record and two
 * edit requests, ProductAttributeInfo is also used by OrderDetailInfo, and ReleaseProductResult
 * adds ProductId to ResultModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA;
using JSON.GTA.Ali.Entity;
using Newtonsoft.Json;

namespace MS.Sdk
{
    /// <summary>
    /// 商品查询条件
    /// </summary>
    public class SimpleProductQuery
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public string[] ProductIds { get; set; }

        /// <summary>
        /// Non-nullable, so an unset query carries Unknow, the zero member.
        /// </summary>
        public ProductStatusEnum ProductStatus { get; set; }

        public string GroupId { get; set; }
    }

    /// <summary>
    /// 商品（查询结果，也用于发布与编辑）
    /// </summary>
    public class ProductInfo
    {
        public string ProductId { get; set; }

        public string Subject { get; set; }

        public string CategoryId { get; set; }

        public string Detail { get; set; }

        public string MobileDetail { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// ProductPrice is a decimal while ProductSkus.SkuPrice is a string, so moving a price
        /// between them needs parsing or formatting.
        /// </summary>
        public decimal ProductPrice { get; set; }

        public string ProductUnit { get; set; }

        public int LotNum { get; set; }

        public bool PackageType { get; set; }

        public bool IsPackSell { get; set; }

        public int BaseUnit { get; set; }

        public int AddUnit { get; set; }

        public decimal AddWeight { get; set; }

        public decimal GrossWeight { get; set; }

        /// <summary>
        /// Whole-number dimensions, while ProductSimpleInfo keeps the same three as decimals;
        /// GrossWeight is a decimal in both.
        /// </summary>
        public int Length { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool IsBulk { get; set; }

        public int BulkOrder { get; set; }

        public int BulkDiscount { get; set; }

        public int DeliveryTime { get; set; }

        public string FreightTemplateId { get; set; }

        public string PromiseTemplateId { get; set; }

        public long SizeChartId { get; set; }

        public int ValidNum { get; set; }

        /// <summary>
        /// Left unset it is ORDER_CLOSE_INVENTORY, the first member.
        /// </summary>
        public ReduceStrategyEnum ReduceStrategy { get; set; }

        public ProductStatusEnum ProductStatusType { get; set; }

        /// <summary>
        /// 下架原因
        /// </summary>
        public OffShelfReasonEnum WsDisplay { get; set; }

        /// <summary>
        /// Kept as a string, not a DateTime like GmtCreate, so any date arithmetic has to parse it
        /// first.
        /// </summary>
        public string WsOfflineDate { get; set; }

        public DateTime? GmtCreate { get; set; }

        public DateTime? GmtModified { get; set; }

        public string Source { get; set; }

        /// <summary>
        /// GroupIDs, ProductSkus, ProductAttributes and NationalQuote are IEnumerable, so a
        /// deferred LINQ query assigned to one of them runs again on each enumeration; ImageUrls
        /// and Videos are Lists.
        /// </summary>
        public IEnumerable<string> GroupIDs { get; set; }

        public List<string> ImageUrls { get; set; }

        public List<VideoInfo> Videos { get; set; }

        public IEnumerable<ProductSkus> ProductSkus { get; set; }

        public IEnumerable<ProductAttributeInfo> ProductAttributes { get; set; }

        public IEnumerable<AeopNationalQuote> NationalQuote { get; set; }
    }

    public class ProductSkus
    {
        public string SkuCode { get; set; }

        public string SkuPrice { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// Stock count for each SKU; EditProdcutSkuStocks carries a list of these objects for one
        /// ProductId.
        /// </summary>
        public int IpmSkuStock { get; set; }

        public IEnumerable<SkuPropertys> SkuPropertys { get; set; }
    }

    public class SkuPropertys
    {
        public string SkuPropertyId { get; set; }

        public string PropertyValueId { get; set; }

        public string PropertyValueDisplayName { get; set; }

        public string SkuImage { get; set; }
    }

    /// <summary>
    /// 商品属性（订单明细中为SKU属性）
    /// </summary>
    public class ProductAttributeInfo
    {
        public string PId { get; set; }

        public string PName { get; set; }

        public string PValueId { get; set; }

        public string PValue { get; set; }

        public string SelfDefineValue { get; set; }

        public string ShowType { get; set; }

        public string SkuImg { get; set; }

        public string SkuImgVersion { get; set; }
    }

    /// <summary>
    /// 分国家报价
    /// </summary>
    public class AeopNationalQuote
    {
        public string ConfigurationType { get; set; }

        public string ShiptoCountry { get; set; }

        /// <summary>
        /// A double, so decimal fractions such as 0.1 are not stored exactly.
        /// </summary>
        public double Percentage { get; set; }
    }

    public class VideoInfo
    {
        public long MediaId { get; set; }
    }

    /// <summary>
    /// 商品的重量、类目与包装尺寸
    /// </summary>
    public class ProductSimpleInfo
    {
        public string CategoryId { get; set; }

        public decimal GrossWeight { get; set; }

        public decimal Length { get; set; }

        public decimal Width { get; set; }

        public decimal Height { get; set; }
    }

    public class ReleaseProductResult : ResultModel
    {
        public string ProductId { get; set; }
    }

    public class ProductGroupInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Groups nest recursively through ChildInfo, so visiting every group needs recursion or a
        /// stack; a group with no children has a null ChildInfo unless it is given an empty list.
        /// </summary>
        public List<ProductGroupInfo> ChildInfo { get; set; }
    }

    public class SizeChartInfo
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string ModelName { get; set; }

        public bool IsDefault { get; set; }
    }

    /// <summary>
    /// Text to check for one category; Title, Keywords, Properties and Detail each have a matching
    /// list in ProhibitedWordResult.
    /// </summary>
    public class SimpleQueryProductProhibitedWord
    {
        public string CategoryId { get; set; }

        public string Title { get; set; }

        public string[] Keywords { get; set; }

        public string[] Properties { get; set; }

        public string Detail { get; set; }
    }

    /// <summary>
    /// 违禁词查询结果，按出现位置分组
    /// </summary>
    public class ProhibitedWordResult
    {
        /// <summary>
        /// Each list stays null if it is never assigned, so code that walks all four should guard
        /// each one.
        /// </summary>
        public List<ProhibitedWord> DetailWords { get; set; }

        public List<ProhibitedWord> KeyWords { get; set; }

        public List<ProhibitedWord> PropertiesWords { get; set; }

        public List<ProhibitedWord> TitleWords { get; set; }
    }

    public class ProhibitedWord
    {
        public string PrimaryWord { get; set; }

        public List<string> Types { get; set; }

        /// <summary>
        /// 出现位置，由所在分组决定
        /// </summary>
        [JsonIgnore]
        public ProhibitedKind Kind { get; set; }

        /// <summary>
        /// Builds a ProhibitedInfo from Kind, PrimaryWord and Types, passing each type string
        /// through ToEmun with ProhibitedType.Other as its second argument. When Types is null, the
        /// ?. gives a null array, not an empty one. Because Kind is JsonIgnore, deserialization
        /// never fills it, so it must be assigned for each word before this call, or the result
        /// gets Kind's default value.
        /// </summary>
        public ProhibitedInfo Convert()
        {
            return new ProhibitedInfo(Kind, PrimaryWord, Types?.Select(t => t.ToEmun(ProhibitedType.Other)).ToArray());
        }
    }

    public class EditProdcutSkuStocks
    {
        public string ProductId { get; set; }

        public List<ProductSkus> ProductSkus { get; set; }
    }

    public class EditProductInfoRequest
    {
        /// <summary>
        /// Unlike EditProductCategoryInfo, this request carries CategoryId and SKUs as well as
        /// attributes.
        /// </summary>
        public string ProductId { get; set; }

        public string CategoryId { get; set; }

        public IEnumerable<ProductAttributeInfo> ProductAttributes { get; set; }

        public IEnumerable<ProductSkus> ProductSkus { get; set; }
    }

    public class EditProductCategoryInfo
    {
        public string ProductId { get; set; }

        public List<ProductAttributeInfo> ProductAttributes { get; set; }
    }

    /// <summary>
    /// 类目及其属性
    /// </summary>
    public class CategoryInfo
    {
        public string Id { get; set; }

        public string ParentId { get; set; }

        /// <summary>
        /// Level and Isleaf place the node in the tree. Nodes point up through ParentId and have no
        /// child list, so building a tree means grouping by ParentId.
        /// </summary>
        public int Level { get; set; }

        public bool Isleaf { get; set; }

        public Dictionary<string, string> Names { get; set; }

        public IEnumerable<CategoryAttrInfo> AttrInfo { get; set; }

        /// <summary>
        /// Uses the default JsonConvert settings: every public property is written, including
        /// nested AttrInfo and its values, Names becomes a JSON object, and nulls are written as
        /// null. Each call builds a new string.
        /// </summary>
        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }

    public class CategoryAttrInfo
    {
        public string AttrId { get; set; }

        public string AttrNameCn { get; set; }

        public string AttrNameEn { get; set; }

        public string AttrShowType { get; set; }

        public string InputType { get; set; }

        public bool IsVisible { get; set; }

        public bool IsKeyAttr { get; set; }

        public bool IsRequired { get; set; }

        public bool IsSkuAttr { get; set; }

        public int SkuDimension { get; set; }

        public bool IsCustomName { get; set; }

        public bool IsCustomImage { get; set; }

        public string SkuStyle { get; set; }

        public IEnumerable<AttrValueInfo> AttrValues { get; set; }

        public IEnumerable<UnitInfo> AttrUnitInfo { get; set; }
    }

    public class AttrValueInfo
    {
        public string AttrValueId { get; set; }

        public string AttrNameCn { get; set; }

        public string AttrNameEn { get; set; }
    }

    public class UnitInfo
    {
        public string Name { get; set; }

        /// <summary>
        /// Rate is a string, so arithmetic with it needs a parse first.
        /// </summary>
        public string Rate { get; set; }
    }

    /// <summary>
    /// 详情模块
    /// </summary>
    public class DetailModuleInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ModuleContents { get; set; }

        /// <summary>
        /// An unset Status and an unset Type are both SYSTEM, the zero member of two different
        /// enums.
        /// </summary>
        public ModuleStatusEnum Status { get; set; }

        public ModuleTypeEnum Type { get; set; }
    }

    /// <summary>
    /// 服务模板、运费模板
    /// </summary>
    public class TemplateInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }
    }

    public enum ProductStatusEnum
    {
        /// <summary>
        /// Unknow is 0, the value any unset ProductStatusEnum field holds.
        /// </summary>
        Unknow,
        Online,
        OffLine,
        OnAuditing,
        AuditNoPassed,
        EditingRequired,
        DeletePermanently
    }

    public enum OffShelfReasonEnum
    {
        Unknow,
        EXPIRE_OFFLINE,
        USER_OFFLINE,
        VIOLATE_OFFLINE,
        PUNISH_OFFLINE,
        DEGRADE_OFFLINE,
        INDUSTRY_OFFLINE
    }

    public enum ReduceStrategyEnum
    {
        ORDER_CLOSE_INVENTORY,
        PAY_SUCCESS_INVENTORY
    }

    public enum ModuleStatusEnum
    {
        SYSTEM,
        /// <summary>
        /// DELETED and DELETE are separate members with the values 1 and 2, so a check for one does
        /// not match the other.
        /// </summary>
        DELETED,
        DELETE
    }

    public enum ModuleTypeEnum
    {
        SYSTEM,
        USER_DEFINED
    }
}
