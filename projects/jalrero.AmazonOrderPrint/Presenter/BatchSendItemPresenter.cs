/*
 * Drives the batch shipping and invoice-confirmation dialogs, handing the work to
 * IBatchSendItemService and reflecting its progress back into the views. The constructor
 * subscribes to the service's four events, so progress and completion arrive through the handlers
 * and not as return values of SendItem or ConfirmItem. Start shows BatchSendItemView and remembers
 * the order list, which the send-finished handler later turns into shipping-reminder texts and a
 * statistics upload. Start1 loads orders by id into ConfirmReceiptView, and confirm progress and
 * completion go to that second view. Both views are built lazily and receive this presenter and
 * the shared IShipTmpAndLogisticNoPresenter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        #region 属性

        /// <summary>
        /// Performs the sending and confirming, and declares the progress and finished events that
        /// the handlers below are attached to.
        /// </summary>
        private IBatchSendItemService _batchSendItemService;
        private IBatchEditPrintInfoService _batchEditPrintInfoService;
        /// <summary>
        /// Supplies the carrier table returned by GetShowShipCompnay.
        /// </summary>
        private IShipTemplateService _shipTemplateService;
        /// <summary>
        /// Handed to each view when it is first created, so both views share this one instance.
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// 短信服务
        /// </summary>
        private ISmsSendMessageService _smsSendMessageService;

        #endregion

        #region 实现  IBatchSendItemPresenter
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="batchSendItemService">ubtao发货业务窗体展示实现集合</param>
        /// <param name="batchEditPrintInfoService">批量打印物流单业务窗体展示实现集合</param>
        /// <param name="shipTemplateService">快递实现集合</param>
        /// <param name="shipTmpAndLogisticNoPresente">快递实现集合</param>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _smsSendMessageService = smsSendMessageService;
            // Handlers are attached once per presenter instance. Each handler reads View or View1,
            // so an event that arrives before a view exists will create that view.
            _batchSendItemService.SendItemProgressChanged += this.__batchSendItemService_SendItemProgressChanged;
            _batchSendItemService.ConfirmItemProgressChanged += this.__batchSendItemService_ConfirmItemProgressChanged;
            _batchSendItemService.SendItemFinished += this.__batchSendItemService_SendItemFinshed;
            _batchSendItemService.ConfirmFinished += this.__batchSendItemService_ConfirmFinished;
        }
        /// <summary>
        /// Created lazily by View and used for ordinary shipping, separate from the confirm-receipt
        /// view below.
        /// </summary>
        private BatchSendItemView _batchSendItemView;

        /// <summary>
        /// 确认发货用
        /// </summary>
        IList<Bill_order> _orderList;
        
        
        #endregion

        #region 实现  IBatchSendItemPresenter
        /// <summary>
        /// 发送视图
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                // The view is built once and reused for every Start, and the back-reference is set
                // before it is first shown.
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView();
                    _batchSendItemView.Presenter = this;
                    _batchSendItemView.ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter;
                }
                return _batchSendItemView;
            }
        }

        /// <summary>
        /// 发货 启动窗体
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // Binding happens before ShowDialog, which blocks until the form closes. The list
            // stored here is the one the send-finished handler later texts, so a second Start
            // replaces it.
            View.BindView(cannotSendCount, orderList);
            _orderList = orderList;
            this.View.ShowDialog();
        }
        private ConfirmReceiptView _confirmReceiptView;//确认发货用
        /// <summary>
        /// 确认发货发票窗口
        /// </summary>
        private ConfirmReceiptView View1
        {
            get
            {
                if (_confirmReceiptView == null)
                {
                    _confirmReceiptView = new ConfirmReceiptView();
                    _confirmReceiptView.Presenter = this;
                    _confirmReceiptView.ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter;
                }
                return _confirmReceiptView;
            }
        }

        /// <summary>
        /// 发票确认发货
        /// </summary>
        public void Start1(int cannotSendCount, IList<int> listOrderId)
        {
            // Orders are reloaded from the service by id instead of being passed in. _orderList is
            // not touched here, and the confirm-finished handler sends no texts.
            IList<Bill_order> billOrders = this._batchSendItemService.GetNeedSendItemOrderList(listOrderId);

            View1.BindView(cannotSendCount, billOrders);
            View1.ShowDialog();
        }

        /// <summary>
        /// 发票确认发货
        /// </summary>
        public void ConfirmItem(IList<Bill_order> listOrder)
        {
            // The confirm view is prepared with the order count and marked busy before the service
            // starts. ConfirmFinished is what clears the busy flag again.
            View1.InitialView("正在确认发票，请稍候......", listOrder.Count, 0);
            View1.IsSendItem = true;

            this._batchSendItemService.ConfirmItem(listOrder);
        }

        /// <summary>
        /// 发货发票
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Here View, not View1, is prepared, so send progress and completion land in
            // BatchSendItemView.
            this.View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            this.View.IsSendItem = true;

            this._batchSendItemService.SendItem(listOrder);
        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            // The busy flag is cleared immediately, ahead of the service being told to stop. The
            // finished handler clears it again if that event still fires.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 更新订单运单号关系
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._batchSendItemService.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 发送（普通订单）进度
        /// </summary>
        /// <param name="curValue">当前的订单数</param>
        /// <param name="progressInfo">进度条文本描述</param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Runs on every send progress event and updates only the shipping view.
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 确认（发票订单）进度
        /// </summary>
        /// <param name="curValue">当前的订单数</param>
        /// <param name="progressInfo">进度条文本描述</param>
        public void __batchSendItemService_ConfirmItemProgressChanged(int curValue,
            string progressInfo)
        {
            View1.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 发票发货 回调函数
        /// </summary>
        /// <param name="listSendState">发货操作完成后的订单结果集</param>
        public void __batchSendItemService_ConfirmFinished(List<SendItemStateEntity> listSendState)
        {
            // The busy flag is cleared before the rows are refreshed with the per-order results.
            View1.IsSendItem = false;
            View1.RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 发货完成
        /// </summary>
        /// <param name="listSendState"></param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);

            //发送发货短信
            string sendResultInfo = SendSmsMessage(listSendState, _orderList, 2);
            // Results reporting low SMS balance or a partial reminder failure are shown to the
            // user. Any other result, including the no-data text, is only written to the log.
            if (sendResultInfo.Contains("短信余额不足") || sendResultInfo.Contains("部分发货提醒失败"))
            {
                View.ShowMessage(sendResultInfo);
            }
            else
            {
                Log.WriteLog(sendResultInfo);
            }
            int okNum = 0;
            int noOkNum = 0;
            // Example: five results, three of them with Success set, give okNum 3 and noOkNum 2,
            // so the upload reports 5, 3 and 2. An empty list uploads zeros.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    okNum++;
                }
            }
            noOkNum = listSendState.Count - okNum;
            //记录发货统计
            Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("AmazonOrderPrint", "订单发货数量", okNum + noOkNum, okNum, noOkNum,
                DateTime.Now);
        }

        /// <summary>
        /// 获取配送方式(展示用)
        /// </summary>
        /// <returns>配送方式</returns>
        public DataTable GetShowShipCompnay()
        {
            // These lookups are pure delegation; the presenter adds no filtering or caching.
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取一个系统下根据系统id 的图片
        /// </summary>
        /// <returns>图片</returns>
        public System.Drawing.Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 根据id获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns>店铺</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据状态获取订单状态名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        /// <summary>
        /// 根据物流号
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 发送发货短信
        /// </summary>
        /// <param name="listSendState"></param>
        /// <param name="orderList"></param>
        /// <param name="templateType">模板类型</param>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            // templateType only picks the progress caption here: 2 gives the shipping-reminder
            // caption and any other value gives the review-reminder caption. The value itself goes
            // on to the SMS service unchanged.
            string retutnInfo = string.Empty;
            if (templateType == 2)
            {
                retutnInfo = "发送发货提醒短信";
            }
            else
            {
                retutnInfo = "发送好评提醒短信";
            }
            // The private params overload is passed as the work delegate, with the three arguments
            // in the order it unpacks them: state list, order list, template type. Its object
            // result is converted to a string.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(retutnInfo, SendSmsMessage,listSendState,orderList,templateType));
        }

        /// <summary>
        /// 拼接信息发送
        /// </summary>
        /// <param name="parms">参数集合</param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            string retutnInfo = "";

            // The as casts turn an argument of the wrong type into null. A null state list means
            // every order is texted, and a null order list yields the no-data text.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);

            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> billOrders = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // An order is texted when the state list is null or empty, when it has no
                    // result entry, or when its entry succeeded; only an entry with Success false
                    // skips it. Example: results of A succeeded, B failed and C absent give texts
                    // for A and C.
                    if (listSendState != null && listSendState.Count > 0)
                    {
                        SendItemStateEntity stateEntity = listSendState.Find(p => p.orderId == order.Id);
                        if (stateEntity == null || stateEntity.Success)
                        {
                            // Only these eight fields are copied into the SMS entity; nothing else
                            // from the order reaches the SMS service.
                            Bill_orders b = new Bill_orders();
                            b.Ordercode = order.Ordercode;
                            b.Receivermobile = order.Receivermobile;
                            b.Buyernick = order.Buyernick;
                            b.Logisticscompany = order.Logisticscompany;
                            b.Logisticsno = order.Logisticsno;
                            b.Shopid = order.Shopid;
                            b.Deliverytime =  order.Deliverytime;
                            b.Receivername = order.Receivername;
                            billOrders.Add(b);
                        }
                    }
                    else
                    {
                        Bill_orders b = new Bill_orders();
                        b.Ordercode = order.Ordercode;
                        b.Receivermobile = order.Receivermobile;
                        b.Buyernick = order.Buyernick;
                        b.Logisticscompany = order.Logisticscompany;
                        b.Logisticsno = order.Logisticsno;
                        b.Shopid = order.Shopid;
                        b.Deliverytime =  order.Deliverytime;
                        b.Receivername = order.Receivername;
                        billOrders.Add(b);
                    }
                }
                // If every order was skipped, the SMS service is not called and the no-data text
                // is returned instead.
                if (billOrders != null && billOrders.Count > 0)
                {
                    retutnInfo = _smsSendMessageService.SendSmsMessage(billOrders, templateType);
                }
                else
                {
                    retutnInfo = "无发送数据";
                }
            }
            else
            {
                // The same no-data text is returned for a null or empty order list, so the
                // finished handler logs it rather than showing it.
                retutnInfo = "无发送数据";
            }
            return retutnInfo;
        }
        #endregion
    }
}
