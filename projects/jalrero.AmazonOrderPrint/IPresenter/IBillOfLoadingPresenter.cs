// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void PrintView(IList<Bill_orderProduct> productList, string PrintName);
        void Print(IList<Bill_orderProduct> productList, string PrintName);
    }
}
