/*
 * Forwards system-info lookups, the full list or one record by id, straight to the ISysDataDao
 * passed to its constructor, adding no checks or caching.
 */
using System.Collections.Generic;


using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.Common;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Service.ToolServer
{
    class SysDataService : ISysDataService, IServiceBase
    {

        private ISysDataDao _sysDataDao = null;
        /// <summary>
        /// The DAO is stored as given; a null one fails only when a lookup runs.
        /// </summary>
        public SysDataService(ISysDataDao sysDataDao)
        {
            _sysDataDao = sysDataDao;
        }


        public IList<Sys_sysInfo> GetSysInfos()
        {
            return _sysDataDao.GetSysInfos();
        }


        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return _sysDataDao.GetSysInfoById(sysId);
        }
    }
}
