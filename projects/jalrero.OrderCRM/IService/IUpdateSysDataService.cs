// IUpdateSysDataService: the interface of the SMS marketing tool's UpdateSysDataService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface IUpdateSysDataService
    {
        void UpdateSysData(Dictionary<int, int> sysDt, string lastUpdateTime, string updateTimeNow);
        bool UpdateMemberGrade(bool isImport,bool isGradeSet);
        event ProgressChanged CheckProgressChanged;
        event UpdateCount UpdateCountMessge;
        event UpdateDataFinished UpdateFiniShed;
        Dictionary<int, int> GetData();
        void DeleteData(string updateTimeNow);
        IList<Sys_shop> GetAllShop();
    }
}
