/*
 * Plain data holders with only string get/set properties and no logic: one pairs a value with an
 * alias and image address, one carries a property key, value and name forms, and one pairs a value
 * with a name.
 */
namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 属性别名实体
    /// </summary>
    public class PropertyAliasViewEntity
    {
        /// <summary>
        /// Nothing here checks that Value and Alias agree; each string is null until set.
        /// </summary>
        public string Value { get; set; }

        public string Alias { get; set; }

        /// <summary>
        /// 宝贝属性图片地址
        /// </summary>
        public string ImageUrl { get; set; }
    }

    /// <summary>
    /// 属性实体
    /// </summary>
    public class PropsViewEntity
    {
        public string ProKey { get; set; }

        public string PropertyValue { get; set; }

        public string PropertyName { get; set; }

        /// <summary>
        /// 属性值的名称
        /// </summary>
        public string PropertyValueName { get; set; }

        /// <summary>
        /// 属性带名称的形式
        /// </summary>
        public string PropertyValueAndName { get; set; }

    }

    /// <summary>
    /// Holds a value with its name.
    /// </summary>
    public class SellProInfo
    {
        public string Value { get; set; }

        public string Name { get; set; }
    }

}
