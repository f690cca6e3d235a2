/*
 * Maps the category query reply, whose data holds the returned categories as a list of Category
 * entries under category_list.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response.gw
{
    public class GoodsGetCategoryResponse : GALLATORResponse
    {
        private GoodsGetCategoryData data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsGetCategoryData Data { get => data_; set => data_ = value; }
    }


    public class GoodsGetCategoryData
    {
        /// <summary>
        /// Null, not empty, when the reply has no category_list key.
        /// </summary>
        private List<Category> categoryList_;
        /// <summary>
        /// 分类列表
        /// </summary>
        [JsonProperty("category_list")]
        public List<Category> CategoryList { get => categoryList_; set => categoryList_ = value; }
    }

}
