// IOrderEnterService: the interface of the order query tool's OrderEnterService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.IService
{
    public interface IOrderEnterService
    {
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList);
        IList<Bean> GetProvince(int sysId);
        DataTable getDataTableFromProduct();
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        Bill_product getBillProductById(int id);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
    }
}
