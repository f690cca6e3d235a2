// ISearchDistrictDataDao: written from its implementer SearchDistrictDataDao.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface ISearchDistrictDataDao
    {
        IList<Bill_order> GetDistrictBillOrderData(string startTime,string endTime);
    }
}
