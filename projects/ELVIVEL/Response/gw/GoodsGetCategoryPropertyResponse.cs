/*
 * Maps the category property reply. Its data names the leaf category by id and name and lists its
 * CategoryProperty entries under category_properties_list.
 */
using ELVIVEL.Common;
using ELVIVEL.Common.Entity;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ELVIVEL.Response.gw
{
    public class GoodsGetCategoryPropertyResponse : GALLATORResponse
    {
        private GoodsGetCategoryPropertyData data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public GoodsGetCategoryPropertyData Data { get => data_; set => data_ = value; }
    }

    public class GoodsGetCategoryPropertyData
    {
        /// <summary>
        /// Held as a string here, whereas GoodsGetCategoryStandardData reads category_id as a long.
        /// </summary>
        private string categoryId_;
        private string categoryName_;
        /// <summary>
        /// Backs CategoryPropertyList. The JSON key category_properties_list comes from the
        /// attribute on that property, not from these names.
        /// </summary>
        private List<CategoryProperty> categoryPropertiesList_;

        /// <summary>
        /// 最后一级分类 ID
        /// </summary>
        [JsonProperty("category_id")]
        public string CategoryId { get => categoryId_; set => categoryId_ = value; }
        /// <summary>
        ///  所选类目属性
        /// </summary>
        [JsonProperty("category_name")]
        public string CategoryName { get => categoryName_; set => categoryName_ = value; }
        /// <summary>
        /// 属性列表
        /// </summary>
        [JsonProperty("category_properties_list")]
        public List<CategoryProperty> CategoryPropertyList { get => categoryPropertiesList_; set => categoryPropertiesList_ = value; }

    }
}
