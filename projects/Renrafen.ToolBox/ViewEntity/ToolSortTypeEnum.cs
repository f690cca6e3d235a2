namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具排序逻辑方式
    /// </summary>
    public enum ToolSortTypeEnum
    {
        /// <summary>
        /// 无排序
        /// </summary>
        None=0,
        /// <summary>
        /// 按名称排序
        /// </summary>
        ByName=1,
        /// <summary>
        /// 按使用量排序
        /// </summary>
        ByUseNum=2,
        /// <summary>
        /// 按发布时间排序
        /// </summary>
        ByPubTime=3,
        /// <summary>
        /// 按匹配度排序
        /// </summary>
        ByMatching=4,
        /// <summary>
        /// 按默认排序
        /// </summary>
        ByDefault=5,
    }
}
