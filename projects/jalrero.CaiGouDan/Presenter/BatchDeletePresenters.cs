// BatchDeleteOrderPresenter (删除订单 / 批量删除) and BatchDeleteOrderListPresenter (删除历史订单) that OrderListPresenter opens; no part of this tool
// holds them, written after the Taobao tool's (part 164) with the members this tool's callers use.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter, IPresenterBase
    {
        private readonly IBatchDeleteOrderService _deleteOrderService;
        private BatchDeleteOrderView _deleteOrderView;
        private IList<int> _orderIds;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService)
        {
            _deleteOrderService = deleteOrderService;
        }

        public BatchDeleteOrderView View
        {
            get
            {
                if (_deleteOrderView == null)
                {
                    _deleteOrderView = new BatchDeleteOrderView { Presenter = this };
                }
                return _deleteOrderView;
            }
        }

        /// <summary>
        /// Returns Cancel without opening the view when there are no order IDs.
        /// </summary>
        public DialogResult Start(IList<int> orderIds)
        {
            if (orderIds == null || orderIds.Count < 1)
            {
                return DialogResult.Cancel;
            }
            _orderIds = orderIds;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
            ExcuteUseProgessBar.Excute("删除订单", parms => { _deleteOrderService.Delete(_orderIds); return true; }, new object[0]);
        }

        public void Dispose()
        {
            if (_deleteOrderView != null)
            {
                _deleteOrderView.Presenter = null;
                _deleteOrderView.Dispose();
                _deleteOrderView = null;
            }
        }
    }

    /// <summary>
    /// Presenter for deleting all orders of one shop older than a chosen time, with progress driven by service events.
    /// </summary>
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        private int _shopid;
        private BatchDeleteOrderListView _deleteOrderListView;
        private IBatchDeleteOrderListService _batchDeleteOrderListService;

        private IBatchDeleteOrderListService Service
        {
            get
            {
                if (_batchDeleteOrderListService == null)
                {
                    _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                    _batchDeleteOrderListService.CheckProgressChanged += (curValue, progressInfo) => View.SetProgress(curValue, progressInfo);
                    _batchDeleteOrderListService.UpdateFinished += _batchDeleteOrderListService_UpdateFinished;
                }
                return _batchDeleteOrderListService;
            }
        }

        public BatchDeleteOrderListView View
        {
            get
            {
                if (_deleteOrderListView == null)
                {
                    _deleteOrderListView = new BatchDeleteOrderListView { Presenter = this };
                }
                return _deleteOrderListView;
            }
        }

        public void Start(int shopid)
        {
            // Must be set before the dialog opens, because OnDeleteOrderList reads it for both the count and the delete.
            _shopid = shopid;
            View.InitialView();
            View.ShowDialog();
        }

        public void Stop()
        {
            Service.Stop();
        }

        public void OnDeleteOrderList(string deadLineTime)
        {
            int count = Service.GetOrderListCount(deadLineTime, _shopid);
            View.InitialProgress("正在删除订单,请稍候......", count, 0);
            View.Flag = true;
            Service.DeleteOrderList(deadLineTime, _shopid);
            Renrafen.CommonUtil.Log.WriteLog("天猫采购单：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count + "。操作时间：" + DateTime.Now);
        }

        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
            View.Flag = false;
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);
        }
    }
}
