using jalrero.BatchDelete.Common.DbEntity;

namespace jalrero.BatchDelete.Service
{
    /// <summary>
    /// 在界面线程中触发删除结束事件
    /// </summary>
    internal delegate void FireDeleteItemEndDel();

    /// <summary>
    /// 在界面线程中触发删除进度变化事件
    /// </summary>
    internal delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 在界面线程中触发开始删除事件
    /// </summary>
    internal delegate void InitalDeleteItemDel(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 在界面线程中触发一个商品删除完成事件
    /// </summary>
    internal delegate void FireDeleteItemEndSingle(string onlinekey);
}
