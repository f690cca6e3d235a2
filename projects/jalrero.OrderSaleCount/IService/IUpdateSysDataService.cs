// IUpdateSysDataService: written from its implementer UpdateSysDataService.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IUpdateSysDataService
    {
        void UpdateSysData(Dictionary<int, int> sysDt, string lastUpdateTime, string updateTimeNow);
        Dictionary<int, int> GetData();
        void DeleteData(string updateTimeNow);
        IList<Sys_shop> GetAllShop();
        event ProgressChanged CheckProgressChanged;
        event UpdateDataFinished UpdateFiniShed;
        event UpdateCount UpdateCountMessge;
    }
}
