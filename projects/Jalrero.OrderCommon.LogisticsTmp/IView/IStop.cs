namespace Jalrero.OrderCommon.LogisticsTmp.IView
{
    /// <summary>
    /// 停止程序接口
    /// </summary>
    public interface IStop
    {
        /// <summary>
        /// 停止
        /// </summary>
        void Stop();
    }
}
