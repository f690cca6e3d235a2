// IDownLoadOrderDetailDao: the dao interface of DownLoadOrderDetailDao, written from it and the download service that calls it (no part holds it).
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void SaveOrder(Sys_shop shop, FCCSDK.Order orderInfo);
        void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct);
        void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        string ToolCode { get; set; }
    }
}
