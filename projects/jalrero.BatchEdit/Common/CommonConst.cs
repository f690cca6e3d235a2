namespace jalrero.BatchEdit.Common
{
    /// <summary>
    /// 工具常量
    /// </summary>
    public static class CommonConst
    {
        /// <summary>
        /// 工具数据库的密码（Base64）：工具数据库不加密，为空
        /// </summary>
        public const string CryptKey = "";
    }
}
