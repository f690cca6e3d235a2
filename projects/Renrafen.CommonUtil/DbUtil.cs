namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据库文本工具
    /// </summary>
    public static partial class DbUtil
    {
        /// <summary>
        /// 处理放进单引号 SQL/筛选文本中的值：单引号变为两个单引号；null 为空串
        /// </summary>
        public static string OerateSpecialChar(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
