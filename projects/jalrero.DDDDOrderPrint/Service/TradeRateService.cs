/*
 * Rates orders in batches on a background thread and reports progress and completion back on the
 * UI thread. The public TradeRate overload that takes a list resets the counters, sets the running
 * flag and starts Trade. Trade walks the orders, resolves each shop, and calls the per-order
 * TradeRate, which posts a rating request and parses any failure text. After a rating that is not
 * rejected, Trade raises the stored appraise state through UpdateOrderTrade. Events are marshalled
 * through ToolServer.InvokeLabel, and Stop clears the running flag. The shop and image caches that
 * GetListBatchTradeRateViewEntity fills are read again by the rating loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Runtime.CompilerServices;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;


using jalrero.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using KDSDK.Api.Response;
using KD.Platform.Api.Response;
using KD.Platform.Api.Request;
using KD.Platform.Api.Domain;
using KDSDK.Api.Request;
using Pop;
using System.Linq.Expressions;

namespace jalrero.DDDDOrderPrint.Service
{
    /// <summary>
    /// Bundles the arguments of one batch run so they can travel as the single object that a
    /// ParameterizedThreadStart accepts.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }

    /// <summary>
    /// 批量评价
    /// </summary>
    public class BatchTradeRateService:IBatchTradeRateService
    {
        /// <summary>
        /// Counts the orders handled so far, whether they succeeded or failed; SendProgressChanged
        /// treats reaching _totalCount as the end of the run.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set to true when a run starts and to false by Stop; Trade checks it before each order.
        /// </summary>
        private bool _inExc = false;

        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;

        private delegate void TradeRateProgressChangedDel();
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);

        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        /// <summary>
        /// Cache of shops by shop id, filled only by GetShopAndSysImage; Trade reads it, but it
        /// does not store the shops it has to fetch itself.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();

        /// <summary>
        /// Images keyed by system id, filled together with dicIdAndShop, so every cached shop has
        /// an image entry.
        /// </summary>
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();

        /// <summary>
        /// Per-order results of the current run; Trade clears the list at its start, and the same
        /// list object is handed to the finished event.
        /// </summary>
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        /// <summary>
        /// 获取批量评价的数据集
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // Null or empty input returns null, not an empty list; if the data-access object finds
            // no orders, the result is an empty list instead.
            if (listOrderId == null||listOrderId.Count==0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> listBatchOrder = new List<BatchTradeRateViewEntity>();

            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);
            if (listOrder != null && listOrder.Count > 0)
            {
                BatchTradeRateViewEntity itemBatchOrder = null;
                foreach (Bill_order itemOrder in listOrder)
                {
                    itemBatchOrder = new BatchTradeRateViewEntity();
                    itemBatchOrder.OrderId = itemOrder.Id;
                    itemBatchOrder.ShopId = itemOrder.Shopid;
                    itemBatchOrder.OrderCode = itemOrder.Ordercode;
                    itemBatchOrder.BuyerNick = itemOrder.Buyernick;
                    itemBatchOrder.OrderState = this.GetOrderState(itemOrder.State);
                    itemBatchOrder.OrderStateId = itemOrder.State;
                    // Fills ShopName and SysImage and caches the shop and its image, which also
                    // lets Trade skip the shop lookup later.
                    GetShopAndSysImage(itemOrder.Shopid, itemBatchOrder);
                    itemBatchOrder.appraiseStateId = itemOrder.Appraisestate;
                    itemBatchOrder.appraiseName = this.GetAppraiseStatus(itemOrder.Appraisestate);
                    itemBatchOrder.ItemName = itemOrder.Productname;
                    listBatchOrder.Add(itemBatchOrder);
                }
            }

            return listBatchOrder;
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 给订单评价
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            // listOrder must not be null, because its Count fixes the total used to detect
            // completion. An empty list starts a thread that finds no orders and raises no event.
            _totalCount = listOrder.Count;
            _inExc = true;
            TradeRateEntity entity = new TradeRateEntity();
            entity.listOrder = listOrder;
            entity.level = level;
            entity.content = content;
            // Marked as a background thread so that an unfinished run does not keep the process
            // alive on exit.
            Thread thrd = new Thread(new ParameterizedThreadStart(Trade));
            thrd.IsBackground = true;
            thrd.Start(entity);
        }
        private void Trade(object tradeRateEntity)
        {
            TradeRateEntity entity = tradeRateEntity as TradeRateEntity;
            if (entity == null)
            {
                return;
            }
            listTradeState.Clear();
            IList<Bill_order> listOrder = entity.listOrder;
            AppraiseLevelEnum level = entity.level;
            string content = entity.content;

            Sys_shop shop = null;
            TradeRateStateEntity itemState = null;
            foreach (Bill_order itemOrder in listOrder)
            {
                // After Stop, the finished event fires with the partial results and the loop ends;
                // orders that were not reached get no state entry.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(this.listTradeState);
                    return;
                }
                itemState = new TradeRateStateEntity();
                itemState.orderId = itemOrder.Id;
                itemState.Success = true;
                // Shops cached by GetShopAndSysImage are reused; any other shop is fetched for
                // each order and is not stored.
                if (dicIdAndShop.ContainsKey(itemOrder.Shopid))
                {
                    shop = dicIdAndShop[itemOrder.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(itemOrder.Shopid);
                }
                // A missing shop counts as a failure but still advances _curIndex, so the run can
                // still reach the total and finish.
                if (shop == null)
                {
                    Log.WriteLog(("获取用户失败(shopId=" + itemOrder.Shopid + ")"));
                    _failCount++;
                    _curIndex++;
                    itemState.Success = false;
                    itemState.Errors = ("获取网店数据失败");
                    listTradeState.Add(itemState);
                    FireProgressChangedSafe();
                    continue;
                }

                string errors = string.Empty;
                // An empty string means the platform reported no failure for this order, and it is
                // also the result when no response came back.
                errors = this.TradeRate(shop, itemOrder, level, content);
                if (errors.Length > 0)
                {
                    itemState.Success = false;
                }
                else
                {
                    // The stored appraise state changes only after a rating the platform did not
                    // reject.
                    this.UpdateOrderTrade(DataConvert.ToInt(itemOrder.Id), itemState);
                }
                itemState.Errors = (errors);
                if (itemState.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                // Progress fires after every order. When _curIndex reaches _totalCount,
                // SendProgressChanged also raises the finished event, so a full run finishes
                // without Trade raising it directly.
                _curIndex++;
                listTradeState.Add(itemState);
                FireProgressChangedSafe();
            }
        }

        /// <summary>
        /// 批量评价订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            string errors = string.Empty;
            TradeOrderBatchRateRequest request = new TradeOrderBatchRateRequest();
            // JsonConvert.ToString quotes and escapes the content. Example: order code 123 at
            // level 5 with content "good" gives {"123":[{"starLevel" : "5","content" : "good" }]}.
            request.Orders = "{" + "\"" + order.Ordercode + "\"" + ":" + "[{" + "\"starLevel\" : \"" + (int)level + "\"," + "\"content\" : " + Newtonsoft.Json.JsonConvert.ToString(content ?? string.Empty) + " }]}";
            TradeOrderBatchRateResponse response = new TradeOrderBatchRateResponse();
            response = ToolServer.Ixvonex.Order.TradeOrderBatchRate(request, shop.Id);
            // A null response is treated as success, because errors is still empty at this point.
            if (response == null) return errors;
            IList<Ixvonex.Api.Domain.BatchRateResponse> listRateResponse = response.Responses;
            // Every response entry is scanned, and the last failed entry that passes the length
            // check becomes the error text.
            foreach(Ixvonex.Api.Domain.BatchRateResponse rateResponse in listRateResponse)
            {
                Ixvonex.Api.Domain.BatchRateResult tempResult = rateResponse.Result;
                if(tempResult != null&&!string.IsNullOrEmpty(tempResult.FailedOrder))
                {
                    string tempString = tempResult.FailedOrder.Trim();
                    // Failure strings of two characters or fewer, such as {} or [], are not
                    // treated as failures.
                    if(tempString.Length>2)
                    {
                        // Takes the text between the first :" and the first "}. For example,
                        // {"123":"rated already"} gives rated already. If the markers are missing
                        // or out of order, the whole trimmed string becomes the error.
                        int indexOfBeginQuote = tempString.IndexOf(@":""");
                        int indexOfEndQuote = tempString.IndexOf(@"""}");
                        if (indexOfBeginQuote >= 0 && indexOfEndQuote > indexOfBeginQuote)
                        {
                            errors = tempString.Substring(indexOfBeginQuote + 2, indexOfEndQuote - indexOfBeginQuote - 2);
                        }
                        else
                        {
                            errors = tempString;
                        }
                        // Writes the full response body to the log once for each failed entry.
                        Log.WriteLog("阿里巴巴评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + response.Body);
                    }                   
                }
            }
            return errors;
        }

        public void Stop()
        {
            // Only clears the flag: the worker stops before its next order, not during a request
            // that is already in flight.
            _inExc = false;
        }

        #region events

        private TradeRateProgressChanged TradeRateProgressChangedEvent;

        public event TradeRateProgressChanged TradeRateProgressChanged
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.TradeRateProgressChangedEvent = (TradeRateProgressChanged)Delegate.Combine(TradeRateProgressChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.TradeRateProgressChangedEvent = (TradeRateProgressChanged)Delegate.Remove(TradeRateProgressChangedEvent, value);
            }
        }

        /// <summary>
        /// Reports the total, successes, failures and remaining orders. For example, with 10 orders
        /// and 3 handled of which 2 succeeded, it reports 2 successes, 1 failure and 7 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (this.TradeRateProgressChangedEvent != null)
            {
                this.TradeRateProgressChangedEvent(_curIndex, ("共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!"));
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(this.listTradeState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // InvokeLabel is the control whose thread owns the UI. Invoke blocks the worker until
            // the handlers return, so the counters cannot move while a handler reads them.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel service = new TradeRateProgressChangedDel(this.SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(service);
            }
            else
            {
                this.SendProgressChanged();
            }
        }

        private TradeRateFinished TradeRateFinishedEvent;

        public event TradeRateFinished TradeRateFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.TradeRateFinishedEvent = (TradeRateFinished)Delegate.Combine(TradeRateFinishedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.TradeRateFinishedEvent = (TradeRateFinished)Delegate.Remove(TradeRateFinishedEvent, value);
            }
        }

        /// <summary>
        /// Uses the same marshalling as FireProgressChangedSafe and passes the result list as the
        /// only argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel service = new TradeRateFinishedDel(this.SendFinished);
                ToolServer.InvokeLabel.Invoke(service, new object[] { listSendState });
            }
            else
            {
                this.SendFinished(listSendState);
            }
        }

        /// <summary>
        /// 填充订单状态
        /// </summary>
        /// <param name="listSendState"></param>
        private void SendFinished(List<TradeRateStateEntity> listSendState)
        {
            // Handlers receive the shared listTradeState itself, which the next run's Trade
            // clears.
            if (this.TradeRateFinishedEvent != null)
            {
                this.TradeRateFinishedEvent(listSendState);
            }
        }

        #endregion events
        /// <summary>
        /// 修改订单评价状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="entity"></param>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            // Rereads the order by id instead of using the in-memory copy that was just rated.
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // Appraise state 1 becomes 3 and any other value becomes 2, and the new value is
            // copied into the result entry that the finished event reports.
            if (order.Appraisestate== 1)
            {
                order.Appraisestate = 3;
                entity.AppraiseState = order.Appraisestate;
            }
            else
            {
                order.Appraisestate = 2;
                entity.AppraiseState = order.Appraisestate;
            }
            order.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(order);
        }

        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity  entity)
        {
            Sys_shop shop = null;
            Image b = null;
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                // For a cached shop, the image key always exists, because both maps are filled
                // together in the branch below.
                b = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                // An unknown shop leaves ShopName and SysImage unset and is not cached, so it is
                // looked up again on the next call.
                shop = ToolServer.ShopData.GetShopById(shopId);
                if (shop != null)
                {
                    dicIdAndShop[shop.Id] = shop;
                    b = ToolServer.GetSysImg(shop.Sysid);
                    dicSysIdAndImageUrl[shop.Sysid] = b;
                }
            }

            if (shop != null)
            {
                entity.ShopName = (shop.Name);
                entity.SysImage = (b);
            }

        }
        /// <summary>
        /// 获取评价模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            // Template reads and writes go straight to the rating data-access object, with no
            // checks here.
            return _tradeRateDao.GetAppraiseTemplate();
        }

        /// <summary>
        /// 保存评价模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }

        /// <summary>
        /// 根据id删除评论模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// Maps stored order states 0 through 4 to display text through OrderStateGetter; any other
        /// value gives an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            //0=0 等待买家付款
            //　　1=1 等待卖家发货
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitSellerPay);
            }
            else if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitSellerSend);
            }
            //　　2=WaitBuyerConfirm")=卖家已发货

            else if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitBuyerConfirm);
            }
            //　　3=Cancel (=已取消）
            else if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Cancel);
            }
            //　　4=交易成功
            else if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Success);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 得到是否评价状态
        /// </summary>
        /// <param name="apraiseState"></param>
        /// <returns></returns>
        private string GetAppraiseStatus(int apraiseState)
        {
            //　1=等待卖家评价
            if (apraiseState == 0 || apraiseState == 1)
            {
                return "待评价";
            }
            //2=卖家已评价
            //3=双方已评价
            return "已评价";
        }
    }
}
