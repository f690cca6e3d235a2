// The tool's view interfaces, written from the views of part 078 that implement them.
using jalrero.RepeatItem.Common;

namespace jalrero.RepeatItem.IView
{
    /// <summary>
    /// 关闭工具前需要停止的界面
    /// </summary>
    public interface IStop
    {
        void Stop();
    }

    /// <summary>
    /// 检测进度界面
    /// </summary>
    public interface IRepeatProductCheckView
    {
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(ProgressBarViewEntity viewEntity);
    }

    /// <summary>
    /// 删除进度界面
    /// </summary>
    public interface IDeleteRepeatProductView
    {
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
