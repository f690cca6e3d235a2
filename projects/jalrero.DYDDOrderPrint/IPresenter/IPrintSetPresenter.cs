// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and its callers (OrderListPresenter, PrintSetView) (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
        void StartLogisticSinglePrinter(IList<Bill_order> billOrderList);
        void SetBuyerMessage(bool showMessage);
        void StartLogisticMorePrinter(IList<Bill_order> billOrderList);
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetUserShipTemplate();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        IList<Bill_deliveryAddress> GetDelivers();
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
        void ShowSetShopView();
        void ShowPddSetShopView();
        Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter SetShopPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
    }
}
