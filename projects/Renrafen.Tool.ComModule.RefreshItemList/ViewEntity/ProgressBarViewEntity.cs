/*
 * Holds the values a progress bar view shows: a task description, the maximum and current
 * positions, and a progress text.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.RefreshItemList.ViewEntity
{
    /// <summary>
    /// 进度条视图实体
    /// </summary>
    public class ProgressBarViewEntity : ViewEntityBase
    {
        public string TaskInfo { get; set; }

        public int MaxValue { get; set; }

        public int CurValue { get; set; }

        public string ProgressInfo { get; set; }

    }
}
