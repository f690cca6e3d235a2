// IOrderEnterPresenter: the members that OrderListPresenter and the order entry views call, after its implementer OrderEnterPresenter.cs (no part holds it).
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IOrderEnterPresenter
    {
        bool showEnterView();
        bool showImportView();
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        string SettingLocationCity(out int distinctId);
        Dictionary<string, IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
    }
}
