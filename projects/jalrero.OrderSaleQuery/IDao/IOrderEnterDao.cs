// IOrderEnterDao: the interface of the order query tool's OrderEnterDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IOrderEnterDao
    {
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProduct(IList<Bill_orderProduct> orderproductList);
        DataTable getDataTableFromProduct();
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        Bill_product getBillProductById(int id);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
    }
}
