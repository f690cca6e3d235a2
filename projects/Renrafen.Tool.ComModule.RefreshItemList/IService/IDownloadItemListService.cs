using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.IService
{
    /// <summary>
    /// 委托类型：ProgressChangedEventHandler
    /// 作用：商品列表刷新进度改变事件
    /// </summary>
    delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 委托类型：DownloadEndEventHandler
    /// 作用：商品列表刷新结束事件
    /// </summary>
    delegate void DownloadEndEventHandler(bool downloadSuc);

    /// <summary>
    /// 委托类型：FireProgressChangedDel
    /// 作用：FireProgressChanged方法委托类型
    /// </summary>
    delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
    /// <summary>
    /// These delegates exist so the Fire methods can be passed to Control.Invoke. Their signatures
    /// must match FireDownloadEnd and FireProgressChanged.
    /// </summary>
    delegate void FireDownloadEndDel(bool downloadSuc);

    /// <summary>
    /// 接口名称：IDownloadItemListService
    /// 作用：下载宝贝列表服务接口
    /// </summary>
    interface IDownloadItemListService : ICommonServiceBase
    {
        /// <summary>
        /// 刷新进度改变事件
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// 刷新结束事件
        /// </summary>
        event DownloadEndEventHandler DownloadEnd;

        /// <summary>
        /// 开始刷新
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IDownloadItemListService.StartDownload(Sys_shop)"/>
        /// </summary>
        void StartDownload(Sys_shop shop);

        /// <summary>
        /// 终止刷新
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IDownloadItemListService.StopDownload()"/>
        /// </summary>
        void StopDownload();
    }
}
