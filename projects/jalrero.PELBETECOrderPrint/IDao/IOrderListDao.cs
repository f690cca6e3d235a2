// IOrderListDao: the interface of the tool's order list dao (Dao/OrderListDao.cs), which its ToolPresenter calls (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.PELBETECOrderPrint.DbEntity;

namespace jalrero.PELBETECOrderPrint.IDao
{
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
    }
}
