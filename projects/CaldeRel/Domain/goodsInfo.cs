using Newtonsoft.Json;

namespace CaldeRel.Domain
{
    /// <summary>
    /// Goods entry from the search answers. Sgoodsid comes from paged search and SgoodsidV2 from
    /// cursor search; they are separate values. Status and Cname are strings of 0, 1 or -1, with
    /// Cname holding the shelf state. Times stay unparsed strings.
    /// </summary>
    public class goodsInfo
    {
        /// <summary>
        /// 商品ID（自关键词搜索商品接口文档-分页-不推荐使用）
        /// </summary>
        [JsonProperty("sgoodsid")]
        public string Sgoodsid { get; set; }

        /// <summary>
        /// 商品ID（自关键词搜索商品接口文档-游标）
        /// </summary>
        [JsonProperty("sgoodsid_v2")]
        public string SgoodsidV2 { get; set; }

        /// <summary>
        /// 类目
        /// </summary>
        [JsonProperty("cgid")]
        public string Cgid { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// 状态 0/1/-1 1 是正常可购买
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 上下架 0/1/-1 1 是上架
        /// </summary>
        [JsonProperty("cname")]
        public string Cname { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        [JsonProperty("pic_url")]
        public string PicUrl { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonProperty("add_time")]
        public string AddTime { get; set; }

        /// <summary>
        /// 开始预约时间
        /// </summary>
        [JsonProperty("start_time")]
        public string StartTime { get; set; }
        /// <summary>
        /// 结束预约时间
        /// </summary>
        [JsonProperty("end_time")]
        public string EndTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [JsonProperty("last_modified")]
        public string LastModified { get; set; }

    }
}
