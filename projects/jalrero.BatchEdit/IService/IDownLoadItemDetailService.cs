using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.DbEntity;

namespace jalrero.BatchEdit.IService
{
    /// <summary>
    /// 下载进度改变
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity entity);

    /// <summary>
    /// 下载结束
    /// </summary>
    public delegate void DownloadEndEventHandler();

    /// <summary>
    /// 下载选中商品的详情到工具数据库，按平台（SysInfoEnum的名称）注册（实现：DownLoadItemDetailTaobaoService、DownLoadItemDetailPaipaiService）
    /// </summary>
    public interface IDownLoadItemDetailService
    {
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;

        event DownloadEndEventHandler DownloadEnd;

        void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem);
    }
}
