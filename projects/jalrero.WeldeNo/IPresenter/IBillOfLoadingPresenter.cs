// IBillOfLoadingPresenter: the interface of BillOfLoadingPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        jalrero.WeldeNo.IPresenter.IOrdersPrintPresenter OrdersPrintPresenter { get; }
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void Print(IList<Bill_orderProduct> productList, string printName);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void StartInvoiceTemplateManageView(string shipTemplateName);
    }
}
