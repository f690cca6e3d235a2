// IStop: the view that ToolPresenter stops before the tool closes, written from its caller (no part holds it).
namespace jalrero.TalvoVia.IView
{
    /// <summary>
    /// 关闭工具前需要停止的界面
    /// </summary>
    public interface IStop
    {
        /// <summary>
        /// 停止当前操作
        /// </summary>
        void Stop();
    }
}
