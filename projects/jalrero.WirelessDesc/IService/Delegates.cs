// jalrero.WirelessDesc.IService: the event delegates of the tool's download and mobile-description work, written from their callers (DownLoadItemService, CreateMobileDescService, the presenters).
using jalrero.WirelessDesc.DbEntity;

namespace jalrero.WirelessDesc.IService
{
    /// <summary>进度改变</summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity entity);

    /// <summary>下载结束</summary>
    public delegate void DownloadEndEventHandler();

    /// <summary>生成手机详情结束</summary>
    public delegate void CreateMobileDescEndEventHandler();

    /// <summary>生成手机详情开始时初始化进度条</summary>
    public delegate void InitalCreateMobileDescEventHandler(ProgressBarViewEntity entity);

    /// <summary>在界面线程上触发下载结束事件</summary>
    public delegate void FireDownloadEndDel();

    /// <summary>在界面线程上触发进度事件</summary>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

    /// <summary>在界面线程上触发生成结束事件</summary>
    public delegate void FireCreateMobileDescEndDel();

    /// <summary>在界面线程上初始化生成进度</summary>
    public delegate void InitalCreateMobileDescDel(ProgressBarViewEntity viewEntity);
}
