// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Bill_deliveryAddress = jalrero.TalvoVia.DbEntity.Bill_deliveryAddress;
using Bill_order = jalrero.TalvoVia.DbEntity.Bill_order;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IPrintSetPresenter
    {
        PrintSetView View { get; }
        Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter SetShopPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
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
    }
}
