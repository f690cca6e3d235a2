namespace jalrero.ImportTool.IView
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
