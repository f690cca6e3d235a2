// ISearchProdctProfitDataService: written from its implementer SearchProdctProfitDataService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface ISearchProdctProfitDataService
    {
        IList<ProductProfitData> GetProductProfitData(string StartTime, string endTime, int sysid ,string condition);
        IList<ProductScalesSortData> GetProductScalesSortData(string startTime, string endTime, int sysid);
    }
}
