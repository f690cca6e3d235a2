/*
 * Maps the standard goods reply for a category: data gives the leaf category id and the list of
 * Standard entries under standard_list.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response.gw
{
    public class GoodsGetCategoryStandardResponse : GALLATORResponse
    {
        private GoodsGetCategoryStandardData data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsGetCategoryStandardData Data { get => data_; set => data_ = value; }
    }


    public class GoodsGetCategoryStandardData
    {
        /// <summary>
        /// Read as a long here, unlike the string category id of the property reply, so a
        /// non-numeric value in the JSON makes deserialization fail.
        /// </summary>
        private long categoryId_;
        private List<Standard> standardList_;

        /// <summary>
        /// 最后一级分类 ID
        /// </summary>
        [JsonProperty("category_id")]
        public long CategoryId { get => categoryId_; set => categoryId_ = value; }
        /// <summary>
        /// 标准商品列表
        /// </summary>
        [JsonProperty("standard_list")]
        public List<Standard> StandardList { get => standardList_; set => standardList_ = value; }
    }

}
