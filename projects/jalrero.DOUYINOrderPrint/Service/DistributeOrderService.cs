// DistributeOrderService: the service of DistributeOrderPresenter; the first commit holds none. Each call goes to part 114's
// DistributeOrderDao (the suppliers of the shop, the distribution and its cancel through the Douyin platform).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class DistributeOrderService : IDistributeOrderService, IServiceBase
    {
        private readonly IDistributeOrderDao _dao;

        public DistributeOrderService(IDistributeOrderDao dao)
        {
            _dao = dao;
        }

        public IList<Bean> GetSupplierList(int shopId)
        {
            return _dao.GetSupplierList(shopId);
        }

        public bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            return _dao.DistributeOrder(dicOrder, ref dicError);
        }

        public bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            return _dao.CancleDistributeOrder(dicOrder, ref dicError);
        }
    }
}
