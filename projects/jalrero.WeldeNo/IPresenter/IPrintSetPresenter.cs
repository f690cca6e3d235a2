// IPrintSetPresenter: the interface of PrintSetPresenter (no part holds it), written from its implementer's public members.
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IPrintSetPresenter
    {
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
        void ShowMELLEDORSetShopView();
    }
}
