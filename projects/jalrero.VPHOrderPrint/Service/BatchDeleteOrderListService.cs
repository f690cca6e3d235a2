// BatchDeleteOrderListService: the service of 删除历史订单 (BatchDeleteOrderListPresenter, part 141); no part of this tool holds it. Written after
// the Kuaishou tool's (part 109) with this tool's BatchDeleteOrderService's way of working: the orders placed before the chosen time, deleted on
// a background thread over BatchDeleteOrderListDao, progress and the end reported on the UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        private readonly IBatchDeleteOrderListDao _deleteOrderListDao;
        private int _curIndex;
        private int _totalCount;
        private bool _inExc;

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        public event ProgressChanged CheckProgressChanged;
        public event DeleteFinished UpdateFinished;

        /// <summary>
        /// 下单时间早于给定时间的订单（所有网店）
        /// </summary>
        public IList<Bill_order> GetOrderList(string time)
        {
            return _deleteOrderListDao.GetOrderList(time, 0);
        }

        /// <summary>
        /// 在后台线程逐单删除（连同商品），每删一单报告进度，删完报告结束
        /// </summary>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            _totalCount = billOrdersList == null ? 0 : billOrdersList.Count;
            if (_totalCount == 0)
            {
                Fire(UpdateFinished);
                return;
            }
            _inExc = true;
            Thread thread = new Thread(DeleteOrders);
            thread.IsBackground = true;
            thread.Start(billOrdersList);
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void DeleteOrders(object orders)
        {
            try
            {
                foreach (Bill_order order in (IList<Bill_order>)orders)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    _deleteOrderListDao.DeleteOrder(order);
                    _curIndex++;
                    Fire(CheckProgressChanged);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除历史订单失败:" + ex);
            }
            Fire(UpdateFinished);
        }

        private void Fire(Delegate handler)
        {
            if (handler == null)
            {
                return;
            }
            string info = "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(handler, _curIndex, info);
            }
            else
            {
                handler.DynamicInvoke(_curIndex, info);
            }
        }
    }
}
