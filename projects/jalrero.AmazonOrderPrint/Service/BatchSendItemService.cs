/*
 * Runs order shipment and invoice confirmation as background jobs and reports their progress to
 * the UI. SendItem or ConfirmItem resets the shared counters and starts a worker thread. The
 * worker passes the whole order list to AmazonSendItemService.DealItemOrInvoice, matches each
 * returned state entity to its order by id, saves the new order state through the DAO and counts
 * successes and failures. After each match the worker calls FireProgressChangedSafe, which
 * marshals to the thread owning ToolServer.InvokeLabel, and once _curIndex reaches _totalCount the
 * finished event is raised. The counters, listSendState and isSendItem are instance fields shared
 * by the caller and the worker, and isSendItem decides which pair of events is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.CommonUtil;
using System.Threading;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.AmazonOrderPrint.Common;


namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// Drives the two background batch jobs (shipment confirmation, then invoice confirmation) and
    /// hosts the shop, logo, state-text and tracking-number lookups. The batch thread is kept in a
    /// single field, which a second SendItem or ConfirmItem call replaces; each worker aborts only
    /// itself when it ends.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService
    {

        /// <summary>
        /// Counts orders the worker has walked, whether or not a state entity matched them;
        /// SendProgressChanged compares it with _totalCount to decide when the run is finished.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set true by SendItem and ConfirmItem and false by Stop; Send reads it once, before
        /// calling DealItemOrInvoice, and Confirm does not read it.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;

        private int _successCount = 0;

        private int _failCount = 0;


        private IBatchSendItemDao _dao = null;
        private IBatchEditPrintInfoDao _editPrintInfoDao = null;
        private IAmazonSendItemService _amazonSendItemService = null;
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Replaced by each DealItemOrInvoice call and shrunk as entities are matched; this is the
        /// list handed to the finished events.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        /// <summary>
        /// Set by the worker when it starts, true in Send and false in Confirm; SendProgressChanged
        /// uses it to pick the shipment or invoice event and message text.
        /// </summary>
        bool isSendItem = false;

        Thread thread = null;

        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            this._dao = dao;
            this._editPrintInfoDao = editPrintInfoDao;
        }

        #region IAmazonOrderSendItemService 成员

        /// <summary>
        /// Resolved lazily through ObjectGetter on first use and cached, so the worker threads are
        /// the first to trigger the lookup in most runs.
        /// </summary>
        public IAmazonSendItemService AmazonSendItemService
        {
            get { 
                if(_amazonSendItemService == null)
                {
                    _amazonSendItemService = ObjectGetter.GetService<IAmazonSendItemService>();
                }
                return _amazonSendItemService; 
            }
        }

        /// <summary>
        /// 获取发货订单
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Returns null rather than an empty list for null or empty input, so callers must
            // check for null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);

            return listOrder;
        }
        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);

        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters are reset on the caller's thread before the worker starts; listOrder must
            // not be null here because its Count is read directly, before the worker's own null
            // check.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;

            _totalCount = listOrder.Count;
            _inExc = true;
            // The list travels as the thread's object argument and Send casts it back to
            // IList<Bill_order>.
            thread = new Thread(new ParameterizedThreadStart(Send));
            thread.IsBackground = true;
            thread.Start(listOrder);

           
        }

        /// <summary>
        /// 发货线程
        /// </summary>
        /// <param name="billOrder"></param>
        private void Send(object billOrder)
        {
            // Holds the _curIndex value of the last progress report, so the code after the loop
            // and the catch block can tell whether a final report or finished event is still owed.
            int reportedIndex = 0;
            try
            {
                isSendItem = true;
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                // An empty or wrongly typed list ends the worker without any progress or finished
                // event.
                if (listOrder == null || listOrder.Count < 1)
                {
                    return;
                }
                if (!this._inExc)
                {
                    // When Stop was called before the worker got here, the finished event fires at
                    // once with whatever listSendState still holds from an earlier run.
                    this.FireUpdateFinishedSafe(listSendState);
                    return;
                }
                // The false argument selects the shipment pass; the returned entities carry the
                // per-order Success flag read below.
                listSendState = AmazonSendItemService.DealItemOrInvoice(listOrder, false);
                // Records orders shipped in this run so the invoice pass can limit its downgrade
                // to them.
                HashSet<int> shippedIds = new HashSet<int>();

                foreach (Bill_order order in listOrder)
                {
                    // Incremented for every order, matched or not, so unmatched orders count as
                    // processed in the "remaining" figure without a report of their own.
                    _curIndex++;
                    foreach (SendItemStateEntity entity in listSendState)
                    {
                        if (order.Id == entity.orderId)
                        {
                            if (entity.Success)
                            {
                                // With the IsInvoice setting on, a shipped order always goes to
                                // state 2 here and the invoice pass below may lower it to 3; with
                                // it off, state 2 needs an empty invoice requirement or one
                                // containing the no-invoice text, otherwise state 3.
                                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Invoice", "IsInvoice", "false")))
                                {
                                    order.State = 2;
                                }
                                else if (order.Invoicerequirement.Contains("无需开发票") || string.IsNullOrEmpty(order.Invoicerequirement))
                                {
                                    order.State = 2;
                                }
                                else
                                {
                                    order.State = 3;
                                }
                                order.Modifytime = DateTime.Now;
                                order.Deliverytime = DateTime.Now;
                                this._dao.UpdateOrder(order);
                                this._successCount += 1;
                                shippedIds.Add(order.Id);
                            }
                            else
                            {
                                this._failCount += 1;
                            }
                            reportedIndex = this._curIndex;
                            this.FireProgressChangedSafe();
                            // Removing from listSendState inside its own foreach works only
                            // because the loop breaks straight after; continuing to enumerate
                            // would throw InvalidOperationException.
                            listSendState.Remove(entity);
                            break;
                        }
                    }
                }
                // Covers trailing orders with no matching entity: with 5 orders and entities only
                // for the first 3, the last report is at index 3 while _curIndex is 5, so one more
                // report brings "remaining" to 0 and raises the finished event.
                if (reportedIndex != this._curIndex)
                {
                    reportedIndex = this._curIndex;
                    this.FireProgressChangedSafe();
                }

                //添加发票开出
                if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Invoice", "IsInvoice", "false")))
                {
                    // The second pass only downgrades orders shipped above whose invoice failed
                    // to state 3; successes keep the state set above. No progress is fired in
                    // this pass.
                    listSendState = AmazonSendItemService.DealItemOrInvoice(listOrder, true);
                    if (listSendState.Count > 0)
                    {
                        foreach (Bill_order order in listOrder)
                        {
                            foreach (SendItemStateEntity entity in listSendState)
                            {
                                if (order.Id == entity.orderId)
                                {
                                    if (!entity.InvoiceSuccess && shippedIds.Contains(order.Id))
                                    {
                                        order.State = 3;
                                        order.Modifytime = DateTime.Now;
                                        order.Deliverytime = DateTime.Now;
                                        this._dao.UpdateOrder(order);
                                        //失败记录
                                        Log.WriteLog("订单:" + entity.orderId + "确认发票失败");
                                    }
                                    listSendState.Remove(entity);
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                Log.WriteLog( exc.Message);
                // Reaching _totalCount in a progress report has already raised the finished event,
                // so it is raised here only when the failure happened before that point.
                if (reportedIndex < this._totalCount)
                {
                    this.FireUpdateFinishedSafe(listSendState);
                }
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 确认发票
        /// </summary>
        /// <param name="listOrder"></param>
        public void ConfirmItem(IList<Bill_order> listOrder)
        {
            // Same reset as SendItem; listOrder must not be null because Count is read before the
            // worker starts.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;

            _totalCount = listOrder.Count;
            _inExc = true;
            thread = new Thread(new ParameterizedThreadStart(Confirm));
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        /// <summary>
        /// 确认发票线程
        /// </summary>
        /// <param name="billOrder"></param>
        private void Confirm(object billOrder)
        {
            int reportedIndex = 0;
            try
            {
                isSendItem = false;
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                if (listOrder == null || listOrder.Count < 1)
                {
                    return;
                }

                // The true argument selects the invoice pass, whose entities carry InvoiceSuccess.
                listSendState = AmazonSendItemService.DealItemOrInvoice(listOrder,true);

                // With no entities returned, neither a progress nor a finished event is raised for
                // this run.
                if (listSendState.Count > 0)
                {
                    foreach (Bill_order order in listOrder)
                    {
                        _curIndex++;
                        foreach (SendItemStateEntity entity in listSendState)
                        {
                            if (order.Id == entity.orderId)
                            {
                                if (entity.InvoiceSuccess)
                                {
                                    // A confirmed invoice moves the order to state 2; a failed one
                                    // is only logged and counted, leaving the order's state
                                    // unchanged.
                                    order.State = 2;
                                    order.Modifytime = DateTime.Now;
                                    order.Deliverytime = DateTime.Now;
                                    this._dao.UpdateOrder(order);
                                    this._successCount += 1;
                                }
                                else
                                {
                                    Log.WriteLog("订单:" + entity.orderId + "确认发票失败");
                                    this._failCount += 1;
                                }
                                reportedIndex = this._curIndex;
                                this.FireProgressChangedSafe();
                                listSendState.Remove(entity);
                                break;
                            }
                        }
                    }
                    // Same catch-up report as in Send, for trailing orders that had no matching
                    // entity.
                    if (reportedIndex != this._curIndex)
                    {
                        reportedIndex = this._curIndex;
                        this.FireProgressChangedSafe();
                    }
                }

            }
            catch (Exception exc)
            {
                Log.WriteLog(exc.Message);
                // Raised only when no progress report has reached _totalCount yet.
                if (reportedIndex < this._totalCount)
                {
                    this.ConfirmFinishedSafe(listSendState);
                }
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        public void Stop()
        {
            // Only flips the flag; a worker already past its _inExc check runs to the end.
            this._inExc = false;
        }

        /// <summary>
        /// 改变值的操作
        /// </summary>
        private void SendProgressChanged()
        {
            // With no subscriber for the current mode the message is skipped, but the finished
            // check below still runs.
            if (isSendItem ? SendItemProgressChanged != null : ConfirmItemProgressChanged != null)
            {
                if (isSendItem)
                {
                    // Remaining is _totalCount minus _curIndex: with 10 orders, index 4, 3
                    // successes and 1 failure, the text reports 6 remaining.
                    SendItemProgressChanged(_curIndex,
                  "共 " + this._totalCount + " 条订单待发货,成功发货" + this._successCount + "条,失败" + this._failCount + "条，剩余 " + (this._totalCount - this._curIndex) + "条!");
                }
                else
                {
                    ConfirmItemProgressChanged(_curIndex,
                     "共 " + this._totalCount + " 条订单待确认发票,成功确认发票" + this._successCount + "条,失败" + this._failCount + "条，剩余 " + (this._totalCount - this._curIndex) + "条!");
                }
            }
            // The finished event is raised from inside the progress call, on the UI thread, as
            // soon as the index reaches the total.
            if(this._curIndex >= this._totalCount)
            {
                if (isSendItem)
                {
                    this.FireUpdateFinishedSafe(listSendState);
                }
                else
                {
                    this.ConfirmFinishedSafe(listSendState);
                }
            }
        }

        #region 同步调用被写域的方法
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// Control.Invoke is synchronous, so the worker thread waits until all progress handlers
        /// have returned before moving to the next order.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel mydel = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(mydel);
            }
            else
            {
                SendProgressChanged();
            }
        }


        /// <summary>
        /// 完成的操作
        /// </summary>
        private void ConfirmFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel mydel = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(mydel, new object[] { listSendState });
            }
            else
            {
                ConfirmFinish(listSendState);
            }
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// Uses the same InvokeLabel marshalling as progress reports; handlers receive the
        /// listSendState reference passed in.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel mydel = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(mydel, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        #endregion
        /// <summary>
        /// 确认发票完成
        /// </summary>
        /// <param name="listSendState"></param>
        private void ConfirmFinish(List<SendItemStateEntity> listSendState)
        {
            // Guards against having no subscribers, since raising a null event would throw.
            if (ConfirmFinished != null)
            {
                ConfirmFinished(listSendState);
            }
        }

        /// <summary>
        /// Raised both for a finished shipment run and for the early exit when Stop was called.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        public event SendItemProgressChanged SendItemProgressChanged;

        public event ConfirmItemProgressChanged ConfirmItemProgressChanged;

        public event SendItemFinished SendItemFinished;

        public event ConfirmFinished ConfirmFinished;

        #endregion

        #region 店铺、图片与订单状态
        /// <summary>
        /// Delegates to ToolServer without caching here.
        /// </summary>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态名称
        /// </summary>
        public string GetOrderState(int state)
        {
            // Maps the stored integer states 0 to 5 to their display names through OrderStateEnum;
            // any other value yields an empty string.
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.NoProcess);
            }
            else if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Process);
            }
            else if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Approved);
            }
            else if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.NoInvoice);
            }
            else if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Lock);
            }
            else if (state == 5)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Deleted);
            }
            else
            {
                return "";
            }

        }
        #endregion
        /// <summary>
        /// Passes the logistics number straight to the DAO; no null or empty check happens here.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
