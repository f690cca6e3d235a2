using System.Collections.Generic;
using jalrero.BatchDelete.Common.DbEntity;

namespace jalrero.BatchDelete.IService
{
    /// <summary>
    /// 删除进度变化
    /// </summary>
    /// <param name="viewEntity">进度</param>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 删除结束
    /// </summary>
    public delegate void DeleteItemEndEventHandler();

    /// <summary>
    /// 开始删除，初始化进度
    /// </summary>
    /// <param name="viewEntity">进度</param>
    public delegate void InitalDeleteItemEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// 一个商品删除完成
    /// </summary>
    /// <param name="onlinekey">商品线上编码</param>
    public delegate void DeleteItemEndSingleEventHandler(string onlinekey);

    /// <summary>
    /// 批量删除商品服务接口：在后台线程删除，经事件报告进度
    /// </summary>
    public interface IDeleteItemService
    {
        /// <summary>
        /// 删除进度变化
        /// </summary>
        event ProgressChangedEventHandler DeleteItemProgressChanged;

        /// <summary>
        /// 删除结束
        /// </summary>
        event DeleteItemEndEventHandler DeleteItemEnd;

        /// <summary>
        /// 开始删除，初始化进度
        /// </summary>
        event InitalDeleteItemEventHandler InitalDeleteItemEventHanlder;

        /// <summary>
        /// 一个商品删除完成
        /// </summary>
        event DeleteItemEndSingleEventHandler DeleteItemEndSingleEventHandler;

        /// <summary>
        /// 开始删除
        /// </summary>
        /// <param name="onlinekeys">商品线上编码集合</param>
        void Start(IList<string> onlinekeys);

        /// <summary>
        /// 停止删除（当前商品删除完后停止）
        /// </summary>
        void Stop();
    }
}
