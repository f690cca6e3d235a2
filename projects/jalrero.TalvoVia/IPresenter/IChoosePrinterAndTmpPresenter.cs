// IChoosePrinterAndTmpPresenter: the presenter interface of ChoosePrinterAndTmpPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.TalvoVia.IPresenter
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
