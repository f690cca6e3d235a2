/*
 * Exposes remote-area settings as a pass-through to IRemoteAreaSetDao. It offers province, city
 * and district lookups for picking an area level by level, a duplicate check and a keyed
 * insert-or-update for area lists, and deletion by id. It also reads and writes one
 * special-address record. No method here adds logic of its own, so whatever checking or
 * transaction handling takes place is done by the DAO.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.Service
{
    /// <summary>
    /// 偏远地区设置业务逻辑
    /// </summary>
    public class RemoteAreaSetService : IRemoteAreaSetService, IServiceBase
    {
        /// <summary>
        /// 偏远地区设置数据访问
        /// </summary>
        private IRemoteAreaSetDao _remoteAreaSetDao;

        /// <summary>
        /// 构建函数
        /// </summary>
        public RemoteAreaSetService(IRemoteAreaSetDao remoteAreaSetDao)
        {
            this._remoteAreaSetDao = remoteAreaSetDao;
        }

        /// <summary>
        /// 获取省
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince()
        {
            return _remoteAreaSetDao.GetProvince();
        }

        /// <summary>
        /// 根据省份ID获取城市列表
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            // The province id arrives as a string and is handed on unchanged. Ids from one lookup
            // level are what select the next level down.
            return _remoteAreaSetDao.GetCityByProvinceId(provinceId);
        }

        /// <summary>
        /// 根据城市ID获取区县列表
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            return _remoteAreaSetDao.GetDistrictByCityId(cityId);
        }

        /// <summary>
        /// 检查省市区重复
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            // The service never runs this check inside InsertOrUpdateByKey, so checking a list for
            // repeats before saving it is left to the caller.
            return _remoteAreaSetDao.CheckRepeat(remoteAreaList);
        }

        /// <summary>
        /// 新增或更新，根据省市区
        /// </summary>
        /// <param name="remoteAreaList"></param>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            // The whole list goes to the DAO in one call. Nothing here filters, sorts or checks
            // the rows first.
            _remoteAreaSetDao.InsertOrUpdateByKey(remoteAreaList);
        }

        /// <summary>
        /// 更新特殊地址
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            // The special address is a single string kept apart from the area list.
            // GetSpecialAddress reads it back wrapped in a Bill_remoteArea.
            _remoteAreaSetDao.UpdateSpecialAddress(specialAddress);
        }

        /// <summary>
        /// 根据ID删除偏远地区
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _remoteAreaSetDao.Delete(id);
        }

        /// <summary>
        /// 获取所有偏远地区记录和地址列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_remoteArea> GetRemoteAreaList()
        {
            return _remoteAreaSetDao.GetRemoteAreaList();
        }

        /// <summary>
        /// 获取特殊地址
        /// </summary>
        /// <returns></returns>
        public Bill_remoteArea GetSpecialAddress()
        {
            return _remoteAreaSetDao.GetSpecialAddress();
        }
    }
}
