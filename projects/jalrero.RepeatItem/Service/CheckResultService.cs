/*
 * Exposes repeat-check results by passing each query unchanged to the injected ICheckResultDao,
 * with no filtering or caching here.
 */
using System.Collections.Generic;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.IDao;
using jalrero.RepeatItem.DbEntity;
using System.Windows.Forms;
using jalrero.RepeatItem.Common;
using jalrero.Common;

namespace jalrero.RepeatItem.Service
{
      public class CheckResultService : ICheckResultService, Renrafen.ToolBox.Common.IServiceBase
    {
          private ICheckResultDao _dao;
          /// <summary>
          /// The DAO is held for the service's lifetime; a null dao is stored without checks and
          /// only fails when a query runs.
          /// </summary>
          public CheckResultService(ICheckResultDao dao)
        {
            this._dao = dao;
          }
          public IList<Sp_repeatRecord> GetRepeatRecordListByTaskId(int taskId)
          {
              return _dao.GetRepeatRecordListByTaskId(taskId);
          }
          public IList<Sp_repeatItem> GetRepeatRecordListByRecordId(int recordId)
          {
              return _dao.GetRepeatRecordListByRecordId(recordId);
          }
          
    }
}
