/*
 * Drives the batch shipping dialog for order-product rows. Start binds the rows to a lazily
 * created BatchSendSubItemView and shows it modally, and the view calls back into SendItem and the
 * lookup methods. SendItem primes the progress bar and hands the list to the shipping service. The
 * service reports back through the progress and finished events the constructor subscribes to, and
 * the finished handler refreshes the view and reports success and failure counts. Most other
 * public methods pass straight through to the shipping or ship-template service. SendSmsMessage
 * runs the SMS step under a progress-bar helper, filtering orders by their shipping state before
 * handing them to the SMS service.
 */
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Jalrero.OrderCommon.SmsTmp.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class BatchProductSendItemPresenter : IBatchProductSendItemPresenter
    {

        IList<Bill_order> _billOrderList;
        IList<Bill_orderProduct> _orderProduct;
        BatchSendSubItemView _batchSendSubItemView;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        IBatchProductSendItemService _batchProductSendItemService;
        IShipTemplateService _shipTemplateService;
        private IBatchEditPrintInfoService _batchEditPrintInfoService;
        private ISmsSendMessageService _smsSendMessageService;

        #region 属性
        /// <summary>
        /// The dialog is created on first access and wired back to this presenter and to the
        /// ship-template and logistics-number presenter. Later accesses return the same instance,
        /// so progress and refresh calls coming from service events reach the dialog that Start
        /// showed.
        /// </summary>
        private BatchSendSubItemView View
        {
            get
            {
                if (null == _batchSendSubItemView)
                {
                    _batchSendSubItemView = new BatchSendSubItemView
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendSubItemView;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// The progress and finished events are subscribed once per presenter instance. Both
        /// handlers go through View, so an event arriving before Start would create the dialog
        /// lazily.
        /// </summary>
        public BatchProductSendItemPresenter(
            IBatchProductSendItemService batchSendItemService,
            IBatchEditPrintInfoService batchEditPrintInfoService,
            IShipTemplateService shipTemplateService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente,
        ISmsSendMessageService smsSendMessageService
            )
        {
            _batchProductSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;

            //注册发货业务对象的发货进度变化事件
            _batchProductSendItemService.SendItemProgressChanged += _batchProductSendItemService_SendItemProgressChanged;
            //注册发货业务对象的发货完成事件
            _batchProductSendItemService.SendItemFinished += _batchProductSendSendItemService_SendItemFinshed;
        }

        #endregion

        #region IPresenter接口
        /// <summary>
        /// BindView must run before ShowDialog, because ShowDialog blocks until the dialog closes.
        /// cannotSendCount is passed to the view unchanged.
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_orderProduct>  orderList)
        {
            this.View.BindView(cannotSendCount, orderList);
            _orderProduct = orderList;
            View.ShowDialog();
        }
        #endregion

        #region 子单发货
        public void SendItem(IList<Bill_orderProduct> listOrder)
        {
            // The progress bar is initialised with the item count and 0 before the service starts,
            // so progress events have a range to report into. An empty list gives a zero-length
            // bar.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);//初始化进度条
            // IsSendItem stays true until the finished handler clears it.
            View.IsSendItem = true;
            _batchProductSendItemService.SendItem(listOrder);
        }

        //发货进度变化事件处理
        public void _batchProductSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Each progress event is forwarded unchanged; curValue is whatever value the service
            // reports.
            View.SetProgress(curValue, progressInfo);
        }

        //发货完成事件处理
        public void _batchProductSendSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Clears the flag set by SendItem, then lets the view mark each row from the returned
            // state list.
            View.IsSendItem = false;
            this.View.RefreshOrderView(listSendState);


            // Failures are counted as every state not marked Success. For example, 10 states with
            // 7 successes give 7 and 3, and 10 is reported as the total.
            int sendSuccessCount = 0;
            int sendFailedCount = 0;
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    sendSuccessCount = sendSuccessCount + 1;
                }
            }
            // The total, success count and failure count are reported to the usage reporter with
            // the current local time. No SMS is sent from this handler.
            sendFailedCount = listSendState.Count - sendSuccessCount;
            //记录模块名称,项目名称,订单总量,发货成功数量,发货失败数量,发送时间
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("GALLATORPrint", "订单发货数量", sendSuccessCount + sendFailedCount, sendSuccessCount, sendFailedCount, DateTime.Now);

        }

        /// <summary>
        /// 保存修改的数据
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchProductSendItemService.UpdateBillOrder(billOrders);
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
            return _batchProductSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 根据id获取店铺
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchProductSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据快递单号查询订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchProductSendItemService.GetOrderByLogisticNo(logisticNo);
        }


        /// <summary>
        /// 拆单
        /// </summary>
        /// <param name="OrderCode"></param>
        public string GetSpilitLogisticsNo(string OrderCode)
        {
            return _batchProductSendItemService.GetSpilitLogisticsNo(OrderCode);
        }
        /// <summary>
        /// 拆单订单编码
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public string GetSpilitOrderCode(string OrderCode)
        {
            return _batchProductSendItemService.GetSpilitOrderCode(OrderCode);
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
            // Only type 2 picks the shipping-reminder caption; any other value, not just 1, shows
            // the rating-reminder caption. The caption is only progress text, and templateType
            // itself is passed on to the SMS service.
            if (templateType == 2)
            {
                sendFlag = "发送发货提醒短信";
            }
            else
            {
                sendFlag = "发送好评提醒短信";
            }
            // Runs the private params overload through ExcuteUseProgessBar, with the three values
            // packed in the order that overload unpacks them by position. ToString turns the
            // returned object into the message text, and a null result would throw here.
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
            // Arguments are read by position: 0 is the state list, 1 is the order list, 2 is the
            // template type. A wrongly typed value at 0 or 1 becomes null through 'as' rather than
            // throwing.
            int templateType = DataConvert.ToInt(parms[2]);

            // A null or empty order list returns the no-data text without calling the SMS service.
            if (orderList != null && orderList.Count > 0)
            {
                #region 获取需要发送短信的订单列表

                // Each selected order is copied into a Bill_orders holding only the fields the SMS
                // service receives.
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // With a non-empty state list, an order is skipped only when its state entry
                    // has Success false; an order with no entry is still messaged. With a null or
                    // empty state list, every order is messaged. Example: orders 1, 2, 3 with
                    // states {1: true, 2: false} message orders 1 and 3.
                    if (listSendState != null && listSendState.Count > 0)
                    {
                        //循环赋值订单成功列表数据
                        SendItemStateEntity itemState = listSendState.Find(p => p.orderId == order.Id);
                        if (itemState == null || itemState.Success)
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
                    // The text returned by the SMS service becomes the result as is.
                    smsFlagInfo = _smsSendMessageService.SendSmsMessage(ordersList, templateType);
                }
                else
                {
                    // Every order was filtered out, so the same no-data text as for an empty input
                    // is returned.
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
        ///   获取根据订单号 获取子订单信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            return _batchProductSendItemService.GetChlidOrderCode(orderCode);
        }

        /// <summary>
        /// 根据订单code获取订单信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return _batchProductSendItemService.GetOrderList(orderCode);
        }

        /// <summary>
        /// 根据订单code获取子产品订单信息
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _batchProductSendItemService.GetOrderProduct(OrderCode);
        }

    }
}
