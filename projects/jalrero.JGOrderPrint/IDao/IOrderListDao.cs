// IOrderListDao: the list of the tool's orders that its ToolPresenter reads for the order list view (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JGOrderPrint.DbEntity;

namespace jalrero.JGOrderPrint.IDao
{
    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId, int state, string keyWord);
    }
}
