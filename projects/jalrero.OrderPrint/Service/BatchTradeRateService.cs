/*
 * Looks up orders for a batch rating screen and posts ratings for them one by one on a background
 * thread. GetListBatchTradeRateViewEntity builds display rows and fills in shop names and platform
 * images from two caches, and Trade's worker reads the shop cache too. TradeRate resets the
 * counters and starts Trade, which calls a platform service for each order, records each outcome
 * in listTradeState and raises progress through FireProgressChangedSafe. SendProgressChanged
 * raises the finished event once the handled count reaches the total, and Stop ends the loop early
 * with a finished event for the orders done so far. Both events go through ToolServer.InvokeLabel
 * when InvokeRequired is true.
 */
namespace jalrero.OrderPrint.Service
{
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.IDao;
    using jalrero.OrderPrint.IService;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;

    public class BatchTradeRateService : IBatchTradeRateService
    {
        /// <summary>
        /// Counts orders handled so far, whether they succeeded or failed. Together with
        /// _totalCount it gives the remaining count and drives the finished check in
        /// SendProgressChanged.
        /// </summary>
        private int _curIndex;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IBatchSendItemDao _dao;
        /// <summary>
        /// TradeRate sets this and Stop clears it, and Trade checks it before each order.
        /// </summary>
        private bool _inExc;
        private int _failCount;
        private int _successCount;
        private int _totalCount;
        private IBatchTradeRateDao _tradeRateDao;

        public event TradeRateProgressChanged TradeRateProgressChanged;

        public event TradeRateFinished TradeRateFinished;

        /// <summary>
        /// Caches shops by id. Only GetShopAndSysImage adds entries, and Trade reads this before
        /// asking ToolServer.ShopData.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        /// <summary>
        /// Holds platform images keyed by the shop's Sysid. GetShopAndSysImage adds each entry in
        /// the same step as its shop in dicIdAndShop, so a shop found in that cache always has its
        /// image here.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Holds the outcome for each order in the current run. Trade clears it at the start, and
        /// the finished event receives this same list object.
        /// </summary>
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();

        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            this._dao = dao;
            this._tradeRateDao = tradeRateDao;
            this._editPrintInfoDao = editPrintInfoDao;
        }

        /// <summary>
        /// Returns null for a null or empty id list, and an empty list when the DAO finds no
        /// orders. Otherwise it returns one row for each order the DAO returns, in the DAO's order.
        /// </summary>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            if ((listOrderId == null) || (listOrderId.Count == 0))
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> list = new List<BatchTradeRateViewEntity>();
            IList<Bill_order> billOrder = this._dao.GetBillOrder(listOrderId);
            if ((billOrder != null) && (billOrder.Count > 0))
            {
                BatchTradeRateViewEntity item = null;
                foreach (Bill_order bill_order in billOrder)
                {
                    item = new BatchTradeRateViewEntity();
                    item.OrderId = bill_order.Id;
                    item.ShopId = bill_order.Shopid;
                    item.OrderCode = bill_order.Ordercode;
                    item.BuyerNick = bill_order.Buyernick;
                    item.OrderState = this.GetOrderState(bill_order.State);
                    item.OrderStateId = bill_order.State;
                    // Fills ShopName and SysImage and warms the shop cache; if the shop is not
                    // found, both stay unset.
                    this.GetShopAndSysImage(bill_order.Shopid, item);
                    item.appraiseStateId = bill_order.Appraisestate;
                    item.appraiseName = this.GetAppraiseStatus(bill_order.Appraisestate);
                    item.ItemName = bill_order.Productname;
                    list.Add(item);
                }
            }
            return list;
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Returns at once. It resets the counters, takes _totalCount from the list and hands the
        /// orders, level and text to Trade on a new background thread. The list must not be null,
        /// because its Count is read here.
        /// </summary>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            this._totalCount = 0;
            this._successCount = 0;
            this._curIndex = 0;
            this._failCount = 0;
            this._totalCount = listOrder.Count;
            this._inExc = true;
            TradeRateEntity entity = new TradeRateEntity();
            entity.listOrder = listOrder;
            entity.level = level;
            entity.content = content;
            new Thread(new ParameterizedThreadStart(this.Trade)) { IsBackground = true }.Start(entity);
        }

        private void Trade(object tradeRateEntity)
        {
            // The thread argument is the TradeRateEntity built by TradeRate; any other object
            // makes Trade return without raising any event.
            TradeRateEntity entity = tradeRateEntity as TradeRateEntity;
            if (entity == null)
            {
                return;
            }
            this.listTradeState.Clear();
            IList<Bill_order> listOrder = entity.listOrder;
            AppraiseLevelEnum level = entity.level;
            string content = entity.content;
            Sys_shop shopById = null;
            TradeRateStateEntity item = null;
            // An empty order list skips the loop, so neither event is raised for that run.
            foreach (Bill_order bill_order in listOrder)
            {
                // Stop takes effect only between orders. The current order is finished first, and
                // the finished event then carries the outcomes recorded so far.
                if (!this._inExc)
                {
                    this.FireUpdateFinishedSafe(this.listTradeState);
                    return;
                }
                item = new TradeRateStateEntity();
                item.orderId = bill_order.Id;
                item.Success = true;
                if (this.dicIdAndShop.ContainsKey(bill_order.Shopid))
                {
                    shopById = this.dicIdAndShop[bill_order.Shopid];
                }
                else
                {
                    shopById = ToolServer.ShopData.GetShopById(bill_order.Shopid);
                }
                // A shop that cannot be found counts as a failure for that order, and the loop
                // moves on.
                if (shopById == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + bill_order.Shopid + ")");
                    this._failCount++;
                    this._curIndex++;
                    item.Success = false;
                    item.Errors = "获取网店数据失败";
                    this.listTradeState.Add(item);
                    this.FireProgressChangedSafe();
                }
                else
                {
                    // Product keys are read for every order whose shop is found, though only the
                    // Sysid 1 call uses them.
                    IList<Bill_orderProduct> productOnLineKey = this._tradeRateDao.GetProductOnLineKey(bill_order.Ordercode);
                    string empty = string.Empty;
                    // Each platform service returns an empty string on success and error text on
                    // failure. An unknown Sysid gets a fixed error text, so it is counted as a
                    // failure.
                    switch (shopById.Sysid)
                    {
                        case 1:
                            empty = new TaobaoApiService().TradeRate(shopById, bill_order, level, content, productOnLineKey);
                            break;

                        case 2:
                            empty = new PaipaiApiService().TradeRate(shopById, bill_order, level, content);
                            break;

                        default:
                            empty = "暂不支持该平台";
                            break;
                    }
                    if (empty.Length > 0)
                    {
                        item.Success = false;
                    }
                    else
                    {
                        // Only a successful rating updates the stored order. If UpdateOrderTrade
                        // cannot load the order it only logs, and the item still counts as a
                        // success.
                        this.UpdateOrderTrade(DataConvert.ToInt(bill_order.Id), item);
                    }
                    item.Errors = empty;
                    if (item.Success)
                    {
                        this._successCount++;
                    }
                    else
                    {
                        this._failCount++;
                    }
                    // The index is increased before the progress call, so on the last order
                    // SendProgressChanged sees it equal to _totalCount and raises the finished
                    // event.
                    this._curIndex++;
                    this.listTradeState.Add(item);
                    this.FireProgressChangedSafe();
                }
            }
        }

        public void Stop()
        {
            this._inExc = false;
        }

        /// <summary>
        /// Example: with a total of 5, one success and one failure, _curIndex is 2 and the message
        /// reports 3 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (this.TradeRateProgressChanged != null)
            {
                this.TradeRateProgressChanged(this._curIndex, "共 " + this._totalCount.ToString() + " 条订单待评价,成功评价" + this._successCount.ToString() + " 条,失败" + this._failCount.ToString() + "条，剩余 " + (this._totalCount - this._curIndex).ToString() + "条!");
            }
            if (this._curIndex >= this._totalCount)
            {
                this.FireUpdateFinishedSafe(this.listTradeState);
            }
        }

        /// <summary>
        /// When InvokeRequired is true the call goes through ToolServer.InvokeLabel.Invoke, so
        /// handlers run on that control's thread; otherwise SendProgressChanged runs on the
        /// caller's thread.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel method = new TradeRateProgressChangedDel(this.SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
            }
            else
            {
                this.SendProgressChanged();
            }
        }

        /// <summary>
        /// Uses the same marshalling as FireProgressChangedSafe and passes the state list as the
        /// one Invoke argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel method = new TradeRateFinishedDel(this.SendFinished);
                ToolServer.InvokeLabel.Invoke(method, new object[] { listSendState });
            }
            else
            {
                this.SendFinished(listSendState);
            }
        }

        private void SendFinished(List<TradeRateStateEntity> listSendState)
        {
            if (this.TradeRateFinished != null)
            {
                this.TradeRateFinished(listSendState);
            }
        }

        /// <summary>
        /// Marks the order as rated and copies the new value to the outcome entity. An
        /// Appraisestate of 1 becomes 3 and any other value becomes 2, so 0 becomes 2. Modifytime
        /// is set to local time before the order is saved.
        /// </summary>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            Bill_order item = this._tradeRateDao.GetOrderById(orderId);
            if (item == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId.ToString() + ")");
            }
            else
            {
                if (item.Appraisestate == 1)
                {
                    item.Appraisestate = 3;
                    entity.AppraiseState = item.Appraisestate;
                }
                else
                {
                    item.Appraisestate = 2;
                    entity.AppraiseState = item.Appraisestate;
                }
                item.Modifytime = DateTime.Now;
                this._tradeRateDao.UpdateOrder(item);
            }
        }

        /// <summary>
        /// On a cache hit, the image is read from dicSysIdAndImageUrl by the shop's Sysid. On a
        /// miss, the shop is fetched and, if found, both it and its platform image are cached. A
        /// shop that is not found is not cached, so it is fetched again on the next call.
        /// </summary>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            Image img = null;
            if (this.dicIdAndShop.ContainsKey(shopId))
            {
                shop = this.dicIdAndShop[shopId];
                img = this.dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(shopId);
                if (shop != null)
                {
                    this.dicIdAndShop[shop.Id] = shop;
                    img = ToolServer.GetSysImg(shop.Sysid);
                    this.dicSysIdAndImageUrl[shop.Sysid] = img;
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
            return this._tradeRateDao.GetAppraiseTemplate();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            this._tradeRateDao.SaveTemplate(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            this._tradeRateDao.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// Maps stored state numbers to display text. Both 0 and 1 give the
        /// waiting-for-seller-to-send text, 2 to 5 map to later states, and any other value gives
        /// an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_SELLER_SEND_GOODS);
            }
            if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_SELLER_SEND_GOODS);
            }
            if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS);
            }
            if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.SELLER_CONSIGNED_PART);
            }
            if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.TRADE_BUYER_SIGNED);
            }
            if (state == 5)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.TRADE_CLOSED);
            }
            return "";
        }

        /// <summary>
        /// Values 0 and 1 give the not-yet-rated label. Every other value, including 2 and 3 as set
        /// by UpdateOrderTrade, gives the rated label.
        /// </summary>
        private string GetAppraiseStatus(int apraiseState)
        {
            if ((apraiseState == 0) || (apraiseState == 1))
            {
                return "待评价";
            }
            return "已评价";
        }

        public IList<Bill_order> GetBillOrder(IList<int> orderIdList)
        {
            return this._dao.GetBillOrder(orderIdList);
        }

        /// <summary>
        /// These delegate shapes are passed to Invoke to marshal SendFinished and
        /// SendProgressChanged.
        /// </summary>
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);

        private delegate void TradeRateProgressChangedDel();
    }
}
