// IOrderEnterPresenter: the interface of OrderEnterPresenter, which no part of this tool holds; its members are those OrderEnterPresenter implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.OrderCommon.Utils.View;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IOrderEnterPresenter
    {
        IOrderListPresenter OrderListPresenter { get; }
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList);
        DataTable getDataTableFromProduct(string code);
        DataTable getDataTableFromProductById(IList<int> id);
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        bool showEnterView();
        bool showImportView();
        string SettingLocationCity(out int distinctId);
        void saveProductToBillProduct(string Ordercode, IList<int> addProductToBillProductList);
        Dictionary<string, IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
        void DeleteBillProduct(string productName);
        IList<Bill_fieldUpOn> GetList();
        void Save(Bill_fieldUpOn field);
        void ShowFieldUpOnView(IList<Bill_fieldUpOn> fieldList, IList<Bean> cellsNameList);
        bool ResetFieldUpOn();
        IList<Bean> GetProduct();
        void UpdateBillProduct(string id, string fieldName, string editValue);
    }
}
