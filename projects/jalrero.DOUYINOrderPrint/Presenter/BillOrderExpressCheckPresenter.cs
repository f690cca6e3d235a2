// BillOrderExpressCheckPresenter: the pre-ship check (预发货检测) that OrderListPresenter.UpdateOrderDeliveryMessage opens; no part of this tool holds it.
// Written after the Kuaishou order tool's BillOrderExpressCheckPresenter (projects/jalrero.KSOrderPrint/Presenter/BillOrderExpressCheckPresenter.cs), in this tool's namespace,
// with the members its view calls.
using System;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.View;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.SmsTmp.IService;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the logistics check dialog; it can also ship the checked orders and send
    /// shipping reminders like the batch shipping presenter.
    /// </summary>
    public class BillOrderExpressCheckPresenter : IBillOrderExpressCheckPresenter
    {
        private BillOrderExpressCheckView _view;
        private IBillOrderExpressCheckService _service;
        private IBatchSendItemService _sendService;
        private IList<Bill_order> _billOrderList;
        private ISmsSendMessageService _smsSendMessageService;

        private string _message;
        public BillOrderExpressCheckPresenter(ISmsSendMessageService smsSendMessageService, IBillOrderExpressCheckService service, IBatchSendItemService sendService)
        {
            _service = service;
            _sendService = sendService;
            _smsSendMessageService = smsSendMessageService;
            //绑定处理器类
            _sendService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _sendService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        }

        public BillOrderExpressCheckView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BillOrderExpressCheckView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// 打开物流信息校验窗体
        /// </summary>
        public void Start(IList<Bill_order> orderList)
        {
            View.InitView(orderList);
            SetExpessUpdateFunction();
            View.ShowDialog();
            Dispose();
        }

        /// <summary>
        /// 更新物流信息
        /// </summary>
        /// <returns>返回提示结果</returns>
        public string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList)
        {
            _message = string.Empty;
            stateList = ExcuteUseProgessBar.Excute("检测物流信息", UpdateOrdersExpressMessage, orderList) as IList<int>;
            return _message;
        }

        private object UpdateOrdersExpressMessage(params object[] parms)
        {
            IList<Bill_order> orderList = parms[0] as IList<Bill_order>;
            return _service.UpdateLogisticsMessage(orderList, ref _message);
        }

        /// <summary>
        /// 发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _billOrderList = listOrder;
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _sendService.SendItem(listOrder);
        }

        /// <summary>
        /// 系统发货进度条显示
        /// </summary>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 系统发货完成
        /// </summary>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            //更新界面状态
            View.IsSendItem = false;

            //刷新订单列表
            View.RefreshOrderView(listSendState);

            // 发送物流单号提示短信
            string message = SendSmsMessage(listSendState, _billOrderList, 2);

            if (!string.IsNullOrEmpty(message))
            {
                if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else if (!message.Contains("未开通短信营销"))
                {
                    Log.WriteLog(message);
                }
            }

            //数据统计
            int successCount = 0;
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successCount++;
                }
            }
            int failCount = listSendState.Count - successCount;

            ToolServer.RenrafenData.UploadFunDataNum("DOUYINOrderPrint", "订单发货数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        /// <summary>
        /// 根据物流公司ID获取物流公司名称
        /// </summary>
        public string GetLogisticsCompanyName(int logisticsCompanyId)
        {
            Sys_shipCompany logistics = ToolServer.BaseData.GetShipCompanyById(logisticsCompanyId);
            if (logistics != null)
            {
                return logistics.Name;
            }
            return "";
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        private string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string progressName = templateType == 2 ? "发送发货提醒短信" : "发送好评提醒短信";
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(progressName, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        private object SendSmsMessage(params object[] parms)
        {
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            //需要发短信的订单列表
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderSmsList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            if (orderList != null)
            {
                foreach (Bill_order order in orderList)
                {
                    //判断发货状态
                    SendItemStateEntity sendSate = listSendState == null ? null : listSendState.Find(p => { return p.orderId == order.Id; });
                    if (sendSate == null || sendSate.Success == false)
                    {
                        continue;
                    }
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
            return orderSmsList.Count > 0 ? _smsSendMessageService.SendSmsMessage(orderSmsList, templateType) : "无发送数据";
        }

        private void SetExpessUpdateFunction()
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "")))
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }
        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            View.IsSendItem = false;
            _sendService.Stop();
        }

        private void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
    }
}
