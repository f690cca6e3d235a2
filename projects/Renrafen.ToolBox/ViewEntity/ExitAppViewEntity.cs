namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 退出程序视图实体
    /// </summary>
    class ExitAppViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 下次不再提示退出
        /// </summary>
        public bool NoRemindNextTime { set; get; }
        /// <summary>
        /// 选择的退出操作类型
        /// </summary>
        public int SelectOpe { set; get; }

    }
}
