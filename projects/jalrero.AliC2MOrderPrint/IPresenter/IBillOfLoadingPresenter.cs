// IBillOfLoadingPresenter: no part of this tool holds it; written after the Taobao order tool's IBillOfLoadingPresenter (projects/jalrero.OrderPrint/IPresenter/IBillOfLoadingPresenter.cs), in this tool's namespace.
// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
    }
}
