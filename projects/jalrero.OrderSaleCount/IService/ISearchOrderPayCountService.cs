// ISearchOrderPayCountService: written from its implementer SearchOrderPayCountService.cs (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Collections;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface ISearchOrderPayCountService
    {
        IList<orderPayData> GetOrderPayData(string startTime,string endTime);
    }
}
