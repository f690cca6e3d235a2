// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Drawing.Printing;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        
        void PrintView(IList<Bill_orderProduct> productList,string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
    }
}
