/*
 * Runs the batch logistics-update dialog. Start fills the view with the orders and shows it
 * modally. UpdateLogisticsInfo resets the progress bar and hands the orders to the service. The
 * service reports back through progress and finish events that the constructor subscribes to:
 * progress goes to the view's progress bar, and the finish event passes per-order results to the
 * grid. Stop only forwards the request to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using System.Windows.Forms;

namespace jalrero.OrderPrint.Presenter
{
    public class BatchUpdateLogisticsInfoPresenter : IBatchUpdateLogisticsInfoPresenter
    {
        private BatchUpdateLogisticsInfoView _view;
        private IBatchUpdateLogisticsInfoService _service;
        /// <summary>
        /// Created on first access with this presenter attached, then reused for every later call.
        /// </summary>
        private BatchUpdateLogisticsInfoView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BatchUpdateLogisticsInfoView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public BatchUpdateLogisticsInfoPresenter(IBatchUpdateLogisticsInfoService sevice)
        {
            _service = sevice;
            _service.UpdateItemProgressChanged += new UpdateItemProgressChanged(_service_UpdateItemProgressChanged);
            _service.UpdateItemFinished +=new UpdateItemFinished(_service_UpdateItemFinished);
        }
        /// <summary>
        /// Receives one state entry per updated order and passes them to the grid refresh.
        /// </summary>
        void _service_UpdateItemFinished(List<SendItemStateEntity> updateStateEntity)
        {
            this.View.ReflashDatagridView(updateStateEntity);
        }

        void _service_UpdateItemProgressChanged(int curValue, string progressInfo)
        {
            this.View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 批量修改物流信息
        /// </summary>
        /// <param name="orderList"></param>
        public void Start(IList<Bill_order> orderList)
        {
            this.View.InitView(orderList);
            this.View.ShowDialog();
        }

        public void UpdateLogisticsInfo(IList<Bill_order> orderList)
        {
            // Sets the progress bar to 0 out of the order count before the service begins
            // reporting.
            this.View.InitialView("正在初始化。。。", orderList.Count, 0);
            _service.UpdateLogisticsInfo(orderList);
        }
        public void Stop()
        {
            _service.Stop();
           
        }
    }
}
