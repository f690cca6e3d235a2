/*
 * Passes district screening reads, inserts, updates, deletes and duplicate checks straight through
 * to the injected data-access object. It adds no logic of its own, so any validation or rule lives
 * below this layer.
 */
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Service
{
    public class DistrictScreeningService : IDistrictScreeningService
    {
        /// <summary>
        /// Set once by the constructor and used by every method; nothing here checks it for null.
        /// </summary>
        private IDistrictScreeningDao _districtScreeningDao;

        public DistrictScreeningService(IDistrictScreeningDao districtScreeningDao)
        {
            _districtScreeningDao = districtScreeningDao;
        }

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningDao.GetDistrictScreening(id);
        }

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
        /// Returns the data-access object's answer unchanged. InsertDistrictScreening and
        /// UpdateDistrictScreening do not call it here, so a caller that wants to avoid duplicates
        /// has to ask first.
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return _districtScreeningDao.CheckIsRepeat(bill_districtScreening);
        }
    }
}
