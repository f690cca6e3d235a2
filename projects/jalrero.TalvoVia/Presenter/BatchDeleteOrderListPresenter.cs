/*
 * Runs a modal dialog that deletes one shop's orders dated before a chosen deadline and shows
 * progress while the service works. Start records the shop id and opens the view.
 * OnDeleteOrderList fetches the matching orders, sizes the progress display, hands the orders to
 * the service and logs the total. The service is created on first use, and its two events report
 * back to the view: CheckProgressChanged moves the progress, and UpdateFinished resets it and
 * shows the delete control again.
 */
using System;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using Jalrero.OrderCommon.Common;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.Common;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// 批量删除订单表现层类
    /// </summary>
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        /// <summary>
        /// Size of the order list from the last OnDeleteOrderList call; it is used only in the log
        /// line written after DeleteOrderList returns.
        /// </summary>
        private int count;

        /// <summary>
        /// Shop whose orders are fetched. It stays 0 until Start sets it, so OnDeleteOrderList
        /// reads a real shop only after Start has run.
        /// </summary>
        private int _shopid = 0;

        #region 成员变量

        private BatchDeleteOrderListView _deleteOrderListView;

        private IBatchDeleteOrderListService _batchDeleteOrderListService;

        #endregion

        #region 构造函数

        public BatchDeleteOrderListPresenter()
        {

        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 数据服务
        /// </summary>
        private IBatchDeleteOrderListService Service
        {
            get
            {
                // The handlers are attached only when the service is first created, so repeated
                // accesses never subscribe twice. After Dispose clears the field, the next access
                // resolves a new service and subscribes to it.
                if (_batchDeleteOrderListService == null)
                {
                    _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();

                    //检查数据进度改变时触发事件
                    _batchDeleteOrderListService.CheckProgressChanged += _batchDeleteOrderListService_CheckProgressChanged;

                    //执行更新完成后触发事件
                    _batchDeleteOrderListService.UpdateFinished += _batchDeleteOrderListService_UpdateFinished;
                }

                return _batchDeleteOrderListService;
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 获取一个视图
        /// </summary>
        public BatchDeleteOrderListView View
        {
            get
            {
                if (_deleteOrderListView == null)
                {
                    _deleteOrderListView = new BatchDeleteOrderListView();
                    // The view gets a reference back to this presenter when it is created, so
                    // there is one view per presenter until Dispose.
                    _deleteOrderListView.Presenter = this;
                }
                return _deleteOrderListView;
            }
        }

        /// <summary>
        /// 启动表现层
        /// </summary>
        public void Start(int shopid)
        {
            // This is stored before the dialog opens because ShowDialog blocks until the window
            // closes, and any OnDeleteOrderList call made while it is open reads this field.
            _shopid = shopid;
            View.InitialView();
            View.ShowDialog();
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public void Stop()
        {
            // If the service was not created yet, reading Service here creates it and subscribes
            // to it before Stop is called.
            Service.Stop();
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="deadLineTime"></param>
        public void OnDeleteOrderList(string deadLineTime)
        {
            var list = Service.GetOrderList(deadLineTime,_shopid);
            count = list.Count;
            // The progress is sized to the number of fetched orders before the list goes to the
            // service.
            View.InitialProgress("正在删除订单,请稍候......", list.Count, 0);
            View.Flag = true;
            Service.DeleteOrderList(list);
            Log.WriteLog("返利网平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count + "。操作时间：" + DateTime.Now);
        }

        /// <summary>
        /// 执行更新完成
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
            // Flag was raised in OnDeleteOrderList before deletion and is lowered here on
            // completion. The progress is then reset, the final value and message are shown, and
            // the delete control is made visible.
            View.Flag = false;
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);
        }

        /// <summary>
        /// 检查数据进度变更
        /// </summary>
        /// <param name="curValue">当前值</param>
        /// <param name="progressInfo">进度信息</param>
        void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        #endregion

        #region  IPresenterBase 成员

        #region Dispose

        /// <summary>
        /// 释放掉资源
        /// </summary>
        public void Dispose()
        {
            // The view field is not cleared, so the View getter below returns the same disposed
            // instance rather than building a new one.
            View.Dispose();
            _batchDeleteOrderListService = null;
            View.Presenter = null;
        }

        #endregion

        #endregion
    }
}
