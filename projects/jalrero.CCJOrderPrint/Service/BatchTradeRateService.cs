/*
 * Shows orders with shop name, platform icon and state text, and runs a batch rating pass on a
 * background thread. TradeRate resets the counters and starts Trade. Trade processes orders one by
 * one, asks the per-order TradeRate overload for error text, and persists the new appraise state
 * for each success. Progress and the final list of per-order results go out through two events.
 * Those events are marshalled onto the UI thread through ToolServer.InvokeLabel. Stop clears a
 * flag that the loop checks before each order. The shop and icon caches are filled by the
 * view-building path and read by the rating loop.
 */
using System;
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using System.Drawing;
using System.Threading;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// Bundles the three rating arguments, because Thread.Start hands the worker a single object.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }
    public class BatchTradeRateService : IBatchTradeRateService
    {
        /// <summary>
        /// Counts processed orders, failed or successful; the progress handler fires the finished
        /// event once it reaches _totalCount.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Set by TradeRate and cleared by Stop from another thread; the worker reads it before
        /// each order.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Shop cache keyed by shop ID, and icon cache keyed by platform ID; GetShopAndSysImage
        /// always writes both together.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, System.Drawing.Image>();
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        /// <summary>
        /// Cleared at the start of each run and given one entry per processed order; this same
        /// instance is handed to the finished handlers.
        /// </summary>
        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        public BatchTradeRateService(IBatchSendItemDao dao,IBatchTradeRateDao tradeRateDao,IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        //查看订单对应的详细信息
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // Null or empty input returns null, while an empty DAO result returns an empty list.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> list = new List<BatchTradeRateViewEntity>();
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
                    // Fills ShopName and SysImage from the caches, loading and caching on a miss.
                    GetShopAndSysImage(order.Shopid, entity);
                    entity.appraiseStateId = order.Appraisestate;
                    entity.appraiseName = GetAppraiseStatus(order.Appraisestate);
                    entity.ItemName = order.Productname;
                    list.Add(entity);
                }
            }
            return list;
        }
        //修改评价此时
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }
       
        /// <summary>
        /// Returns at once; results arrive only through the events. listOrder must not be null,
        /// since Count is read here on the calling thread. With an empty list the worker loop runs
        /// no passes, so neither event is raised.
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
            // A background thread does not keep the process alive if the application exits
            // mid-run.
            new Thread(Trade) { IsBackground = true }.Start(entity);

        }
        private void Trade(object tradeRateEntity)
        {
            // Any argument that is not a TradeRateEntity ends the thread without raising an event.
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
            TradeRateStateEntity stateEntity = null;
            foreach (Bill_order order in listOrder)
            {
                // The order currently running completes first; after Stop, the finished event
                // carries only the results gathered so far.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listTradeState);
                    return;
                }
                stateEntity = new TradeRateStateEntity();
                stateEntity.orderId = order.Id;
                stateEntity.Success = true;
                // The cache is read here but not written, so shops fetched in this loop are looked
                // up again for each later order.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop counts as a failure with its own error text; progress is still
                // reported and the loop moves on.
                if (shop == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    stateEntity.Success = false;
                    stateEntity.Errors = "获取网店数据失败";
                    listTradeState.Add(stateEntity);
                    FireProgressChangedSafe();
                    continue;
                }
                string errors = string.Empty;
                // Non-empty error text marks the order failed; only an empty string leads to the
                // database update.
                errors = TradeRate(shop, order, level, content);
                if (errors.Length > 0)
                {
                    stateEntity.Success = false;
                }
                else
                {
                    // If UpdateOrderTrade cannot load the order, it only logs; the entry stays
                    // successful with AppraiseState unset.
                    UpdateOrderTrade(DataConvert.ToInt(order.Id), stateEntity);
                }
                stateEntity.Errors = errors;
                if (stateEntity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                // The index is bumped before progress is reported, so the last order makes
                // _curIndex equal _totalCount and triggers the finished event.
                _curIndex++;
                listTradeState.Add(stateEntity);
                FireProgressChangedSafe();
            }
        }
        /// <summary>
        /// Returns the error text for one order; Trade treats an empty string as success.
        /// </summary>
        public string TradeRate(Sys_shop shop, Bill_order order, AppraiseLevelEnum level, string content)
        {
            string message = string.Empty;
            return message;
        }
        /// <summary>
        /// Takes effect only at the next loop check, so it does not interrupt a call in progress.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
        delegate void TradeRateProgressChangedDel();
        private void SendProgressChanged()
        {
            if (TradeRateProgressChanged != null)
            {
                // Example: 10 orders, after 4 with 3 successes and 1 failure, the text reads "共 10
                // 条订单待评价,成功评价3 条,失败1条，剩余 6条!".
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // With the index equal to the total, this is where a full run ends; the worker returns
            // right after, because the loop has no more orders.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listTradeState);
            }
        }
        private void FireProgressChangedSafe()
        {
            // Invoke is synchronous, so the worker waits until the UI-thread handlers return
            // before processing the next order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateProgressChangedDel progressDel = new TradeRateProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(progressDel);
            }
            else
            {
                SendProgressChanged();
            }
        }

        delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);
        /// <summary>
        /// 交易评价进度改变时
        /// </summary>
        public event TradeRateProgressChanged TradeRateProgressChanged;
        /// <summary>
        /// 交易评价结束时
        /// </summary>
        public event TradeRateFinished TradeRateFinished;
        private void FireUpdateFinishedSafe(List<TradeRateStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                TradeRateFinishedDel stateDel = new TradeRateFinishedDel(SendFinished);
                // The list is passed by reference, so a handler that keeps it will see it cleared
                // when the next run starts.
                ToolServer.InvokeLabel.Invoke(stateDel, new object[] { listSendState });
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
        /// 更新订单状态
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="entity"></param>
        private void UpdateOrderTrade(int orderId, TradeRateStateEntity entity)
        {
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // State 1 becomes 3 and any other value becomes 2; GetAppraiseStatus shows both as
            // already rated.
            if (order.Appraisestate == 1)
            {
                order.Appraisestate = 3;
                entity.AppraiseState = order.Appraisestate;//已经被评价过
            }
            else
            {
                order.Appraisestate = 2;
                entity.AppraiseState = order.Appraisestate;//今日自己评价的

            }
            // The modify time is stamped just before the whole order is written back.
            order.Modifytime = DateTime.Now;
            _tradeRateDao.UpdateOrder(order);
        }
        /// <summary>
        /// 录入网店以及shiyb淘宝图标地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="entity"></param>
        private void GetShopAndSysImage(int shopId, BatchTradeRateViewEntity entity)
        {
            Sys_shop shop = null;
            System.Drawing.Image sysImage = null;
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                // This lookup needs an icon entry for the cached shop's platform; it is always
                // present because both entries are stored in the same branch.
                sysImage = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(shopId);
                // An unknown shop is not cached, so it is fetched again next time, and the
                // entity's shop fields stay unset.
                if (shop != null)
                {
                    dicIdAndShop[shop.Id] = shop;
                    sysImage = ToolServer.GetSysImg(shop.Sysid);
                    dicSysIdAndImageUrl[shop.Sysid] = sysImage;
                }
            }
            if (shop != null)
            {
                entity.ShopName = shop.Name;
                entity.SysImage = sysImage;
            }
        }
        /// <summary>
        /// 获取评价模版
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAppraiseTemplate()
        {
            return _tradeRateDao.GetAppraiseTemplate();
        }
        /// <summary>
        /// 保存评价模版
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _tradeRateDao.SaveTemplate(template);
        }
        /// <summary>
        /// 删除评价模版
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _tradeRateDao.DeleteTemplateById(templateId);
        }
        /// <summary>
        /// 将订单状态编号转换成文字
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetOrderState(int state)
        {
            // Only five known states are mapped; any other number yields an empty string.
            if (state == (int)OrderStateEnum.待付款) return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.待付款);
            if (state == (int)OrderStateEnum.待发货) return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.待发货);
            if (state == (int)OrderStateEnum.已发货) return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
            if (state == (int)OrderStateEnum.已完成) return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已完成);
            if (state == (int)OrderStateEnum.已关闭) return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已关闭);
            return "";
        }
        private string GetAppraiseStatus(int apraiseState)
        {
            // Example: states 0 and 1 show "待评价"; 2, 3 or any other value shows "已评价".
            if (apraiseState == 0 || apraiseState == 1)
            {
                return "待评价";
            }
            else
            {
                return "已评价";
            }
        }
    }
}
