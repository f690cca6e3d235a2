// IChoosePrinterAndTmpPresenter: the presenter interface of ChoosePrinterAndTmpPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IChoosePrinterAndTmpPresenter
    {
        IList<string> GetPrinters();
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void ShowDeleverBillSetCntView(string templateFile);
        string GetLastDeliverPrintNo();
        void SaveLastDeliverPrintNo(string lastDeliverPrintNo);
        string Check();
        string InvoiceTmp { get; }
        string Printer { get; }
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit);
        void Start(XtraUserControl chooseSalerView);
    }
}
