// jalrero.CreateVideo.IService: the event delegates of the tool's download, video and export work, written from their callers (DownLoadItemService, CreateVideoDetailsService, the presenters).
using jalrero.CreateVideo.DbEntity;

namespace jalrero.CreateVideo.IService
{
    /// <summary>下载进度改变</summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity entity);

    /// <summary>下载结束</summary>
    public delegate void DownloadEndEventHandler();

    /// <summary>生成（导出）视频进度改变</summary>
    public delegate void CreateProgressChangedHandler(CreateVideoEndViewEntity viewEntity);

    /// <summary>生成（导出）视频结束</summary>
    public delegate void CreateVideoEndHandler(CreateVideoEndViewEntity viewEntity);

    /// <summary>在界面线程上触发下载结束事件</summary>
    public delegate void FireDownloadEndDel();

    /// <summary>在界面线程上触发下载进度事件</summary>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

    /// <summary>在界面线程上触发生成（导出）结束事件</summary>
    public delegate void FireCreateEndDel(CreateVideoEndViewEntity viewEntity);

    /// <summary>在界面线程上触发生成（导出）进度事件</summary>
    public delegate void CreateFireProgressChangedDel(CreateVideoEndViewEntity viewEntity);
}
