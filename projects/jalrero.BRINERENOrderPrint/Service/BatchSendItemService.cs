// BatchSendItemService: the ship (发货) of the chosen orders (no part of this tool holds it), after the Kuaishou tool's copy of the same name
// (part 109): on a background thread each order, with the courier and waybill the ship dialog gave it, is pushed to Haoshiqi through
// BRINERENApiService (with this tool's ship dao, so a parcel's other waybill numbers go as its sub-packages); a shipped order is saved as
// 已发货 with its delivery time. Progress and the end are raised on the shell's UI thread (ToolServer.InvokeLabel).
using System;
using System.Collections.Generic;
using System.Drawing;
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
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        protected readonly IBatchSendItemDao _dao;
        private readonly IOrderListService _orderListService;
        private readonly List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        private int _curIndex, _totalCount, _successCount, _failCount;
        private bool _inExc;

        public BatchSendItemService(IBatchSendItemDao dao, IOrderListService orderListService)
        {
            _dao = dao;
            _orderListService = orderListService;
        }

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// 发货（后台线程）
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            _totalCount = listOrder.Count;
            _inExc = true;
            listSendState.Clear();
            Thread th = new Thread(Send);
            th.IsBackground = true;
            th.Start(listOrder);
        }

        private void Send(object billOrder)
        {
            IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
            if (listOrder == null || listOrder.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in listOrder)
            {
                if (!_inExc)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                SendItemStateEntity entity = new SendItemStateEntity { orderId = order.Id, Success = true };
                Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    entity.Errors = "获取网店数据失败";
                }
                else
                {
                    try
                    {
                        entity.Errors = new BRINERENApiService(_orderListService, _dao).DealItem(shop, order);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        entity.Errors = "发货失败：" + ex.Message;
                    }
                }
                entity.Success = string.IsNullOrEmpty(entity.Errors);
                if (entity.Success)
                {
                    try
                    {
                        Sent(order);
                        _successCount++;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                        entity.Success = false;
                        entity.Errors = "发货失败：" + ex.Message;
                        _failCount++;
                    }
                }
                else
                {
                    _failCount++;
                }
                _curIndex++;
                listSendState.Add(entity);
                FireProgressChangedSafe();
            }
        }

        /// <summary>
        /// 发货成功：订单为已发货
        /// </summary>
        protected virtual void Sent(Bill_order order)
        {
            order.State = (int)OrderStateEnum.已发货;
            order.Deliverytime = DateTime.Now;
            order.Modifytime = DateTime.Now;
            _dao.UpdateBillOrder(new List<Bill_order> { order });
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                SendFinished();
            }
        }

        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new ThreadStart(SendProgressChanged));
            }
            else
            {
                SendProgressChanged();
            }
        }

        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(new ThreadStart(SendFinished));
            }
            else
            {
                SendFinished();
            }
        }

        private void SendFinished()
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(new List<SendItemStateEntity>(listSendState));
            }
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public string GetOrderState(int state)
        {
            return OrderStateGetter.GetGetOrderStateByState(state);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
