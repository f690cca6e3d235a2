// BatchSendItemPresenter: the presenter of the order list's 批量发货 and 扫码发货 (the ship dialog, the ship service's progress and
// result, the 发货提醒 SMS through the SMS module); no part of this tool holds it, written after the Taobao and AliC2M tools' (parts 164, 230).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Sys_shop = Renrafen.ToolBox.DbEntity.Sys_shop;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private BatchSendItemView _view;
        private ScanCodeSendItemView _scanCodeSendItemView;
        private IList<Bill_order> _billOrderList;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IShipTemplateService shipTemplateService, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _batchSendItemService.SendItemProgressChanged += delegate(int curValue, string progressInfo) { View.SetProgress(curValue, progressInfo); };
            _batchSendItemService.SendItemFinished += OnSendItemFinished;
        }

        public BatchSendItemView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BatchSendItemView();
                    _view.Presenter = this;
                    _view.ShipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _view;
            }
        }

        public ScanCodeSendItemView ScanCodeSendItemView
        {
            get
            {
                if (_scanCodeSendItemView == null)
                {
                    _scanCodeSendItemView = new ScanCodeSendItemView();
                    _scanCodeSendItemView.Presenter = this;
                }
                return _scanCodeSendItemView;
            }
        }

        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            View.BindView(cannotSendCount, orderList);
            _billOrderList = orderList;
            View.ShowDialog();
        }

        public void Start(int cannotSendCount, IList<Bill_order> orderList, bool isBuyerConfirmGoods)
        {
            View.BindView(cannotSendCount, orderList, isBuyerConfirmGoods);
            _billOrderList = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 订单批量发货（发货服务在后台发，进度与结果回到界面）
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }

        public void StopSend()
        {
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        private void OnSendItemFinished(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 关闭发货窗口时，每天一次推荐快递鸟（可设为不再提示）
        /// </summary>
        public void ShowKdnRecommand()
        {
            string todayKey = DateTime.Now.ToString("yyyy-MM-dd") + "KdnRecommandShowValue";
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnRecommandShow", "KdnRecommandShowValue", "true") != "false"
                && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "KdnRecommandShow", todayKey, "")))
            {
                new KdnRecommandView().ShowDialog();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "KdnRecommandShow", todayKey, "1");
            }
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

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        public string ScanCodeSendItem(Bill_order order)
        {
            return _batchSendItemService.ScanCodeSendItem(order);
        }

        public DialogResult StartScanCodeView()
        {
            ScanCodeSendItemView.InitalView();
            return ScanCodeSendItemView.ShowDialog();
        }

        /// <summary>
        /// 给发货成功（或未发货）的订单的买家发短信（短信模块的模板类型）
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            IList<Bill_orders> billOrderList = new List<Bill_orders>();
            foreach (Bill_order order in orderList ?? new List<Bill_order>())
            {
                SendItemStateEntity state = listSendState == null ? null : listSendState.Find(p => p.orderId == order.Id);
                if (state == null || state.Success)
                {
                    billOrderList.Add(new Bill_orders
                    {
                        Ordercode = order.Ordercode, Receivermobile = order.Receivermobile, Buyernick = order.Buyernick, Logisticscompany = order.Logisticscompany,
                        Logisticsno = order.Logisticsno, Shopid = order.Shopid, Deliverytime = order.Deliverytime, Receivername = order.Receivername
                    });
                }
            }
            return billOrderList.Count > 0 ? _smsSendMessageService.SendSmsMessage(billOrderList, templateType) : "无发送数据";
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
            if (_scanCodeSendItemView != null)
            {
                _scanCodeSendItemView.Dispose();
                _scanCodeSendItemView = null;
            }
        }
    }
}
