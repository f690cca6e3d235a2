/*
 * Maps the goods creation reply, whose data object carries the numeric goods_id assigned to the
 * new item.
 */
using Newtonsoft.Json;

namespace ELVIVEL.Response.gw
{
    public class GoodsCreateResponse : ELVIVEL.Common.GALLATORResponse
    {
        private GoodsCreateData data_;
        /// <summary>
        /// 信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsCreateData Data { get => data_; set => data_ = value; }
    }

    public class GoodsCreateData
    {
        /// <summary>
        /// Stays 0 when goods_id is absent from the reply.
        /// </summary>
        private long goodsId_;
        /// <summary>
        /// 美团商品id
        /// </summary>
        [JsonProperty("goods_id")]
        public long GoodsId { get => goodsId_; set => goodsId_ = value; }
    }

}
