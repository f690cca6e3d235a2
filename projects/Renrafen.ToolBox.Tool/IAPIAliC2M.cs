/*
 * Declares a contract that exposes a settable order component.
 */
using ToolServer;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIAliC2M
    {
        /// <summary>
        /// 聚合平台订单类
        /// </summary>
        IAPIAliC2MOrder Order { get; set; }
    }
}
