// BatchSendItemPresenter: the presenter of the ship dialog (BatchSendItemView, part 242: the chosen orders, or those whose waybill is
// scanned, with their courier and waybill); no part of this tool holds it, written after the Pinduoduo tools' BatchSendItemPresenter
// (parts 202, 171): the ship runs in BatchSendItemService, its progress and results go back to the dialog, the courier list is the ship
// templates' (ShipTmpAndLogisticNoPresenter), and the dialog's 导出发货详细 goes to ExportOrderPresenter.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IPresenter;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ELMDDOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private BatchSendItemView _batchSendItemView;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter)
        {
            _batchSendItemService = batchSendItemService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _batchSendItemService.SendItemProgressChanged += (curValue, progressInfo) => View.SetProgress(curValue, progressInfo);
            _batchSendItemService.SendItemFinished += listSendState =>
            {
                View.IsSendItem = false;
                View.RefreshOrderView(listSendState);
            };
        }

        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null || _batchSendItemView.IsDisposed)
                {
                    _batchSendItemView = new BatchSendItemView();
                    _batchSendItemView.Presenter = this;
                    _batchSendItemView.ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter;
                }
                return _batchSendItemView;
            }
        }

        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="cannotSendCount">不能发货的订单数量</param>
        /// <param name="orderList">需要发货的订单集合</param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            View.BindView(cannotSendCount, orderList);
            View.ShowDialog();
        }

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

        public DataTable GetShowShipCompnay()
        {
            return _shipTmpAndLogisticNoPresenter.GetShowShipCompnay();
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 导出发货详细
        /// </summary>
        public void StartImportView(IList<Bill_order> listOrder)
        {
            ObjectGetter.GetPresenter<IExportOrderPresenter>().Start(listOrder);
        }
    }
}
