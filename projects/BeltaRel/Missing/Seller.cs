// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Seller;

namespace BeltaRel.Request.Seller
{
    /// <summary>
    /// jingdong.pop.vender.cener.venderBrand.query 接口的请求
    /// </summary>
    public class PopVenderCenerVenderBrandQueryRequest : JdRequestBase<PopVenderCenerVenderBrandQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.pop.vender.cener.venderBrand.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.seller.vender.info.get 接口的请求
    /// </summary>
    public class SellerVenderInfoGetRequest : JdRequestBase<SellerVenderInfoGetResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.seller.vender.info.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.vender.shop.query 接口的请求
    /// </summary>
    public class VenderShopQueryRequest : JdRequestBase<VenderShopQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.vender.shop.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Seller
{
    /// <summary>
    /// PopVenderCenerVenderBrandQueryResponse 接口的响应
    /// </summary>
    public class PopVenderCenerVenderBrandQueryResponse : JdResponse
    {
        [JsonProperty("brandList")]
        public List<VenderBrandPubInfo> BrandList { get; set; }
    }

    /// <summary>
    /// SellerVenderInfoGetResponse 接口的响应
    /// </summary>
    public class SellerVenderInfoGetResponse : JdResponse
    {
        [JsonProperty("vender_info_result")]
        public VenderInfoResult VenderInfoResult { get; set; }
    }

    /// <summary>
    /// VenderShopQueryResponse 接口的响应
    /// </summary>
    public class VenderShopQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// 店铺已授权的品牌
    /// </summary>
    public class VenderBrandPubInfo : JdObject
    {
        [JsonProperty("erpBrandId")]
        public long ErpBrandId { get; set; }

        [JsonProperty("brandName")]
        public string BrandName { get; set; }
    }

    /// <summary>
    /// 商家信息：经营类型、商家编号与店铺名称
    /// </summary>
    public class VenderInfoResult : JdObject
    {
        [JsonProperty("col_type")]
        public int ColType { get; set; }

        [JsonProperty("vender_id")]
        public long? VenderId { get; set; }

        [JsonProperty("shop_name")]
        public string ShopName { get; set; }
    }
}
