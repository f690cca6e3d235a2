/*
 * Drives a batch shipping dialog. Start binds the orders and shows the form modally, SendItem
 * hands the orders to the injected service, and the service reports back through the progress and
 * finished events subscribed in the constructor. The form's IsSendItem flag is set while a send
 * runs and is cleared by StopSend or by the finished handler, which also refreshes the rows and
 * uploads the success and failure counts. SendItemResponse separately posts two trace messages per
 * order to the Taobao message service and logs any failure instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;


namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        #region
        private Thread thread;
        private IBatchSendItemService _batchSendItemService;
        private IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IShipTemplateService _shipTemplateService;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private BatchSendItemView _batchSendItemView;
        #endregion
        #region 构造函数，注入
        public BatchSendItemPresenter( IBatchSendItemService batchSendItemService
            ,IBatchEditPrintInfoService batchEditPrintInfoService
            , IShipTemplateService shipTemplateService
            , IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            // Subscribing here ties the service's events to this instance for its whole life;
            // without it the progress display and the final refresh would never update.
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);

        }
        #endregion
        #region 属性
        public IBatchSendItemPresenter Presenter { get; set; }
        /// <summary>
        /// Created lazily on first access with both this presenter and the logistics-number
        /// presenter attached, so the form can call back into either one.
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView()
                    {
                        Presenter = this
                        , ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendItemView;
            }
        }
        #endregion
        #region 公共方法

        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            this.View.BindView(cannotSendCount, orderList);
            this.View.ShowDialog();
        }

        public void SendItem(IList<Bill_order> listOrder)
        {
            // Resets the progress display with the waiting text, the number of orders and a
            // starting value of 0 before the service begins reporting.
            this.View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }
        public void SendItemResponse(object _billOrderList)
        {
            try
            {

                // The argument is cast with as, so anything other than an IList<Bill_order> yields
                // null; the foreach then throws, and the catch below logs it.
                IList<Bill_order> orderlist = _billOrderList as IList<Bill_order>;

                foreach (Bill_order order in orderlist)
                {
                    // Each order's shop is looked up by Shopid to fill seller_nick. Any exception
                    // here or later, for example from a missing shop, skips every remaining order
                    // because the catch sits outside the loop.
                    Sys_shop _shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    TmcMessageProduceRequest tmcMessageProduceRequest = new TmcMessageProduceRequest();
                    tmcMessageProduceRequest.Topic = "taobao_jds_TradeTrace";
                    tmcMessageProduceRequest.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + _shop.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    // A failed response is retried once with the same request and is only logged
                    // if the retry also fails; a null response is not retried and logs a call
                    // failure instead.
                    TmcMessageProduceResponse tmcMessageProduceResponse = ToolServer.Taobao.Tmc.MessageProduce(tmcMessageProduceRequest, order.Shopid);
                    if (tmcMessageProduceResponse != null && !tmcMessageProduceResponse.IsSuccess)
                    {
                        tmcMessageProduceResponse = ToolServer.Taobao.Tmc.MessageProduce(tmcMessageProduceRequest, order.Shopid);
                        if (tmcMessageProduceResponse != null && !tmcMessageProduceResponse.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + tmcMessageProduceResponse.ErrMsg);
                        }
                    }
                    else if (tmcMessageProduceResponse == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }


                    // The same request object is reused with the status changed from X_PACKAGED to
                    // X_OUT_WAREHOUSE and a fresh action_time, so each order sends both trace
                    // events in that order.
                    tmcMessageProduceRequest.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + _shop.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    tmcMessageProduceResponse = ToolServer.Taobao.Tmc.MessageProduce(tmcMessageProduceRequest, order.Shopid);
                    if (tmcMessageProduceResponse != null && !tmcMessageProduceResponse.IsSuccess)
                    {
                        tmcMessageProduceResponse = ToolServer.Taobao.Tmc.MessageProduce(tmcMessageProduceRequest, order.Shopid);
                        if (tmcMessageProduceResponse != null && !tmcMessageProduceResponse.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + tmcMessageProduceResponse.ErrMsg);
                        }
                    }
                    else if (tmcMessageProduceResponse == null)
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
                {
                    thread.Abort();
                }
            }
            
        }

        /// <summary>
        /// Clears the form's sending flag before asking the service to stop, so the form no longer
        /// treats a send as in progress.
        /// </summary>
        public void StopSend()
        {
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        public void __batchSendItemService_SendItemProgressChanged(int curValue,string progressInfo)
        {
           
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 发货完毕之后,更新页面数据
        /// </summary>
        /// <param name="listSendState"></param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Clears the sending flag first so the form leaves its sending state before the rows
            // are refreshed with the per-order results.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            int successCount = 0;
            int failCount = 0;
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                    successCount++;
            }
            // Failures are every state that did not succeed; for example, 5 states with 3
            // successes upload a total of 5, 3 successes and 2 failures.
            failCount = listSendState.Count - successCount;

            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", (successCount + failCount), successCount, failCount, DateTime.Now);
        }

        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        public Image GetSysImage(int sysId)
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
    }
}
