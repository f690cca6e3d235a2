using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>
    /// DownLoadItemService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IDownLoadItemService
    {
        IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId);
        void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        void DownloadItem(object items);
        void StopDownload();
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        event DownloadEndEventHandler DownloadEnd;
    }
}
