// ISearchDistrictDataService: written from its implementer SearchDistrictDataService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface ISearchDistrictDataService
    {
        IList<DistrictStatisticsData> GetDistrictStatisticsData(string startTime, string endTime);
    }
}
