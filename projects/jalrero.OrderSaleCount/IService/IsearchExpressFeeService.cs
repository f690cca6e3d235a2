// IsearchExpressFeeService: written from its implementer SearchExpressFeeService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IsearchExpressFeeService
    {
        IList<ExpressStatisticsData> GetExpressStatiSticsData(string startTime, string endTime);
    }
}
