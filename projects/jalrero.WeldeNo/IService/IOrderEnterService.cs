// IOrderEnterService: the interface of OrderEnterService, which no part of this tool holds; its members are those OrderEnterService implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IOrderEnterService
    {
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList);
        IList<Bean> GetProvince(int sysId);
        DataTable getDataTableFromProduct(string code);
        DataTable getDataTableFromProductById(IList<int> id);
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        Bill_product getBillProductById(int id);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
        void DeleteBillProduct(string productName);
        bool ResetFieldUpOn();
        IList<Bean> GetProduct();
        void UpdateBillProduct(string id, string fieldName, string editValue);
    }
}
