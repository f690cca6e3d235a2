// IOrderEnterPresenter: the interface of the order query tool's OrderEnterPresenter (no part holds it), written from its implementer's public
// members that its views (OrderEnterView, OrderImportView, ChooseProductView) call.
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IOrderEnterPresenter
    {
        DataTable getDataTableFromProduct();
        bool showEnterView();
        bool showImportView();
        string SettingLocationCity(out int distinctId);
        Dictionary<string, IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
    }
}
