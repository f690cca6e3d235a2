// IBillOfLoadingPresenter: the interface of the order query tool's BillOfLoadingPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        jalrero.OrderSaleQuery.IPresenter.IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void Print(IList<Bill_orderProduct> productList, string printName);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void StartInvoiceTemplateManageView(string shipTemplateName);
    }
}
