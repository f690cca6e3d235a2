namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 标签页视图实体
    /// </summary>
    class TabPageViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 标识码
        /// </summary>
        public string ToolCode { get; set; }
        /// <summary>
        /// 是否需要销毁
        /// </summary>
        public bool NeedDispose { get; set; }

        /// <summary>
        /// Leaves ToolCode null and NeedDispose false until set.
        /// </summary>
        public TabPageViewEntity()
        {
        }
    }
}
