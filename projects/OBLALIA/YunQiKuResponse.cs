using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA
{
    //查询库存
    public class GetSkuStockResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [JsonProperty("stock")]
        public Stock stock { get; set; }

        /// <summary>
        /// 返回报文
        /// </summary>
        public string Body { get; set; }
    }
    //查询库存
    public class Stock
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [JsonProperty("item")]
        public List<Item> stock { get; set; }
    }
   
    //查询商品
    public class GetGoodsResponse
    {
        /// <summary>
        ///  商品数据
        /// </summary>
        [JsonProperty("goodList")]
        public List<Item> goodList { get; set; }

        /// <summary>
        ///  商品总数量
        /// </summary>
        [JsonProperty("totalCount")]
        public string totalCount { get; set; }

        /// <summary>
        /// 返回报文
        /// </summary>
        public string Body { get; set; }
    }
}
