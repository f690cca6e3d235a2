// BatchTradeRateService: the batch rating (批量评价) of BatchTradeRatePresenter; no part of this tool holds it: written after the Douyin factory
// tool's (projects/jalrero.DYDDOrderPrint/Service/TradeRateService.cs), in this tool's namespace. The shell's Douyin client has no rating call,
// so a rating is kept in the tool, as the Kuaishou tool's service (part 109) does: the order is marked seller-rated.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Runtime.CompilerServices;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// Carries orders, level and text together because a thread start takes a single argument.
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
        /// These counters are written by the worker thread and read on the UI thread when progress
        /// is reported.
        /// </summary>
        private int _curIndex = 0;
        private bool _inExc = false;

        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;

        private delegate void TradeRateProgressChangedDel();
        private delegate void TradeRateFinishedDel(List<TradeRateStateEntity> listState);

        private IBatchSendItemDao _dao;
        private IBatchTradeRateDao _tradeRateDao;

        /// <summary>
        /// Shop and image caches, filled by GetShopAndSysImage; the image cache is keyed by the
        /// shop's Sysid, not by the shop id.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();

        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();

        private List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
        }
        /// <summary>
        /// 获取批量评价的数据集
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            // Null or empty input gives null rather than an empty list, so callers must check for
            // null.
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
                    GetShopAndSysImage(itemOrder.Shopid, itemBatchOrder);
                    itemBatchOrder.appraiseStateId = itemOrder.Appraisestate;
                    itemBatchOrder.appraiseName = this.GetAppraiseStatus(itemOrder.Appraisestate);
                    itemBatchOrder.ItemName = itemOrder.Productname;
                    listBatchOrder.Add(itemBatchOrder);
                }
            }

            return listBatchOrder;
        }

        /// <summary>
        /// 给订单评价
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // Counters are reset on each call; starting a second batch while one runs would reset
            // them under the running worker.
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
            // A background thread does not keep the process alive when the main form closes.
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
            // The state list is shared; it is cleared here and later handed to the finished event.
            listTradeState.Clear();
            IList<Bill_order> listOrder = entity.listOrder;
            AppraiseLevelEnum level = entity.level;
            string content = entity.content;

            Sys_shop shop = null;
            TradeRateStateEntity itemState = null;
            foreach (Bill_order itemOrder in listOrder)
            {
                // Stop clears this flag; the loop checks it before each order and reports the
                // partial results as finished.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(this.listTradeState);
                    return;
                }
                itemState = new TradeRateStateEntity();
                itemState.orderId = itemOrder.Id;
                itemState.Success = true;
                // This path reads the cache but never adds to it, so shops not seen while building
                // the grid are looked up on every order.
                if (dicIdAndShop.ContainsKey(itemOrder.Shopid))
                {
                    shop = dicIdAndShop[itemOrder.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(itemOrder.Shopid);
                }
                // A missing shop counts as a failure and still advances _curIndex, so the finished
                // event can still fire.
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
                errors = this.TradeRate(shop, itemOrder, level, content);
                // An empty error string means success; only then is the stored appraise state
                // updated.
                if (errors.Length > 0)
                {
                    itemState.Success = false;
                }
                else
                {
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
                // _curIndex goes up once per order on both paths, which makes _curIndex ==
                // _totalCount the finish condition.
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
            // No platform call: an empty message is a success, and Trade then marks the order rated in the tool.
            return string.Empty;
        }

        /// <summary>
        /// Only sets the flag; the order already being rated still completes before the loop checks
        /// it.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        #region events

        private TradeRateProgressChanged TradeRateProgressChangedEvent;

        public event TradeRateProgressChanged TradeRateProgressChanged
        {
            // Synchronized accessors lock on the instance, so subscribing from several threads
            // cannot lose handlers.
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

        private void SendProgressChanged()
        {
            if (this.TradeRateProgressChangedEvent != null)
            {
                // Reports the processed count and a summary text. Example: 10 orders with 3 done
                // (2 succeeded, 1 failed) show 7 remaining.
                this.TradeRateProgressChangedEvent(_curIndex, ("共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!"));
            }
            // The finished event is raised from here once every order has been processed, since
            // Trade does not raise it on normal completion.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(this.listTradeState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // Events are marshalled to the UI thread through the shared label, so handlers can
            // touch controls directly.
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
            Bill_order order = _tradeRateDao.GetOrderById(orderId);
            if (order == null)
            {
                Log.WriteLog("获取订单失败(id=" + orderId + ")");
                return;
            }
            // State 1 (waiting for the seller's rating) becomes 3 (both sides rated); any other
            // state becomes 2 (seller has rated).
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
            // Assumes a cached shop's Sysid is always in the image cache, since both are filled
            // together below.
            if (dicIdAndShop.ContainsKey(shopId))
            {
                shop = dicIdAndShop[shopId];
                b = dicSysIdAndImageUrl[shop.Sysid];
            }
            else
            {
                shop = ToolServer.ShopData.GetShopById(shopId);
                // An unknown shop is not cached, so it is looked up again for each order and
                // leaves ShopName and SysImage unset.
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
        /// This tool's stored states (0 待付款 … 3 交易成功, 4 交易关闭).
        /// </summary>
        private string GetOrderState(int state)
        {
            return OrderStateGetter.GetGetOrderStateByState(state);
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
