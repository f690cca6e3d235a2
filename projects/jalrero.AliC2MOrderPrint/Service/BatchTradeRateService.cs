/*
 * Rates a batch of orders on a background thread, reporting progress and per-order results through
 * two events, and builds the grid rows used to pick orders. TradeRate packs the orders, level and
 * text into a TradeRateEntity and starts Trade. For each order, Trade resolves the shop, sends one
 * rating through the other TradeRate overload and, on success, rewrites the stored appraisal
 * state. Trade reuses the shop cache filled while building rows. Stop clears _inExc to end the run
 * early, and events reach the UI thread through ToolServer.InvokeLabel.
 */
using CommonUtil = Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using System.Threading;
using Ixvonex.Api.Request;
using Ixvonex.Api;
using Renrafen.CommonUtil;
using c2m.user.ability.param.account;
using Newtonsoft.Json;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// Carries the three rating arguments to the worker, because ParameterizedThreadStart passes a
    /// single object.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }
    public class BatchTradeRateService: IBatchTradeRateService
    {
        /// <summary>
        /// Orders handled so far; once progress brings it to _totalCount, the finished event fires.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag: set by TradeRate, cleared by Stop, and checked by Trade before each order.
        /// </summary>
        private bool _inExc;
        private int _totalCount;
        private int _successCount;
        private int _failCount;

        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        /// <summary>
        /// Shop cache keyed by shop id, filled by GetShopAndSysImage and read by Trade.
        /// dicSysIdAndImageUrl holds the image for each Sysid stored alongside it.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, System.Drawing.Image>();

        public event TradeRateProgressChanged TradeRateProgressChanged;
        public event TradeRateFinished TradeRateFinished;

        /// <summary>
        /// Per-order results shared with the finished handlers. Trade clears this same instance at
        /// the start of each run, so a handler holding it from an earlier run sees it emptied.
        /// </summary>
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();

        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }

        /// <summary>
        /// A null or empty id list returns null, while ids that match no order give an empty list.
        /// Each row also gets the shop name and system image from the cache, plus display text for
        /// the order and appraisal states.
        /// </summary>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> listBatchTradeRateViewEntity = new List<BatchTradeRateViewEntity>();
            IList<Bill_order> listBillOrder = _dao.GetBillOrder(listOrderId);
            if (listBillOrder != null && listBillOrder.Count > 0)
            {
                BatchTradeRateViewEntity entity = null;
                foreach (Bill_order order in listBillOrder)
                {
                    entity = new BatchTradeRateViewEntity();
                    entity.OrderId = order.Id;
                    entity.ShopId = order.Shopid;
                    entity.OrderCode = order.Ordercode;
                    entity.BuyerNick = order.Buyernick;
                    entity.OrderState = GetOrderState(order.State);
                    entity.OrderStateId = order.State;
                    GetShopAndSysImage(order.Shopid, entity);
                    entity.appraiseStateId = order.Appraisestate;
                    entity.appraiseName = GetAppraiseStatus(order.Appraisestate);
                    entity.ItemName = order.Productname;
                    listBatchTradeRateViewEntity.Add(entity);
                }
            }
            return listBatchTradeRateViewEntity;
        }

        /// <summary>
        /// 修改评价状态
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Resets the counters and starts the worker; listTradeState is cleared by the worker, not
        /// here. A null list throws at Count.
        /// </summary>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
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

            Thread thread = new Thread(new ParameterizedThreadStart(Trade));
            thread.IsBackground = true;
            thread.Start(entity);
        }
        /// <summary>
        /// Anything other than a TradeRateEntity is ignored. An empty order list raises no progress
        /// and therefore no finished event.
        /// </summary>
        private void Trade(object tradeRateEntity)
        {
            TradeRateEntity q = tradeRateEntity as TradeRateEntity;
            if (q == null)
            {
                return;
            }

            listTradeState.Clear();

            IList<jalrero.AliC2MOrderPrint.DbEntity.Bill_order> listOrder = q.listOrder;
            jalrero.AliC2MOrderPrint.DbEntity.AppraiseLevelEnum level = q.level;
            string content = q.content;

            Sys_shop shop = null;
            TradeRateStateEntity entity = null;
            foreach (Bill_order order in listOrder)
            {
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }
                entity = new TradeRateStateEntity();
                entity.orderId = order.Id;
                entity.Success = true;//成功标示
                
                #region 获取网店
                // Shops already loaded by GetListBatchTradeRateViewEntity come from the cache.
                // Others are fetched from ToolServer on every order, since this loop never adds to
                // the cache.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop counts as a failure but still raises progress, keeping _curIndex
                // in step with _totalCount so the run can finish.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid.ToString() + ")");

                    _failCount++;
                    _curIndex++;

                    entity.Success = false;//失败标示
                    entity.Errors = "获取网店数据失败";//失败原因
                    listTradeState.Add(entity);
                    FireProgressChangedSafe();
                    continue;
                }
                #endregion

                string errorInfo = string.Empty;
                #region 开始评价
                // An empty string from the request overload means the rating went through; only
                // then is the stored appraisal state changed.
                errorInfo = TradeRate(shop, order, level, content);

                if (errorInfo.Length > 0)
                {
                    entity.Success = false;//失败标示
                }
                else
                {
                    UpdateOrderTrade(CommonUtil.DataConvert.ToInt(order.Id), entity);
                }
                #endregion

                #region 记录成功或者失败的订单信息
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

                listTradeState.Add(entity);
                FireProgressChangedSafe();
                #endregion
            }
        }

        /// <summary>
        /// Sends one rating and returns the failure reason, which is empty on success. Orders maps
        /// the order code to a one-element array. JsonConvert.ToString quotes and escapes the
        /// content, and null content is sent as an empty string. For example, code 123, level value
        /// 5 and content ok give {"123":[{"starLevel" : "5","content" : "ok" }]}.
        /// </summary>
        public string TradeRate(Sys_shop shop, Bill_order order,AppraiseLevelEnum level, string content)
        {
            string failReason = string.Empty;
            TradeOrderBatchRateRequest request = new TradeOrderBatchRateRequest();
            request.Orders = "{\""+order.Ordercode+"\":[{\"starLevel\" : \""+ (int)level + "\",\"content\" : "+ JsonConvert.ToString(content ?? string.Empty) +" }]}";
            Ixvonex.Api.Response.TradeOrderBatchRateResponse response = new Ixvonex.Api.Response.TradeOrderBatchRateResponse();
            response = ToolServer.Ixvonex.Order.TradeOrderBatchRate(request, shop.Id);
            // A refused call (the 1688 client sends a C2M shop's call without its token) answers with no Responses: its reason is the failure.
            if (response == null || response.Responses == null)
            {
                // The returned text is never empty, so Trade counts the order as failed. The
                // status message is used when present, otherwise a fixed failure text.
                return string.IsNullOrEmpty(response?.Status?.Message) ? "评价失败" : response.Status.Message;
            }
            foreach (var batchrateResponse in response.Responses)
            {
                // The reason is cut from FailedOrder between the order code's key and the first
                // closing quote-brace. For {"123":"bad"}, the key 123":" ends at index 8 and "}
                // starts at 11, giving Substring(8, 3) = bad. Text of two characters or fewer
                // counts as no failure, and with several responses the last reason found wins.
                string failData = batchrateResponse.Result.FailedOrder;
                if (failData != null && !string.IsNullOrEmpty(failData))
                {
                    string failOrder = failData.Trim();
                    if (failOrder.Length > 2)
                    {
                        string str = order.Ordercode + "\":\"";
                        int index = failOrder.IndexOf(str) + str.Length;
                        int end = failOrder.IndexOf("\"}");
                        failReason = failOrder.Substring(index, end - index);
                        Log.WriteLog("阿里巴巴评价订单失败(TraderateAddRequest)(shopId=" + shop.Id + ",orderCode=" + order.Ordercode + ")," + response.Body);
                    }
                }
            }
            return failReason;
        }

        /// <summary>
        /// Only clears the flag. The order in progress completes, then Trade raises the finished
        /// event with the results so far instead of starting the next order.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        private delegate void TradeRateProgressChangedDel();
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        /// <summary>
        /// Progress text is built from the counters, with remaining = _totalCount − _curIndex. Once
        /// _curIndex reaches _totalCount, this call also raises the finished event.
        /// </summary>
        private void SendProgressChanged()
        {
            if (TradeRateProgressChanged != null)
            {
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listTradeState);
            }
        }

        /// <summary>
        /// Control.Invoke runs the handler on the UI thread and blocks the worker until it returns,
        /// so the counters do not change while the handler reads them.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel invoker = new TradeRateProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(invoker);
            }
            else
            {
                SendProgressChanged();
            }
        }
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel invoker = new TradeRateFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(invoker, new object[] { listSendState });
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
        /// Re-reads the order by id and changes only its appraisal state: 1 becomes 3, and any
        /// other value becomes 2. The new value is also copied to the result entry. If the order is
        /// not found, it logs and returns, leaving the entry a success with no appraisal state set.
        /// </summary>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            if (order.Appraisestate == 1)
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

        /// <summary>
        /// Fills the row's shop name and image, caching the shop by id and its image by Sysid
        /// together, so a cache hit can read both. A shop that is not found is not cached, so it is
        /// looked up again for each row and the row gets no name or image.
        /// </summary>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            System.Drawing.Image img = null;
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
        /// Turns a state number into display text through OrderStateGetter; a value outside the
        /// listed states gives an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.等待买家付款)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待买家付款);
            }
            else if (state == (int)OrderStateEnum.买家已付款)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待买家付款);
            }
            else if (state == (int)OrderStateEnum.卖家已发货)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.卖家已发货);
            }
            else if (state == (int)OrderStateEnum.等待买家收货)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待买家收货);
            }
            else if (state == (int)OrderStateEnum.交易已成功)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.交易已成功);
            }
            else if (state == (int)OrderStateEnum.交易已关闭)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.交易已关闭);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Values 0 and 1 show as awaiting rating and anything else as rated. This matches
        /// UpdateOrderTrade writing 2 or 3 after a rating.
        /// </summary>
        private string GetAppraiseStatus(int apraiseState)
        {
            if (apraiseState == 0 || apraiseState == 1)
            {
                return "待评价";
            }
            else
            {
                return "已评价";
            }
        }


        public IList<Bill_order> GetBillOrder(IList<int> orderIdList)
        {
            return _dao.GetBillOrder(orderIdList);
        }
    }
}
