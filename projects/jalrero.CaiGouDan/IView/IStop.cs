// IStop: no part of this tool holds it; written after the FCC tool's IStop (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
namespace jalrero.CaiGouDan.IView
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
