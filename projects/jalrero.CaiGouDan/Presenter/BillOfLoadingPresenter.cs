// BillOfLoadingPresenter: the bill of loading (打印提货单) of the chosen purchase orders; no part of this tool holds it, written after the Taobao
// tool's (projects/jalrero.OrderPrint/Presenter/BillOfLoadingPresenter.cs): its window lists the summed products, 打印 prints them with the
// 提货单 layout and marks the orders' bills of loading printed, 预览 previews them, 提货单模板 opens the order module's template manager.
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        private readonly IBillOfLoadingService _billOfLoadingService;
        private readonly IPrintSetService _printSetService;
        private readonly IOrdersPrintDao _ordersPrintDao;

        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IOrdersPrintDao ordersPrintDao)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _ordersPrintDao = ordersPrintDao;
        }

        public void Start(IList<Bill_order> selectedOrders)
        {
            using (BillOfLoadingView view = new BillOfLoadingView { Presenter = this })
            {
                view.BindView(_billOfLoadingService.GetBillProdect(selectedOrders));
                view.InitialView(_printSetService.GetPrintSet(), ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>().GetPrinters());
                view.ShowDialog();
            }
        }

        public void StartInvoiceTemplateManageView()
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter>().Start();
        }

        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            _billOfLoadingService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            _billOfLoadingService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (Bill_orderProduct product in productList)
            {
                foreach (string id in product.Ids.Split(','))
                {
                    Bill_order billOrder = _ordersPrintDao.GetOrder(DataConvert.ToInt(id));
                    billOrder.IsBillOfLoadingPrinted = 1;
                    _ordersPrintDao.UpdateOrder(billOrder);
                }
            }
        }
    }
}
