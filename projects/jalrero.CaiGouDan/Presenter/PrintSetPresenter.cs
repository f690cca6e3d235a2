// PrintSetPresenter: the print settings (打印设置) that OrderListPresenter opens before the first express-slip print and from 系统设置; no part of
// this tool holds it, written after the Taobao tool's (projects/jalrero.OrderPrint/Presenter/PrintSetPresenter.cs) with what its window uses: the
// settings (bill_printSet), the senders (the default one kept), the templates of the order modules and the printers.
using System.Collections.Generic;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.ToolBox.Common;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
using IShipTemplateService = Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService;

namespace jalrero.CaiGouDan.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IManageDeleveryPresenter _manageDeleveryPresenter;
        private readonly IInvoiceTemplateManagePresenter _invoiceTmpPresenter;

        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService, IManageDeleveryPresenter manageDeleveryPresenter, IInvoiceTemplateManagePresenter invoiceTmpPresenter)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _shipTemplateService = shipTemplateService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
        }

        public void Start()
        {
            using (PrintSetView view = new PrintSetView { Presenter = this, ManDeleveryPresenter = _manageDeleveryPresenter, InvoiceTmpPresenter = _invoiceTmpPresenter })
            {
                view.InitalView(_printSetService.GetPrintSet(), _manageDeleveryService.GetBillDeliveryAddressesList(), _shipTemplateService.GetAllShipTemplate(true),
                    ObjectGetter.GetPresenter<IChoosePrinterAndTmpPresenter>().GetPrinters(), _invoiceTemService.GetAllInvoiceTem());
                view.ShowDialog();
            }
        }

        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }
    }
}
