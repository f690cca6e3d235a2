/*
 * Coordinates the batch-shipping and scan-to-ship dialogs over an injected shipping service, then
 * sends shipment reminder texts and reports the results. Start binds the chosen orders to the
 * batch dialog and keeps them. SendItem resets the text flag and hands its list to the service.
 * The service's progress event updates the dialog. Its finished event refreshes the rows, texts
 * buyers of successfully shipped orders once per send, uploads the success and failure counts, and
 * plays a sound for a newly failed order. SendItemResponse separately posts two trace status
 * messages per order. Most other members pass straight through to a service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using System.Data;
using System.Drawing;
using jalrero.PDDOrderPrint.View;
using System.Windows.Forms;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Threading;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        /// <summary>
        /// 是否已经发送短信
        /// </summary>
        private bool _isSend = false;

        /// <summary>
        /// 订单列表
        /// </summary>
        private IList<Bill_order> _billOrderList;

        /// <summary>
        /// 发货提醒为空的订单
        /// </summary>
        private IList<string> _playList = new List<string>();

        /// <summary>
        /// 线程
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 服务
        /// </summary>
        private IBatchSendItemService _batchSendItemService;

        /// <summary>
        /// 服务
        /// </summary>
        private IBatchEditPrintInfoService _batchEditPrintInfoService;

        /// <summary>
        /// 服务
        /// </summary>
        private IShipTemplateService _shipTemplateService;

        /// <summary>
        /// 服务
        ///   </summary>
        private ISmsSendMessageService _smsSendMessageService;

        /// <summary>
        /// 页面
        /// </summary>
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        /// <summary>
        /// 批量发货页面
        /// </summary>
        private BatchSendItemView _batchSendItemView;

        /// <summary>
        /// 扫码发货页面
        /// </summary>
        private ScanCodeSendItemView _scanCodeSendItemView;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="batchSendItemService">批量发货服务</param>
        /// <param name="batchEditPrintInfoService">批量编辑物流服务</param>
        /// <param name="shipTemplateService">发货模版服务</param>
        /// <param name="shipTmpAndLogisticNoPresente">发货模板和物流单号</param>
        /// <param name="smsSendMessageService">发送短信服务</param>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService,
            IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _smsSendMessageService = smsSendMessageService;
            // Both events are subscribed once per presenter. Their handlers go through View, which
            // creates the batch dialog if none exists yet.
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        }

        /// <summary>
        /// 批量发货请求
        /// </summary>
        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// 批量发货页面
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    // The batch dialog receives both this presenter and the
                    // shipping-template/logistic-number presenter that was injected in the
                    // constructor.
                    _batchSendItemView = new BatchSendItemView()
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = this._shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendItemView;
            }
        }

        /// <summary>
        /// 扫码发货页面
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

        #region IBatchSendItemPresenter 成员

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="cannotSendCount">无法发货数</param>
        /// <param name="orderList">订单列表</param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList, bool isAgainSend)
        {
            // The re-send flag and the bound orders are set on the dialog before it is shown
            // modally.
            View._isagainsend = isAgainSend;
            View.BindView(cannotSendCount, orderList);
            // This list is kept for the finished handler, which builds reminder texts from it. The
            // list later passed to SendItem is not stored, so texts come only from orders given
            // here.
            _billOrderList = orderList;
            // ShowDialog blocks until the dialog closes, so sends started from the dialog run
            // inside this call.
            View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder">发货的订单列表</param>
        public void SendItem(IList<Bill_order> listOrder, bool IsExtra = false)
        {
            // The progress maximum is the number of orders being sent. For example, 25 selected
            // orders set the bar's maximum to 25.
            View.InitialView("正在发货请稍候......", listOrder.Count);
            View.IsSendItem = true;
            // This is cleared on each send so the finished handler texts once for this batch; the
            // handler sets it again before texting.
            _isSend = false;
            // The results do not come back from this call; they arrive through the progress and
            // finished events wired in the constructor.
            _batchSendItemService.SendItem(listOrder, IsExtra);

        }

        /// <summary>
        /// 订单回传
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void SendItemResponse(object _billOrderList)
        {
            try
            {
                // If the argument is not an IList<Bill_order>, the as-cast gives null. The foreach
                // then throws, and the catch below logs the exception.
                IList<Bill_order> listOrder = _billOrderList as IList<Bill_order>;
                foreach (Bill_order item in listOrder)
                {
                    // The shop is looked up per order because its Username is written into each
                    // message as the seller nick.
                    Renrafen.ToolBox.DbEntity.Sys_shop sys_shop = ToolServer.ShopData.GetShopById(item.Shopid);

                    #region 订单全链路节点回传

                    //卖家打包
                    TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";

                    // The JSON is built by concatenation. The order code goes in unquoted, the
                    // nick in quotes, and the time comes from the platform clock formatted as
                    // yyyy-MM-dd HH:mm:ss.
                    req.Content = "{\"tid\":" + item.Ordercode + ",\"seller_nick\":\"" + sys_shop.Username +
                                  "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    TmcMessageProduceResponse res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);
                    // A failed response gets exactly one retry, and only a second failure is
                    // logged with its error message. A null first response is logged as a call
                    // failure.
                    if (res != null && !res.IsSuccess)
                    {
                        res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);
                        if (res != null && !res.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                        }

                    }
                    else if (res == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }

                    //卖家出库
                    req.Content = "{\"tid\":" + item.Ordercode + ",\"seller_nick\":\"" + sys_shop.Username +
                                  "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    // The same request object is reused with new content, so the topic set above
                    // carries over to the second status.
                    res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);
                    if (res != null && !res.IsSuccess)
                    {
                        res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);
                        if (res != null && !res.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                        }

                    }
                    else if (res == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Orders after the one that threw in the list get no
                // trace messages.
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
        /// 停止
        /// </summary>
        public void StopSend()
        {
            // The sending flag on the dialog is cleared before the service is asked to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 更新订单信息
        /// </summary>
        /// <param name="billOrders">需要更新的订单信息</param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        #endregion

        /// <summary>
        /// 订单发货进度
        /// </summary>
        /// <param name="curValue">当前订单数</param>
        /// <param name="progressInfo">进度信息</param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // The service's current count and text are forwarded to the batch dialog's progress
            // display.
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 发货结束
        /// </summary>
        /// <param name="listSendState">已经发货的订单信息</param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // The sending flag is cleared and the rows are redrawn from the states before any
            // texting or upload work.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            #region  发送发货提醒短信
            // This keeps a second finished event for the same send from texting again; SendItem
            // resets the flag.
            if (!_isSend)
            {
                _isSend = true;
                // Template type 2 selects shipment reminder wording. Texts are built from the
                // orders kept by Start and matched to this batch's states by order id.
                string msg = SendSmsMessage(listSendState, _billOrderList, 2);
                if (!string.IsNullOrEmpty(msg))
                {
                    // Low balance or partial failure is shown to the user. Feature-not-enabled
                    // messages are dropped. Anything else, including the no-data result, is only
                    // logged.
                    if (msg.Contains("短信余额不足") || msg.Contains("部分发货提醒失败"))
                    {
                        View.ShowMessage(msg);
                    }
                    else if (msg.Contains("未开通短信营销") || msg.Contains("未开通发送发货提醒短信功能") || msg.Contains("未开通发送好评提醒短信功能"))
                    {
                        //这几种错误不需要直接提示，菜单界面上有功能开通按钮直接引导
                    }
                    else
                    {
                        Log.WriteLog(msg);
                    }
                }
            }
            #endregion
            //订单发货统计
            int successCount = 0, failCount = 0;
            // For example, 10 states with 7 successes give successCount 7, and failCount below
            // becomes 3, uploaded with a total of 10.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successCount++;
                }
            }
            failCount = listSendState.Count - successCount;

            //上传发货统计数据
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", (successCount + failCount), successCount, failCount, DateTime.Now);

            bool isPlay = false;

            #region 订单发货失败时播放提示音
            //有新的发货失败订单时播放提示音
            for (int i = 0; i < listSendState.Count; i++)
            {
                // Only the first failed order id not already in _playList is recorded before the
                // loop breaks. So three new failures in one batch record just one id, and the
                // other two can trigger the sound again in a later batch.
                if (!listSendState[i].Success)
                {
                    if (!_playList.Contains(listSendState[i].orderId.ToString()))
                    {
                        _playList.Add(listSendState[i].orderId.ToString());
                        isPlay = true;
                        break;
                    }
                }
            }
            if (isPlay)
            {
                // The sound file path is built from the application directory. SoundPlayer.Play
                // loads and plays on another thread, so the handler does not wait for the sound.
                System.Media.SoundPlayer buttonSoundPlayer = new System.Media.SoundPlayer(AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Voice\发货失败提示音.wav");
                buttonSoundPlayer.Play();
            }

            #endregion
        }


        /// <summary>
        /// 获取发货时可以使用的物流公司名
        /// </summary>
        /// <returns>物流公司名</returns>
        public DataTable GetShowShipCompnay()
        {
            // The shipping-company names come straight from the template service as a DataTable.
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取文件服务器的图片
        /// </summary>
        /// <param name="sysId">图片编号</param>
        /// <returns>图片</returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <returns>店铺</returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state">订单状态代号</param>
        /// <returns>订单状态描述</returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        /// <summary>
        /// 根据物流单号获取订单列表
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="listSendState">发货状态的集合 用于判断该订单是否发货成功 如果发货成功才发送短信</param>
        /// <param name="orderList">订单集合</param>
        /// <param name="templateType">短信模板类型</param>
        /// <returns>错误信息</returns>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string description = string.Empty;
            // Only the progress caption depends on this: 2 gives shipment reminder wording, and
            // any other value gives review reminder wording.
            if (templateType == 2)
            {
                description = "发送发货提醒短信";
            }
            else
            {
                description = "发送好评提醒短信";
            }

            // The private overload, the caption and the three arguments are handed to
            // ExcuteUseProgessBar.Excute, and whatever it returns is converted to a string.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(description, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="parms">发货状态的集合、订单集合、短信模板类型(2为发货型短信 3为好评提醒)</param>
        /// <returns>错误信息</returns>
        private object SendSmsMessage(params object[] parms)
        {
            string msg = "";
            // The arguments are read back by position. A wrong type at index 0 or 1 becomes null
            // through as, which the checks below treat as no state list or no orders.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);

            // A null or empty order list returns the no-data message without calling the text
            // service.
            if (orderList != null && orderList.Count > 0)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> ls = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // With no state list at all, every order is texted. With a state list, only
                    // orders marked as shipped in it are texted.
                    if (listSendState != null)
                    {
                        // Orders are matched on Bill_order.Id against each state's orderId. An
                        // order missing from the states, or marked failed, adds nothing.
                        SendItemStateEntity en = listSendState.Find(p => p.orderId == order.Id);
                        if (en != null && en.Success)
                        {
                            #region 组织发送的Bill_orders的entity对象

                            // Only these eight fields are copied into the entity type that the
                            // text service accepts.
                            Jalrero.OrderCommon.Common.DbEntity.Bill_orders ordrers = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                            ordrers.Ordercode = order.Ordercode;
                            ordrers.Receivermobile = order.Receivermobile;
                            ordrers.Buyernick = order.Buyernick;
                            ordrers.Logisticscompany = order.Logisticscompany;
                            ordrers.Logisticsno = order.Logisticsno;
                            ordrers.Shopid = order.Shopid;
                            ordrers.Deliverytime = order.Deliverytime;
                            ordrers.Receivername = order.Receivername;

                            #endregion
                            // Contains uses the Equals of Bill_orders, so a fresh object counts as
                            // a duplicate only if that type compares by value.
                            if (!ls.Contains(ordrers))
                            {
                                ls.Add(ordrers);
                            }
                        }
                        //如果发货失败则不发短信
                        else if (en != null && en.Success)
                        {
                             #region 组织发送的Bill_orders的entity对象

                             Jalrero.OrderCommon.Common.DbEntity.Bill_orders ordrers = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                             ordrers.Ordercode = order.Ordercode;
                             ordrers.Receivermobile = order.Receivermobile;
                             ordrers.Buyernick = order.Buyernick;
                             ordrers.Logisticscompany = order.Logisticscompany;
                             ordrers.Logisticsno = order.Logisticsno;
                             ordrers.Shopid = order.Shopid;
                             ordrers.Deliverytime = order.Deliverytime;
                             ordrers.Receivername = order.Receivername;

                             #endregion
                             if (!ls.Contains(ordrers))
                             {
                                 ls.Add(ordrers);
                             }
                        }

                    }
                    else
                    {
                        #region 组织发送的Bill_orders的entity对象

                        // With no state list, this builds the same eight-field entity as the
                        // matched branch above.
                        Jalrero.OrderCommon.Common.DbEntity.Bill_orders ordrers = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                        ordrers.Ordercode = order.Ordercode;
                        ordrers.Receivermobile = order.Receivermobile;
                        ordrers.Buyernick = order.Buyernick;
                        ordrers.Logisticscompany = order.Logisticscompany;
                        ordrers.Logisticsno = order.Logisticsno;
                        ordrers.Shopid = order.Shopid;
                        ordrers.Deliverytime = order.Deliverytime;
                        ordrers.Receivername = order.Receivername;

                        #endregion
                        if (!ls.Contains(ordrers))
                        {
                            ls.Add(ordrers);
                        }
                    }
                }
                /***********读取Bill_orders集合***************/
                if (ls != null && ls.Count > 0)
                {
                    // The text service's return value is passed up unchanged as the message that
                    // the finished handler inspects.
                    msg = _smsSendMessageService.SendSmsMessage(ls, templateType);
                }
                else
                {
                    msg = "无发送数据";
                }
            }
            else
            {
                msg = "无发送数据";
            }

            return msg;
        }

        #region 扫码发货相关

        /// <summary>
        /// 根据编号获取订单商品
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>订单商品实体</returns>
        public Bill_orderProduct GetOrderProduct(int id)
        {
            return _batchSendItemService.GetOrderProduct(id);
        }

        /// <summary>
        /// 启动扫码界面
        /// </summary>
        /// <returns>返回扫码界面结果</returns>
        public DialogResult StartScanCodeView()
        {
            // InitalView is called on each open, before the modal show, and the dialog's result is
            // returned to the caller.
            ScanCodeSendItemView.InitalView();
            return ScanCodeSendItemView.ShowDialog();
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // This requires that the scan dialog was created through ScanCodeSendItemView,
            // otherwise this line throws. The presenter link is cleared before disposal, and the
            // field is nulled so a later access builds a new dialog.
            _scanCodeSendItemView.Presenter = null;
            _scanCodeSendItemView.Dispose();
            _scanCodeSendItemView = null;
        }

        /// <summary>
        /// 扫码发货
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns>工作状态</returns>
        public string ScanCodeSendItem(Bill_order order)
        {
            // The service's status string is returned to the scan dialog unchanged.
            return _batchSendItemService.ScanCodeSendItem(order);
        }

        #endregion
    }
}
