// IPrintSetPresenter: the interface of PrintSetPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.View;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.MTOrderPrint.IPresenter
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
