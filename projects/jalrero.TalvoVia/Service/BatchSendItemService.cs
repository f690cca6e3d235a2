// BatchSendItemService: no part of this tool holds it; written after the Amazon tool's BatchSendItemService (part 004), the tool its files follow;
// its ship goes through the shell's Fanli interface (ToolServer.PELRENIX.Order.OrderDeliver, IFLWOrder: order/delivery/add) in place of the Amazon one.
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;
using System.Threading;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.TalvoVia.Common;


namespace jalrero.TalvoVia.Service
{
    /// <summary>
    /// Drives the background ship job and hosts the shop, logo, state-text and tracking-number lookups. One batch thread is kept in a
    /// single field, so one batch runs at a time.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService
    {

        /// <summary>
        /// Counters are written on the worker thread and read on the UI thread inside
        /// SendProgressChanged; remaining count is _totalCount - _curIndex, e.g. 10 orders with
        /// _curIndex 4 shows 6 left.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set true by SendItem and cleared by Stop; Send checks it before each order.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;

        private int _successCount = 0;

        private int _failCount = 0;


        private IBatchSendItemDao _dao = null;
        private IBatchEditPrintInfoDao _editPrintInfoDao = null;
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Shared between the worker thread and the finished handlers; entries for orders that were
        /// matched are removed, so what reaches the finished event is the results that matched no
        /// order in the batch.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        Thread thread = null;

        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            this._dao = dao;
            this._editPrintInfoDao = editPrintInfoDao;
        }

        #region IBatchSendItemService 成员



        /// <summary>
        /// 获取发货订单
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null rather than an empty list for empty input; callers must check for null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<Bill_order> listOrder = _dao.GetBillOrder(listOrderId);

            return listOrder;
        }
        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);

        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters are reset before the thread starts so the first progress report of a new
            // batch does not mix in the previous batch's numbers.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;

            // The total comes from the list given here, while the worker counts _curIndex only for
            // orders it reaches; a total that is never reached means the finished event is not
            // raised from progress.
            _totalCount = listOrder.Count;
            _inExc = true;
            thread = new Thread(new ParameterizedThreadStart(Send));
            thread.IsBackground = true;
            thread.Start(listOrder);

           
        }

        /// <summary>
        /// 发货线程：逐单向平台发货（快递公司名称与运单号），成功的订单记为已发货
        /// </summary>
        /// <param name="billOrder"></param>
        private void Send(object billOrder)
        {
            try
            {
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                // An empty list returns without raising progress or finished events.
                if (listOrder == null || listOrder.Count < 1)
                {
                    return;
                }
                listSendState = new List<SendItemStateEntity>();
                foreach (Bill_order order in listOrder)
                {
                    if (!this._inExc)
                    {
                        break;
                    }
                    _curIndex++;
                    SendItemStateEntity state = SendGood(order);
                    if (state.Success)
                    {
                        order.State = (int)OrderState.POST_TRADE_WAITBUYERRECEIVEGOODS;
                        order.Modifytime = DateTime.Now;
                        order.Deliverytime = DateTime.Now;
                        this._dao.UpdateOrder(order);
                        this._successCount += 1;
                    }
                    else
                    {
                        this._failCount += 1;
                        listSendState.Add(state);
                    }
                    this.FireProgressChangedSafe();
                }
                if (_curIndex < _totalCount)
                {
                    this.FireUpdateFinishedSafe(listSendState);
                }
            }
            catch (Exception exc)
            {
                Log.WriteLog(exc.Message);
            }
        }

        /// <summary>
        /// 向平台发送一张订单的发货信息
        /// </summary>
        private SendItemStateEntity SendGood(Bill_order order)
        {
            SendItemStateEntity state = new SendItemStateEntity { orderId = order.Id };
            Pelrenix.Api.Request.OrderDeliveryAddRequest request = new Pelrenix.Api.Request.OrderDeliveryAddRequest();
            request.OrderCode = order.Ordercode;
            request.ExpressCompany = order.Logisticscompany;
            request.ExpressNo = order.Logisticsno;
            Pelrenix.Api.Response.OrderDeliveryAddResponse response = ToolServer.PELRENIX.Order.OrderDeliver(request, order.Shopid);
            state.Success = response != null && response.ResponseCode == "00000";
            state.Errors = response == null ? "发货失败" : response.ResponseDesc;
            return state;
        }





        public void Stop()
        {
            this._inExc = false;
        }

        /// <summary>
        /// 改变值的操作
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex,
                    "共 " + this._totalCount + " 条订单待发货,成功发货" + this._successCount + "条,失败" + this._failCount + "条，剩余 " + (this._totalCount - this._curIndex) + "条!");
            }
            // The finished event is raised from here, from the last progress report, on the UI
            // thread.
            if (this._curIndex >= this._totalCount)
            {
                this.FireUpdateFinishedSafe(listSendState);
            }
        }

        #region 同步调用被写域的方法
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// Progress is raised on the thread that owns ToolServer.InvokeLabel, so handlers can
        /// update controls directly; Invoke blocks the worker until the handler returns.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel mydel = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(mydel);
            }
            else
            {
                SendProgressChanged();
            }
        }




        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel mydel = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(mydel, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        #endregion


        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        public event SendItemProgressChanged SendItemProgressChanged;

        public event SendItemFinished SendItemFinished;

        #endregion

        #region 店铺、图片与订单状态
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态名称
        /// </summary>
        public string GetOrderState(int state)
        {
            return OrderStateGetter.GetGetOrderStateByState(state);
        }
        #endregion
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
