// The 批量修改 presenters (打印信息, 发货人信息, 卖家备注) and 批量评价 that OrderListPresenter opens; no part of this tool holds them, written after
// the Taobao tool's (part 164) with the members this tool's callers use. 打印信息 keeps the printer, express template and waybill numbers the
// orders print with (the print itself is the print window's); the sender is one of 管理发货人's addresses; 批量评价 keeps its rating texts as templates and, as
// the Taobao tool's, sends the rated orders' receivers the SMS module's 好评提醒 (template type 3) after rating.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IList<Bill_order> _outOrders;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }

        public BatchEditPrintInfoView View
        {
            get
            {
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView { Presenter = this };
                }
                return _batchEditPrintInfoView;
            }
        }

        public DialogResult Start(IList<int> orderIds, out IList<Bill_order> billOrders)
        {
            // Reset on every start, so an earlier session's result is never returned.
            _outOrders = new List<Bill_order>();
            billOrders = null;
            if (orderIds == null)
            {
                return DialogResult.Cancel;
            }
            Dictionary<int, string> productNames;
            List<Bill_order> orders = _batchEditPrintInfoService.GetBillOrders(orderIds, out productNames).ToList();
            // The user is asked only when an order already has a printed waybill; No drops those orders.
            if (orders.Any(o => o.Islogisticsprinted == 1) && View.ShowChoose() == DialogResult.No)
            {
                orders.RemoveAll(o => o.Islogisticsprinted == 1);
            }
            if (orders.Count == 0)
            {
                View.ShowTips();
                return DialogResult.Cancel;
            }
            View.BindView(orders, productNames, _batchEditPrintInfoService.GetShipTemplates(), ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>().GetPrinters());
            DialogResult result = View.ShowDialog();
            billOrders = _outOrders;
            return result;
        }

        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }

        public void Dispose()
        {
            if (_batchEditPrintInfoView != null)
            {
                _batchEditPrintInfoView.Presenter = null;
                _batchEditPrintInfoView.Dispose();
                _batchEditPrintInfoView = null;
            }
        }
    }

    /// <summary>
    /// 批量修改卖家信息
    /// </summary>
    public class BatchEditSalerInfoPresenter : IBatchEditSalerInfoPresenter
    {
        private readonly IBatchEditSalerInfoService _batchEditSalerInfoService;
        private BatchEditSalerInfoView _batchEditSalerInfoView;
        private IList<Bill_order> _outOrders;

        public BatchEditSalerInfoPresenter(IBatchEditSalerInfoService batchEditSalerInfoService)
        {
            _batchEditSalerInfoService = batchEditSalerInfoService;
        }

        public BatchEditSalerInfoView View
        {
            get
            {
                if (_batchEditSalerInfoView == null)
                {
                    _batchEditSalerInfoView = new BatchEditSalerInfoView { Presenter = this };
                }
                return _batchEditSalerInfoView;
            }
        }

        public DialogResult Start(IList<int> orderIds, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> productNames;
            IList<Bill_order> orders = _batchEditSalerInfoService.GetBillOrders(orderIds, out productNames);
            if (orders.Count < 1)
            {
                View.ShowTips();
                billOrders = null;
                return DialogResult.Cancel;
            }
            View.BindView(orders, productNames, _batchEditSalerInfoService.GetDeliveryAddresses());
            DialogResult result = View.ShowDialog();
            billOrders = _outOrders;
            return result;
        }

        public void OnUpdateSaler(IList<Bill_order> orders, Bill_deliveryAddress address)
        {
            _outOrders = orders;
            _batchEditSalerInfoService.UpdateSaler(orders, address);
        }

        public void Dispose()
        {
            if (_batchEditSalerInfoView != null)
            {
                _batchEditSalerInfoView.Presenter = null;
                _batchEditSalerInfoView.Dispose();
                _batchEditSalerInfoView = null;
            }
        }
    }

    /// <summary>
    /// 批量修改卖家备注
    /// </summary>
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter
    {
        private readonly IBatchEditSellerNoteService _batchEditSellerNoteService;
        private BatchEditSellerNoteView _batchEditSellerNoteView;

        public BatchEditSellerNotePresenter(IBatchEditSellerNoteService batchEditSellerNoteService)
        {
            _batchEditSellerNoteService = batchEditSellerNoteService;
        }

        public BatchEditSellerNoteView View
        {
            get
            {
                if (_batchEditSellerNoteView == null)
                {
                    _batchEditSellerNoteView = new BatchEditSellerNoteView { Presenter = this };
                }
                return _batchEditSellerNoteView;
            }
        }

        public DialogResult Start(IList<int> orderIds, out IList<Bill_order> billOrders)
        {
            Dictionary<int, string> productNames;
            View.BindView(_batchEditSellerNoteService.GetBillOrders(orderIds, out productNames), productNames);
            DialogResult result = View.ShowDialog();
            // Orders are fetched again after the dialog closes, so the caller sees the notes as stored.
            billOrders = _batchEditSellerNoteService.GetBillOrders(orderIds);
            return result;
        }

        public void OnUpdateRemark(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            ExcuteUseProgessBar.Excute("正在修改卖家备注,请稍候......", parms => { _batchEditSellerNoteService.Update(billOrders); return true; }, new object[0]);
        }

        /// <summary>
        /// 上传订单备注：网店接受时返回 true
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            return _batchEditSellerNoteService.UploadRemark(billOrder);
        }

        public void Dispose()
        {
            if (_batchEditSellerNoteView != null)
            {
                _batchEditSellerNoteView.Presenter = null;
                _batchEditSellerNoteView.Dispose();
                _batchEditSellerNoteView = null;
            }
        }
    }

    /// <summary>
    /// 批量评价
    /// </summary>
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        private readonly IBatchTradeRateService _batchTradeRateService;
        private readonly IBatchSendItemPresenter _batchSendItemPresenter;
        private BatchTradeRateView _batchTradeRateView;

        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService, IBatchSendItemPresenter batchSendItemPresenter)
        {
            _batchTradeRateService = batchTradeRateService;
            _batchSendItemPresenter = batchSendItemPresenter;
        }

        public BatchTradeRateView View
        {
            get
            {
                if (_batchTradeRateView == null)
                {
                    _batchTradeRateView = new BatchTradeRateView { Presenter = this };
                }
                return _batchTradeRateView;
            }
        }

        public void Start(int cannotTradeRateCount, IList<int> orderIdList)
        {
            View.BindView(cannotTradeRateCount, _batchTradeRateService.GetBillOrder(orderIdList));
            View.ShowDialog();
        }

        /// <summary>
        /// 获取所有的评价模板
        /// </summary>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
        }

        /// <summary>
        /// 评价，然后给评价成功的采购单的收货人发好评提醒短信（模板类型 3）；只有余额不足或部分失败告诉用户，其余记日志
        /// </summary>
        public void TradeRate(IList<Bill_order> orders, string result, string content)
        {
            List<TradeRateStateEntity> states = (List<TradeRateStateEntity>)ExcuteUseProgessBar.Excute("正在评价请稍候......", parms => _batchTradeRateService.TradeRate(orders, result, content), new object[0]);
            View.RefreshOrderView(states);
            string retMes = _batchSendItemPresenter.SendSmsMessage(orders.Where(o => states.Any(s => s.orderId == o.Id && s.Success)).ToList(), orders, 3);
            if (retMes.Contains("短信余额不足") || retMes.Contains("部分好评提醒失败"))
            {
                View.ShowMessage(retMes);
            }
            else if (retMes.Length > 0)
            {
                Log.WriteLog(retMes);
            }
        }
    }
}
