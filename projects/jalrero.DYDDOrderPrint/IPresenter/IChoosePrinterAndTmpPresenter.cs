// IChoosePrinterAndTmpPresenter: the presenter interface of ChoosePrinterAndTmpPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IChoosePrinterAndTmpPresenter
    {
        void Start(XtraUserControl chooseSalerView);
        void Dispose();
        IList<string> GetPrinters();
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void ShowDeleverBillSetCntView(string templateFile);
        string GetLastDeliverPrintNo();
        void SaveLastDeliverPrintNo(string lastDeliverPrintNo);
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit);
        string Check();
        IDeleverBillSetCntPresenter Presenter { get; }
        int InvoiceTmpId { get; }
        string Printer { get; }
        string InvoiceTmp { get; }
    }
}
