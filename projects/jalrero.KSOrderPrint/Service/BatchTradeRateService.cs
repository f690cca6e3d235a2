/*
 * Rates a batch of orders on a background thread and builds the rows shown for that batch.
 * GetListBatchTradeRateViewEntity loads the orders and fills each row with the shop name, the
 * image ToolServer.GetSysImg returns for the shop's Sysid, and state and review text. It caches
 * shops and images in dictionaries that Trade also reads. TradeRate starts a worker that waits for
 * any earlier worker, resets the shared counters and runs Trade, which rates each order, updates
 * its review state on success, records a TradeRateStateEntity and raises progress through
 * ToolServer.InvokeLabel. TradeRateFinished fires when the processed count reaches the total, or
 * early when Stop is called or a newer run replaces _thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IDao;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// Bundles the three TradeRate arguments so they can pass through the single object parameter
    /// of Thread.Start.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }
    public class BatchTradeRateService : IBatchTradeRateService
    {
        IBatchSendItemDao _dao;
        IBatchTradeRateDao _tradeRateDao;
        IBatchEditPrintInfoDao _editPrintInfoDao;
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // Null or empty ids give null; ids that match no orders give an empty list.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> resultList = new List<BatchTradeRateViewEntity>();
            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);
            if (listOrder != null && listOrder.Count > 0)
            {
                BatchTradeRateViewEntity viewEntity = null;
                foreach (Bill_order order in listOrder)
                {
                    viewEntity = new BatchTradeRateViewEntity();
                    viewEntity.OrderId = order.Id;
                    viewEntity.ShopId = order.Shopid;
                    viewEntity.OrderCode = order.Ordercode;
                    viewEntity.BuyerNick = order.Buyernick;//买家昵称
                    viewEntity.OrderState = GetOrderState(order.State);//发货状态
                    viewEntity.OrderStateId = order.State;

                    //根据订单获取用户和用户类型
                    GetShopAndSysImage(order.Shopid, viewEntity);
                    viewEntity.appraiseStateId = order.Appraisestate;
                    // The review text treats 0 and NotAppraisedState as pending. Every other
                    // value, including partial, counts as reviewed.
                    viewEntity.appraiseName = GetAppraiseStatus(order.Appraisestate);
                    viewEntity.ItemName = order.Productname;//宝贝标题
                    resultList.Add(viewEntity);
                }
            }
            return resultList;
        }
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
        int _curIndex = 0, _totalCount = 0;
        int _successCount = 0, _failCount = 0;//评价成功和评价失败的数量
        bool _inExc = false;//是否继续运行标识
        /// <summary>
        /// Marked volatile so each worker reads the latest assigned thread when it checks whether
        /// it has been replaced.
        /// </summary>
        volatile Thread _thread;//当前评价线程
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // _inExc is set before the new thread exists. A run that is still going still exits,
            // because it no longer matches _thread once _thread is reassigned.
            _inExc = true;
            //评价
            Thread prev = _thread;
            Thread th = new Thread(o =>
            {
                // An earlier run that was stopped exits before the shared counters are reset.
                if (prev != null)
                {
                    prev.Join();
                }
                _totalCount = 0;
                _successCount = 0;
                _curIndex = 0;
                _failCount = 0;
                _totalCount = listOrder.Count;
                Trade(o);
            });
            // _thread is assigned before Start, so the new worker's check that _thread is the
            // current thread holds from its first order.
            _thread = th;
            th.IsBackground = true;
            TradeRateEntity rateEntity = new TradeRateEntity();
            rateEntity.listOrder = listOrder;
            rateEntity.level = level;
            rateEntity.content = content;
            th.Start(rateEntity);
        }
        private void Trade(object tradeRateEntity)
        {
            TradeRateEntity rateEntity = tradeRateEntity as TradeRateEntity;
            if (rateEntity == null)
            {
                return;
            }
            // The same list object is reused across runs and handed to TradeRateFinished. Clearing
            // it here therefore also empties any list a handler kept from the previous run.
            listTradeState.Clear();
            IList<Bill_order> listOrder = rateEntity.listOrder;
            AppraiseLevelEnum level = rateEntity.level;
            string content = rateEntity.content;
            Sys_shop shop = null;
            TradeRateStateEntity tradeEntity = null;
            foreach (Bill_order order in listOrder)
            {
                // A worker stops at the next order if Stop was called or a newer TradeRate call
                // has replaced _thread. Either way it reports the results gathered so far.
                if (!_inExc || _thread != Thread.CurrentThread)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }
                tradeEntity = new TradeRateStateEntity();
                tradeEntity.orderId = order.Id;
                tradeEntity.Success = true;
                // dicIdAndShop is filled by GetShopAndSysImage, so shops seen while building the
                // view rows are reused here. Other shops are fetched each time and are not cached.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop counts as a failure but still advances _curIndex, so the total
                // can still be reached and the finish event raised.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    tradeEntity.Success = false;
                    tradeEntity.Errors = "获取网店数据失败";
                    listTradeState.Add(tradeEntity);
                    FireProgressChangedSafe();
                    continue;
                }
                string error = string.Empty;
                error = TradeRate(shop, order, level, content);
                // Empty text from TradeRate means success and leads to the review state update;
                // any other text marks the entry failed.
                if (error.Length > 0)
                {
                    tradeEntity.Success = false;
                }
                else
                {
                    //更新订单评价状态
                    UpdateOrderTrade(DataConvert.ToInt(order.Id), tradeEntity);
                }
                tradeEntity.Errors = error;
                if (tradeEntity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                // _curIndex rises for every order, failed or not, so it equals _totalCount after
                // the last order and SendProgressChanged then raises TradeRateFinished.
                _curIndex++;
                listTradeState.Add(tradeEntity);
                FireProgressChangedSafe();
            }
        }
        /// <summary>
        /// Returns the error text for one order. Trade treats an empty string as success.
        /// </summary>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            return string.Empty;
        }
        public void Stop()
        {
            _inExc = false;
        }
        public event TradeRateProgressChanged TradeRateProgressChanged;
        delegate void TradeRateProgressChangedDel();
        private void SendProgressChanged()
        {
            if (TradeRateProgressChanged != null)
            {
                // Example: with 5 orders and 2 rated, both successfully, the text reports 5 in
                // total, 2 rated, 0 failed and 3 left.
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listTradeState);
            }
        }
        private void FireProgressChangedSafe()
        {
            // Handlers run on the thread that owns ToolServer.InvokeLabel. Invoke waits for them
            // to finish before the worker moves to the next order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel del = new TradeRateProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                SendProgressChanged();
            }
        }
        public event TradeRateFinished TradeRateFinished;
        delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel del = new TradeRateFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        private void SendFinished(List<TradeRateStateEntity> listSendState)
        {
            if (TradeRateFinished != null)
            {
                TradeRateFinished(listSendState);
            }
        }
        /// <summary>
        /// Reloads the order by id and moves its review state one step: NotAppraisedState becomes
        /// PartialAppraisedState, and any other value becomes AlreadyAppraisedState. For example, a
        /// second successful rating of the same order marks it fully reviewed. The new state is
        /// also copied to the result entry.
        /// </summary>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            Bill_order billOrder = _tradeRateDao.GetOrderById(orderId);
            // A missing order is only logged. The entry's Success stays true and its AppraiseState
            // is left unset.
            if (billOrder == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            if (billOrder.Appraisestate == (int)GoodAppraiseState.NotAppraisedState)
            {
                billOrder.Appraisestate = (int)GoodAppraiseState.PartialAppraisedState;//部分评价
                entity.AppraiseState = billOrder.Appraisestate;
            }
            else
            {
                billOrder.Appraisestate = (int)GoodAppraiseState.AlreadyAppraisedState;//已评价
                entity.AppraiseState = billOrder.Appraisestate;
            }
            // Modify time uses the local clock, unlike BatchSendItemService, which takes
            // ToolServer.Taobao.TaobaoTime.
            billOrder.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(billOrder);
        }
        /// <summary>
        /// Caches the shop by Id and its image by Sysid in the same step, so a shop found in
        /// dicIdAndShop has its image in dicSysIdAndImageUrl. A shop that cannot be found leaves
        /// the name and image unset and is not cached, so it is looked up again for each row.
        /// </summary>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            Image img = null;
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                img = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(shopId);
                if (shop != null)
                {
                    dicIdAndShop[shop.Id] = shop;
                    img = ToolServer.GetSysImg(shop.Sysid);
                    dicSysIdAndImageUrl[shop.Sysid] = img;
                }
            }
            if (shop != null)
            {
                entity.ShopName = shop.Name;
                entity.SysImage = img;
            }
        }
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return _tradeRateDao.GetAppraiseTemplate();
        }
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }
        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }
        /// <summary>
        /// Uses the same four-state mapping as BatchSendItemService; any other value gives an empty
        /// string.
        /// </summary>
        private string GetOrderState(int state)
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
        private string GetAppraiseStatus(int apraiseState)
        {
            if (apraiseState == 0 ||
                apraiseState == (int)GoodAppraiseState.NotAppraisedState)
            {
                return "待评价";
            }
            return "已评价";
        }
    }
}
