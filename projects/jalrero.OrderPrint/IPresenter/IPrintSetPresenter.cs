// IPrintSetPresenter: the presenter interface of PrintSetPresenter, written from it and its callers (no part holds it). It stands in namespace jalrero.OrderPrint, so that the tool's files, which also import the order modules' interfaces of the same name, find it first.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint
{
    public interface IPrintSetPresenter
    {
        ISetShopPresenter SetShopPresenter { get; }
        IBuyerMessagePresenter BuyerMessagePresenter { get; }
        PrintSetView View { get; }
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
        void Delete();
    }
}
