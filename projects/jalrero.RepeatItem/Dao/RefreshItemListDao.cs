/*
 * Sets Uploadstate to 1 on the Sp_task row for a task id. Any exception during the load or update
 * is logged and not rethrown.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.RepeatItem.Dao
{
    public class RefreshItemListDao:CommonBaseDao,IDao.IRefreshItemListDao,Renrafen.ToolBox.Common.IDaoBase
    {
        public void UpdateSpTask(int taskId)
        {
            try
            {
                Sp_task spTask = Session.GetEntityByKey<Sp_task>(taskId);
                spTask.Uploadstate=1;
                Session.UpdateByKey<Sp_task>(spTask);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }
    }
}
