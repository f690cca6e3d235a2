// IPrintSetPresenter: the interface of PrintSetPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.VPHOrderPrint.View;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IPrintSetPresenter
    {
        ISetShopPresenter SetShopPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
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
        void Delete();
    }
}
