// IOrderListDao: the interface of OrderListDao (projects/jalrero.YHDOrderPrint/Dao/OrderListDao.cs) with the members the tool's ToolPresenter
// calls; no part holds it.
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
    }
}
