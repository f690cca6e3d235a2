// IOrderEnterService: the interface of this tool's OrderEnterService (order entry; no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.IService
{
    public interface IOrderEnterService
    {
        void InsertBillOrder(IList<Bill_order> orderList);
        void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList);
        IList<Renrafen.CommonUtil.Bean> GetProvince(int sysId);
        DataTable getDataTableFromProduct();
        IList<Bill_product> getListFromProduct();
        IList<Bill_product> InsertBillProduct(IList<Bill_product> productList);
        Bill_product getBillProductById(int id);
        void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic);
    }
}
