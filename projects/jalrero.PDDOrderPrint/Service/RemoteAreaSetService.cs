/*
 * Passes remote-area requests straight to the remote-area data access object. These cover
 * province, city and district lookups, a repeat check, saving and deleting remote-area records,
 * and reading and updating the special-address record. No method adds logic of its own, so
 * behaviour on empty, null or duplicate input is decided entirely by the dao.
 */
using System.Collections.Generic;
using System.Collections;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.IService;
using Jalrero.OrderCommon.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Service
{
    public class RemoteAreaSetService : IService.IRemoteAreaSetService, Renrafen.ToolBox.Common.IServiceBase
    {
        private jalrero.PDDOrderPrint.IDao.IRemoteAreaSetDao _remoteAreaSetDao;
        public RemoteAreaSetService(jalrero.PDDOrderPrint.IDao.IRemoteAreaSetDao remoteAreaSetDao)
        {
            this._remoteAreaSetDao = remoteAreaSetDao;
        }

        #region IRemoteAreaSetService 成员

        public IList<Bean> GetProvince()
        {
            return _remoteAreaSetDao.GetProvince();
        }

        /// <summary>
        /// With GetProvince and GetDistrictByCityId, this forms a chain: the id chosen at one level
        /// is the key for the next level's lookup.
        /// </summary>
        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            return _remoteAreaSetDao.GetCityByProvinceId(provinceId);
        }

        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            return _remoteAreaSetDao.GetDistrictByCityId(cityId);
        }

        /// <summary>
        /// Returns the dao's verdict for the whole list. Nothing here runs it before
        /// InsertOrUpdateByKey, so a caller that wants the check must call it first.
        /// </summary>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            return _remoteAreaSetDao.CheckRepeat(remoteAreaList);
        }

        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            _remoteAreaSetDao.InsertOrUpdateByKey(remoteAreaList);
        }

        /// <summary>
        /// The special address is passed as a single string and read back by GetSpecialAddress as a
        /// Bill_remoteArea record.
        /// </summary>
        public void UpdateSpecialAddress(string specialAddress)
        {
            _remoteAreaSetDao.UpdateSpecialAddress(specialAddress);
        }

        public void Delete(int id)
        {
            _remoteAreaSetDao.Delete(id);
        }

        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            return _remoteAreaSetDao.GetRemoteAreaList();
        }

        public Bill_remoteArea GetSpecialAddress()
        {

            return _remoteAreaSetDao.GetSpecialAddress();
        }
        #endregion
    }
}
