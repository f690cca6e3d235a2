// Renrafen.Tool.ComModule.Commom.IViewStop: written from its callers (views that a tool stops before it is closed).
namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 可停止的视图：关闭工具前停止视图中正在进行的操作
    /// </summary>
    public interface IViewStop
    {
        /// <summary>
        /// 停止当前操作
        /// </summary>
        void Stop();
    }
}
