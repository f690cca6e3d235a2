// ISearchExpressCountService: written from its implementer SearchExpressCountService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface ISearchExpressCountService
    {
        IList<ExpressCountData> GetExpressCount(out int orderCount, string startTime, string endTime, bool isExpressStatics);
    }
}
