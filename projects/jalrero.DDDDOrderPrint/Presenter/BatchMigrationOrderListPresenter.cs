/*
 * Opens a modal dialog for migrating historical orders and feeds it progress from a migration
 * service. The view and the service are each created lazily on first access. Creating the service
 * also hooks its progress event, so every later progress report goes straight to View.SetProgress.
 * OnInsertOrderList adds five record counts into the progress maximum before it starts the insert,
 * and Dispose tears down the view and drops the service.
 */
using System;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class BatchMigrationOrderListPresenter : IBatchMigrationOrderListPresenter
    {
        private int count;
        private int _shopid;
        private BatchMigrationOrderListView _migrationOrderListView;
        private IBatchMigrationOrderListService _batchMigrationOrderListService;
        public BatchMigrationOrderListPresenter()
        {
        }
        /// <summary>
        /// The service is resolved once, on first use. The two event handlers are attached only
        /// here, so they are never subscribed twice.
        /// </summary>
        private IBatchMigrationOrderListService Service
        {
            get
            {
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
        /// The view is created on first access with a back-reference to this presenter, which
        /// Dispose later clears.
        /// </summary>
        public BatchMigrationOrderListView View
        {
            get
            {
                if (_migrationOrderListView == null)
                {
                    _migrationOrderListView = new BatchMigrationOrderListView();
                    _migrationOrderListView.Presenter = this;
                }
                return _migrationOrderListView;
            }
        }
        public void Start(int shopid)
        {
            _shopid = shopid;
            View.InitialView();
            // ShowDialog is modal, so Start returns only after the dialog closes.
            View.ShowDialog();
        }
        public void Stop()
        {            
            Service.Stop();
        }
        public void OnInsertOrderList()
        {
            // The total spans five kinds of records. For example, 100 orders, 150 products, 20
            // short names, 30 logistics numbers and 40 addresses give a progress maximum of 340,
            // and the bar starts at 0.
            count = Service.GetOrderListCount()+Service.GetOrderProductCount()+Service.GetItemShortNameCount()+Service.GetLogisticsNoCount()+Service.GetDeliveryAddressCount();
            View.InitialProgress("正在下载订单,请稍候......", count, 0);
            Service.InsertOrderList();
            Log.WriteLog("拼多多平台：迁移历史订单，总订单数:" + count + "。操作时间：" + System.DateTime.Now);
        }
        void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        { }
        void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public void Dispose()
        {
            // The view's back-reference is cleared after the view is disposed. The field still
            // holds the disposed instance, so the View call below returns that same object rather
            // than building a new one.
            View.Dispose();

            _batchMigrationOrderListService = null;
            View.Presenter = null;
        }
    }

   

}
