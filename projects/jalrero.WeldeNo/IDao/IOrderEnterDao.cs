// IOrderEnterDao: the interface of OrderEnterDao, which no part of this tool holds; its members are those OrderEnterDao implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System;
using jalrero.Tool;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IOrderEnterDao
    {
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProduct(IList<Bill_orderProduct> orderproductList);
        System.Data.DataTable getDataTableFromProduct(string code);
        System.Data.DataTable getDataTableFromProductById(IList<int> id);
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        Bill_product getBillProductById(int id);
        void delBillOrderByOrderCode(string orderCode);
        void delBillOrderByOrderCode(int orderid);
        Bill_order getOrderByOrderCode(string orderCode);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
        int InsertSingleBillOrder(Bill_order order);
        void DeleteBillProduct(string productName);
        bool ResetFieldUpOn();
        IList<Bean> GetProduct();
        void UpdateBillProduct(string id,string fieldName,string editValue);
    }
}
