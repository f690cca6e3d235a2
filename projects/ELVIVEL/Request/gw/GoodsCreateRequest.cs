/*
 * Describes a POST that creates a goods item. GetParameters flattens the properties into form
 * parameters: plain values are passed through, and the image, property and SKU lists become JSON
 * strings. Every key is always added, so the client signs even the null or default ones, while
 * BuildQuery leaves null strings out of the body.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using ELVIVEL.Response.gw;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request.gw
{
    public class GoodsCreateRequest : IMTTHHRequest<GoodsCreateResponse>
    {
        /// <summary>
        /// 门店id
        /// </summary>
         public String PoiId { get; set; }

        /// <summary>
        /// 三级品类
        /// </summary>
         public String CategoryId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
         public String Title { get; set; }

        /// <summary>
        /// 宣传视频
        /// </summary>
         public String LoopVideoList { get; set; }

        /// <summary>
        /// 详情图
        /// </summary>
         public List<DetailImage> DetailImageList { get; set; }

        /// <summary>
        /// 类目属性信息
        /// </summary>
         public List<PropertyList> PropertyList { get; set; }

        /// <summary>
        /// sku信息
        /// </summary>
         public List<Sku> SkuList { get; set; }

        /// <summary>
        /// 市场价，元
        /// </summary>
         public double MarketPrice { get; set; }

        /// <summary>
        /// 是否支持预售功能
        /// 0-不支持预售(默认值);1-支持预售
        /// (每天9点前创建的商品，当天就可以预售。9点后创建的商品，则第二天才可预售。建议档期前14天创建或修改)
        /// </summary>
         public bool Presale { get; set; }

        /// <summary>
        /// 预计送达时间（分钟）
        /// 预设值(30分钟续加)
        /// </summary>
         public int DeliveryTimePromised { get; set; }

        /// <summary>
        /// 物流模版id
        /// </summary>
         public int DeliveryTemplateId { get; set; }

        /// <summary>
        /// 承诺说明
        /// </summary>
         public String Promise { get; set; }

        public string GetApiName()
        {
            return "/api/v1/gw/goods/create";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<String, Object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();

            parameters.Add("poi_id", PoiId);
            parameters.Add("category_id", CategoryId);
            parameters.Add("title", Title);
            parameters.Add("loop_video_list", LoopVideoList);
            // Each list becomes a JSON array string; a null list becomes the text null, which is
            // still sent.
            parameters.Add("detail_image_list", JsonConvert.SerializeObject(DetailImageList));
            parameters.Add("property_list", JsonConvert.SerializeObject(PropertyList));
            parameters.Add("sku_list", JsonConvert.SerializeObject(SkuList));
            // Value-type properties are always present, so unset ones are signed and sent as 0.
            parameters.Add("market_price", MarketPrice);
            parameters.Add("presale", Presale);
            parameters.Add("delivery_time_promised", DeliveryTimePromised);
            parameters.Add("delivery_template_id", DeliveryTemplateId);
            // A null Promise, like the other null strings, is signed as promise= but left out of
            // the form body.
            parameters.Add("promise", Promise);

            return parameters;
        }
    }
}
