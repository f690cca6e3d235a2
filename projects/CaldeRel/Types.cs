using System.Collections.Generic;
using CaldeRel.Domain;
using Newtonsoft.Json;
using SdkSupport;

namespace CaldeRel
{
    /// <summary>
    /// 公用方法。
    /// </summary>
    public static class MUtils
    {
        /// <summary>
        /// 按文件头判断图片类型，认不出时为 application/octet-stream。
        /// </summary>
        public static string GetMimeType(byte[] content)
        {
            if (content != null && content.Length >= 4)
            {
                if (content[0] == 0xFF && content[1] == 0xD8) return "image/jpeg";
                if (content[0] == 0x89 && content[1] == 0x50 && content[2] == 0x4E && content[3] == 0x47) return "image/png";
                if (content[0] == 0x47 && content[1] == 0x49 && content[2] == 0x46) return "image/gif";
                if (content[0] == 0x42 && content[1] == 0x4D) return "image/bmp";
            }
            return "application/octet-stream";
        }
    }

    /// <summary>
    /// HTTP 表单请求，发往市场替身（MarketUrl.Of("juanpi", ...)）。
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// 以 UTF-8 表单 POST，返回响应正文（出错状态时也读出正文）。
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            return FormPost.Post(MarketUrl.Of("juanpi", url), parameters);
        }
    }
}

namespace CaldeRel.Domain
{
    /// <summary>
    /// 订单中的一个商品。
    /// </summary>
    public class OrderDetailGoods : MObject
    {
        [JsonProperty("goodsid")]
        public string GoodsId { get; set; }

        [JsonProperty("skuid")]
        public string SkuId { get; set; }

        [JsonProperty("goodsno")]
        public string GoodsNo { get; set; }

        [JsonProperty("goodsname")]
        public string GoodsName { get; set; }

        [JsonProperty("goodsimg")]
        public string GoodsImg { get; set; }

        [JsonProperty("goodsnum")]
        public int GoodsNum { get; set; }

        [JsonProperty("goodsprice")]
        public decimal GoodsPrice { get; set; }

        [JsonProperty("goodsfvalue")]
        public string GoodsFvalue { get; set; }

        [JsonProperty("goodszvalue")]
        public string GoodsZvalue { get; set; }

        [JsonProperty("backstatus")]
        public string BackStatus { get; set; }

        [JsonProperty("expresscode")]
        public string ExpressCode { get; set; }

        [JsonProperty("expressname")]
        public string ExpressName { get; set; }
    }

    /// <summary>
    /// 商品库存（调用方未读取其字段）。
    /// </summary>
    public class GoodsInventory : MObject
    {
    }
}

namespace CaldeRel.Response
{
    /// <summary>
    /// 订单详情的响应。
    /// </summary>
    public class OrderDetailGetResponse : MResponse
    {
        [JsonProperty("data")]
        public OrderDetailInfo Info { get; set; }
    }

    /// <summary>
    /// 售后单详情的响应。
    /// </summary>
    public class AfterSaleDetailGetResponse : MResponse
    {
        [JsonProperty("data")]
        public AftersaleDetail Info { get; set; }
    }

    /// <summary>
    /// 商品及其 SKU 信息的响应。
    /// </summary>
    public class GoodsAndSkuInfoResponse : MResponse
    {
        [JsonProperty("data")]
        public goodsInfo Info { get; set; }
    }
}

namespace CaldeRel.Request
{
    using CaldeRel.Response;

    /// <summary>
    /// 订单发货（send_goods）；业务参数由 BusinessParams 给出。
    /// </summary>
    public class OrderDeliverRequest : BaseRequest<OrderDeliverResponse>
    {
        public override string GetApiName()
        {
            return "send_goods";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary businessParams = new MDictionary();
            if (this.BusinessParams != null)
            {
                businessParams.AddAll(this.BusinessParams);
            }
            return businessParams;
        }

        public override void Validate()
        {
        }
    }
}
