using BELTETRA.Api.Response;
using System.Collections.Generic;

namespace BELTETRA.Api.Request
{
    /// <summary>
    /// BELTETRA API: sqe.Order.get_goodsinfo_for_key Request.
    /// </summary>
    public class ProductSearchListRequest : IBeltetraRequest<ProductSearchListResponse>
    {
        /// 操作起始时间 
        public string StartTime { get; set; }
        /// 操作结束时间 
        public string EndTime { get; set; }
        /// 页码 
        public int? CurPage { get; set; }
        /// 单页返回记录，不填单页返回20条，最大100条
        public int? PageSize { get; set; }
        /// 商品标题模糊查询
        public string ProductName { get; set; }
        /// 商品编码，支持模糊搜索
        public string GoodsCode { get; set; }
        /// 商品ID
        public string GoodsId { get; set; }
        /// 商品添加时间
        public string AddTime { get; set; }
        //商品状态（none草稿 all全部在售仓库存 下架 审核中）
        public string GoodsStatus { get; set; }
        /// <summary>
        /// Joined to the server URL with a slash, so the server URL should not end in one.
        /// </summary>
        public string GetApiName()
        {
            return "sqe/Order/get_goodsinfo_for_key";
        }

        /// <summary>
        /// Must be exactly "GET" for the client to build a query string; any other value posts a
        /// form body.
        /// </summary>
        public string GetMethod()
        {
            return "GET";
        }

        /// <summary>
        /// Null or empty values are dropped by BeltetraDictionary, so only the filters that are set
        /// reach the server. The int? paging values go through the object overload and are written
        /// as decimal text, for example 2 becomes "2".
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new BeltetraDictionary
            {
                { "goods_id", this.GoodsId },
                { "goods_title", this.ProductName },
                { "goods_status", this.GoodsStatus },
                { "goods_code", this.GoodsCode },
                { "cstime", this.StartTime },
                { "cetime", this.EndTime },
                { "add_time", this.AddTime },
                { "page", this.CurPage },
                { "page_size", this.PageSize }
            };

        }
    }
}
