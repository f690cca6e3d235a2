// The platform codes the short-video shop client factory tells its two kinds of shop apart by, written from its callers.
namespace Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    internal static class EnumHelper
    {
        /// <summary>
        /// 平台类型（值为店铺的 Sysid）
        /// </summary>
        internal enum PlatType
        {
            /// <summary>
            /// 短视频小店
            /// </summary>
            melledor = 50,

            /// <summary>
            /// 短视频小店（跨境）
            /// </summary>
            DYXDCJDD = 1066
        }
    }
}
