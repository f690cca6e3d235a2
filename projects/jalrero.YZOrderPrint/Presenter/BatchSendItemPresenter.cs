// BatchSendItemPresenter: the presenter of the batch ship dialog (BatchSendItemView, part 104) that the order list's 发货 opens; no part of this
// tool holds it: written after the Kuaishou tool's (part 222, whose delivery-reminder SMS it keeps) on this tool's view, which sends with a delivery kind (快递 / 无需物流), and its
// BatchSendItemService; the couriers come from the express-slip module's ship templates (IShipTemplateService).
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.YZOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private IList<Bill_order> _billOrderList;
        private BatchSendItemView _batchSendItemView;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IShipTemplateService shipTemplateService, ISmsSendMessageService smsSendMessageService)
        {
            _smsSendMessageService = smsSendMessageService;
            _batchSendItemService = batchSendItemService;
            _shipTemplateService = shipTemplateService;
            //绑定处理器类
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(OnSendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(OnSendItemFinished);
        }

        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView { Presenter = this, ShipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>() };
                }
                return _batchSendItemView;
            }
        }

        /// <summary>
        /// 打开发货窗口
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            View.BindView(cannotSendCount, orderList);
            _billOrderList = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 发货（logisticType：0 快递，1 标记，2 无需物流）
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder, int logisticType)
        {
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder, logisticType);
        }

        public void StopSend()
        {
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        private void OnSendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        private void OnSendItemFinished(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            // 发送物流单号提示短信（余额不足或部分失败时提示，其余只记日志）
            string message = SendSmsMessage(listSendState, _billOrderList, 2);
            if (!string.IsNullOrEmpty(message))
            {
                if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else
                {
                    Log.WriteLog(message);
                }
            }
        }

        public DataTable GetShowShipCompnay()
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

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        public string SendSmsMessage(List<SendItemStateEntity> listSendState,IList<Bill_order> orderList, int templateType)
        {
            // Type 2 labels the progress bar as a shipping reminder; every other value is labelled
            // as a rating reminder.
            string progressName = string.Empty;
            //物流单号提示
            if (templateType == 2)
            {
                progressName = "发送发货提醒短信";
            }
            else//好评提示
            {
                progressName = "发送好评提醒短信";
            }
            
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(progressName, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            //返回提示结果
            string str = "";
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]); 
            if (orderList != null && orderList.Count > 0)
            {
                //需要发短信的订单列表
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderSmsList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    //判断发货状态
                    if (listSendState != null)
                    {
                        // An order with no matching state was never shipped; it is skipped like one
                        // whose state says failure.
                        SendItemStateEntity sendSate = listSendState.Find(p => { return p.orderId == order.Id; });

                        if (sendSate == null || sendSate.Success == false)
                        {
                            continue;
                        }
                        else
                        {
                            Jalrero.OrderCommon.Common.DbEntity.Bill_orders m = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                            m.Ordercode = order.Ordercode;
                            m.Receivermobile = order.Receivermobile;
                            m.Buyernick = order.Buyernick;
                            m.Logisticscompany = order.Logisticscompany;
                            m.Logisticsno = order.Logisticsno;
                            m.Shopid = order.Shopid;
                            m.Deliverytime = order.Deliverytime;
                            m.Receivername = order.Receivername;
                            orderSmsList.Add(m);
                        }
                    }
                    else
                    {
                        Jalrero.OrderCommon.Common.DbEntity.Bill_orders m = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                        m.Ordercode = order.Ordercode;
                        m.Receivermobile = order.Receivermobile;
                        m.Buyernick = order.Buyernick;
                        m.Logisticscompany = order.Logisticscompany;
                        m.Logisticsno = order.Logisticsno;
                        m.Shopid = order.Shopid;
                        m.Deliverytime = order.Deliverytime;
                        m.Receivername = order.Receivername;
                        orderSmsList.Add(m);
                    }

                }
                if (orderSmsList != null && orderSmsList.Count > 0)
                {
                    str = _smsSendMessageService.SendSmsMessage(orderSmsList, templateType);
                }
                else
                {
                    // Both an empty order list and a list where every order failed give the same
                    // "no data" result.
                    str = "无发送数据";
                }
            }
            else
            {
                str = "无发送数据";
            }
            return str;
        }
    }
}
