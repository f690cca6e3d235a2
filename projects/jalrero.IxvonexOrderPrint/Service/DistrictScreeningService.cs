/*
 * Thin service over the injected IDistrictScreeningDao. Each method forwards its argument to the
 * matching DAO method and returns that method's result unchanged, so all querying and duplicate
 * rules live in the DAO.
 */
using System.Collections.Generic;

using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class DistrictScreeningService : IDistrictScreeningService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor and used by every method. A null passed to the constructor
        /// surfaces only when a method is first called.
        /// </summary>
        private IDistrictScreeningDao _districtScreeningDao;

        public DistrictScreeningService(IDistrictScreeningDao districtScreeningDao)
        {
            _districtScreeningDao = districtScreeningDao;
        }

        #region IDistrictScreeningService Members

        public Bill_districtScreening GetDistrictScreening(int id)
        {
            return _districtScreeningDao.GetDistrictScreening(id);
        }

        /// <summary>
        /// Returns generic Bean items rather than Bill_districtScreening entities, exactly as the
        /// DAO supplies them.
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
        /// Returns whatever the DAO decides counts as a duplicate. Callers can check this before
        /// InsertDistrictScreening or UpdateDistrictScreening.
        /// </summary>
        public bool CheckIsRepeat(Bill_districtScreening bill_districtScreening)
        {
            return _districtScreeningDao.CheckIsRepeat(bill_districtScreening);
        }
        #endregion
    }
}
