// ShipTemplateDao: this tool's express-template dao; no part of this tool holds it. The templates are the order module's
// (Jalrero.OrderCommon.LogisticsTmp's ShipTemplateDao, which its daos name); GetCompanyIds reads the companies of the express sorting
// through the e-waybill module's ShipSortingDao, as the Taobao tool's ShipTemplateDao (part 174) does.
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Dao
{
    public class ShipTemplateDao : Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao, IShipTemplateDao, IDaoBase
    {
        public DataTable GetCompanyIds()
        {
            ShipSortingDao shipSortingDao = new ShipSortingDao();
            shipSortingDao.SysId = 1;
            return shipSortingDao.GetCompanyIds();
        }
    }
}
