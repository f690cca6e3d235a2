namespace jalrero.AutoRepair
{
    /// <summary>
    /// 下载或修复结束时触发（与工具箱 Renrafen.ToolBox.IService 中的同名委托相同）
    /// </summary>
    public delegate void DownOrUpgradeFinishEventHandler(bool suc, string toolCode, string toolName);

    /// <summary>
    /// 下载或修复进度变化时触发：curValue 逐步增至 maxValue，taskInfo 为任务说明，curProgressInfo 为当前步骤
    /// </summary>
    public delegate void DownOrUpgradeProgressChangedEventHandler(string toolCode, int maxValue, int curValue, string taskInfo, string curProgressInfo);
}
