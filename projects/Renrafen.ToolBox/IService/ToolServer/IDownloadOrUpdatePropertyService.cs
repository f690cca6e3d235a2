using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer
{
    /// <summary>
    /// 下载或更新属性服务
    /// </summary>
    interface IDownloadOrUpdatePropertyService : IServiceBase
    {
        /// <summary>
        /// 下载或者更新系统属性
        /// </summary>
        /// <param name="sysSortId"></param>
        void DownloadOrUpdateSysProperty(int sysSortId);

        /// <summary>
        /// 下载或更新属性默认值
        /// </summary>
        void DownloadOrUpdatePropertyDefaultValue(int sysSortId);

        /// <summary>
        /// 重新下载分类属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        bool ReDownloadSortProperty(int sortId);

        
    }
}
