namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 备单视图实体
    /// </summary>
    class BackDataViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 退出程序时提醒备份
        /// </summary>
        public bool AlertBackWhenExit { get; set; }
        /// <summary>
        /// 备单时间间隔
        /// </summary>
        public int Interval { get; set; }

    }
}
