/*
 * Runs a modal dialog that moves a shop's historical orders in through a migration service and
 * shows the progress. Start keeps the shop id, prepares the view and then blocks in ShowDialog.
 * OnInsertOrderList adds five service counts together to get the progress maximum, then asks the
 * service to insert. The service's progress event is passed on to the view, and its finished event
 * goes to an empty handler. Dispose releases the view and drops the service, so the next use of
 * Service resolves a new one and subscribes to it again.
 */
using System;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 批量迁移订单
    /// </summary>
    public class BatchMigrationOrderListPresenter : IBatchMigrationOrderListPresenter
    {
        /// <summary>
        /// 批量迁移订单数量
        /// </summary>
        private int count = 0;

        /// <summary>
        /// 店铺编号
        /// </summary>
        private int _shopid;

        /// <summary>
        /// 页面
        /// </summary>
        private BatchMigrationOrderListView _migrationOrderListView;

        /// <summary>
        /// 服务
        /// </summary>
        private IBatchMigrationOrderListService _batchMigrationOrderListService;

        /// <summary>
        /// 构造方法
        /// </summary>
        public BatchMigrationOrderListPresenter()
        { }

        /// <summary>
        /// 批量迁移订单列表服务
        /// </summary>
        private IBatchMigrationOrderListService Service
        {
            get
            {
                // The service is resolved and its two events are wired only on first use. Dispose
                // sets the field back to null, so a later use resolves the service and subscribes
                // again.
                if (_batchMigrationOrderListService == null)
                {
                    _batchMigrationOrderListService = ObjectGetter.GetService<IBatchMigrationOrderListService>();
                    _batchMigrationOrderListService.CheckProgressChanged += new ProgressChanged(_batchDeleteOrderListService_CheckProgressChanged);
                    _batchMigrationOrderListService.UpdateFinished += new DeleteFinished(_batchDeleteOrderListService_UpdateFinished);
                }

                return _batchMigrationOrderListService;
            }
        }

        /// <summary>
        /// 批量迁移订单列表页面
        /// </summary>
        public BatchMigrationOrderListView View
        {
            get
            {
                if (_migrationOrderListView == null)
                {
                    // The view is created once and linked back to this presenter so it can call
                    // in; Dispose clears that link.
                    _migrationOrderListView = new BatchMigrationOrderListView();
                    _migrationOrderListView.Presenter = this;
                }
                return _migrationOrderListView;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="shopid">店铺编号</param>
        public void Start(int shopid)
        {
            _shopid = shopid;

            // InitialView runs before the modal show. ShowDialog blocks until the dialog closes,
            // so a migration started from the dialog runs while Start is still on the stack.
            View.InitialView();
            View.ShowDialog();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            Service.Stop();
        }

        /// <summary>
        /// 保存订单列表
        /// </summary>
        public void OnInsertOrderList()
        {
            // The progress maximum is the sum of five separate counts. For example, 100 orders,
            // 250 products, 40 short names, 90 logistics numbers and 100 addresses give 580. The
            // first call through Service resolves the service and subscribes to it.
            count = Service.GetOrderListCount() + Service.GetOrderProductCount() + Service.GetItemShortNameCount() + Service.GetLogisticsNoCount() + Service.GetDeliveryAddressCount();
            View.InitialProgress("正在下载订单,请稍候......", count);
            // The logged total is the same summed value that was used as the progress maximum.
            Service.InsertOrderList();
            //保存日志，用于以后分析系统功能状况
            Log.WriteLog("拼多多平台：迁移历史订单，总订单数:" + count.ToString() + "。操作时间：" + DateTime.Now.ToString());
        }

        /// <summary>
        /// 更新完成
        /// </summary>
        /// <param name="curValue">更新数量</param>
        /// <param name="progressInfo">进度信息</param>
        void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="curValue">更新数量</param>
        /// <param name="progressInfo">进度信息</param>
        void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            // Each progress event from the service updates the dialog's bar and text directly.
            View.SetProgress(curValue, progressInfo);
        }

        #region IPresenterBase 成员

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // The view is disposed first, and its presenter link is cleared afterwards through the
            // same property.
            View.Dispose();
            _batchMigrationOrderListService = null;
            View.Presenter = null;
        }

        #endregion
    }
}
