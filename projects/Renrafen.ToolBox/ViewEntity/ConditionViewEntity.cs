namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 筛选条件视图实体
    /// </summary>
    class ConditionViewEntity
    {
        /// <summary>
        ///  条件名称（显示用）
        /// </summary>
        public string ConditionName { get; set; }
        /// <summary>
        /// 条件值(数据库查询用)
        /// </summary>
        public string ConditionValue { get; set; }

        /// <summary>
        /// 条件类型
        /// </summary>
        public ConditionTypeEnum ConditionType { get; set; }

    }
}
