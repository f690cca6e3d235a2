/*
 * Presents the batch-shipping dialog and turns the shipping service's events into view updates,
 * SMS reminders, usage counts and an alert sound. Start binds the orders and shows the view
 * modally. The view calls SendItem, which resets the SMS guard and starts the service; the
 * service's progress and finish events were wired in the constructor. On finish, successfully
 * shipped orders from the list kept by Start are texted once per send, the success and failure
 * totals are uploaded, and a sound plays when a failed order id not recorded before appears. The
 * remaining members forward lookups to the services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using System.Threading;
using jalrero.DDDDOrderPrint.View;
using System.Data;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Media;

namespace jalrero.DDDDOrderPrint.Presenter
{
public class BatchSendItemPresenter : IBatchSendItemPresenter
{
    public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente,Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService smsSendMessageService)
    {
        _batchSendItemService = batchSendItemService;
        _batchEditPrintInfoService = batchEditPrintInfoService;
        _shipTemplateService = shipTemplateService;
        _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
        _smsSendMessageService = smsSendMessageService;
        // Subscribing in the constructor means the handlers are attached before any SendItem call
        // can raise events.
        _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
        _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
    }

    #region 变量声明
    /// <summary>
    /// 防止重复调用短信发货
    /// </summary>
    bool _isSend;

    /// <summary>
    /// Orders passed to Start. The finish handler texts from this list, not from the list given to
    /// SendItem.
    /// </summary>
    IList<Bill_order> _billOrderList;
    private IBatchSendItemService _batchSendItemService;
    private IBatchEditPrintInfoService _batchEditPrintInfoService;
    private IShipTemplateService _shipTemplateService;
    private Jalrero.OrderCommon.SmsTmp.IService.ISmsSendMessageService _smsSendMessageService;
    private Thread thread;
    private BatchSendItemView _batchSendItemView;
    private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
    /// <summary>
    /// Ids of failed orders that have already triggered the alert sound. Ids are added but never
    /// removed, so a given failing order sounds at most once for this presenter.
    /// </summary>
    private IList<string> _playList = new List<string>();
    #endregion

    #region 属性
    /// <summary>
    /// 批量发货界面
    /// </summary>
    public IBatchSendItemPresenter Presenter { get; set; }
    /// <summary>
    /// Created on first read and wired back to this presenter and to the logistics-number presenter
    /// received in the constructor.
    /// </summary>
    private BatchSendItemView View
    {
        get
        {
            if (_batchSendItemView == null)
            {
                _batchSendItemView = new BatchSendItemView();
                _batchSendItemView.Presenter = this;
                _batchSendItemView.ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter;
            }
            return _batchSendItemView;
        }
        
    }
    #endregion

    #region IBatchSendItemPresenter 成员

    /// <summary>
    /// 批量发货
    /// </summary>
    /// <param name="cannotSendCount">已经发货的订单数量</param>
    /// <param name="orderList">需要发货的订单集合</param>
    public void Start(int cannotSendCount, IList<Bill_order> orderList)
    {
        View.BindView(cannotSendCount, orderList);
        _billOrderList = orderList;
        View.ShowDialog();

    }

    /// <summary>
    /// 卖家批量发货
    /// </summary>
    /// <param name="listOrder"></param>
    public void SendItem(IList<Bill_order> listOrder)
    {
        // The progress size is the number of orders submitted, starting from 0.
        View.InitialView("正在发货请稍候......", listOrder.Count, 0);
        View.IsSendItem = true;
        // Reset before each send so that the finish handler sends SMS for this batch.
        _isSend = false;
        _batchSendItemService.SendItem(listOrder);
    }

    /// <summary>
    /// Posts two trace messages through the Tmc client for every order: first the packaged status,
    /// then the out-of-warehouse status, each stamped with the platform time. A failed response
    /// gets one retry, and its error is logged if the retry also fails. A null response is logged
    /// without a retry. Any exception ends the whole loop and is logged.
    /// </summary>
    public void SendItemResponse(Object _billOrderList)
    {
        try
        {
            IList<Bill_order> billOrderList = _billOrderList as IList<Bill_order>;
            foreach (Bill_order order in billOrderList)
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
                Top.Api.Request.TmcMessageProduceRequest req = new Top.Api.Request.TmcMessageProduceRequest();
                req.Topic = "taobao_jds_TradeTrace";
                // The tid is inserted unquoted, as a JSON number, while the nick and the time are
                // quoted strings.
                req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                var rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);

                if (rsp !=null && !rsp.IsSuccess)
                {    //失败重试一次
                    rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                    }
                }
                else if (rsp == null)
                {
                    Log.WriteLog("订单全链路调用失败");
                }

                // The same request object is reused; only Content changes for the second status.
                req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                if (rsp != null && !rsp.IsSuccess)
                {    //失败重试一次
                    rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                    }
                }
                else if (rsp == null)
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
            if (thread != null)
            {
                thread.Abort();
            }
        }
    }

    /// <summary>
    /// 停止发货
    /// </summary>
    public void StopSend()
    {
        View.IsSendItem = false;
        _batchSendItemService.Stop();
    }

    /// <summary>
    /// 更新订单
    /// </summary>
    /// <param name="billOrders"></param>
    public void UpdateBillOrder(IList<Bill_order> billOrders)
    {
        _batchSendItemService.UpdateBillOrder(billOrders);
    }
  
    #endregion

    #region SendItemService事件
    public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
    {
        View.SetProgress(curValue, progressInfo);
    }

    public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
    {
        // Leaves sending mode and shows the per-order results before the SMS step, which runs
        // behind its own progress bar.
        View.IsSendItem = false;
        View.RefreshOrderView(listSendState);
        // The guard makes any further finish event for the same send skip the SMS step. SendItem
        // resets it.
        if (!_isSend)
        {
            _isSend = true;
            // Template type 2 selects the shipping-reminder title in SendSmsMessage.
            string s = SendSmsMessage(listSendState, _billOrderList,2);
            if (!string.IsNullOrEmpty(s))
            {
                // The result string is matched by its content. Balance or partial-failure messages
                // are shown to the user, not-enabled messages are ignored, and anything else is
                // only logged.
                if (s.Contains("短信余额不足") || s.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(s);
                }
                else if (s.Contains("未开通短信营销") || s.Contains("未开通发送发货提醒短信功能") || s.Contains("未开通发送好评提醒短信功能"))
                {
                    //此几种情况不做提示
                }
                else
                {
                    Log.WriteLog(s);
                }
            }
        }

        // Example: 5 states with 3 successes upload a total of 5, a success count of 3 and a
        // failure count of 2.
        int sucount = 0;//成功数量
        int failcount = 0;//失败数量
      
        for (int i = 0; i < listSendState.Count; i++)
        {
            if (listSendState[i].Success)
            {
                sucount = sucount + 1;
            }
        }
        failcount = listSendState.Count - sucount;
        ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", sucount + failcount, sucount, failcount, DateTime.Now);

        bool hasNewFailure = false;
        // Stops at the first failed id not yet in _playList, so one call records only that id.
        // Other new failures in the same batch are recorded only by later calls.
        for (int i = 0; i < listSendState.Count; i++)
        {

            if (!listSendState[i].Success)
            {
                if (!_playList.Contains(listSendState[i].orderId.ToString()))
                {
                    _playList.Add(listSendState[i].orderId.ToString());
                    hasNewFailure = true;
                    break;
                }

            }

        }
        if (hasNewFailure)
        {
            // The path is built from the application directory. SoundPlayer.Play plays
            // asynchronously, so the handler does not wait for the sound.
            string strPlayPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Voice\\发货失败提示音.wav";
            System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer(strPlayPath);
            soundPlayer.Play();
        }
    }
    #endregion

    #region 获得快递公司列表
    public DataTable GetShowShipCompnay()
    {
        return _shipTemplateService.GetShowShipCompnay();
    }
    #endregion

    /// <summary>
    /// 获得系统平台LOGO
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    public System.Drawing.Image GetSysImage(int sysId)
    {
        return _batchSendItemService.GetSysImage(sysId);
    }

    /// <summary>
    /// 通过店铺ID获得店铺
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
    {
        return _batchSendItemService.GetShopById(shopId);
    }

    /// <summary>
    /// 获取订单状态
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public string GetOrderState(int state)
    {
        return _batchSendItemService.GetOrderState(state);
    }

    /// <summary>
    ///通过物流单号获取订单集合
    /// </summary>
    /// <param name="logisticNo"></param>
    /// <returns></returns>
    public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
    {
        return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
    }

    /// <summary>
    /// 发送发货短信提醒
    /// </summary>
    /// <param name="orderList"></param>
    public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList,int templateType)
    {
        string title = string.Empty;
        if (templateType == 2)
        {
            title = "发送发货提醒短信";
        }
        else
        {
            title = "发送好评提醒短信";
        }
        return DataConvert.ToString(ExcuteUseProgessBar.Excute(title, SendSmsMessage, listSendState, orderList, templateType));
    }

    /// <summary>
    /// Unpacks the three arguments in the order the public overload passes them. Each order is
    /// copied into the SMS entity type. When states are given, only orders with a successful state
    /// are kept; with a null state list, every order is kept. Returns the service's message, or the
    /// no-data text when the input list or the filtered list is empty.
    /// </summary>
    private object SendSmsMessage(params object[] parms)
    {
        string sysMessage = "";
        List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
        IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
        int templateType = DataConvert.ToInt(parms[2]);
        if (orderList != null && orderList.Count > 0)
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> listBillOrder = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (Bill_order order in orderList)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders billOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                if (listSendState != null)
                {
                    // Only an order whose state says shipped is texted; one with no state was not
                    // sent.
                    SendItemStateEntity state = listSendState.Find(p => p.orderId == order.Id);
                    if (state == null || state.Success == false)
                    {
                        continue;
                    }

                    billOrder.Ordercode = order.Ordercode;
                    billOrder.Receivermobile = order.Receivermobile;
                    billOrder.Buyernick = order.Buyernick;
                    billOrder.Logisticscompany = order.Logisticscompany;
                    billOrder.Logisticsno = order.Logisticsno;
                    billOrder.Shopid = order.Shopid;
                    billOrder.Deliverytime = order.Deliverytime;
                    billOrder.Receivername = order.Receivername;
                    if (!listBillOrder.Contains(billOrder))
                    {
                        listBillOrder.Add(billOrder);
                    }

                }
                else
                {
                    billOrder.Ordercode = order.Ordercode;
                    billOrder.Receivermobile = order.Receivermobile;
                    billOrder.Buyernick = order.Buyernick;
                    billOrder.Logisticscompany = order.Logisticscompany;
                    billOrder.Logisticsno = order.Logisticsno;
                    billOrder.Shopid = order.Shopid;
                    billOrder.Deliverytime = order.Deliverytime;
                    billOrder.Receivername = order.Receivername;

                    if (!listBillOrder.Contains(billOrder))
                    {
                        listBillOrder.Add(billOrder);
                    }
                }
            }
            if (listBillOrder != null && listBillOrder.Count > 0)
            {
                sysMessage = _smsSendMessageService.SendSmsMessage(listBillOrder,templateType);
            }
            else
            {
                sysMessage = "无发送数据";
            }
        }
        else
        {
            sysMessage = "无发送数据";
        }

        return sysMessage;
    }

    public Bill_orderProduct GetOrderProduct(int id)
    {
        return _batchSendItemService.GetOrderProduct(id);
    }
}
}
