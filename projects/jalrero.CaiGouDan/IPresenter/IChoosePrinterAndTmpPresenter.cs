// IChoosePrinterAndTmpPresenter: no part of this tool holds it; written after the FCC tool's IChoosePrinterAndTmpPresenter (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IChoosePrinterAndTmpPresenter
    {
        IPresenter.IDeleverBillSetCntPresenter Presenter { get; }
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
        Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit);
        string Check();
    }
}
