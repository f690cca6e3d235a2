using JALDATRO.Common;

namespace JALDATRO.Response
{
    /// <summary>
    /// Category properties; required marks a property that must be filled when adding a product,
    /// and options lists its allowed values.
    /// </summary>
    public class ProductGetCatePropertyResponse : MELLEDORResponse
    {
        /// <summary>
        /// 响应
        /// </summary>
        public CateProperty[] data { get; set; }
    }

    /// <summary>
    /// 栏目属性
    /// </summary>
    public class CateProperty
    {
        /// <summary>
        /// 属性id
        /// </summary>
        public int property_id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string property_name { get; set; }
        /// <summary>
        /// 非空
        /// </summary>
        public bool required { get; set; }
        /// <summary>
        /// 选项
        /// </summary>
        public PropOptions[] options { get; set; }
    }

    /// <summary>
    /// 属性
    /// </summary>
    public class PropOptions
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string value { get; set; }
    }
}
