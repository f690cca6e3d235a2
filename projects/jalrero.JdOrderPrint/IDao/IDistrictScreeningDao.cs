// IDistrictScreeningDao: the dao of the order list's region filters (地域筛选) that DistrictScreeningService takes; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IDao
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
