namespace Renrafen.ToolBox.IDao
{
    /// <summary>
    /// 用途：用户基础数据枚举
    /// 注意：确保枚举值不会改变
    /// </summary>
    public enum UserBaseDataTypeEnum
    {
        /// <summary>
        /// The explicit value is stored, so it must not change.
        /// </summary>
        ShopData = 2,
    }
}
