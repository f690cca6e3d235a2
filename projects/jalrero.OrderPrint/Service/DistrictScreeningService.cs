/*
 * Service for district screening records that forwards each call to the injected
 * IDistrictScreeningDao and returns its result unchanged; it keeps no state and performs no checks
 * itself.
 */
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace jalrero.OrderPrint.Service
{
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
        /// Returns Bean items, not Bill_districtScreening entities, straight from the DAO.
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
        /// The repeat check is separate from InsertDistrictScreening and UpdateDistrictScreening,
        /// and neither of them calls it, so a caller that wants to block duplicates must call it
        /// first.
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return _districtScreeningDao.CheckIsRepeat(bill_districtScreening);
        }
    }
}
