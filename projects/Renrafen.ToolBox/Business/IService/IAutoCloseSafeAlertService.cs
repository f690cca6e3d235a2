using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IService
{
    /// <summary>
    /// 安全警告自动关闭服务业务接口
    /// </summary>
    interface IAutoCloseSafeAlertService : IServiceBase
    {
        /// <summary>
        /// 开始计时
        /// </summary>
        void Start();

        /// <summary>
        /// 停止计时（完成自动关闭）
        /// </summary>
        void Stop();
    }
}
