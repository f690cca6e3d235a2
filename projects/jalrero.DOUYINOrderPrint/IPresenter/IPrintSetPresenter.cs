// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and OrderListPresenter's and PrintSetView's calls (no part holds it;
// the LogisticsTmp module's IPrintSetPresenter is another one, which OrderListPresenter also imports: it names this one in full).
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
        IList<Bill_deliveryAddress> GetDelivers();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
        void SetBuyerMessage(bool showMessage);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetUserShipTemplate();
        void SaveShipTemplate(IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> listShipTemplate);
        IList<string> GetPrinters();
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrinterToTmp(IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> listPrinterToTmp);
        void ShowSetShopView();
    }
}
