/*
 * Delivers a batch of orders one after another on a single background thread and reports per-order
 * results through events. SendItem resets the counters and starts Send. For each order, Send
 * resolves the shop, calls DealItem, and on success marks the order delivered and saves it. Each
 * processed order adds a SendItemStateEntity to listSendState, updates the success or failure
 * counts, and raises SendItemProgressChanged. When the last order is counted, or when Stop clears
 * _inExc, SendItemFinished receives the collected results. Event raising is marshalled through
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 订单列表服务类
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService
    {
        #region 变量

        /// <summary>
        /// /进度指针
        /// </summary>
        int _curIndex;

        /// <summary>
        /// 是否在执行
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// 查询总个数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// Orders for which DealItem returned no error and that were saved with state 2.
        /// </summary>
        private int _successCount;

        /// <summary>
        /// Orders that failed, including those whose shop could not be found.
        /// </summary>
        private int _failCount;

        /// <summary>
        /// Delivery type given to SendItem and passed to DealItem for every order in the run.
        /// </summary>
        private int _disType;

        /// <summary>
        ///  批量发货数据层
        /// </summary>
        private IBatchSendItemDao _dao;

        /// <summary>
        /// 批量编辑打印信息数据层
        /// </summary>
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        /// <summary>
        /// 订单列表服务层
        /// </summary>
        private IOrderListService _orderListService;

        /// <summary>
        /// Shops by id, checked before ToolServer.ShopData is asked.
        /// </summary>
        Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();

        Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();

        /// <summary>
        /// One result per processed order, in processing order. It is replaced on each run and
        /// handed to SendItemFinished.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dao">批量发货数据层</param>
        /// <param name="editPrintInfoDao">批量编辑打印信息数据层</param>
        /// <param name="orderListService">订单列表服务层</param>

        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Returns null rather than an empty list when no ids are given, so callers must check for
        /// null.
        /// </summary>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
                return null;

            IList<Bill_order> list = _dao.GetBillOrder(listOrderId);   //得到被选中的订单
            return list;
        }

        /// <summary>
        /// 修改BillOrder
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        #endregion

        #region 实现 IBatchSendItemService接口

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <param name="disType">发货类型</param>
        public void SendItem(IList<Bill_order> listOrder, int disType)
        {
            // The counters and listSendState are reset for each run.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _disType = disType;
            // listOrder must not be null: its Count is read on the calling thread before the
            // worker starts.
            _totalCount = listOrder.Count;
            _inExc = true;
            // One background thread handles the whole list in order, and SendItem returns
            // immediately.
            Thread thread = new Thread(Send) { IsBackground = true };
            thread.Start(listOrder);
        }

        #region 批量发货的具体实现。
        private void Send(Object billOrder)
        {

            IList<Bill_order> _orderList = billOrder as IList<Bill_order>;
            // An empty or non-list argument ends the worker without raising any event, so no
            // SendItemFinished arrives for an empty list.
            if (_orderList == null || _orderList.Count < 1)
            {
                return;
            }
            Sys_shop shop = null;
            SendItemStateEntity sendItemEntity = null;
            foreach (var _order in _orderList)
            {
                // Stop takes effect only between orders. The results gathered so far are reported
                // as finished, and the remaining orders are left untouched.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listSendState);
                    return;
                }
                // Each entry starts as a success and is marked failed by the branches below.
                sendItemEntity = new SendItemStateEntity();
                sendItemEntity.orderId = _order.Id;
                sendItemEntity.Success = true;
                if (dicIdAndShop.ContainsKey(_order.Shopid))
                {
                    shop = dicIdAndShop[_order.Shopid];
                }
                else
                {
                    // 获取网店
                    shop = ToolServer.ShopData.GetShopById(_order.Shopid);
                }
                // A missing shop counts as a failure with a fixed error text and still advances
                // progress, so the total can still be reached.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + _order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    sendItemEntity.Success = false;
                    sendItemEntity.Errors = "获取网店数据失败";

                    listSendState.Add(sendItemEntity);
                    FireProgressChangedSafe();
                    continue;
                }
                string errors = string.Empty;
                try
                {
                    IxvonexApiService service = new IxvonexApiService(_orderListService);
                    errors = service.DealItem(shop, _order, _disType);
                    // DealItem signals failure by returning a non-empty error string. Only an
                    // empty string marks the order delivered: its state becomes 2, its modify and
                    // delivery times are set to now, and it is saved through the DAO.
                    if (errors.Length > 0)
                    {
                        sendItemEntity.Success = false;
                    }
                    else
                    {
                        _order.State = 2;
                        _order.Modifytime = DateTime.Now;
                        _order.Deliverytime = DateTime.Now;
                        _dao.UpdateOrder(_order);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from DealItem or from the save becomes a failed entry carrying
                    // the exception message, and the loop continues with the next order.
                    Log.WriteLog("发货异常(orderId=" + _order.Id + ")：" + ex.Message);
                    sendItemEntity.Success = false;
                    errors = ex.Message;
                }
                // Example: of 3 orders, one has no shop, one gets an error from DealItem and one
                // is delivered. That leaves _successCount 1, _failCount 2, _curIndex 3 and three
                // entries in listSendState.
                sendItemEntity.Errors = errors;
                if (sendItemEntity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                _curIndex++;
                listSendState.Add(sendItemEntity);
                FireProgressChangedSafe();
            }
        }
        #endregion

        /// <summary>
        /// 强制中断线程
        /// </summary>
        public void Stop()
        {
            // Only clears the flag. The worker sees it before its next order and raises
            // SendItemFinished then. If the last order is already under way, the normal completion
            // path reports instead.
            _inExc = false;
        }

        #endregion

        #region 批量发货的多线程的事件

        private SendItemProgressChanged _sendItemProgressChanged;
        /// <summary>
        /// 进度改变事件
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged
        {
            add { _sendItemProgressChanged = (SendItemProgressChanged)Delegate.Combine(_sendItemProgressChanged, value); }
            remove { _sendItemProgressChanged = (SendItemProgressChanged)Delegate.Remove(_sendItemProgressChanged, value); }
        }

        private delegate void SendItemProgressChangedDel();
        private void SendProgressChanged()
        {
            if (_sendItemProgressChanged != null)
            {
                // Example: with 5 orders, 3 delivered and 1 failed, the text reads 共 5
                // 条订单待发货,成功发货3条,失败1条，剩余 1条!
                _sendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货" + ",成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex)
                             + "条!");

            }
            // Completion is detected after the last progress update and passes on the accumulated
            // per-order results.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                // From the worker thread, Invoke runs the raise on the thread owning
                // ToolServer.InvokeLabel and blocks the worker until it returns.
                SendItemProgressChangedDel inv = SendProgressChanged;
                ToolServer.InvokeLabel.Invoke(inv);
            }
            else
            {
                SendProgressChanged();
            }
        }




        private SendItemFinished _sendItemFinished;
        /// <summary>
        /// 发货完毕事件
        /// </summary>
        public event SendItemFinished SendItemFinished
        {
            add { _sendItemFinished = (SendItemFinished)Delegate.Combine(_sendItemFinished, value); }
            remove { _sendItemFinished = (SendItemFinished)Delegate.Remove(_sendItemFinished, value); }
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel inv = SendFinished;
                // The result list goes in as the Invoke argument, which SendFinished receives.
                ToolServer.InvokeLabel.Invoke(inv, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (_sendItemFinished != null)
            {
                _sendItemFinished(listSendState);
            }
        }
        #endregion

        #region 实现 IBatchSendItemService 接口

        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            // Maps the numeric states 0 to 5 onto their OrderStateEnum labels, and any other value
            // to an empty string. State 2 is the value Send writes after a successful delivery.
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State0);
            }
            else if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State1);
            }
            else if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State2);
            }
            else if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State3);
            }
            else if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State4);
            }
            else if (state == 5)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.State5);
            }
            return "";

        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="logisticNo"></param>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 根据发货地Id 返回Bill_deliveryAddress
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            // Returns the DAO's dictionary of delivery addresses as is.
            return _dao.GetDeliveryInfoById();
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _dao.GetDeliveryInfoByShopId(shopId);
        }

        #endregion

    }
}
