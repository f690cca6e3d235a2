// IStop: a view that must stop its work before the tool closes (ToolPresenter.OnCloseTool asks the current view); no part holds this tool's, written as the BatchDelete tool's. (copied from projects/jalrero.OrderPrint/IView/IStop.cs and fitted to this tool)
namespace jalrero.WeldeNo.IView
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
