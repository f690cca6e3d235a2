/*
 * Builds view rows for orders awaiting a rating, and rates a batch of orders on a background
 * thread with one remote call per order through Tool.ToolServer.Ixvonex. TradeRate(list, level,
 * content) resets the shared counters, sets _inExc and starts Trade. For each order, Trade
 * resolves the shop, calls the single-order TradeRate, updates the stored appraise state on
 * success and records a TradeRateStateEntity. After every order, FireProgressChangedSafe raises
 * TradeRateProgressChanged through InvokeLabel. Once the processed count reaches the total, or
 * Stop has cleared _inExc, TradeRateFinished receives the collected results. Handlers should be
 * attached before a run starts, because both events are raised only from within the run.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using System.Collections;
using Ixvonex.Api.Domain;
using System.Drawing;

namespace jalrero.OrderSaleCount.Service
{
    using Tool = Renrafen.ToolBox.Tool;
    using CommonUtil = Renrafen.CommonUtil;

    public class BatchTradeRateService : IBatchTradeRateService
    {
        #region Construction method
        /// <summary>
        /// _dao loads and bulk-updates Bill_order rows for the view, while _tradeRateDao reloads
        /// and saves single orders after rating and stores the rating templates.
        /// </summary>
        public BatchTradeRateService(IBatchSendItemDao dao,IBatchTradeRateDao tradeRateDao,IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao =dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }

        #endregion
        #region Private field
        /// <summary>
        /// Counts orders handled in the current run, whether they succeeded or failed;
        /// SendProgressChanged uses it for the remaining count and the finish check.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set by TradeRate and cleared by Stop; the worker checks it before each order, so a stop
        /// takes effect between orders.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        /// <summary>
        /// Shop cache keyed by shop id. Only GetShopAndSysImage adds entries; Trade reads it but
        /// does not store the shops it looks up itself.
        /// </summary>
        private Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop> dicIdAndShop = new Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop>();
        /// <summary>
        /// Keyed by the shop's Sysid rather than shop id and holds the loaded Image; it is written
        /// in the same step as dicIdAndShop, which GetShopAndSysImage relies on.
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int,Image>();
        /// <summary>
        /// Per-order results of the current run; cleared at the start of Trade and passed by
        /// reference to TradeRateFinished.
        /// </summary>
        List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        #endregion
        /// <summary>
        /// Returns null for a null or empty id list, but an empty list when the DAO finds no
        /// orders; each order found yields one row with state and appraise labels derived from its
        /// numeric codes.
        /// </summary>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> listEntity = new List<BatchTradeRateViewEntity>();
            IList<Bill_order> listBillOrder = _dao.GetBillOrder(listOrderId);
            if (listBillOrder != null && listBillOrder.Count > 0)
            {
                BatchTradeRateViewEntity entity = null;
                foreach (var order in listBillOrder)
                {
                    entity = new BatchTradeRateViewEntity();
                    entity.OrderId = order.Id;
                    entity.ShopId = order.Shopid;
                    entity.OrderCode = order.Ordercode;
                    entity.BuyerNick = order.Buyernick;
                    entity.OrderState = GetOrderState(order.State);
                    entity.OrderStateId = order.State;
                    // Fills ShopName and SysImage and caches the shop; if the shop cannot be
                    // found, both fields stay unset.
                    GetShopAndSysImage(order.Shopid,entity);
                    entity.appraiseStateId = order.Appraisestate;
                    entity.appraiseName = GetAppraiseStatus(order.Appraisestate);
                    entity.ItemName = order.Productname;
                    listEntity.Add(entity);
                }
            }
            return listEntity;
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Returns as soon as the thread starts; results arrive only through the two events.
        /// listOrder must not be null because its Count is read here, and with an empty list the
        /// loop never runs, so no event fires.
        /// </summary>
        public void TradeRate(IList<Bill_order> listOrder,AppraiseLevelEnum level, string content)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            _totalCount = listOrder.Count;
            _inExc = true;
            TradeRateEntity entity = new TradeRateEntity();
            entity.listOrder = listOrder;
            entity.level = level;
            entity.content = content;
            // Trade takes an object so it fits ParameterizedThreadStart; the settings travel in
            // one TradeRateEntity passed to Start. A background thread does not keep the process
            // alive on exit.
            System.Threading.Thread thread = new System.Threading.Thread(Trade);
            thread.IsBackground = true;
            thread.Start(entity);
        }

        private void  Trade(object tradeRateEntity)
        {
            TradeRateEntity entity  = tradeRateEntity as TradeRateEntity;
            if (entity == null)
            {
                return;
            }
            // Clearing here rather than in TradeRate means the previous results stay readable
            // until the new thread actually begins.
            listTradeState.Clear();
            IList<Bill_order> listOrder = entity.listOrder;
            AppraiseLevelEnum level = entity.level;
            string content = entity.content;
            Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
            TradeRateStateEntity state = null;
            foreach(var order in listOrder)
            {
                // On stop, the partial results are delivered through the finished event without a
                // final progress event, and the remaining orders are skipped.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }
                state = new TradeRateStateEntity();
                state.orderId = order.Id;
                state.Success = true;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A shop that cannot be resolved counts as a failure without any remote call, and
                // the loop moves on to the next order.
                if (shop == null)
                {
                    CommonUtil.Log.WriteLog("获取用户失败(shopId="+order.Shopid+")");
                    _failCount++;
                    _curIndex++;
                    state.Success = false;
                    state.Errors = "获取网店数据失败";
                    listTradeState.Add(state);
                    FireProgressChangedSafe();
                    continue;
                }
                string msg = string.Empty;
                // The overload returns an empty string on success and failure text otherwise, so
                // the text length alone decides the outcome.
                msg = TradeRate(shop, order, level, content);
                if (msg.Length > 0)
                {
                    state.Success = false;
                }
                else
                {
                    // The stored appraise state is updated only after a successful rating;
                    // state.AppraiseState is set inside UpdateOrderTrade.
                    UpdateOrderTrade(CommonUtil.DataConvert.ToInt(order.Id),state);
                }
                state.Errors = msg;
                if (state.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                _curIndex++;
                listTradeState.Add(state);
                // For the last order, this call also raises the finished event, because _curIndex
                // has then reached _totalCount.
                FireProgressChangedSafe();
            }
        }
        /// <summary>
        /// 评价订单
        /// </summary>
        public string TradeRate(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            // Sends one order to the batch-rate call and turns any failure reported in the
            // response into message text; an empty return means no failure was found.
            string msg = string.Empty;

            TradeOrderBatchRateRequest request = new TradeOrderBatchRateRequest();
            // Builds JSON by hand with the order code as key, e.g. {"123":[{"starLevel" :
            // "1","content" : "good" }]}; JsonConvert.ToString quotes and escapes the content.
            request.Orders = "{\"" + order.Ordercode + "\":[{\"starLevel\" : \"" + (int)level + "\",\"content\" : " + Newtonsoft.Json.JsonConvert.ToString(content ?? string.Empty) + " }]}";
            TradeOrderBatchRateResponse response = new TradeOrderBatchRateResponse();
            // The call is made for the shop identified by shop.Id, and the response replaces the
            // empty instance created above.
            response = Tool.ToolServer.Ixvonex.Order.TradeOrderBatchRate(request, shop.Id);
            // A null response is skipped and leaves the message empty; a null Responses list
            // still throws on the worker thread.
            if (response == null) return msg;
            IList<BatchRateResponse> list = response.Responses;
            // Every item is checked; when several report failures, the last one's text is the one
            // returned.
            foreach (var domain in list)
            {
                BatchRateResult result = domain.Result;
                if (result != null && !String.IsNullOrEmpty(result.FailedOrder))
                {
                    string Errors = result.FailedOrder.Trim();
                    // Trimmed failure text of two characters or fewer, such as "{}", is ignored,
                    // so the order still counts as rated.
                    if (Errors.Length > 2)
                    {
                        // For FailedOrder {"123":"too late"}, pos points at :" and pos1 at "}, so
                        // Substring yields too late; text without that shape is returned whole.
                        int pos = Errors.IndexOf(":\"");
                        int pos1 = Errors.IndexOf("\"}");
                        if (pos >= 0 && pos1 > pos)
                        {
                            msg = Errors.Substring(pos + 2, pos1 - pos - 2);
                        }
                        else
                        {
                            msg = Errors;
                        }
                        CommonUtil.Log.WriteLog("阿里巴巴评价订单失败(TraderateAddRequest)" + "(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + response.Body);
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Only clears the flag: a remote call already in progress finishes, and the worker ends
        /// before the next order.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
        /// <summary>
        /// 发送进度通知
        /// </summary>
        private void SendProgressChanged()
        {
            //发送进度通知
            if (TradeRateProgressChanged != null)
            {
                // With 5 orders, after 2 have been handled (1 success, 1 failure), the first
                // argument is 2 and the text reports 5 total, 1 success, 1 failure and 3
                // remaining.
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价"+_successCount+" 条,失败"+_failCount+"条，剩余 " + (_totalCount - _curIndex) + "条!");
            }

            //发送完成通知
            if (_curIndex >= _totalCount)
            {
                // Reached after the last order is processed, so a normal run raises the finished
                // event from here.
                FireUpdateFinishedSafe(listTradeState);
            }
        }
        public event TradeRateProgressChanged TradeRateProgressChanged;
        public event TradeRateFinished TradeRateFinished;
        /// <summary>
        /// Reloads the order by id and marks it as rated. If the order is missing, the method only
        /// logs it, and the caller still counts the order as a success.
        /// </summary>
        private void UpdateOrderTrade(int orderId,TradeRateStateEntity entity)
        {
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                CommonUtil.Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // Appraise state 1 becomes 3, and any other value becomes 2; both results show as
            // rated in GetAppraiseStatus.
            if (order.Appraisestate == 1)
            {
                order.Appraisestate = 3;
                entity.AppraiseState = order.Appraisestate;
            }
            else
            {
                order.Appraisestate =2;
                entity.AppraiseState = order.Appraisestate;
            }
            order.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(order);
        }

        /// <summary>
        /// Looks up the shop once per shop id and loads its system image alongside it, then copies
        /// the name and image into the view row.
        /// </summary>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
            Image img = null;
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                // This relies on the image having been cached together with the shop in the branch
                // below.
                img = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = Tool.ToolServer.ShopData.GetShopById(shopId);
                if (shop != null)
                {
                    // A shop that cannot be found is not cached, so the lookup is repeated for
                    // every row that has that shop id.
                    dicIdAndShop[shop.Id] = shop;
                    img = Tool.ToolServer.GetSysImg(shop.Sysid);
                    dicSysIdAndImageUrl[shop.Sysid] = img;
                }
            }
            if (shop != null)
            {
                entity.ShopName = shop.Name;
                entity.SysImage = img;
            }
        }

        /// <summary>
        /// 评价内容模板
        /// </summary>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return _tradeRateDao.GetAppraiseTemplate();
        }
        /// <summary>
        /// 保存评价内容模板
        /// </summary>
        /// <param name="template">模板实体</param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }
        /// <summary>
        /// 删除评价内容模板
        /// </summary>
        /// <param name="templateId">模板id</param>
        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }
        /// <summary>
        /// The five listed states map to their display text through OrderStateGetter; any other
        /// code yields an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.WAIT_PAY)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_PAY);
            }
            if (state == (int)OrderStateEnum.WAIT_PROCESS)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_PROCESS);
            }
            if (state == (int)OrderStateEnum.WAIT_SEND)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_SEND);
            }
            if (state == (int)OrderStateEnum.WAIT_RECV)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WAIT_RECV);
            }
            if (state == (int)OrderStateEnum.FINISH)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.FINISH);
            }
            return "";
        }
        /// <summary>
        /// 评价状态转换
        /// </summary>
        private string GetAppraiseStatus(int apraiseState)
        {
            // Codes 0 and 1 map to the pending label, and every other code, including 2 and 3
            // written by UpdateOrderTrade, maps to the rated label.
            if (apraiseState == 0 || apraiseState == 1)
            {
                return "待评价";
            }
            return "已评价";
        }
        #region Event thread
        /// <summary>
        /// When called from the worker, Invoke runs SendProgressChanged on InvokeLabel's thread and
        /// blocks until it returns, so handlers may touch the UI and the counters do not move
        /// meanwhile.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel fireProccessChanged = new TradeRateProgressChangedDel(SendProgressChanged);
                Tool.ToolServer.InvokeLabel.Invoke(fireProccessChanged, new object[] { });
            }
            else
            {
                SendProgressChanged();
            }
        }

        /// <summary>
        /// Marshals the finished event in the same way as the progress event; the list passed on is
        /// the shared listTradeState itself.
        /// </summary>
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel tradeRateFinished = new TradeRateFinishedDel(SendFinished);
                Tool.ToolServer.InvokeLabel.Invoke(tradeRateFinished, new object[] { listSendState });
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
        /// These delegates match SendFinished and SendProgressChanged so the two methods can be
        /// passed to Control.Invoke.
        /// </summary>
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        private delegate void TradeRateProgressChangedDel();
        #endregion
    }
}
