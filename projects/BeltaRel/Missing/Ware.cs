// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Ware;
using BeltaRel.response.ware;

namespace BeltaRel.Request.Ware
{
    /// <summary>
    /// 360buy.sku.custom.get 接口的请求
    /// </summary>
    public class SkuCustomGetRequest : JdRequestBase<SkuCustomGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.sku.custom.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.add 接口的请求
    /// </summary>
    public class WareAddRequest : JdRequestBase<WareAddResponse>
    {
        public string AdContent { get; set; }

        public string Attributes { get; set; }

        public string CostPrice { get; set; }

        public string High { get; set; }

        public string InputPids { get; set; }

        public string InputStrs { get; set; }

        public string IsCanVAT { get; set; }

        public string ItemNum { get; set; }

        public string JdPrice { get; set; }

        public string Length { get; set; }

        public string MarketPrice { get; set; }

        public string Notes { get; set; }

        public string OptionType { get; set; }

        public string OuterId { get; set; }

        public string PackListing { get; set; }

        public string PropertyAlias { get; set; }

        public string Service { get; set; }

        public string ShopCategory { get; set; }

        public string SkuPrices { get; set; }

        public string SkuProperties { get; set; }

        public string SkuStocks { get; set; }

        public string StockNum { get; set; }

        public string Title { get; set; }

        public string UpcCode { get; set; }

        public string WareBigSmallModel { get; set; }

        public string WarePackType { get; set; }

        public string Weight { get; set; }

        public string Wide { get; set; }

        public string Cid { get; set; }

        public byte[] WareImage { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.add"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ad_content", this.AdContent);
            paramters.Add("attributes", this.Attributes);
            paramters.Add("cost_price", this.CostPrice);
            paramters.Add("high", this.High);
            paramters.Add("input_pids", this.InputPids);
            paramters.Add("input_strs", this.InputStrs);
            paramters.Add("is_can_v_a_t", this.IsCanVAT);
            paramters.Add("item_num", this.ItemNum);
            paramters.Add("jd_price", this.JdPrice);
            paramters.Add("length", this.Length);
            paramters.Add("market_price", this.MarketPrice);
            paramters.Add("notes", this.Notes);
            paramters.Add("option_type", this.OptionType);
            paramters.Add("outer_id", this.OuterId);
            paramters.Add("pack_listing", this.PackListing);
            paramters.Add("property_alias", this.PropertyAlias);
            paramters.Add("service", this.Service);
            paramters.Add("shop_category", this.ShopCategory);
            paramters.Add("sku_prices", this.SkuPrices);
            paramters.Add("sku_properties", this.SkuProperties);
            paramters.Add("sku_stocks", this.SkuStocks);
            paramters.Add("stock_num", this.StockNum);
            paramters.Add("title", this.Title);
            paramters.Add("upc_code", this.UpcCode);
            paramters.Add("ware_big_small_model", this.WareBigSmallModel);
            paramters.Add("ware_pack_type", this.WarePackType);
            paramters.Add("weight", this.Weight);
            paramters.Add("wide", this.Wide);
            paramters.Add("cid", this.Cid);
            paramters.Add("ware_image", this.WareImage == null ? null : System.Convert.ToBase64String(this.WareImage));
        }
    }

    /// <summary>
    /// 360buy.ware.add.vender.sell.sku 接口的请求
    /// </summary>
    public class WareAddVenderSellSkuRequest : JdRequestBase<WareAddVenderSellSkuResponse>
    {
        public string CategoryId { get; set; }

        public string AttributeId { get; set; }

        public string AttributeValue { get; set; }

        public string IndexId { get; set; }

        public string Features { get; set; }

        public string Status { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.add.vender.sell.sku"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("category_id", this.CategoryId);
            paramters.Add("attribute_id", this.AttributeId);
            paramters.Add("attribute_value", this.AttributeValue);
            paramters.Add("index_id", this.IndexId);
            paramters.Add("features", this.Features);
            paramters.Add("status", this.Status);
        }
    }

    /// <summary>
    /// 360buy.ware.delisting.get 接口的请求
    /// </summary>
    public class WareDelistingGetRequest : JdRequestBase<WareDelistingGetResponse>
    {
        public string Page { get; set; }

        public string PageSize { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.delisting.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("page", this.Page);
            paramters.Add("page_size", this.PageSize);
        }
    }

    /// <summary>
    /// 360buy.ware.get 接口的请求
    /// </summary>
    public class WareGetRequest : JdRequestBase<WareGetResponse>
    {
        public string WareId { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_id", this.WareId);
        }
    }

    /// <summary>
    /// 360buy.ware.list.get 接口的请求
    /// </summary>
    public class WareListRequest : JdRequestBase<WareListResponse>
    {
        public string WareIds { get; set; }

        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.list.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_ids", this.WareIds);
            paramters.Add("fields", this.Fields);
        }
    }

    /// <summary>
    /// 360buy.wares.search 接口的请求
    /// </summary>
    public class WareListSearchRequest : JdRequestBase<WareListSearchResponse>
    {
        public override string ApiName
        {
            get { return "360buy.wares.search"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.listing.get 接口的请求
    /// </summary>
    public class WareListingGetRequest : JdRequestBase<WareListingGetResponse>
    {
        public string Page { get; set; }

        public string PageSize { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.listing.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("page", this.Page);
            paramters.Add("page_size", this.PageSize);
        }
    }

    /// <summary>
    /// 360buy.ware.productimage.get 接口的请求
    /// </summary>
    public class WareProductimageGetRequest : JdRequestBase<WareProductimageGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.productimage.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.propimg.add 接口的请求
    /// </summary>
    public class WarePropimgAddRequest : JdRequestBase<WarePropimgAddResponse>
    {
        public string AttributeValueId { get; set; }

        public BeltaRel.FileItem Image { get; set; }

        public bool IsMainPic { get; set; }

        public string WareId { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.propimg.add"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("attribute_value_id", this.AttributeValueId);
            paramters.Add("image", this.Image == null ? null : System.Convert.ToBase64String(this.Image.GetContent()));
            paramters.Add("is_main_pic", this.IsMainPic);
            paramters.Add("ware_id", this.WareId);
        }
    }

    /// <summary>
    /// 360buy.ware.propimg.delete 接口的请求
    /// </summary>
    public class WarePropimgDeleteRequest : JdRequestBase<WarePropimgDeleteResponse>
    {
        public string WareId { get; set; }

        public string AttributeValueId { get; set; }

        public string ImageId { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.propimg.delete"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_id", this.WareId);
            paramters.Add("attribute_value_id", this.AttributeValueId);
            paramters.Add("image_id", this.ImageId);
        }
    }

    /// <summary>
    /// 360buy.ware.propimg.update 接口的请求
    /// </summary>
    public class WarePropimgUpdateRequest : JdRequestBase<WarePropimgUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.propimg.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.propimgs.get 接口的请求
    /// </summary>
    public class WarePropimgsGetRequest : JdRequestBase<WarePropimgsGetResponse>
    {
        public string WareId { get; set; }

        public string AttributeValueId { get; set; }

        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.propimgs.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_id", this.WareId);
            paramters.Add("attribute_value_id", this.AttributeValueId);
            paramters.Add("fields", this.Fields);
        }
    }

    /// <summary>
    /// jingdong.ware.propimgs.search 接口的请求
    /// </summary>
    public class WarePropimgsSearchRequest : JdRequestBase<WarePropimgsSearchResponse>
    {
        public string WareId { get; set; }

        public string Page { get; set; }

        public string PageSize { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ware.propimgs.search"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_id", this.WareId);
            paramters.Add("page", this.Page);
            paramters.Add("page_size", this.PageSize);
        }
    }

    /// <summary>
    /// jingdong.ware.read.searchWare4Valid 接口的请求
    /// </summary>
    public class WareReadSearchWare4ValidRequest : JdRequestBase<WareReadSearchWare4ValidResponse>
    {
        public string WareStatusValue { get; set; }

        public string PageNo { get; set; }

        public string PageSize { get; set; }

        public DateTime? StartCreatedTime { get; set; }

        public DateTime? EndCreatedTime { get; set; }

        public DateTime? StartModifiedTime { get; set; }

        public DateTime? EndModifiedTime { get; set; }

        public DateTime? StartOnlineTime { get; set; }

        public DateTime? EndOnlineTime { get; set; }

        public DateTime? StartOfflineTime { get; set; }

        public DateTime? EndOfflineTime { get; set; }

        public override string ApiName
        {
            get { return "jingdong.ware.read.searchWare4Valid"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("wareStatusValue", this.WareStatusValue);
            paramters.Add("pageNo", this.PageNo);
            paramters.Add("pageSize", this.PageSize);
            paramters.Add("startCreatedTime", this.StartCreatedTime.HasValue ? this.StartCreatedTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("endCreatedTime", this.EndCreatedTime.HasValue ? this.EndCreatedTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("startModifiedTime", this.StartModifiedTime.HasValue ? this.StartModifiedTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("endModifiedTime", this.EndModifiedTime.HasValue ? this.EndModifiedTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("startOnlineTime", this.StartOnlineTime.HasValue ? this.StartOnlineTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("endOnlineTime", this.EndOnlineTime.HasValue ? this.EndOnlineTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("startOfflineTime", this.StartOfflineTime.HasValue ? this.StartOfflineTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
            paramters.Add("endOfflineTime", this.EndOfflineTime.HasValue ? this.EndOfflineTime.Value.ToString("yyyy-MM-dd HH:mm:ss") : null);
        }
    }

    /// <summary>
    /// 360buy.ware.sku.add 接口的请求
    /// </summary>
    public class WareSkuAddRequest : JdRequestBase<WareSkuAddResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.sku.add"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.sku.delete 接口的请求
    /// </summary>
    public class WareSkuDeleteRequest : JdRequestBase<WareSkuDeleteResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.sku.delete"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.sku.get 接口的请求
    /// </summary>
    public class WareSkuGetRequest : JdRequestBase<WareSkuGetResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.sku.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.sku.price.update 接口的请求
    /// </summary>
    public class WareSkuPriceUpdateRequest : JdRequestBase<WareSkuPriceUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.sku.price.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.sku.stock.update 接口的请求
    /// </summary>
    public class WareSkuStockUpdateRequest : JdRequestBase<WareSkuStockUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.sku.stock.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.sku.update 接口的请求
    /// </summary>
    public class WareSkuUpdateRequest : JdRequestBase<WareSkuUpdateResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.sku.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.skus.get 接口的请求
    /// </summary>
    public class WareSkusGetRequest : JdRequestBase<WareSkusGetResponse>
    {
        public string WareIds { get; set; }

        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.skus.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ware_ids", this.WareIds);
            paramters.Add("fields", this.Fields);
        }
    }

    /// <summary>
    /// 360buy.ware.update.delisting 接口的请求
    /// </summary>
    public class WareUpdateDelistingRequest : JdRequestBase<WareUpdateDelistingResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.update.delisting"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.update 接口的请求
    /// </summary>
    public class WareUpdateRequest : JdRequestBase<WareUpdateResponse>
    {
        public string AdContent { get; set; }

        public string Attributes { get; set; }

        public string CostPrice { get; set; }

        public string High { get; set; }

        public string InputPids { get; set; }

        public string InputStrs { get; set; }

        public string IsCanVAT { get; set; }

        public string ItemNum { get; set; }

        public string JdPrice { get; set; }

        public string Length { get; set; }

        public string MarketPrice { get; set; }

        public string Notes { get; set; }

        public string OptionType { get; set; }

        public string OuterId { get; set; }

        public string PackListing { get; set; }

        public string PropertyAlias { get; set; }

        public string Service { get; set; }

        public string ShopCategory { get; set; }

        public string SkuPrices { get; set; }

        public string SkuProperties { get; set; }

        public string SkuStocks { get; set; }

        public string StockNum { get; set; }

        public string Title { get; set; }

        public string UpcCode { get; set; }

        public string WareBigSmallModel { get; set; }

        public string WarePackType { get; set; }

        public string Weight { get; set; }

        public string Wide { get; set; }

        public string WareId { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("ad_content", this.AdContent);
            paramters.Add("attributes", this.Attributes);
            paramters.Add("cost_price", this.CostPrice);
            paramters.Add("high", this.High);
            paramters.Add("input_pids", this.InputPids);
            paramters.Add("input_strs", this.InputStrs);
            paramters.Add("is_can_v_a_t", this.IsCanVAT);
            paramters.Add("item_num", this.ItemNum);
            paramters.Add("jd_price", this.JdPrice);
            paramters.Add("length", this.Length);
            paramters.Add("market_price", this.MarketPrice);
            paramters.Add("notes", this.Notes);
            paramters.Add("option_type", this.OptionType);
            paramters.Add("outer_id", this.OuterId);
            paramters.Add("pack_listing", this.PackListing);
            paramters.Add("property_alias", this.PropertyAlias);
            paramters.Add("service", this.Service);
            paramters.Add("shop_category", this.ShopCategory);
            paramters.Add("sku_prices", this.SkuPrices);
            paramters.Add("sku_properties", this.SkuProperties);
            paramters.Add("sku_stocks", this.SkuStocks);
            paramters.Add("stock_num", this.StockNum);
            paramters.Add("title", this.Title);
            paramters.Add("upc_code", this.UpcCode);
            paramters.Add("ware_big_small_model", this.WareBigSmallModel);
            paramters.Add("ware_pack_type", this.WarePackType);
            paramters.Add("weight", this.Weight);
            paramters.Add("wide", this.Wide);
            paramters.Add("ware_id", this.WareId);
        }
    }

    /// <summary>
    /// 360buy.ware.update.vender.sell.sku 接口的请求
    /// </summary>
    public class WareUpdateVenderSellSkuRequest : JdRequestBase<WareUpdateVenderSellSkuResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.update.vender.sell.sku"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Ware
{
    /// <summary>
    /// SkuCustomGetResponse 接口的响应
    /// </summary>
    public class SkuCustomGetResponse : JdResponse
    {
    }

    /// <summary>
    /// WareAddResponse 接口的响应
    /// </summary>
    public class WareAddResponse : JdResponse
    {
        [JsonProperty("ware_id")]
        public long WareId { get; set; }

        [JsonProperty("sku_info")]
        public List<BeltaRel.Domain.Ware.SkuInfo> SkuInfo { get; set; }

    }

    /// <summary>
    /// WareAddVenderSellSkuResponse 接口的响应
    /// </summary>
    public class WareAddVenderSellSkuResponse : JdResponse
    {
    }

    /// <summary>
    /// WareDelistingGetResponse 接口的响应
    /// </summary>
    public class WareDelistingGetResponse : JdResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("ware_infos")]
        public List<BeltaRel.Domain.Ware.Ware> WareInfos { get; set; }
    }

    /// <summary>
    /// WareGetResponse 接口的响应
    /// </summary>
    public class WareGetResponse : JdResponse
    {
        [JsonProperty("ware")]
        public BeltaRel.Domain.Ware.Ware Ware { get; set; }
    }

    /// <summary>
    /// WareListResponse 接口的响应
    /// </summary>
    public class WareListResponse : JdResponse
    {
        [JsonProperty("wareList")]
        public List<BeltaRel.Domain.Ware.Ware> WareList { get; set; }
    }

    /// <summary>
    /// WareListSearchResponse 接口的响应
    /// </summary>
    public class WareListSearchResponse : JdResponse
    {
    }

    /// <summary>
    /// WareListingGetResponse 接口的响应
    /// </summary>
    public class WareListingGetResponse : JdResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("ware_infos")]
        public List<BeltaRel.Domain.Ware.Ware> WareInfos { get; set; }
    }

    /// <summary>
    /// WareProductimageGetResponse 接口的响应
    /// </summary>
    public class WareProductimageGetResponse : JdResponse
    {
    }

    /// <summary>
    /// WarePropimgAddResponse 接口的响应
    /// </summary>
    public class WarePropimgAddResponse : JdResponse
    {
    }

    /// <summary>
    /// WarePropimgDeleteResponse 接口的响应
    /// </summary>
    public class WarePropimgDeleteResponse : JdResponse
    {
    }

    /// <summary>
    /// WarePropimgUpdateResponse 接口的响应
    /// </summary>
    public class WarePropimgUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// WarePropimgsGetResponse 接口的响应
    /// </summary>
    public class WarePropimgsGetResponse : JdResponse
    {
        [JsonProperty("ware_propimg")]
        public List<BeltaRel.Domain.Ware.WarePropimg> WarePropimg { get; set; }

    }

    /// <summary>
    /// WarePropimgsSearchResponse 接口的响应
    /// </summary>
    public class WarePropimgsSearchResponse : JdResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("ware_propimg")]
        public List<BeltaRel.Domain.Ware.WarePropimg> WarePropimg { get; set; }
    }

    /// <summary>
    /// WareReadSearchWare4ValidResponse 接口的响应
    /// </summary>
    public class WareReadSearchWare4ValidResponse : JdResponse
    {
        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("ware_infos")]
        public List<BeltaRel.Domain.Ware.Ware> WareInfos { get; set; }
    }

    /// <summary>
    /// WareSkuAddResponse 接口的响应
    /// </summary>
    public class WareSkuAddResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkuDeleteResponse 接口的响应
    /// </summary>
    public class WareSkuDeleteResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkuGetResponse 接口的响应
    /// </summary>
    public class WareSkuGetResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkuPriceUpdateResponse 接口的响应
    /// </summary>
    public class WareSkuPriceUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkuStockUpdateResponse 接口的响应
    /// </summary>
    public class WareSkuStockUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkuUpdateResponse 接口的响应
    /// </summary>
    public class WareSkuUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// WareSkusGetResponse 接口的响应
    /// </summary>
    public class WareSkusGetResponse : JdResponse
    {
        [JsonProperty("skus")] public List<BeltaRel.Domain.Ware.Sku> Skus { get; set; }
    }

    /// <summary>
    /// WareUpdateDelistingResponse 接口的响应
    /// </summary>
    public class WareUpdateDelistingResponse : JdResponse
    {
    }

    /// <summary>
    /// WareUpdateResponse 接口的响应
    /// </summary>
    public class WareUpdateResponse : JdResponse
    {
        [JsonProperty("ware_id")]
        public long WareId { get; set; }

        [JsonProperty("sku_info")]
        public List<BeltaRel.Domain.Ware.SkuInfo> SkuInfo { get; set; }

    }

    /// <summary>
    /// WareUpdateVenderSellSkuResponse 接口的响应
    /// </summary>
    public class WareUpdateVenderSellSkuResponse : JdResponse
    {
    }
}

namespace BeltaRel.request.ware
{
    /// <summary>
    /// jingdong.image.write.update 接口的请求
    /// </summary>
    public class ImageWriteUpdateRequest : JdRequestBase<ImageWriteUpdateResponse>
    {
        public string WareId { get; set; }

        public string ColorId { get; set; }

        public string imgUrl { get; set; }

        public string imgIndex { get; set; }

        public override string ApiName
        {
            get { return "jingdong.image.write.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("wareId", this.WareId);
            paramters.Add("colorId", this.ColorId);
            paramters.Add("imgUrl", this.imgUrl);
            paramters.Add("imgIndex", this.imgIndex);
        }
    }
}

namespace BeltaRel.response.ware
{
    /// <summary>
    /// ImageWriteUpdateResponse 接口的响应
    /// </summary>
    public class ImageWriteUpdateResponse : JdResponse
    {
    }
}
