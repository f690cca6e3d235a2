// IPrintSetPresenter: the presenter interface of this tool's PrintSetPresenter (打印设置), written from its calls in OrderListPresenter
// and PrintSetView (no part of this tool holds it; LogisticsTmp's IPrintSetPresenter of the same name is the template module's own).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void Start();
        void SetBuyerMessage(bool showMessage);
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetUserShipTemplate();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        IList<Bill_deliveryAddress> GetDelivers();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
        void ShowSetShopView();
        void ShowMuiltStoreView();
    }
}
