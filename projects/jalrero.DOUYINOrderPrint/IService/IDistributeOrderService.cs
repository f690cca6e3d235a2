// IDistributeOrderService: the service of DistributeOrderPresenter (订单分流供应商), written from its calls; the first commit holds no
// service of this name, its work stands in part 114's DistributeOrderDao.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IDistributeOrderService
    {
        IList<Bean> GetSupplierList(int shopId);
        bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
        bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
    }
}
