// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
    }
}
