// DistrictScreeningService: this tool's copy of the Taobao order tool's (136_jalreroOrderPrintService); no part of this tool holds it.
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// Pass-through service for region filters stored as Bill_districtScreening rows.
    /// </summary>
    public class DistrictScreeningService : IDistrictScreeningService, IServiceBase
    {
        private IDistrictScreeningDao _districtScreeningDao;
       
        public DistrictScreeningService(IDistrictScreeningDao districtScreeningDao)
        {
            _districtScreeningDao = districtScreeningDao;
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningDao.GetDistrictScreening(id);
        }

        /// <summary>
        /// Returns Bean items rather than entities, for list display.
        /// </summary>
        public IList<Bean> GetAllDistrictScreening()
        {
            return _districtScreeningDao.GetAllDistrictScreening();
        }

        public void InsertDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningDao.InsertDistrictScreening(bill_districtScreening);

        }

        public void UpdateDistrictScreening(Bill_districtScreening bill_districtScreening)
        {
            _districtScreeningDao.UpdateDistrictScreening(bill_districtScreening);
        }
        public void DeleteDistrictScreening(int id)
        {
            _districtScreeningDao.DeleteDistrictScreening(id);

        }




        /// <summary>
        /// Call before insert or update to keep filters from repeating.
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return _districtScreeningDao.CheckIsRepeat(bill_districtScreening);
        }
    }
}
