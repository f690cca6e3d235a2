// BatchDeleteOrderListService: 删除历史订单, a shop's orders placed before a time deleted on a background thread, with its progress and end raised on the
// shell's label thread; no part of this tool holds it; written after the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/BatchDeleteOrderListService.cs)
// with the members its presenter calls (that tool's deletion log to its vendor server is not part of this tool).
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        private readonly IBatchDeleteOrderListDao _deleteOrderListDao;
        private volatile bool _inExc;
        private int _curIndex;
        private int _totalCount;

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        public event ProgressChanged CheckProgressChanged;

        public event DeleteFinished UpdateFinished;

        public int GetOrderListCount(string time, int shopid)
        {
            // DeleteOrderList counts against this total.
            _totalCount = _deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        public void DeleteOrderList(string time, int shopid)
        {
            _curIndex = 0;
            _inExc = true;
            new Thread(() => DeleteOrders(time, shopid)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// 删除线程：每轮取出至多5000单删除，轮数按删除前的总数
        /// </summary>
        private void DeleteOrders(string time, int shopid)
        {
            try
            {
                int rounds = (_totalCount + 4999) / 5000;
                for (int i = 0; i < rounds && _inExc; i++)
                {
                    foreach (Bill_order order in _deleteOrderListDao.GetOrderList(time, shopid))
                    {
                        if (!_inExc)
                        {
                            break;
                        }
                        _deleteOrderListDao.DeleteOrder(order);
                        _curIndex++;
                        OnLabelThread(delegate { if (CheckProgressChanged != null) CheckProgressChanged(_curIndex, ProgressInfo()); });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                _inExc = false;
                OnLabelThread(delegate { if (UpdateFinished != null) UpdateFinished(_curIndex, ProgressInfo()); });
            }
        }

        private string ProgressInfo()
        {
            return "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!";
        }

        private static void OnLabelThread(System.Windows.Forms.MethodInvoker action)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
