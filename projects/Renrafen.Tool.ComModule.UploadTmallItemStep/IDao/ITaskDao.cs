/*
 * Declares task persistence: load and save an Sp_task, plus an integer query on failed task
 * details.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
   public interface ITaskDao: ICommonDaoBase 
   {
       Sp_task GetSpTask(int taskId);
       void UpdateSpTask(Sp_task spTask);

       int GetFailTaskDetail(int taskId);
    }
}
