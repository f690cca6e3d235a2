// IDownLoadOrderDetailDao: the dao interface of DownLoadOrderDetailDao (Dao/OrderDaos.cs), written with it from the services that call it.
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IDownLoadOrderDetailDao
    {
        void GetBillOrderAndProductByOrderCode(int shopId, string orderCode, ref Bill_order order, ref IList<Bill_orderProduct> listProduct);
        void InsertBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        void UpdateBillOrderAndProduct(Bill_order order, IList<Bill_orderProduct> listProduct);
        DataTable GetDistrictIdAndCompanyId();
    }
}
