
namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 名称-值对，用作下拉框等的数据项（显示 Name，取值 Value）
    /// </summary>
    public partial class Bean
    {
        public Bean()
        {
        }

        public Bean(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Name ?? string.Empty;
        }
    }

    /// <summary>
    /// 带图标的名称-值对
    /// </summary>
    public partial class BeanWithImg : Bean
    {
        public System.Drawing.Image Img { get; set; }
    }
}
