// IDistrictScreeningDao: no part of this tool holds it; written after the Taobao order tool's IDistrictScreeningDao (projects/jalrero.OrderPrint/IDao/IDistrictScreeningDao.cs), in this tool's namespace.
// IDistrictScreeningDao: the dao interface of DistrictScreeningDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IDistrictScreeningDao
    {
        Bill_districtScreening GetDistrictScreening(int id);
        IList<Bean> GetAllDistrictScreening();
        void InsertDistrictScreening(Bill_districtScreening bill_districtScreening);
        void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening);
        void DeleteDistrictScreening(int id);
        bool CheckIsRepeat(Bill_districtScreening bill_districtScreening);
    }
}
