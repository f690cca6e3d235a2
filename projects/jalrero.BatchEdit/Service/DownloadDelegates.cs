using jalrero.BatchEdit.DbEntity;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// 在界面线程上触发下载结束事件
    /// </summary>
    internal delegate void FireDownloadEndDel();

    /// <summary>
    /// 在界面线程上触发下载进度事件
    /// </summary>
    internal delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
}
