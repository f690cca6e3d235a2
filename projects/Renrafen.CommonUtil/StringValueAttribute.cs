namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 给枚举项标注对应的字符串值（如接口中的状态码）
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public partial class StringValueAttribute : System.Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        /// <summary>
        /// 字符串值
        /// </summary>
        public string Value { get; private set; }
    }
}
