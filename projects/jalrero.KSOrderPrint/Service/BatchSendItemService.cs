/*
 * Sends a batch of orders on a background thread and reports progress and a final per-order result
 * list to UI handlers. SendItem resets the shared counters and the result list, then starts Send.
 * For each order, Send resolves the shop, reloads the order by code and asks BRINERENApiService to
 * ship it; on success it marks the order shipped and saves it. Each outcome goes into
 * listSendState and raises SendItemProgressChanged through ToolServer.InvokeLabel, so handlers run
 * on the thread that owns that control. SendItemFinished fires once the processed count reaches
 * the total, or at the next order after Stop has cleared _inExc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows;
using jalrero.Common;
using jalrero.KSOrderPrint.Common;

namespace jalrero.KSOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        IBatchSendItemDao _dao;
        IBatchEditPrintInfoDao _editPrintInfoDao;
        IOrderListService _orderListService;
        IChooseDiffPeopleService _chooseDiffPeopleService;
        IDownloadOfBRINERENDetailDao _downloadOfBRINERENDetailDao;
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService, IDownloadOfBRINERENDetailDao downloadOfBRINERENDetailDao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _downloadOfBRINERENDetailDao = downloadOfBRINERENDetailDao;
        }
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null or empty input yields null, not an empty list, so callers must check for null
            // before iterating.
            if (listOrderId == null || listOrderId.Count == 0) { return null; }
            return _dao.GetBillOrder(listOrderId);
        }
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
        /// <summary>
        /// These counters are shared between the worker thread and the handlers. _curIndex counts
        /// processed orders whether they succeeded or failed, so the remaining count is _totalCount
        /// - _curIndex.
        /// </summary>
        int _curIndex = 0, _totalCount = 0;
        int _successCount = 0, _failCount = 0;//发货成功和失败的数量
        bool _inExc = false;//是否继续运行标识
        /// <summary>
        /// listOrder must be non-null, since its Count is read here. A new result list object is
        /// created, so a list handed to an earlier SendItemFinished handler is not altered by this
        /// run.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _inExc = true;
            //发货
            Thread th = new Thread(Send);
            // A background thread does not keep the process alive, so closing the application ends
            // a send in progress.
            th.IsBackground = true;
            th.Start(listOrder);
        }
        private void Send(object billOrder)
        {
            // A null or empty list returns at once without raising SendItemFinished.
            IList<Bill_order> _listOrder = billOrder as IList<Bill_order>;
            if (_listOrder == null || _listOrder.Count < 1) { return; }
            Sys_shop shop = null;
            SendItemStateEntity entity = null;
            foreach (Bill_order order in _listOrder)
            {
                // Stop is only seen between orders. The current order finishes, and then
                // SendItemFinished fires with the results gathered so far.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listSendState);
                    return;
                }
                entity = new SendItemStateEntity();
                entity.orderId = order.Id;
                entity.Success = true;
                // A shop is taken from the dictionary when present and otherwise fetched from
                // ToolServer.ShopData. The fetched shop is not stored in the dictionary here.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop counts as a failure but still advances _curIndex, so the
                // end-of-batch check in SendProgressChanged can still be reached.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    entity.Success = false;
                    entity.Errors = "获取网店数据失败";
                    listSendState.Add(entity);
                    FireProgressChangedSafe();
                    continue;
                }
                // The order is reloaded by Ordercode, and that stored copy is what gets shipped
                // and saved, not the object passed in.
                Bill_order oldOrder = _dao.GetBill_order(order.Ordercode);
                string error = string.Empty;
                try
                {
                    BRINERENApiService brinerenService = new BRINERENApiService(_orderListService);
                    error = brinerenService.DealItem(shop, oldOrder);
                    // Any non-empty text from DealItem means failure. In that case the order keeps
                    // its state and is not saved.
                    if (error.Length > 0)
                    {
                        entity.Success = false;
                    }
                    else
                    {
                        oldOrder.State = (int)OrderStateEnum.SendCompeletState;
                        // Modify time and delivery time both come from
                        // ToolServer.Taobao.TaobaoTime, so the two values match.
                        oldOrder.Modifytime = ToolServer.Taobao.TaobaoTime;
                        //发货更新发货时间
                        oldOrder.Deliverytime = ToolServer.Taobao.TaobaoTime;
                        _dao.UpdateOrder(oldOrder);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the API call or the save are logged and turned into a failed
                    // entry carrying the exception message, so one bad order does not end the
                    // batch.
                    Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                    entity.Success = false;
                    error = ex.Message;
                }
                entity.Errors = error;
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
            }
        }
        public void Stop()
        {
            _inExc = false;
        }
        public event SendItemProgressChanged SendItemProgressChanged;
        delegate void SendItemProgressChangedDel();
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // Example: with 10 orders and 4 processed (3 succeeded, 1 failed), the index is 4
                // and the text reports 10 in total, 3 sent, 1 failed and 6 left.
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Reaching the total is the normal end signal. For example, with 3 orders the third
            // progress call sees 3 >= 3 and raises SendItemFinished.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }
        private void FireProgressChangedSafe()
        {
            // Invoke blocks the worker until the UI thread has run the handler, so the worker does
            // not change the counters while SendProgressChanged is reading them.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                SendProgressChanged();
            }
        }
        public event SendItemFinished SendItemFinished;
        delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, listSendState);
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
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        /// <summary>
        /// Only four states have text; any other value maps to an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.WaitBuyerPay)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitBuyerPay);
            }
            else
            {
                if (state == (int)OrderStateEnum.WaitSendItem)
                {
                    return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitSendItem);
                }
                else if (state == (int)OrderStateEnum.SendCompeletState)
                {
                    return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.SendCompeletState);
                }
                else if (state == (int)OrderStateEnum.CloseTrace)
                {
                    return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.CloseTrace);
                }
            }
            return "";
        }
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
