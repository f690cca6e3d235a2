/*
 * Builds display rows for chosen orders and posts review ratings for a batch of orders on a
 * background thread, reporting back through two events. GetListBatchTradeRateViewEntity loads
 * orders through _dao and fills shop name and system icon from two caches that only it fills.
 * TradeRate resets the counters and starts Trade, which picks an API service by the shop's Sysid
 * and updates the local appraise state after each remote success. Trade records one
 * TradeRateStateEntity per order in listTradeState and raises progress through
 * ToolServer.InvokeLabel; TradeRateFinished follows once every order is counted, or when Stop
 * clears _inExc.
 */
using Jalrero.OrderCommon.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// Counters, the shop caches and the result list are instance fields, so one instance runs one
    /// batch at a time; TradeRate resets the counters, while the caches last as long as the
    /// instance.
    /// </summary>
    public class BatchTradeRateService : IBatchTradeRateService
    {
        /// <summary>
        /// 当前索引
        /// </summary>
        private int _curIndex;

        /// <summary>
        /// 标识是否执行
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// 总个数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 成功数
        /// </summary>
        private int _successCount;

        /// <summary>
        /// 失败数
        /// </summary>
        private int _failCount;
        /// <summary>
        /// Supplies the orders for the view rows and saves edited orders in UpdateBillOrder.
        /// </summary>
        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        /// <summary>
        /// map,key为shopId,value为shop数据
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();

        /// <summary>
        /// map,key为sysId,value为sys图标
        /// </summary>
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();

        /// <summary>
        /// 收集评价状态
        /// </summary>
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>(); 

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="dao">数据操作接口类.</param>
        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao,
            IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }

        /// <summary>
        /// 根据订单id获取显示实体数据.
        /// </summary>
        /// <param name="listOrderId">订单id.</param>
        /// <returns>显示实体数据.</returns>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // Null or empty input returns null, while ids that match no order give an empty list.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> listViewEntity = new List<BatchTradeRateViewEntity>();

            //获取相关信息
            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);
            if (listOrder != null && listOrder.Count > 0)
            {
                BatchTradeRateViewEntity viewEntity = null;
                foreach (var entity in listOrder)
                {
                    viewEntity = new BatchTradeRateViewEntity();
                    viewEntity.OrderId = entity.Id;
                    viewEntity.ShopId = entity.Shopid;//获取网店 
                    viewEntity.OrderCode = entity.Ordercode;//交易号
                    viewEntity.BuyerNick = entity.Buyernick;
                    // OrderState holds display text from GetOrderState, and OrderStateId keeps the
                    // raw number.
                    viewEntity.OrderState = GetOrderState(entity.State);
                    viewEntity.OrderStateId = entity.State;
                    //获取网店图标以及网店名称
                    GetShopAndSysImage(entity.Shopid, viewEntity);
                    // The raw appraise state is kept next to its text, which GetAppraiseStatus
                    // reduces to two values.
                    viewEntity.appraiseStateId = entity.Appraisestate;
                    viewEntity.appraiseName = GetAppraiseStatus(entity.Appraisestate);
                    viewEntity.ItemName = entity.Productname;

                    listViewEntity.Add(viewEntity);
                }
            }
            return listViewEntity;
        }


        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }


        /// <summary>
        /// 开一个线程批量操作
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // Counters are reset before the thread starts, so the first progress event counts only
            // this batch; listOrder must not be null, since its Count is read right after.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;

            _totalCount = listOrder.Count;
            // Set before the thread starts so Trade's first check passes; Stop clears it.
            _inExc = true;

            TradeRateEntity entity = new TradeRateEntity();
            entity.listOrder = listOrder;
            entity.level = level;
            entity.content = content;
            // ParameterizedThreadStart takes one object, so the three arguments travel in the
            // TradeRateEntity; a background thread does not keep the process alive.
            new Thread(new ParameterizedThreadStart(Trade)){IsBackground = true}.Start(entity);
        }


        /// <summary>
        /// 批量操作
        /// </summary>
        /// <param name="tradeRateEntity"></param>
        private void Trade(object tradeRateEntity)
        {
            // Any argument that is not a TradeRateEntity ends the thread without raising either
            // event.
            TradeRateEntity entity = tradeRateEntity as TradeRateEntity;
            if (entity == null)
            {
                return;
            }
            // Cleared on the worker thread; the previous batch's finished handler received this
            // same list object.
            listTradeState.Clear();
            IList<Bill_order> listOrder = entity.listOrder;
            AppraiseLevelEnum level = entity.level;
            string content = entity.content;

            Sys_shop shop = null;
            TradeRateStateEntity tradeRateStateEntity = null;
            // With an empty list the loop never runs, so neither event is raised.
            foreach (var billOrder in listOrder)
            {
                // Checked before each order, so Stop takes effect between orders and the finished
                // event gets only the entries gathered so far.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }

                tradeRateStateEntity = new TradeRateStateEntity();
                tradeRateStateEntity.orderId = billOrder.Id;
                // Starts as success; it turns false only for a missing shop or a non-empty error
                // string.
                tradeRateStateEntity.Success = true;

                // Trade only reads this cache; shops not loaded by GetShopAndSysImage are fetched
                // again for every order.
                if (dicIdAndShop.ContainsKey(billOrder.Shopid))
                {
                    shop = dicIdAndShop[billOrder.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(billOrder.Shopid);
                }
                // A missing shop counts as a failure, still advances the index and raises
                // progress, then moves on to the next order.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + billOrder.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    tradeRateStateEntity.Success = false;
                    tradeRateStateEntity.Errors = "获取网店数据失败";
                    listTradeState.Add(tradeRateStateEntity);

                    FireProgressChangedSafe();
                    continue;
                }

                string error = string.Empty;
                // Sysid 1 goes to TaobaoApiService and 2 to PaipaiApiService; any other value is
                // recorded with an unsupported-platform message. An empty returned string is
                // treated as success.
                switch (shop.Sysid)
                {
                    case 1:
                        //淘宝
                        error = new TaobaoApiService().TradeRate(shop, billOrder, level, content);
                        break;
                    case 2:
                        error = new PaipaiApiService().TradeRate(shop, billOrder, level, content);
                        //拍拍
                        break;
                    default:
                        error = "暂不支持该平台";
                        break;
                }

                if (error.Length > 0)
                {
                    tradeRateStateEntity.Success = false;
                }
                else
                {
                    // The local order is updated only after the remote call succeeds;
                    // UpdateOrderTrade also copies the new state into the result entry.
                    UpdateOrderTrade(DataConvert.ToInt(billOrder.Id), tradeRateStateEntity); // 最后更新客户端评价状态
                }

                
                // Stored even on success, where it is empty.
                tradeRateStateEntity.Errors = error;
                
                if (tradeRateStateEntity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }

                // Incremented for every order, so after the last one it equals _totalCount and
                // SendProgressChanged raises the finished event.
                _curIndex++;
                listTradeState.Add(tradeRateStateEntity);

                // Invoke is synchronous, so handlers see the counters for this order before the
                // next one starts.
                FireProgressChangedSafe();
            }
        }

        /// <summary>
        /// Only clears the flag: the order in progress completes, and then Trade raises
        /// TradeRateFinished with the partial list.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }


        /// <summary>
        /// 处理进度更新
        /// </summary>
        private void SendProgressChanged()
        {
            if (TradeRateProgressChanged != null)
            {
                // Example: 10 orders, 4 processed, 3 succeeded, 1 failed gives remaining 10 - 4 =
                // 6.
                TradeRateProgressChanged(_curIndex,
                    "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // On normal completion the finished event is raised here; after Stop, Trade raises it
            // instead.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listTradeState);
            }
        }

        /// <summary>
        /// 安全的更新tip问题
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // From the worker thread the call is marshalled to the thread that owns InvokeLabel
            // and waits there for the handlers to return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(
                    new TradeRateProgressChangedDel(SendProgressChanged));
                return;
            }
            SendProgressChanged();
        }

        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // The list is handed over as the Invoke argument for SendFinished.
                ToolServer.InvokeLabel.Invoke(
                    new TradeRateFinishedDel(SendFinished),listSendState);
                return;
            }
            SendFinished(listSendState);
        }


        private void SendFinished(List<TradeRateStateEntity> listSendState)
        {
            if (TradeRateFinished != null)
            {
                TradeRateFinished(listSendState);
            }
        }

        /// <summary>
        /// These private delegate types let SendProgressChanged and SendFinished be passed to
        /// Invoke.
        /// </summary>
        private delegate void TradeRateProgressChangedDel();
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        public event TradeRateProgressChanged TradeRateProgressChanged;
        /// <summary>
        /// Handlers receive listTradeState itself, not a copy, and the next batch clears it.
        /// </summary>
        public event TradeRateFinished TradeRateFinished;

        /// <summary>
        /// 单个评价成功时候更新对应的客户端评价状态
        /// </summary>
        /// <param name="orderId"></param>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            /* 重新查询订单去改评价状态和更新时间 */

            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            // A missing order is only logged; the result entry keeps Success true and its
            // AppraiseState unset.
            if (order == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // Stored value 1 becomes 3, and any other value becomes 2; for example, an order
            // stored with 0 ends as 2. GetAppraiseStatus shows both results as already rated.
            if(order.Appraisestate==1)
            {
                order.Appraisestate =3;
                entity.AppraiseState = order.Appraisestate;
            }
            else
            {
                order.Appraisestate = 2;
                entity.AppraiseState = order.Appraisestate;
            }
            // Modifytime takes local time.
            order.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(order);
        }

        /// <summary>
        /// 获取图标以及网店
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="entity"></param>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            Image sysImage = null;
            // A cache hit reads both maps; the icon map is filled in the same branch, keyed by
            // Sysid, so a cached shop always has an icon entry. Two orders for shop 7 cost one
            // GetShopById call.
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                sysImage = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(shopId);
                // A shop that is not found is not cached, so each later row retries it, and
                // ShopName and SysImage stay unset.
                if (shop != null)
                {
                    dicIdAndShop[shop.Id] = shop;
                    sysImage = ToolServer.GetSysImg(shop.Sysid);
                    // Icons are stored per Sysid, so all shops of one system share an entry that
                    // the latest lookup overwrites.
                    dicSysIdAndImageUrl[shop.Sysid] = sysImage;
                }
            }
            if (shop != null)
            {
                entity.ShopName = shop.Name;
                entity.SysImage = sysImage;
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
        /// States 0 and 1 both map to arrived; 2 to 5 map to waitemsend, sended, tradesucess and
        /// tradefail; anything else yields an empty string.
        /// </summary>
        private string GetOrderState(int state)
        {
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.arrived);
            }
            if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.arrived);
            }
            if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.waitemsend);
            }
            if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.sended);
            }
            if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.tradesucess);
            }
            if (state == 5)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.tradefail);
            }
            return "";
        }

        /// <summary>
        /// 0 or 1 means awaiting a rating; any other value, including 2 and 3 from
        /// UpdateOrderTrade, means rated.
        /// </summary>
        private string GetAppraiseStatus(int apraiseState)
        {
            if (apraiseState == 0 || apraiseState == 1)
            {
                return "待评价";
            }
            return "已评价";
        }

        #region 接口实现

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="orderIdList">订单索引列表</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetBillOrder(IList<int> orderIdList)
        {
            // Same DAO query as GetListBatchTradeRateViewEntity, but returns the raw orders
            // without building view rows.
            return _dao.GetBillOrder(orderIdList);
        }

        #endregion
    }
}
