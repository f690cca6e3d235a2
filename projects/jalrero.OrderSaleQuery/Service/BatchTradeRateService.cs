/*
 * Turns order ids into display rows for rating, stores rating text templates, and rates a batch of
 * orders on a background thread. The public TradeRate resets the shared counters and starts Trade
 * on a new thread. For each order, Trade looks up the shop, sends it through the single-order
 * TradeRate overload, updates the local appraise state on success, records a TradeRateStateEntity
 * and raises progress through FireProgressChangedSafe. The finished event fires once the processed
 * count reaches the total, or earlier when Stop clears _inExc. The shop and image caches filled
 * while building display rows are reused by the rating loop.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Ixvonex.Api.Response;
using Ixvonex.Api.Request;
using Ixvonex.Api.Domain;
using System.Threading;
namespace jalrero.OrderSaleQuery.Service
{
    public class BatchTradeRateService : IBatchTradeRateService
    {
        #region 字段
        /// <summary>
        /// Counts orders already handled in the current run, whether they succeeded or failed. It
        /// is compared with _totalCount to detect completion and to work out the remaining count.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set to true by the public TradeRate and cleared by Stop. The worker loop reads it before
        /// each order.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// The total, success and failure counts are reset on every public TradeRate call and are
        /// only used to build the progress text.
        /// </summary>
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// _dao loads and updates Bill_order rows in bulk, while _tradeRateDao handles templates
        /// and reads or writes single orders.
        /// </summary>
        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        #endregion

        #region 事件
        /// <summary>
        /// 评价进度改变
        /// </summary>
        public event jalrero.OrderSaleQuery.IService.TradeRateProgressChanged TradeRateProgressChanged;
        /// <summary>
        /// 评价完成
        /// </summary>
        public event jalrero.OrderSaleQuery.IService.TradeRateFinished TradeRateFinished;
        #endregion

        #region 构造方法
        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        #endregion

        #region 得到订单列表
        /// <summary>
        /// 根据Id得到订单评价实体
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // A null or empty id list returns null, not an empty list, so callers must handle both
            // results.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> listView = new List<BatchTradeRateViewEntity>();
            // Ids with no matching order produce no row, so the result can be shorter than the
            // input.
            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);
            if (listOrder != null && listOrder.Count > 0)
            {
                BatchTradeRateViewEntity entity = null;
                foreach (Bill_order order in listOrder)
                {
                    entity = new BatchTradeRateViewEntity();
                    entity.OrderId = order.Id;
                    entity.ShopId = order.Shopid;
                    entity.OrderCode = order.Ordercode;
                    entity.BuyerNick = order.Buyernick;
                    entity.OrderState = GetOrderState(order.State);
                    entity.OrderStateId = order.State;
                    // Fills ShopName and SysImage and also fills the shop cache that the rating
                    // loop reads later.
                    GetShopAndSysImage(order.Shopid, entity);
                    entity.appraiseStateId = order.Appraisestate;
                    entity.appraiseName = GetAppraiseStatus(order.Appraisestate);
                    entity.ItemName = order.Productname;
                    listView.Add(entity);
                }
            }
            return listView;
        }
        #endregion

        #region 保存和获取常用评价语
        /// <summary>
        /// 保存常用的评价语
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }
        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }
        #endregion
        #region 获取常用评价语列表
        /// <summary>
        /// 得到常用的评价语列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return _tradeRateDao.GetAppraiseTemplate();
        }
        #endregion
        #region 更新订单
        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
        #endregion
        #region 评价发送
        /// <summary>
        /// 评价订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The counters are reset before the worker starts so that progress from an earlier run
            // does not carry over.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            // A null listOrder throws here, on the caller's thread, before any thread is created.
            _totalCount = listOrder.Count;
            _inExc = true;
            TradeRateEntity entity = new TradeRateEntity();
            entity.listOrder = listOrder;
            entity.level = level;
            entity.content = content;
            // The worker is a background thread and the method returns at once. Results arrive
            // only through the TradeRateProgressChanged and TradeRateFinished events.
            Thread thread = new Thread(Trade);
            thread.IsBackground = true;
            thread.Start(entity);
        }
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        private delegate void TradeRateProgressChangedDel();
        /// <summary>
        /// 评价订单
        /// </summary>
        /// <param name="tradeRateEntity"></param>
        private void Trade(object tradeRateEntity)
        {
            // Any argument that is not a TradeRateEntity ends the worker without raising an event.
            TradeRateEntity tradeEntity = tradeRateEntity as TradeRateEntity;
            if (tradeEntity == null)
            {
                return;
            }
            // This is the same list instance that is passed to TradeRateFinished, so it is reused
            // and cleared at the start of the next run.
            listTradeState.Clear();
            IList<jalrero.OrderSaleQuery.DbEntity.Bill_order> listOrder = tradeEntity.listOrder;
            jalrero.OrderSaleQuery.DbEntity.AppraiseLevelEnum level = tradeEntity.level;
            string content = tradeEntity.content;
            Sys_shop shop = null;
            TradeRateStateEntity state = null;
            foreach (jalrero.OrderSaleQuery.DbEntity.Bill_order order in listOrder)
            {
                // The stop flag is checked only between orders, so a request already in flight
                // still completes. On stop, finished fires with the states collected so far.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }
                state = new TradeRateStateEntity();
                state.orderId = order.Id;
                state.Success = true;
                // The cache is filled by GetShopAndSysImage. On a cache miss the shop is fetched
                // from ToolServer.ShopData but not stored.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop still advances _curIndex and raises progress, so the completion
                // check in SendProgressChanged can still be reached.
                if (shop == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    state.Success = false;
                    state.Errors = "获取网店数据失败";
                    listTradeState.Add(state);
                    FireProgressChangedSafe();
                    continue;
                }
                string errors = string.Empty;
                // A non-empty error string marks the order as failed. An empty string counts as
                // success, and only then is the stored appraise state updated.
                errors = TradeRate(shop, order, level, content);
                if (errors.Length > 0)
                {
                    state.Success = false;
                }
                else
                {
                    UpdateOrderTrade(DataConvert.ToInt(order.Id), state);
                }
                state.Errors = errors;

                if (state.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                // _curIndex is increased before progress is raised. The call for the last order
                // therefore sees _curIndex equal to _totalCount and fires finished.
                _curIndex++;
                listTradeState.Add(state);
                FireProgressChangedSafe();
            }
        }
        /// <summary>
        /// 评价单个订单
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        public string TradeRate(Sys_shop shop, jalrero.OrderSaleQuery.DbEntity.Bill_order order,
            jalrero.OrderSaleQuery.DbEntity.AppraiseLevelEnum level, string content)
        {
            // Stays empty unless a response reports a failed order, so the caller treats an empty
            // return as success.
            string errors = string.Empty;
            TradeOrderBatchRateRequest request = new TradeOrderBatchRateRequest();
            // Builds a JSON object keyed by the order code with one entry holding the star level
            // and text. JsonConvert.ToString quotes and escapes the content.
            request.Orders = "{\"" + order.Ordercode + "\":[{\"starLevel\" : \"" + (int)level + "\",\"content\" : " + Newtonsoft.Json.JsonConvert.ToString(content ?? string.Empty) + " }]}";
            TradeOrderBatchRateResponse response = new TradeOrderBatchRateResponse();
            response = ToolServer.Ixvonex.Order.TradeOrderBatchRate(request, shop.Id);
            if (response == null) return errors;
            IList<BatchRateResponse> powList = response.Responses;
            foreach (Ixvonex.Api.Domain.BatchRateResponse batchRateResponse in powList)
            {
                BatchRateResult result = batchRateResponse.Result;
                // A non-empty FailedOrder is the only failure signal read from each result.
                if (result != null && !string.IsNullOrEmpty(result.FailedOrder))
                {
                    string msg = result.FailedOrder.Trim();
                    // Trimmed texts of two characters or fewer are ignored and leave errors
                    // unchanged.
                    if (msg.Length > 2)
                    {
                        // The message is cut between the first ':"' and the first '"}'. For
                        // example, {"A1":"bad"} gives beginIndex 5 and endIndex 10, so
                        // Substring(7, 3) yields "bad".
                        int beginIndex = msg.IndexOf(":\"");
                        int endIndex = msg.IndexOf("\"}");
                        if (beginIndex >= 0 && endIndex > beginIndex + 2)
                        {
                            errors = msg.Substring(beginIndex + 2, endIndex - beginIndex - 2);
                        }
                        else
                        {
                            // When the markers are not found in usable order, the whole trimmed
                            // text becomes the error.
                            errors = msg;
                        }
                        // With several responses, a later failure overwrites an earlier one. The
                        // log records the raw response body.
                        Log.WriteLog("阿里巴巴评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + "),"
                            + response.Body);
                    }
                }
            }
            return errors;
        }
        #region 停止评价
        /// <summary>
        /// 取消目前的评价
        /// </summary>
        public void Stop()
        {
            // Only the flag is cleared, and the worker notices it before its next order.
            _inExc = false;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 更新订单评价状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="entity"></param>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            // The order is reloaded by id, so the new state is based on the stored Appraisestate
            // rather than on the caller's object.
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // Needed becomes BothDone and any other value becomes Done. The new value is copied
            // into the state entity so the finished handler can see it.
            if (order.Appraisestate == (int)jalrero.OrderSaleQuery.DbEntity.AppraiseStateEnum.Needed)
            {
                order.Appraisestate = (int)AppraiseStateEnum.BothDone;
                entity.AppraiseState = order.Appraisestate;
            }
            else
            {
                order.Appraisestate = (int)AppraiseStateEnum.Done;
                entity.AppraiseState = order.Appraisestate;
            }
            order.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(order);

        }
        /// <summary>
        /// 评价进度改变
        /// </summary>
        private void SendProgressChanged()
        {
            // For example, with 5 orders, 2 handled, 1 success and 1 failure, the text reports 3
            // remaining and the first argument is 2.
            if (TradeRateProgressChanged != null)
            {
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败"
                    + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // This is one of the two places that raise finished. The other is the stop check in
            // Trade.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listTradeState);
            }
        }
        /// <summary>
        /// 安全的发送进度
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // When the calling thread is not the one that owns ToolServer.InvokeLabel, the handler
            // call is routed through its Invoke so that subscribers run on that thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel del = SendProgressChanged;
                ToolServer.InvokeLabel.Invoke(del, null);
            }
            else
            {
                SendProgressChanged();
            }
        }
        /// <summary>
        /// 发送评价完毕
        /// </summary>
        /// <param name="listSendState"></param>
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            // Finished is routed the same way as progress, with the state list passed as the
            // single delegate argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel del = SendFinished;
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        /// <summary>
        /// 发送评价完毕
        /// </summary>
        /// <param name="listSendState"></param>
        private void SendFinished(List<TradeRateStateEntity> listSendState)
        {
            if (TradeRateFinished != null)
            {
                TradeRateFinished(listSendState);
            }
        }
        /// <summary>
        /// These caches live as long as the service instance and are never cleared. Images are
        /// keyed by platform Sysid, so shops on the same platform share one image.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, System.Drawing.Image>();
        private List<jalrero.OrderSaleQuery.DbEntity.TradeRateStateEntity> listTradeState = new List<jalrero.OrderSaleQuery.DbEntity.TradeRateStateEntity>();

        /// <summary>
        /// Sets the shop name and platform image on a display row, filling both caches the first
        /// time a shop id is seen.
        /// </summary>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            System.Drawing.Image image = null;
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                // A cache hit can read the image directly because the shop and its platform image
                // are always stored together below.
                image = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                // A shop that is not found is not cached, so it is looked up again next time. The
                // row keeps its default ShopName and SysImage.
                if (shop != null)
                {
                    dicIdAndShop[shop.Id] = shop;
                    image = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(shop.Sysid);
                    dicSysIdAndImageUrl[shop.Sysid] = image;
                }
            }
            if (shop != null)
            {
                entity.ShopName = shop.Name;
                entity.SysImage = image;
            }
        }

        #region 获得订单状态和评价状态
        /// <summary>
        /// Only five order states have display text. Any other value gives an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.Waiting)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Waiting);
            }
            if (state == (int)OrderStateEnum.WaitingForMoney)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitingForMoney);
            }
            if (state == (int)OrderStateEnum.WaitForSend)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WaitForSend);
            }
            if (state == (int)OrderStateEnum.HasDone)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.HasDone);
            }
            if (state == (int)OrderStateEnum.SalesReturn)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.SalesReturn);
            }
            return "";

        }

        /// <summary>
        /// NotNeed and Needed both show the 待评价 label, and every other value shows 已评价.
        /// </summary>
        private string GetAppraiseStatus(int apraiseState)
        {
            if (apraiseState == (int)AppraiseStateEnum.NotNeed || apraiseState == (int)AppraiseStateEnum.Needed)
            {
                return "待评价";
            }
            else
            {
                return "已评价";
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
