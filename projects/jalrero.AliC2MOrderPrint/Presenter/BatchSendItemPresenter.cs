/*
 * Runs the batch shipping dialog and reports its outcome. The dialogs are created lazily. Start
 * binds the orders and opens the modal batch dialog. SendItem hands the orders to the shipping
 * service and also starts a background thread that posts two order-trace messages per order
 * through the Top.Api TMC client. The constructor subscribes to the service's progress and
 * finished events. The finished handler updates the dialog, sends shipping-reminder SMS to the
 * orders that shipped behind a progress bar, and uploads success and failure counts. The same
 * presenter also drives the single-order scan dialog and a recommendation dialog that appears at
 * most once per day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using System.Threading;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        /// <summary>
        /// Holds the trace-posting thread most recently started; each SendItem call replaces it
        /// with a new thread.
        /// </summary>
        private Thread thread; 
        #region 字段及属性

        //待发货订单集
        private IList<Bill_order> _billOrderList;

        //批量发货服务
        private readonly IBatchSendItemService _batchSendItemService;

        //批量修改打印信息服务接口
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;

        //发单模板接口
        private readonly IShipTemplateService _shipTemplateService;

        //发单模板和物流单号Presenter
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        //发送短信服务
        private readonly ISmsSendMessageService _smsSendMessageService;

        public IBatchSendItemPresenter Presenter { get; set; }

        //批量发货View
        private BatchSendItemView _batchSendItemView;
        private BatchSendItemView View
        {
            get
            {
                // The dialog is built on first access and linked back to this presenter and to the
                // template/logistic-number presenter. Later accesses return the same instance, so
                // Start, SendItem and the service event handlers all act on one dialog.
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView();
                    _batchSendItemView.Presenter = this;
                    _batchSendItemView.ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter;
                }
                return _batchSendItemView;
            }
        }

        //扫码发货View
        private ScanCodeSendItemView _scanCodeSendItemView;
        public ScanCodeSendItemView ScanCodeSendItemView
        {
            get
            {
                if (_scanCodeSendItemView == null)
                {
                    // Only Presenter is linked here. Dispose is the only place that clears this
                    // field, so an access after Dispose builds a fresh view.
                    _scanCodeSendItemView = new ScanCodeSendItemView();
                    _scanCodeSendItemView.Presenter = this;
                }
                return _scanCodeSendItemView;
            }
        }


        private KdnRecommandView _kdnRecommandView;
        public KdnRecommandView KdnRecommandView
        {
            get
            {
                if (_kdnRecommandView == null)
                {
                    // This view is created without a presenter. The setter lets a caller swap the
                    // instance, and ShowKdnRecommand shows whichever instance is current.
                    _kdnRecommandView = new KdnRecommandView();
                }
                return _kdnRecommandView;
            }
            set
            {
                _kdnRecommandView = value;
            }
        }

        #endregion 结束 字段及属性

        #region 构造函数
        /// <summary>
        /// 批量发货构造函数
        /// </summary>
        /// <param name="batchSendItemService">批量发货服务</param>
        /// <param name="batchEditPrintInfoService">批量修改打印信息服务接口</param>
        /// <param name="shipTemplateService">发单模板接口</param>
        /// <param name="shipTmpAndLogisticNoPresente">发单模板和物流单号Presenter</param>
        /// <param name="smsSendMessageService">发送短信服务</param>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _smsSendMessageService = smsSendMessageService;

            // These are subscribed once per presenter, so every batch run on this service reports
            // to these two handlers.
            _batchSendItemService.SendItemProgressChanged += __batchSendItemService_SendItemProgressChanged;
            _batchSendItemService.SendItemFinished += __batchSendItemService_SendItemFinshed;
        }

        #endregion 结束 构造函数

        #region 用户交互及视图显示

        /// <summary>
        /// 初始化发货用户界面
        /// </summary>
        /// <param name="cannotSendCount">不能发货数量</param>
        /// <param name="orderList">订单集合</param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // Kept so the completion handler can pick SMS recipients. SendItem replaces it with
            // the subset actually passed for shipping.
            _billOrderList = orderList;
            View.BindView(cannotSendCount, orderList);
            View.ShowDialog();
        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="listOrder">订单集</param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // The dialog gets the order count and a starting value of 0 before any progress event
            // arrives.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;//发货中
            // The list is assigned before the service call, so a finished event raised during
            // SendItem already sees this list.
            _billOrderList = listOrder;
            _batchSendItemService.SendItem(listOrder);

            // 订单发货主体链路回传
            thread = new Thread(new ParameterizedThreadStart(SendItemResponse));
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        public void SendItemResponse(object _billOrderList)
        {
            try
            {
                // The parameter hides the field of the same name. Because of the as cast, any
                // object other than an IList<Bill_order> becomes null, and the foreach then
                // throws; the catch below logs that exception.
                foreach (var item in _billOrderList as IList<Bill_order>)
                { 
                    // The shop is looked up only for its Username, which becomes seller_nick. The
                    // try wraps the whole loop, so an exception for one order also skips every
                    // order after it.
                    var shop = ToolServer.ShopData.GetShopById(item.Shopid);

                    // One request object serves both messages; only Content is replaced before the
                    // second send.
                    var req = new Top.Api.Request.TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    // The JSON is built by concatenation, with tid unquoted and the time taken
                    // from the Taobao clock. Example: Ordercode 1001 and Username shopA give
                    // {"tid":1001,"seller_nick":"shopA","status":"X_PACKAGED","action_time":"<yyyy-MM-dd
                    // HH:mm:ss>"}.
                    req.Content = "{\"tid\":" + item.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    var res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);//订单全链路  
                    // A non-success response gets one retry, and ErrMsg is logged if the retry
                    // also fails. A null first response is logged without a retry. If the retry
                    // itself returns null, nothing is logged.
                    if (res != null && !res.IsSuccess )
                    {
                        res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);//订单全链路    重试一次 
                        if (res != null && !res.IsSuccess )
                        {
                            Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                        }
                    }
                    else if (res == null)
                    {
                        Log.WriteLog("订单全链路调用失败"); 
                    }
                    // 订单离开仓库
                    req.Content = "{\"tid\":" + item.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    // The second status uses the same retry and log rules. The time is read again,
                    // so action_time can differ from the first message.
                    res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);//订单全链路  
                    if (res != null && !res.IsSuccess)
                    {
                        res = ToolServer.Taobao.Tmc.MessageProduce(req, item.Shopid);//订单全链路    重试一次 
                        if (res != null && !res.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + res.ErrMsg);
                        }
                    }
                    else if (res == null)
                    {
                        Log.WriteLog("订单全链路调用失败"); 
                    }

                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message); 
            }
            finally
            {
                Thread.CurrentThread.Abort();
            } 

        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            // The sending flag is cleared here as well as in the finished handler, before the
            // service is asked to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        #endregion 结束 用户交互及视图显示

        #region 业务逻辑

        /// <summary>
        /// 更改订单中物流单号
        /// </summary>
        /// <param name="billOrders">.订单集合</param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 批量发货进度条
        /// </summary>
        /// <param name="curValue">当前订单序号</param>
        /// <param name="progressInfo">当前订单的状态</param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Each service progress event is forwarded unchanged to the dialog.
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 批量发货结束事件
        /// </summary>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // The dialog leaves the sending state and shows per-order results first. Only then
            // does the SMS step run behind its own progress bar.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);

            // Reminders go to orders in the list last passed to SendItem, skipping those whose state says
            // failed. Orders with no state entry (never shipped) are skipped too.
            string remind = SendSmsMessage(listSendState, _billOrderList, 2);//发货提醒发送

            if (!string.IsNullOrEmpty(remind))
            {
                // Text containing either of these two substrings is shown to the user. Text is
                // logged only when all three substrings in the next check appear together. Any
                // other non-empty text, including the no-data result, is dropped.
                if (remind.Contains("短信余额不足") || remind.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(remind);
                }
                else if (remind.Contains("未开通发送发货提醒短信功能") && remind.Contains("未开通发送好评提醒短信功能") && remind.Contains("未开通短信营销"))
                {
                    Log.WriteLog(remind);
                }
            }

            //上传到通用软件功能表集群数量
            var successCount = 0;
            // The failed count is derived as the remainder, so the uploaded total always equals
            // listSendState.Count. Example: 5 entries with 3 Success upload a total of 5, 3
            // succeeded and 2 failed.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successCount++;
                }
            }
            var failedCount = listSendState.Count - successCount;
            ToolServer.RenrafenData.UploadFunDataNum("AliC2MOrderPrint", "订单发货数量", successCount + failedCount, successCount, failedCount, DateTime.Now); 
        }
        #endregion

        /// <summary>
        /// 获取ShipTemplate表中存在的快递公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            // This and the lookups below it pass calls straight through to the services, with no
            // caching or checks added here.
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 根据店铺编号获取店铺信息未加载版本
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state">订单</param>
        /// <returns>状态名</returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        #region 发送短信

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="listSendState"></param>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string rm = string.Empty;
            // A templateType of 2 picks the shipping-reminder caption, and every other value picks
            // the other caption. The type itself is passed on unchanged.
            if (templateType == 2)
            {
                rm = "发送发货提醒短信";
            }
            else
            {
                rm = "发送好评提醒短信";
            }
            // The method group resolves to the private params-array overload. Excute gets the
            // three arguments, and that overload reads them back by position 0, 1 and 2, so their
            // order must stay the same. DataConvert.ToString turns the returned object into the
            // text the finished handler inspects.
            string result = DataConvert.ToString(ExcuteUseProgessBar.Excute(rm, SendSmsMessage, listSendState, orderList, templateType));
            return result; ;
        }


        /// <summary>
        /// Builds SMS recipients. If the state list is null, every order is used.
        /// Otherwise an order is used only when it has a state entry that is Success.
        /// Returns "无发送数据" when there is nothing to send.
        /// </summary>
        private object SendSmsMessage(params object[] parms)
        {
            string result = "";
            // These as casts give null instead of throwing on a wrong type. A null order list
            // leads to the no-data result, and a null state list sends to every order.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> listOrder = new List<Bill_orders>();//需要发送短信的订单集合
                foreach (var order in orderList)
                {
                    if (listSendState != null)
                    {
                        // Find takes the first entry whose orderId matches, so any later
                        // duplicates are ignored. Example: orders A, B and C with states A
                        // Success, B failed and C absent produce SMS data for A only.
                        SendItemStateEntity item = listSendState.Find(p => p.orderId == order.Id);
                        if (item != null && item.Success)
                        {
                            // Only these eight fields are copied into the Bill_orders passed to
                            // the SMS service; its other fields keep their defaults.
                            Bill_orders o = new Bill_orders
                            {
                                //赋值
                                Ordercode = order.Ordercode,
                                Receivermobile = order.Receivermobile,
                                Buyernick = order.Buyernick,
                                Logisticscompany = order.Logisticscompany,
                                Logisticsno = order.Logisticsno,
                                Shopid = order.Shopid,
                                Deliverytime = order.Deliverytime,
                                Receivername = order.Receivername
                            };
                            listOrder.Add(o);
                        }
                    }
                    else
                    {
                        Bill_orders o = new Bill_orders
                        {
                            //赋值
                            Ordercode = order.Ordercode,
                            Receivermobile = order.Receivermobile,
                            Buyernick = order.Buyernick,
                            Logisticscompany = order.Logisticscompany,
                            Logisticsno = order.Logisticsno,
                            Shopid = order.Shopid,
                            Deliverytime = order.Deliverytime,
                            Receivername = order.Receivername
                        };
                        listOrder.Add(o);
                    }
                }
                if (listOrder != null && listOrder.Count > 0)
                {
                    // The SMS service is called only with a non-empty list, and its returned text
                    // becomes the result.
                    result = _smsSendMessageService.SendSmsMessage(listOrder, templateType);
                }
                else
                {
                    result = "无发送数据";
                }
            }
            else
            {
                result = "无发送数据";
            }
            return result;
        }

        #endregion 结束 发送短信

        /// <summary>
        /// 顶级推荐
        /// </summary>
        public void ShowKdnRecommand()
        {
            //获取是否提示之前是否存储成功，而且点击的是不显示
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnRecommandShow", "KdnRecommandShowValue", "true") != "false")
            {
                // The global flag hides the dialog only when it is exactly "false", and it
                // defaults to "true". The daily key is today's date as yyyy-MM-dd followed by
                // KdnRecommandShowValue. An empty value means the dialog has not been shown today.
                if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnRecommandShow", DateTime.Now.ToString("yyyy-MM-dd") + "KdnRecommandShowValue", "")))
                {
                    KdnRecommandView.ShowDialog();
                    // The mark is written after ShowDialog returns, whatever way the dialog was
                    // closed, which limits the dialog to once per day.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnRecommandShow", DateTime.Now.ToString("yyyy-MM-dd") + "KdnRecommandShowValue", "1");
                }
            }
        }

        /// <summary>
        /// 调用扫码发货View
        /// </summary>
        public DialogResult StartScanCodeView()
        {
            // The view is reinitialised on each call because the same instance is reused between
            // calls.
            ScanCodeSendItemView.InitalView();
            return ScanCodeSendItemView.ShowDialog();
        }

        /// <summary>
        /// Only the scan view is released here; the batch and recommendation views are not touched.
        /// Presenter is cleared first so the disposed view no longer points back here.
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

        /// <summary>
        /// 单个订单发货
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public string ScanCodeSendItem(Bill_order order)
        {
            // The service's text result is returned straight to the scan view's caller.
            return _batchSendItemService.ScanCodeSendItem(order);
        }
    }
}
