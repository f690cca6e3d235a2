/*
 * Reads stored duplicate-check results: the Sp_repeatRecord groups for a task, and the
 * Sp_repeatItem members of one group. Each query runs on a fresh Session.
 */
using System.Collections.Generic;
using jalrero.RepeatItem.DbEntity;

namespace jalrero.RepeatItem.Dao
{
    public class CheckResultDao : CommonBaseDao, IDao.ICheckResultDao, Renrafen.ToolBox.Common.IDaoBase
    {
        public IList<Sp_repeatRecord> GetRepeatRecordListByTaskId(int taskId)
        {
            return Session.GetEntityListByWhere<Sp_repeatRecord>("taskId = {0}", taskId);
        }

        public IList<Sp_repeatItem> GetRepeatRecordListByRecordId(int recordId)
        {
            return Session.GetEntityListByWhere<Sp_repeatItem>("repeatRecordId = {0}", recordId);
        }

    }
}
