// IChoosePrinterAndTmpPresenter: the interface of the order query tool's ChoosePrinterAndTmpPresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IChoosePrinterAndTmpPresenter
    {
        IDeleverBillSetCntPresenter Presenter { get; }
        void Start(DevExpress.XtraEditors.XtraUserControl chooseSalerView);
        void Dispose();
        IList<string> GetPrinters();
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void ShowDeleverBillSetCntView(string templateFile);
        string GetLastDeliverPrintNo();
        void SaveLastDeliverPrintNo(string lastDeliverPrintNo);
        int InvoiceTmpId { get; }
        string Printer { get; }
        string InvoiceTmp { get; }
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit);
        string Check();
    }
}
