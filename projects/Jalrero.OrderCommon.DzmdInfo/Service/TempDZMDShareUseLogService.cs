/*
 * Passes each share-use log call straight to the injected ITempDZMDShareUseLogDao and returns its
 * result unchanged. It adds no checks of its own, so paging, filtering, saving and upload behave
 * as the DAO implements them.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    public class TempDZMDShareUseLogService : ITempDZMDShareUseLogService, IServiceBase
    {
        private ITempDZMDShareUseLogDao _dao;
        public TempDZMDShareUseLogService(ITempDZMDShareUseLogDao dao)
        {
            _dao = dao;
        }

        public int GetTempDZMDShareUseLogListCount()
        {
            return _dao.GetTempDZMDShareUseLogListCount();
        }

        /// <summary>
        /// sqlWhere and param go to the DAO as given, so the caller builds the filter and its
        /// parameter values.
        /// </summary>
        public IList<Bill_tempDZMDShareUseLog> GetTempDZMDShareUseLogList(string sqlWhere, object[] param, int pageIndex, int pageSize)
        {
            return _dao.GetTempDZMDShareUseLogList(sqlWhere, param, pageIndex, pageSize);
        }

        public void InsertOrUpdate(Bill_tempDZMDShareUseLog tempDZMDShareUseLog)
        {
            _dao.InsertOrUpdate(tempDZMDShareUseLog);
        }

        public void Delete(int id)
        {
            _dao.Delete(id);
        }

        public void UploadShare()
        {
            _dao.UploadShare();
        }
    }
}
