// IDistrictScreeningDao: written from its implementer DistrictScreeningDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IDistrictScreeningDao
    {
        Bill_districtScreening GetDistrictScreening(int id);
        System.Collections.Generic.IList<Bean> GetAllDistrictScreening();
        void InsertDistrictScreening(Bill_districtScreening bill_districtScreening);
        void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening);
        void DeleteDistrictScreening(int id);
        bool CheckIsRepeat(Bill_districtScreening bill_districtScreening);
    }
}
