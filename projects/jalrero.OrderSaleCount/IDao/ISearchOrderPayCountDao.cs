// ISearchOrderPayCountDao: written from its implementer SearchOrderPayCountDao.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface ISearchOrderPayCountDao
    {
        IList<Bill_order> GetOrderPayCount(string startTime, string endTime);
    }
}
