// ShipTemplateDao: the Dao of this tool's express-company lookups (no Suning part holds it), after the KS tool's copy (Taobao tool part 174),
// with the member OrderListService calls: the companies of the express sorting strategy, kept by the e-waybill module (DzmdInfo).
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Dao
{
    public class ShipTemplateDao : IShipTemplateDao
    {
        public DataTable GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = SysHelper.CurrSysId;
            return shipSortingDao.GetCompanyIds(SysHelper.CurrSysId);
        }
    }
}
