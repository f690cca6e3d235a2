// BatchProductSendItemPresenter: the presenter of the sub-order ship dialog (BatchSendSubItemView, part 242); no part of this tool holds it,
// written after the Douyin factory tool's (part 205): the ship runs in BatchProductSendItemService, its progress and results go back to the
// dialog, the courier list is the ship templates' (ShipTmpAndLogisticNoPresenter).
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
    public class BatchProductSendItemPresenter : IBatchProductSendItemPresenter, IPresenterBase
    {
        private readonly IBatchProductSendItemService _batchProductSendItemService;
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private BatchSendSubItemView _batchSendSubItemView;

        public BatchProductSendItemPresenter(IBatchProductSendItemService batchProductSendItemService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter)
        {
            _batchProductSendItemService = batchProductSendItemService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
            _batchProductSendItemService.SendItemProgressChanged += (curValue, progressInfo) => View.SetProgress(curValue, progressInfo);
            _batchProductSendItemService.SendItemFinished += listSendState =>
            {
                View.IsSendItem = false;
                View.RefreshOrderView(listSendState);
            };
        }

        private BatchSendSubItemView View
        {
            get
            {
                if (_batchSendSubItemView == null || _batchSendSubItemView.IsDisposed)
                {
                    _batchSendSubItemView = new BatchSendSubItemView { Presenter = this, ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter };
                }
                return _batchSendSubItemView;
            }
        }

        public void Start(int cannotSendCount, IList<Bill_orderProduct> orderProduct)
        {
            View.BindView(cannotSendCount, orderProduct);
            View.ShowDialog();
        }

        public void SendItem(IList<Bill_orderProduct> listOrderProduct)
        {
            View.InitialView("正在发货请稍候......", listOrderProduct.Count, 0);
            View.IsSendItem = true;
            _batchProductSendItemService.SendItem(listOrderProduct);
        }

        public DataTable GetShowShipCompnay()
        {
            return _shipTmpAndLogisticNoPresenter.GetShowShipCompnay();
        }

        public Image GetSysImage(int sysId)
        {
            return _batchProductSendItemService.GetSysImage(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _batchProductSendItemService.GetShopById(shopId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchProductSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string orderCode)
        {
            return _batchProductSendItemService.GetOrderProduct(orderCode);
        }

        public string GetSpilitLogisticsNo(string orderCode)
        {
            return _batchProductSendItemService.GetSpilitLogisticsNo(orderCode);
        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return _batchProductSendItemService.GetOrderList(orderCode);
        }
    }
}
