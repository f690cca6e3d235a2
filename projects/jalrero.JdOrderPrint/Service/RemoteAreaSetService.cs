/*
 * Exposes the remote-area settings by forwarding every call to the injected remote-area DAO. The
 * calls cover province, city and district lookups, a duplicate check and keyed insert-or-update
 * for a list of remote areas, deleting by id, and reading and writing a special-address entry. No
 * method adds checks, caching or conversion of its own, so null or empty arguments reach the DAO
 * unchanged and any rules on them are applied there.
 */
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;

namespace jalrero.JdOrderPrint.Service
{
    public class RemoteAreaSetService : IRemoteAreaSetService, IServiceBase
    {
        private IRemoteAreaSetDao _remoteAreaSetDao;

        public RemoteAreaSetService(IRemoteAreaSetDao remoteAreaSetDao)
        {
            _remoteAreaSetDao = remoteAreaSetDao;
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
        /// 根据省获取市
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        public IList<Bean> GetCityByProvinceId(string provinceId)
        {
            // Each level of the area lookup takes the id of its parent level as a string and
            // returns the child level as a list of Bean.
            return _remoteAreaSetDao.GetCityByProvinceId(provinceId);
        }

        /// <summary>
        /// 根据市获取区
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public IList<Bean> GetDistrictByCityId(string cityId)
        {
            return _remoteAreaSetDao.GetDistrictByCityId(cityId);
        }

        /// <summary>
        /// 查看重复
        /// </summary>
        /// <param name="remoteAreaList"></param>
        /// <returns></returns>
        public bool CheckRepeat(IList<Bill_remoteArea> remoteAreaList)
        {
            // This service never calls CheckRepeat before InsertOrUpdateByKey, so any duplicate
            // check before saving is up to the caller.
            return _remoteAreaSetDao.CheckRepeat(remoteAreaList);
        }

        /// <summary>
        /// 根据键更新或保存远程地区设置数据
        /// </summary>
        /// <param name="remoteAreaList"></param>
        public void InsertOrUpdateByKey(IList<Bill_remoteArea> remoteAreaList)
        {
            _remoteAreaSetDao.InsertOrUpdateByKey(remoteAreaList);
        }

        /// <summary>
        /// 修改特殊地址
        /// </summary>
        /// <param name="specialAddress"></param>
        public void UpdateSpecialAddress(string specialAddress)
        {
            // The special address is written here as a plain string but read back by
            // GetSpecialAddress as a whole Bill_remoteArea.
            _remoteAreaSetDao.UpdateSpecialAddress(specialAddress);
        }

        /// <summary>
        /// 删除地址库
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _remoteAreaSetDao.Delete(id);
        }

        /// <summary>
        /// 获取远程地区列表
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
