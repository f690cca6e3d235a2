using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.RefreshItemList.IPresenter
{
    /// <summary>
    /// 委托类型：RefreshEndEventHandler
    /// 作用：商品列表刷新结束事件
    /// </summary>
    public delegate void RefreshEndEventHandler();

    /// <summary>
    /// 类名：IRefreshItemListPresenter
    /// 作用：商品列表刷新Presenter接口
    /// </summary>
    public interface IRefreshItemListPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 根据任务ID启动下载
        /// </summary>
        /// <param name="taskId">任务ID</param>
        void Start(int taskId);
        /// <summary>
        /// 根据店铺ID启动下载
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        void StartByShopId(int shopId);
        /// <summary>
        /// 终止下载
        /// </summary>
        void StopRefresh();
        /// <summary>
        /// 释放资源
        /// </summary>
        void Dispose();
        /// <summary>
        /// 窗体视图
        /// </summary>
        UserControl DisplayView { get; }
        /// <summary>
        /// 商品列表刷新结束事件
        /// </summary>
        event RefreshEndEventHandler RefreshFinished;
    }
}
