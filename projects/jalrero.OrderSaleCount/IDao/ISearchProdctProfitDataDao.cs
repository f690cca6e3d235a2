// ISearchProdctProfitDataDao: written from its implementer SearchProductProfitDataDao.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface ISearchProdctProfitDataDao
    {
        IList<Bill_order> GetBillOrderList(string startTime, string endTime, int sysid);
        IList<Bill_orderProduct> GetBillOrderProductList(string orderCode,string condition);
        Bill_itemShortName GetProductCost(string outerCode, string productName);
    }
}
