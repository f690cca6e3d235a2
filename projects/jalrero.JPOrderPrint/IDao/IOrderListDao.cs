// IOrderListDao: the order list of the tool's main view, written from Dao/OrderListDao.cs and its caller ToolPresenter (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JPOrderPrint.DbEntity;

namespace jalrero.JPOrderPrint.IDao
{
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId, int state, string orderCode);
    }
}
