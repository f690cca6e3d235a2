// IDistrictScreeningDao: the dao interface of this tool's DistrictScreeningDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;

namespace jalrero.PelvaRix.IDao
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
