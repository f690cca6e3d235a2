// IChoosePrinterAndTmpPresenter: no part of this tool holds it; written after the Taobao order tool's IChoosePrinterAndTmpPresenter (projects/jalrero.OrderPrint/IPresenter/IChoosePrinterAndTmpPresenter.cs), in this tool's namespace.
// IChoosePrinterAndTmpPresenter: the presenter interface of ChoosePrinterAndTmpPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IChoosePrinterAndTmpPresenter
    {
        IDeleverBillSetCntPresenter Presenter { get; }
        void Start(XtraUserControl chooseSalerView);
        void Dispose();
        IList<string> GetPrinters();
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void ShowDeleverBillSetCntView(string templateFile);
        string GetLastDeliverPrintNo();
        void SaveLastDeliverPrintNo(string lastDeliverPrintNo);
        int InvoiceTmpId { get; }
        string Printer { get; }
        string InvoiceTmp { get; }
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate,bool isUnit);
        string Check();
    }
}
