using Renrafen.DbEntity.ToolServer.Paipai;
using Renrafen.ToolBox.Service;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 又拍的AppInfo
    /// </summary>
    static class YupooAppInfo
    {
        /// <summary>
        /// 又拍AppKey
        /// </summary>
        internal static string YpAppKey { get; set; }

        /// <summary>
        /// 又拍Seckey
        /// </summary>
        internal static string YpSeckey { get; set; }
    }
}
