// BatchTradeRateService: the rating (评价) of the chosen orders and the rating templates (no part of this tool holds it), after the Kuaishou
// tool's copy of the same name (part 109): Haoshiqi's API has no rating call, so, as in that copy, an order's rating is its mark in the tool
// (the seller has rated: appraise state | RATE_SELLER), set on a background thread with progress and end raised on the shell's UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class BatchTradeRateService : IBatchTradeRateService, IServiceBase
    {
        private readonly IBatchSendItemDao _dao;
        private readonly IBatchTradeRateDao _tradeRateDao;
        private readonly List<TradeRateStateEntity> listTradeState = new List<TradeRateStateEntity>();
        private int _curIndex, _totalCount, _successCount, _failCount;
        private bool _inExc;

        public BatchTradeRateService(IBatchSendItemDao dao, IBatchTradeRateDao tradeRateDao)
        {
            _dao = dao;
            _tradeRateDao = tradeRateDao;
        }

        public event TradeRateProgressChanged TradeRateProgressChanged;
        public event TradeRateFinished TradeRateFinished;

        /// <summary>
        /// 评价窗口的订单（没有订单时为null）
        /// </summary>
        public IList<BatchTradeRateViewEntity> GetListBatchTradeRateViewEntity(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<BatchTradeRateViewEntity> resultList = new List<BatchTradeRateViewEntity>();
            foreach (Bill_order order in _dao.GetBillOrder(listOrderId))
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                resultList.Add(new BatchTradeRateViewEntity
                {
                    OrderId = order.Id,
                    ShopId = order.Shopid,
                    ShopName = shop == null ? string.Empty : shop.Name,
                    OrderCode = order.Ordercode,
                    BuyerNick = order.Buyernick,
                    OrderStateId = order.State,
                    OrderState = OrderStateGetter.GetGetOrderStateByState(order.State),
                    appraiseStateId = order.Appraisestate,
                    appraiseName = (order.Appraisestate & (int)AppraiseStateEnum.RATE_SELLER) != 0 ? "已评价" : "未评价",
                    ItemName = order.Productname
                });
            }
            return resultList;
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
        /// 评价（后台线程）
        /// </summary>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            _totalCount = listOrder.Count;
            _inExc = true;
            listTradeState.Clear();
            Thread th = new Thread(() => Trade(listOrder));
            th.IsBackground = true;
            th.Start();
        }

        private void Trade(IList<Bill_order> listOrder)
        {
            foreach (Bill_order order in _dao.GetBillOrder(new List<Bill_order>(listOrder).ConvertAll(o => o.Id)))
            {
                if (!_inExc)
                {
                    FireSafe(TradeFinished);
                    return;
                }
                TradeRateStateEntity state = new TradeRateStateEntity { orderId = order.Id, Success = true };
                if (ToolServer.ShopData.GetShopById(order.Shopid) == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    state.Success = false;
                    state.Errors = "获取网店数据失败";
                    _failCount++;
                }
                else
                {
                    order.Appraisestate = order.Appraisestate | (int)AppraiseStateEnum.RATE_SELLER;
                    order.Modifytime = DateTime.Now;
                    _dao.UpdateBillOrder(new List<Bill_order> { order });
                    state.AppraiseState = order.Appraisestate;
                    _successCount++;
                }
                _curIndex++;
                listTradeState.Add(state);
                FireSafe(TradeProgressChanged);
            }
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void TradeProgressChanged()
        {
            if (TradeRateProgressChanged != null)
            {
                TradeRateProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待评价,成功评价" + _successCount + " 条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                TradeFinished();
            }
        }

        private void TradeFinished()
        {
            if (TradeRateFinished != null)
            {
                TradeRateFinished(new List<TradeRateStateEntity>(listTradeState));
            }
        }

        private static void FireSafe(ThreadStart fire)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(fire);
            }
            else
            {
                fire();
            }
        }
    }
}
