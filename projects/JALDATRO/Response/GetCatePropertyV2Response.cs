using JALDATRO.Common;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    /// <summary>
    /// The payload nests twice: the property list is found at data.data.
    /// </summary>
    public class GetCatePropertyV2Response : MELLEDORResponse
    {
        /// <summary>
        /// 请求返回结果
        /// </summary>
        public GetCatePropertyV2Data data { get; set; }
    }
    /// <summary>
    /// tpl_type 4 is given for a category with a single SKU, where sales properties are treated as
    /// plain ones.
    /// </summary>
    public class GetCatePropertyV2Data
    {
        public List<GetCatePropertyV2> data { get; set; }
        /// <summary>
        /// 类目模板类型 1-SPU属性  2-可能需要添加的属性  3-类目标准属性  4-销售属性（因类目只有一个SKU，平台当作普通标品属性来了，故tpl_type为4）
        /// </summary>
        public long tpl_type { get; set; }
    }

    /// <summary>
    /// The 0/1 flags and type codes arrive as longs and strings; no enum limits their values.
    /// </summary>
    public class GetCatePropertyV2
    {
        /// <summary>
        /// cid
        /// </summary>
        public long cid { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        public string property_name { get; set; }

        /// <summary>
        /// 属性是否必填 0-否 1-是
        /// </summary>
        public long required { get; set; }

        /// <summary>
        /// 属性状态 0-下线 1-上线
        /// </summary>
        public long status { get; set; }

        /// <summary>
        /// 属性类型 NORMAL-普通属性 PROPERTY-销售属性 COMPLEX-组装销售属性
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 类目Id
        /// </summary>
        public long category_id { get; set; }

        /// <summary>
        /// 最多可选多少个属性值, 当属性选择类型为多选时生效
        /// </summary>
        public long multi_select_max { get; set; }

        /// <summary>
        /// 属性类型 0-自定义属性 1-类目枚举属性 2-系统预设枚举属性
        /// </summary>
        public long property_type { get; set; }

        /// <summary>
        /// 属性key
        /// </summary>
        public long property_id { get; set; }

        /// <summary>
        /// 类目排序
        /// </summary>
        public long sequence { get; set; }

        /// <summary>
        /// 类目属性Id，关联 relation_id
        /// </summary>
        public long relation_id { get; set; }

        /// <summary>
        /// 自定义属性类型 1-文本类型 2-链接类型 3-图片类型
        /// </summary>
        public long diy_type { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public List<GetCatePropertyV2Options> options { get; set; }
    }

    /// <summary>
    /// value is text and value_id is numeric; a caller must pick the one the request needs.
    /// </summary>
    public class GetCatePropertyV2Options
    {

        /// <summary>
        /// 属性值名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string value { get; set; }

        /// <summary>
        /// 属性值ID
        /// </summary>
        public long value_id { get; set; }

        /// <summary>
        /// sequence
        /// </summary>
        public long sequence { get; set; }
    }
}
