// ShipTemplateDao: this tool's express-template dao, with the one member its services call (GetCompanyIds), read through the e-waybill
// module's ShipSortingDao as the Taobao tool's ShipTemplateDao (part 174) does; no part of this tool holds it.
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class ShipTemplateDao : CommonBaseDao, IShipTemplateDao, IDaoBase
    {
        public DataTable GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 1;
            return shipSortingDao.GetCompanyIds();
        }
    }
}
