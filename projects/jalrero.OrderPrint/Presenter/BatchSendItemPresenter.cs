/*
 * Runs the batch-shipping dialog and the scan-code shipping dialog, and passes their requests to
 * the shipping service. Start stores the selected orders and opens the modal view. SendItem hands
 * the orders to the shipping service, then starts a background thread that reports an outbound
 * event for each order to the Taobao Qimen API. The service answers through two events that the
 * constructor subscribes to: progress updates drive the view's progress bar, and the finish event
 * refreshes the grid. After a finish, reminder SMS messages go out for the orders that shipped
 * successfully, and daily shipped counts are uploaded. The finish handler reads the order list
 * that Start stored, so Start has to run before any shipping finishes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Top.Api.Request;
using Top.Api.Response;
using Jalrero.OrderCommon.Common.Tool;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// Presenter for both shipping views; each view is created lazily and keeps a reference back to
    /// this instance.
    /// </summary>
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        /// <summary>
        /// Orders passed to Start; the finish handler later matches these against the send results
        /// to pick SMS recipients.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// 全链路接口调用线程
        /// </summary>
        private Thread thread;
        #region 业务逻辑实现类
        /// <summary>
        /// 发货业务逻辑实现类
        /// </summary>
        private readonly IBatchSendItemService _batchSendItemService;
        /// <summary>
        /// 更改打印人业务逻辑实现类
        /// </summary>
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        /// <summary>
        /// 物流模板业务操作类
        /// </summary>
        private readonly IShipTemplateService _shipTemplateService;
        /// <summary>
        /// 短信发送操作类
        /// </summary>
        private readonly ISmsSendMessageService _smsSendMessageService;
        /// <summary>
        /// 发货详细信息修改
        /// </summary>
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        #endregion
        #region presenter，view成员
        /// <summary>
        /// 批量发货view
        /// </summary>
        private BatchSendItemView _batchSendItemView;
        /// <summary>
        /// 扫码发货页面
        /// </summary>
        private ScanCodeSendItemView _scanCodeSendItemView;
        #endregion
        /// <summary>
        /// The service events are wired here, so this presenter receives progress and finish
        /// callbacks for as long as the service instance lives.
        /// </summary>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService,IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente,ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _smsSendMessageService = smsSendMessageService;
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        }
        public IBatchSendItemPresenter Presenter { get; set; }
        /// <summary>
        /// Builds the batch view on first access and reuses it afterwards, giving it this presenter
        /// and the shared shipping-template/logistic-number presenter.
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView()
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendItemView;
            }
        }
        /// <summary>
        /// Created on first access with this presenter attached; Dispose clears it so the next
        /// access builds a new view.
        /// </summary>
        public ScanCodeSendItemView ScanCodeSendItemView
        {
            get
            {
                if (_scanCodeSendItemView == null)
                {
                    _scanCodeSendItemView = new ScanCodeSendItemView()
                    {
                        Presenter = this
                    };

                }
                return _scanCodeSendItemView;
            }
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="cannotSendCount"></param>
        /// <param name="orderList"></param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // Binds the view before storing the list and before ShowDialog, because ShowDialog
            // blocks until the dialog closes.
            this.View.BindView(cannotSendCount, orderList);
            this._billOrderList = orderList;
            this.View.ShowDialog();
        }
        /// <summary>
        /// 订单批量发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Resets the progress bar to 0 out of the order count before the service starts
            // reporting progress.
            this.View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            // The flag is set before the service call so the view already counts as busy when the
            // first progress event arrives.
            this.View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
            // The Qimen reporting runs on a background thread so that a slow remote call does not
            // block the caller; as a background thread it also cannot keep the process alive after
            // exit.
            thread = new Thread(new ParameterizedThreadStart(SendItemResponse))
            {
                IsBackground = true
            };
            thread.Start(listOrder);
        }
        /// <summary>
        /// The parameter shares its name with the field but is the thread argument; if it is not an
        /// IList&lt;Bill_order&gt;, the foreach throws and the catch below logs the exception.
        /// </summary>
        public void SendItemResponse(Object _billOrderList)
        {
            try
            {
                foreach (var item in _billOrderList as IList<Bill_order>)
                {
                    Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(item.Shopid);

                    // One request per order, keyed by the order code, with a fixed outbound status
                    // value.
                    QimenEventProduceRequest ped = new QimenEventProduceRequest();
                    ped.Tid = item.Ordercode;
                    ped.Status = "QIMEN_CP_OUT";

                    QimenEventProduceResponse pedr = ToolServer.Taobao.Tmc.QimenEventProduce(ped, item.Shopid);
                    if (pedr != null)
                    {
                        // A failed response is retried exactly once; only the retry's error
                        // message gets logged, and a null retry response logs nothing.
                        if (!pedr.IsSuccess)
                        {
                            pedr = ToolServer.Taobao.Tmc.QimenEventProduce(ped, item.Shopid);
                            if (pedr != null)
                            {
                                if (pedr.IsSuccess == false)
                                {
                                    Log.WriteLog("订单全链路回传失败" + pedr.ErrMsg);
                                }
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
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 停止批量发货
        /// </summary>
        public void StopSend()
        {
            // Clears the busy flag right away instead of waiting for the finish event, then asks
            // the service to stop.
            this.View.IsSendItem = false;
            _batchSendItemService.Stop();
        }
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }
        /// <summary>
        /// 批量发货记录进度条
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            this.View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 批量发货成功更新UI
        /// </summary>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            this.View.IsSendItem = false;
            this.View.RefreshOrderView(listSendState);
            //开始发送提醒短信
            string retMes = SendSmsMessage(listSendState, _billOrderList, 2);
            if (!string.IsNullOrEmpty(retMes))
            {
                // Only low balance and partial failure messages are shown to the user; any other
                // non-empty result, such as "无发送数据", is only logged.
                if (retMes.Contains("短信余额不足") || retMes.Contains("部分发货提醒失败"))
                {
                    this.View.ShowMessage(retMes);
                }
                else
                {
                    Log.WriteLog(retMes);
                }
            }
            #region 上报每日运营数据
            int successNum = 0;
            int failNum = 0;
            // Counts successes; everything else counts as a failure. Example: 5 states with 3
            // successes upload total 5, success 3, fail 2.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success == true)
                {
                    successNum++;
                }
            }
            failNum = listSendState.Count - successNum;
            ToolServer.RenrafenData.UploadFunDataNum("AmazonOrderPrint", "订单发货数量", successNum+failNum, successNum, failNum, System.DateTime.Now);
            #endregion
        }

        /// <summary>
        /// 获取配置了打印数据的物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取系统图片设置
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 获取店铺AppKey和AppSecret
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据订单状态码获取订单状态描述
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }
        /// <summary>
        /// 根据物流单号查询物流信息
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// 发送发货提醒短信
        /// </summary>
        /// <param name="listSendState">发货结束状态</param>
        /// <param name="orderList">订单列表</param>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string message = string.Empty;
            message = "发送发货提醒短信";
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(message, new ExcuteDelegate(SendSmsMessage), listSendState, orderList, templateType));
        }
        /// <summary>
        /// 发送发货提醒短信
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            string message = "";
            // The casts depend on the argument order used by the public overload; a wrong type
            // becomes null through as.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> billOrderList = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    if (listSendState != null)
                    {
                        SendItemStateEntity stateSuccess = listSendState.Find(delegate(SendItemStateEntity p) { return p.orderId == order.Id; });
                        if (stateSuccess != null)
                        {
                            if (stateSuccess.Success)
                            {
                                // Copies only the order fields used by the SMS templates into a
                                // new Bill_orders record.
                                Bill_orders billOrders = new Bill_orders();
                                billOrders.Ordercode = order.Ordercode;
                                billOrders.Receivermobile = order.Receivermobile;
                                billOrders.Buyernick = order.Buyernick;
                                billOrders.Logisticscompany = order.Logisticscompany;
                                billOrders.Logisticsno = order.Logisticsno;
                                billOrders.Shopid = order.Shopid;
                                billOrders.Deliverytime = order.Deliverytime;
                                billOrders.Receivername = order.Receivername;
                                billOrderList.Add(billOrders);
                            }
                        }
                    }
                    else
                    {
                        Bill_orders billOrders = new Bill_orders();
                        billOrders.Ordercode = order.Ordercode;
                        billOrders.Receivermobile = order.Receivermobile;
                        billOrders.Buyernick = order.Buyernick;
                        billOrders.Logisticscompany = order.Logisticscompany;
                        billOrders.Logisticsno = order.Logisticsno;
                        billOrders.Shopid = order.Shopid;
                        billOrders.Deliverytime = order.Deliverytime;
                        billOrders.Receivername = order.Receivername;
                        billOrderList.Add(billOrders);
                    }
                }
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    message = this._smsSendMessageService.SendSmsMessage(billOrderList, templateType);
                }
                else
                {
                    // Returned when orders existed but none passed the success filter.
                    message = "无发送数据";
                }
            }
            else
            {
                // Returned for a null or empty order list, so callers always get a non-null
                // message.
                message = "无发送数据";
            }
            return message;
        
        }

        /// <summary>
        /// 启动扫码发货页面
        /// </summary>
        /// <returns></returns>
        public DialogResult StartScanCodeView()
        {
            // Re-initialises the cached scan view on each launch before showing it modally, and
            // returns the dialog result.
            ScanCodeSendItemView.InitalView();
            return ScanCodeSendItemView.ShowDialog();
        }

        /// <summary>
        /// Detaches and disposes the scan view so a later access builds a new one; the batch view
        /// is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (_scanCodeSendItemView != null)
            {
                _scanCodeSendItemView.Presenter = null;
                _scanCodeSendItemView.Dispose();
                _scanCodeSendItemView = null;
            }
        }
        /// <summary>
        /// 扫码发货
        /// </summary>
        /// <returns></returns>
        public string ScanCodeSendItem(Bill_order order)
        {
            return _batchSendItemService.ScanCodeSendItem(order);
        }
    }
}
