/*
 * Runs the batch deletion of historical orders for one shop behind a dialog. Start records the
 * shop id and shows the view, and the view calls OnDeleteOrderList with a cutoff time. That method
 * loads the matching orders, sizes the progress bar and hands the list to the service. The service
 * reports back through two events that the lazily created Service property subscribes on first
 * use: progress changes move the bar, and the finish event resets the view so another cutoff can
 * be chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    /// <summary>
    /// 批量删除历史订单表示层
    /// </summary>
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        /// <summary>
        /// Number of orders fetched by the last OnDeleteOrderList, kept only for the log line
        /// written after deletion.
        /// </summary>
        private int count;
        /// <summary>
        /// Set by Start and read by every later OnDeleteOrderList, so Start must run before any
        /// deletion is requested.
        /// </summary>
        private int _shopid;
        #region 字段

        /// <summary>
        /// 视图层
        /// </summary>
        private BatchDeleteOrderListView _deleteOrderListView;

        #endregion

        #region 服务层

        /// <summary>
        /// 服务层获取
        /// </summary>
        private IBatchDeleteOrderListService _batchDeleteOrderListService;

        #endregion

        #region 构造/析构函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public BatchDeleteOrderListPresenter()
        {

        }

        #endregion

        /// <summary>
        /// 服务层
        /// </summary>
        private IBatchDeleteOrderListService Service
        {
            get
            {
                // The service and both event subscriptions are created together, once, so the
                // handlers are not attached again while the field stays set.
                if (_batchDeleteOrderListService == null)
                {
                    _batchDeleteOrderListService =
                        ObjectGetter.GetService<IBatchDeleteOrderListService>();
                    _batchDeleteOrderListService.CheckProgressChanged +=
                        new jalrero.ZZPTOrderPrint.IService.ProgressChanged(
                            _batchDeleteOrderListService_CheckProgressChanged);
                    _batchDeleteOrderListService.UpdateFinished +=
                        new jalrero.ZZPTOrderPrint.IService.DeleteFinished(
                            _batchDeleteOrderListService_UpdateFinished);
                }
                return _batchDeleteOrderListService;
            }
        }
        /// <summary>
        /// /视图层
        /// </summary>
        public BatchDeleteOrderListView View
        {
            get
            {
                if (_deleteOrderListView == null)
                {
                    _deleteOrderListView = new BatchDeleteOrderListView();
                    _deleteOrderListView.Presenter = this;
                }
                return _deleteOrderListView;
            }
        }
        public void Start(int shopid)
        {
            _shopid = shopid;
            View.InitialView();
            View.ShowDialog();//显示UserControll
        }
        //工具关闭
        public void Stop()
        {
            // Goes through the lazy Service property, so if no service exists yet one is created
            // and subscribed before Stop is called on it.
            Service.Stop();
        }
        public void OnDeleteOrderList(string deadLineTime)
        {
            // The cutoff string and stored shop id select the orders; for example 120 matching
            // orders give a progress bar with maximum 120 starting at 0.
            IList<jalrero.ZZPTOrderPrint.DbEntity.Bill_order> list = Service.GetOrderList(deadLineTime, _shopid);
            count = list.Count;
            View.InitialProgress("正在删除订单,请稍候......", list.Count, 0);
            // Flag stays true while deletion runs and is set back to false by the finish handler.
            View.Flag = true;
            Service.DeleteOrderList(list);
            // The log line is written after DeleteOrderList returns and records the cutoff, the
            // order count and the current time.
            Log.WriteLog("拼多多平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:"
                                          + count + "。操作时间：" + DateTime.Now);
        }

        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
            // The progress bar is reset to a zero maximum with the finished message, then the
            // service's final value and text are shown and the delete control is made visible
            // again.
            View.Flag = false;
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);
        }

        private void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        
        /// <summary>
        /// The view field is not cleared, so View.Presenter below still reaches the disposed view;
        /// clearing the service field makes the next Service access build and subscribe a new
        /// instance.
        /// </summary>
        public void Dispose()
        {
            ((System.ComponentModel.Component)View).Dispose();
            _batchDeleteOrderListService = null;
            View.Presenter = null;
        }
    }
}
