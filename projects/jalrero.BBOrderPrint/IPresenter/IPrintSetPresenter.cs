// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        void SetBuyerMessage(bool showMessage);
        IList<string> GetPrinters();
        IList<Sys_shipTemplate> GetUserShipTemplate();
        IList<Bill_deliveryAddress> GetDelivers();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        void SavePrintSet(Bill_printSet entity);
        void SaveDefaultDeliver(int deliverId);
        void ShowSetShopView();
        void ShowPddSetShopView();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        void Start();
    }
}
