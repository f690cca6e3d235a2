// jalrero.ToTaoBaoDataPackage.IService: the event delegates of the tool's detail download, written from their callers (DownLoadItemService, DownLoadItemDetailPresemter) after the video tool's copy.
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>下载进度改变</summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity entity);

    /// <summary>下载结束</summary>
    public delegate void DownloadEndEventHandler();

    /// <summary>在界面线程上触发下载结束事件</summary>
    public delegate void FireDownloadEndDel();

    /// <summary>在界面线程上触发下载进度事件</summary>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
}
