// IDistributeOrderDao: the dao interface of DistributeOrderDao, written from it (no part holds it).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IDistributeOrderDao
    {
        IList<Bean> GetSupplierList(int shopId);
        bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
        bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError);
    }
}
