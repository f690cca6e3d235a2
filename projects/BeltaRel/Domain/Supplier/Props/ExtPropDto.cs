using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BeltaRel.Domain.Supplier.Props
{
    /// <summary>
    /// ExtPropDto Data Structure.
    /// </summary>
    [Serializable]
    public class ExtPropDto : JdObject
    {
        
        /// <summary>
        /// 属性ID
        /// </summary>
        [JsonProperty("att_id")]
        public Nullable<int> AttId { get; set; }
        
        /// <summary>
        /// 属性名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        
        /// <summary>
        /// 类目ID
        /// </summary>
        [JsonProperty("cid")]
        public Nullable<int> Cid { get; set; }
        
        /// <summary>
        /// 类别的级别，取值1,2 用于区分种类编号
        /// </summary>
        [JsonProperty("cata_class")]
        public Nullable<int> CataClass { get; set; }
        
        /// <summary>
        /// 属性类型， 不可维护的属性类型:0必填公共属性,2 选填公共属性,3 UPC 可维护的属性类型:3 UPC 1 SKU属性 4 关键属性5 规格属性 6基本属性
        /// </summary>
        [JsonProperty("type")]
        public Nullable<int> Type { get; set; }
        
        /// <summary>
        /// 排序号
        /// </summary>
        [JsonProperty("order_sort")]
        public Nullable<int> OrderSort { get; set; }
        
        /// <summary>
        /// 必填项，true 表示必填，false 表示可选
        /// </summary>
        [JsonProperty("is_required")]
        public Nullable<bool> IsRequired { get; set; }
        
        /// <summary>
        /// 是否屏蔽
        /// </summary>
        [JsonProperty("is_shield")]
        public Nullable<bool> IsShield { get; set; }
        
        /// <summary>
        /// true 表示属性会出现在筛选项中，false不会
        /// </summary>
        [JsonProperty("is_search")]
        public Nullable<bool> IsSearch { get; set; }
        
        /// <summary>
        /// 是否为关键属性 true表示是
        /// </summary>
        [JsonProperty("is_keyProperty")]
        public Nullable<bool> IsKeyProperty { get; set; }
        
        /// <summary>
        /// 是否为自定义属性
        /// </summary>
        [JsonProperty("is_custom")]
        public Nullable<bool> IsCustom { get; set; }
        
        /// <summary>
        /// 是否为多选 true为多选
        /// </summary>
        [JsonProperty("is_multiSele")]
        public Nullable<bool> IsMultiSele { get; set; }
        
        /// <summary>
        /// 表现形式： 1:java select 下拉框选择 2:radio 3:checkbox 4:输入框
        /// </summary>
        [JsonProperty("col_num")]
        public Nullable<int> ColNum { get; set; }
        
        /// <summary>
        /// 删除状态
        /// </summary>
        [JsonProperty("yn")]
        public Nullable<int> Yn { get; set; }
        
        /// <summary>
        /// 分组ID 
        /// </summary>
        [JsonProperty("group_id")]
        public Nullable<int> GroupId { get; set; }
        
        /// <summary>
        /// 属性值
        /// </summary>
        [JsonProperty("ext_prop_value")]
        public List<ExtPropValueDto> ExtPropValues { get; set; }
        
    }
}
