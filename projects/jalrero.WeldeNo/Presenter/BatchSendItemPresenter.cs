/*
 * Drives the batch shipping dialog and passes the work to the batch send service. The constructor
 * subscribes to the service's progress and finished events. Progress text reaches the dialog
 * through SetProgress. The finished event clears the sending flag, refreshes the order rows and
 * uploads success and failure counts. Start binds the orders and shows the dialog modally, and
 * SendItem switches the dialog into sending mode before handing the orders over. SendItemResponse
 * separately posts two trade-trace messages per order through the TMC message API. The dialog is
 * built on first use and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Top.Api.Request;
using System.Windows.Forms;
using System.Drawing;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Trans;

using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.View;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.Common;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// 批量发货
    /// </summary>
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        #region 接口对象
        IBatchSendItemService _batchSendItemService;
        IBatchEditPrintInfoService _batchEditPrintInfoService;
        // 发货信息
        IShipTemplateService _shipTemplateService;
        // 同一发货信息关联的电子面单号
        IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        // 进度对象
        BatchSendItemView _batchSendItemView;
        Thread thread;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService,
            IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;

            // 进度条变化回调
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            // 发货完成后回调 刷新界面
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);

        }
        #endregion

        #region IBatchSendItemPresenter Members
        public IBatchSendItemPresenter Presenter
        {
            get;
            set;
        }

        // 订单发货
        private BatchSendItemView View
        {
            get
            {
                // Built once and wired to this presenter and to the ship template and number
                // presenter, so every later Start, SendItem and callback reuses the same dialog
                // instance.
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView();
                    _batchSendItemView.Presenter = this;
                    _batchSendItemView.ShipTmpAndLogisticNoPresenter = this._shipTmpAndLogisticNoPresenter;
                }
                return _batchSendItemView;
            }
        }

        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // The count of orders that cannot be shipped is bound with the list, and ShowDialog
            // blocks until the dialog closes.
            this.View.BindView(cannotSendCount, orderList);
            this.View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // The dialog is reset and flagged as sending before the service call, so it is already
            // in sending mode when the first progress or finished event arrives.
            this.View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            this.View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }

        /// <summary>
        /// 发送全链路跟踪
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void SendItemResponse(object _billOrderList)
        {
            try
            {
                // The argument arrives as object and is cast with as. Anything other than an
                // IList<Bill_order> gives null, the foreach then throws, and the catch below only
                // logs it.
                IList<Bill_order> billOrderList = _billOrderList as IList<Bill_order>;
                foreach (Bill_order order in billOrderList)
                {
                    // Each message carries the order code as tid and the shop's user name as
                    // seller_nick. A missing shop throws, and because the catch sits outside the
                    // loop, the remaining orders get no messages.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username
                    + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    var res = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    // A null response is logged once and not retried. A response that is not
                    // successful is sent again once, and only a second non-successful response
                    // logs its ErrMsg.
                    if (res != null)
                    {
                        if (!res.IsSuccess)
                        {
                            // 再调一次
                            res = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                            if (res != null)
                            {
                                if (!res.IsSuccess)
                                    Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }

                    // The same request object is reused with only Content changed. The second
                    // message therefore goes to the same topic, with status X_OUT_WAREHOUSE and a
                    // freshly read timestamp, and follows the same retry rule.
                    req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username
                     + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    res = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    if (res != null)
                    {
                        if (!res.IsSuccess)
                        {
                            // 再调一次
                            res = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                            if (res != null)
                            {
                                if (!res.IsSuccess)
                                    Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                if (thread != null)
                    thread.Abort();
            }

        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            this.View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        #region 回调事件
        //结果回调处理
        //更新进度提示
        //显示发货结果
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Subscribed in the constructor; passes the service's current value and text straight
            // to the dialog.
            this.View.SetProgress(curValue, progressInfo);
        }

        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Clears the sending flag and shows the per-order results before the usage counts are
            // uploaded.
            this.View.IsSendItem = false;
            this.View.RefreshOrderView(listSendState);

            // 功能使用次数
            int s = 0;
            int n = 0;
            // Successes are counted as s and the rest as n, then the total, successes and failures
            // are uploaded. For example, 10 results with 7 successes upload 10, 7 and 3.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success) s++;
            }
            n = listSendState.Count - s;
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", s + n, s, n, DateTime.Now);
        }

        #endregion

        #region 公共接口

        /// <summary>
        /// These getters only pass calls through: ship companies come from the ship template
        /// service, and everything else comes from the batch send service.
        /// </summary>
        public System.Data.DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        public System.Drawing.Image GetSysImage(int sysId)
        {
           return _batchSendItemService.GetSysImage(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        #endregion
        #endregion
    }
}
