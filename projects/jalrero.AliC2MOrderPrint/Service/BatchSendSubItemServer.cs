/*
 * Delivers a list of orders one by one on a background thread, and reports progress and per-order
 * results through two events. SendItem resets the counters and the result list, then starts Send.
 * For each order, Send resolves the shop and calls IxvonexApiService.DealItem; on an empty error
 * string it saves the order with state 2 and new times. The worker writes the counters and
 * listSendState, and the UI-thread handlers read them through ToolServer.InvokeLabel. The finished
 * event fires from the progress callback once every order is counted, or early when _inExc is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Ixvonex.Api.Request;
using Ixvonex.Api;
using jalrero.AliC2MOrderPrint.Common;
using System.Drawing;
using Ixvonex.Api.Response;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class BatchSendSubItemServer : IBatchSendSubItemServer, IServiceBase
    {
        /// <summary>
        /// Orders handled so far, whether they failed or not. It is raised before each progress
        /// report, so after the last order it equals _totalCount and the finished event fires.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag set by SendItem. Send checks it before each order; when it is false, Send
        /// raises the finished event with the results so far and returns.
        /// </summary>
        private bool _inExc;
        private int _totalCount;
        private int _successCount;
        private int _failCount;

        private IOrderListDao _OrderListDao;
        private IBatchSendSubItemDao _BatchSendSubItemDao;
        private IOrderListService _orderListService;

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// Per-order results handed to the finished handlers. SendItem replaces this with a new
        /// list instead of clearing it, so a list a handler kept from an earlier run stays intact.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();

        public BatchSendSubItemServer(IOrderListDao IOrderListDao, IBatchSendSubItemDao IBatchSendSubItemDao, IOrderListService IOrderListService)
        {
            this._OrderListDao = IOrderListDao;
            this._BatchSendSubItemDao = IBatchSendSubItemDao;
            this._orderListService = IOrderListService;
        }

        /// <summary>
        /// Wraps the single code in a one-element list for the DAO's multi-code query.
        /// </summary>
        public IList<Bill_order> GetOrderList(string ordercode)
        {
            return _OrderListDao.GetOrderListByOrderCodes(new List<string>() { ordercode });
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public System.Drawing.Image GetSysImage(int sysid)
        {
            return ToolServer.GetSysImg(sysid);
        }

        public string GetSpilitLogisticsNo(string OrderCode)
        {
            return _BatchSendSubItemDao.GetLogisticNo(OrderCode);
        }



        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _BatchSendSubItemDao.GetOrderByLogisticNo(logisticNo);
        }
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _BatchSendSubItemDao.GetOrderProduct(OrderCode);
        }

        /// <summary>
        /// Counters are reset before the thread starts, so the first progress report counts from
        /// zero. A null list throws here at Count. The worker is a background thread, so it does
        /// not keep the process alive on exit.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = listOrder.Count;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _inExc = true;

            Thread thread = new Thread(new ParameterizedThreadStart(Send));
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// A null or empty list returns without raising either event, so nothing reports completion
        /// for that call.
        /// </summary>
        private void Send(object billOrder)
        {
            IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
            if (listOrder == null || listOrder.Count < 1)
            {
                return;
            }

            Sys_shop shop = null;
            SendItemStateEntity entity = null;
            foreach (Bill_order order in listOrder)
            {
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(this.listSendState);
                    return;
                }
                // Each order starts as a success; only a missing shop or a non-empty error from
                // DealItem turns it into a failure.
                entity = new SendItemStateEntity();
                entity.orderId = order.Id;
                entity.Success = true;//成功标示
                #region 获取网店
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop still advances _curIndex and raises progress, so the finished
                // event can still fire after the last order even when that order fails here.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid.ToString() + ")");

                    _failCount++;
                    _curIndex++;

                    entity.Success = false;//失败标示
                    entity.Errors = "获取网店数据失败";//失败原因
                    listSendState.Add(entity);
                    FireProgressChangedSafe();
                    continue;
                }
                #endregion

                string errorInfo = string.Empty;
                #region 开始发货
                IxvonexApiService service = new IxvonexApiService(_orderListService, _BatchSendSubItemDao);
                // DealItem's result is the error text. An empty string means success; anything
                // else marks the order failed and leaves it unsaved.
                errorInfo = service.DealItem(shop, order, true);

                if (errorInfo.Length > 0)
                {
                    entity.Success = false;//失败标示
                }
                else
                {
                    // Only a successful delivery is written back: state 2, and both modification
                    // and delivery times set from ToolServer.Taobao.TaobaoTime, then saved through
                    // UpdateOrder.
                    order.State = 2;
                    order.Modifytime = ToolServer.Taobao.TaobaoTime;
                    order.Deliverytime = ToolServer.Taobao.TaobaoTime;

                    _BatchSendSubItemDao.UpdateOrder(order);
                }
                #endregion

                #region 记录成功或者失败的订单信息
                // Errors is set on success too, where it holds the empty string.
                entity.Errors = errorInfo;//失败原因
                if (entity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }

                _curIndex++;

                listSendState.Add(entity);
                FireProgressChangedSafe();
                #endregion
            }
        }

        /// <summary>
        /// Control.Invoke runs the handler on the UI thread and blocks the worker until it returns,
        /// so handlers can touch controls and read the counters while they stay unchanged.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel invoker = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(invoker, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel invoker = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(invoker);
            }
            else
            {
                SendProgressChanged();
            }
        }

        /// <summary>
        /// Builds the progress text from the counters. For example, 5 orders with 3 handled (2
        /// succeeded, 1 failed) shows 5 − 3 = 2 remaining. When _curIndex reaches _totalCount, this
        /// same call raises the finished event right after the last progress report.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(this.listSendState);
            }
        }
    }
}
