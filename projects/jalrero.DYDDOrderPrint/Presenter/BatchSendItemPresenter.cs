/*
 * Presents the batch shipping dialog for whole trade orders, plus a scan-to-ship dialog and an
 * export entry point. Start binds the orders to a lazily created BatchSendItemView, remembers
 * them, and shows the dialog modally. SendItem and StopSend drive the shipping service, whose
 * progress and finished events come back through handlers registered in the constructor. When a
 * batch finishes, the handler refreshes the rows and sends shipping-reminder SMS for the orders
 * remembered by Start, using the progress-bar helper. It then shows or logs the SMS result and
 * reports success and failure counts. Dispose tears down only the scan dialog.
 */
using Jalrero.OrderCommon.SmsTmp.Service;
using Jalrero.OrderCommon.SmsTmp.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Data.SQLite;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using CommonUtil = Renrafen.CommonUtil;
using Jalrero.OrderCommon.PrintInfo.DbEntity;
using System.Collections;
using Renrafen.Xml;
using TopSdk;
using TopSdk.Request;
using TopSdk.Response;
using Top.Api.Domain;
using Top.Api.Response;
using Fqsdk.Api.Net.Jushita.Open.QimenCloud.Domain;
using Fqsdk.Api.Net.Jushita.Open.QimenCloud.Response.DeliveryOrderPrint;
using Fqsdk.Api.Net.Jushita.Open.QimenCloud.Response.OmsOrderResponse;
using Fqsdk.Api.Net.Jushita.Open.QimenCloud.Request.OmsOrderListGet;
using Jalrero.OrderCommon.DzmdInfo.Service;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 批量发货消化库存Presenter
    /// </summary>
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        /// <summary>
        /// Set by Start and read by the finished handler as the list of orders to text; each Start
        /// replaces it.
        /// </summary>
        IList<Bill_order> _billOrderList;

        #region 成员
        //拿到一个线程对象
        Thread thread;
        //从容器里拿到_batchSendItemService和_batchEditprintInfoService
        private IBatchSendItemService _batchSendItemService;
        private IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IShipTemplateService _shipTemplateService;
        private ISmsSendMessageService _smsSendMessageService;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IExportOrderPresenter _ExportOrderPresenter;
        #endregion

        #region 属性
        public IBatchSendItemPresenter Presenter { get; set; }

        // IBatchSendItemView此处必须存储为和子类的类型相同，也即强类型。这样才能确保View有Start（）方法，才能被调用。
        // 如果这里也使用IBatchSendItemView与View实例化的类型不匹配.写法错误,编译器也会报错

        private BatchSendItemView _batchSendItemView;

        /// <summary>
        /// Created once per presenter and reused, so events from the service always reach the same
        /// dialog.
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                if (null == _batchSendItemView)
                {
                    _batchSendItemView = new BatchSendItemView
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendItemView;
            }
        }

        private ScanCodeSendItemView _scanCodeSendItemView;

        /// <summary>
        /// Lazily created like View. Dispose clears the backing field, so the next access after
        /// Dispose builds a fresh dialog.
        /// </summary>
        public ScanCodeSendItemView ScanCodeSendItemView
        {
            get
            {
                if (null == _scanCodeSendItemView)
                {
                    _scanCodeSendItemView = new ScanCodeSendItemView
                    {
                        Presenter = this
                    };
                }
                return _scanCodeSendItemView;
            }
        }


        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数初始化业务对象（批量发货消化库Service）
        /// </summary>
        /// <param name="batchSendItemService"></param>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService, IExportOrderPresenter exportorderpresenter)
        {
            // Event subscriptions are made once here, and Dispose does not remove them.
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _ExportOrderPresenter = exportorderpresenter;
            //注册发货业务对象的发货进度变化事件
            _batchSendItemService.SendItemProgressChanged += __batchSendItemService_SendItemProgressChanged;
            //注册发货业务对象的发货完成事件
            _batchSendItemService.SendItemFinished += __batchSendItemService_SendItemFinshed;
        }


        #endregion

        #region 方法
        /// <summary>
        /// IPresenterBase的接口，对View初始化
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList, bool FilterReturn)
        {
            // The order list is stored after binding and before the modal ShowDialog call, which
            // blocks until the dialog closes.
            this.View.BindView(cannotSendCount, orderList, FilterReturn);
            _billOrderList = orderList;
            View.ShowDialog();
        }

        #endregion

        #region 批量发货
        /// <summary>
        /// 批量发货消化库存并提交打印信息
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // The progress bar is initialised with the order count and 0 before the service starts
            // sending.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);//初始化进度条
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }

        public void StopSend()
        {
            // Clears the sending flag immediately instead of waiting for the finished handler,
            // then asks the service to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();

        }

        /// <summary>
        /// 保存修改的数据
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        //发货进度变化事件处理
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        //发货完成事件处理
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Rows are refreshed from the state list before the SMS step runs.
            View.IsSendItem = false;
            this.View.RefreshOrderView(listSendState);

            #region 短信发送

            // Shipping reminders (type 2) are texted after every batch, using the orders passed to
            // Start rather than listOrder from SendItem. Orders with no state entry are not
            // messaged.
            string sendSmsMessage = SendSmsMessage(listSendState, _billOrderList, 2);
            // An empty result produces no output. Text containing the low-balance or
            // partial-failure phrase is shown to the user; any other non-empty text, including the
            // no-data text, only goes to the log.
            if (!string.IsNullOrEmpty(sendSmsMessage))
            {
                if (sendSmsMessage.Contains("短信余额不足") || sendSmsMessage.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(sendSmsMessage);
                }
                else
                {
                    CommonUtil.Log.WriteLog(sendSmsMessage);
                }
            }

            #endregion

            // Failures are counted as every state not marked Success.
            int sendSuccessCount = 0;
            int sendFailedCount = 0;
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    sendSuccessCount = sendSuccessCount + 1;
                }
            }
            // The total, successes and failures go to the usage reporter with the current local
            // time; for example, 5 states with 4 successes report 5, 4 and 1.
            sendFailedCount = listSendState.Count - sendSuccessCount;
            //记录模块名称,项目名称,订单总量,发货成功数量,发货失败数量,发送时间
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", sendSuccessCount + sendFailedCount, sendSuccessCount, sendFailedCount, DateTime.Now);

        }
        #endregion

        /// <summary>
        /// 显示有快递公司指定物流单
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 根据id获取图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 根据id获取店铺
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据状态值返回对应的订单状态文本
        /// </summary>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        /// <summary>
        /// 根据快递单号查询订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 发送好评提醒或发货提醒发送短信
        /// </summary>
        /// <param name="listSendState">子订单发货是否成功列表</param>
        /// <param name="orderList">选中单交易订单列表</param>
        /// <param name="templateType">短信模板类型--1 好评提醒； 2 发货提醒</param>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            //业务逻辑：开启线程发送短信
            string sendFlag = string.Empty;
            // Only type 2 picks the shipping-reminder caption; any other value shows the
            // rating-reminder caption. templateType itself is passed on unchanged.
            if (templateType == 2)
            {
                sendFlag = "发送发货提醒短信";
            }
            else
            {
                sendFlag = "发送好评提醒短信";
            }
            // Runs the params overload under the progress-bar helper with the arguments in the
            // positional order it expects. A null result would throw on ToString.
            return ExcuteUseProgessBar.Excute(sendFlag, SendSmsMessage, listSendState, orderList, templateType).ToString();
        }

        /// <summary>
        /// 短信发送方法，发送成功返回空字符串，失败返回失败描述
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            string smsFlagInfo = ""; //短信发送错误标示信息
            //业务逻辑
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            // Arguments are unpacked by position: state list, order list, template type. A wrongly
            // typed list becomes null through 'as'.
            int templateType = DataConvert.ToInt(parms[2]);

            // A null or empty order list yields the no-data text without calling the SMS service.
            if (orderList != null && orderList.Count > 0)
            {
                #region 获取需要发送短信的订单列表

                // Copies only the fields the SMS service receives from each order that passes the
                // filter.
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // An order is messaged only when it has a state entry with Success true. With
                    // no state list at all, every order is messaged.
                    if (listSendState != null)
                    {
                        //循环赋值订单成功列表数据
                        SendItemStateEntity itemState = listSendState.Find(p => p.orderId == order.Id);
                        // Find returns the first matching entry. A non-null state list that lacks
                        // an order leaves it out, so an empty but non-null list leaves every order
                        // out.
                        if (itemState != null && itemState.Success)
                        {
                            Bill_orders orders = new Bill_orders();
                            orders.Ordercode = order.Ordercode;
                            orders.Receivermobile = order.Receivermobile;
                            orders.Buyernick = order.Buyernick;
                            orders.Logisticscompany = order.Logisticscompany;
                            orders.Logisticsno = order.Logisticsno;
                            orders.Shopid = order.Shopid;
                            orders.Deliverytime = order.Deliverytime;
                            orders.Receivername = order.Receivername;
                            ordersList.Add(orders);
                        }

                    }
                    else
                    {
                        //执行赋值子订单成功列表
                        Bill_orders orders = new Bill_orders();
                        orders.Ordercode = order.Ordercode;
                        orders.Receivermobile = order.Receivermobile;
                        orders.Buyernick = order.Buyernick;
                        orders.Logisticscompany = order.Logisticscompany;
                        orders.Logisticsno = order.Logisticsno;
                        orders.Shopid = order.Shopid;
                        orders.Deliverytime = order.Deliverytime;
                        orders.Receivername = order.Receivername;
                        ordersList.Add(orders);
                    }
                }


                #endregion

                #region 发送短信

                //发送短信
                if (ordersList != null && ordersList.Count > 0)
                {
                    // The SMS service's returned text is passed back as the result.
                    smsFlagInfo = _smsSendMessageService.SendSmsMessage(ordersList, templateType);
                }
                else
                {
                    // Every order was filtered out, so the no-data text is returned, which the
                    // finished handler only logs.
                    smsFlagInfo = "无发送数据";
                }

                #endregion

            }
            else
            {
                smsFlagInfo = "无发送数据";
            }
            return smsFlagInfo;
        }

        /// <summary>
        /// 导出订单
        /// </summary>
        /// <param name="listOrder"></param>
        public void StartImportView(IList<Bill_order> listOrder)
        {
            // Delegates to the export presenter with the list the view passes in; this presenter
            // keeps no export state.
            _ExportOrderPresenter.Start(listOrder);
        }

        public DialogResult StartScanCodeView()
        {
            // InitalView runs before every ShowDialog, including when the dialog instance is
            // reused. The dialog result is returned to the caller.
            ScanCodeSendItemView.InitalView();
            return ScanCodeSendItemView.ShowDialog();
        }

        /// <summary>
        /// Only the scan dialog is released: its back reference is cleared, it is disposed, and the
        /// field is nulled so a later access builds a new one. A second call returns early. The
        /// main dialog and the event subscriptions are left untouched.
        /// </summary>
        public void Dispose()
        {
            if (_scanCodeSendItemView == null)
            {
                return;
            }
            _scanCodeSendItemView.Presenter = null;
            _scanCodeSendItemView.Dispose();
            _scanCodeSendItemView = null;
        }

        public string ScanCodeSendItem(Bill_order order)
        {
            // Returns the service's result text for a single scanned order unchanged.
            return _batchSendItemService.ScanCodeSendItem(order);
        }
    }
}
