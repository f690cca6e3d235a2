/*
 * Declares a task contract that loads or updates an Sp_task by id and returns an integer for
 * failed task details.
 */
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public interface ITaskService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        Sp_task GetSpTask(int taskId);
        void UpdateSpTask(Sp_task spTask);
        int GetFailTaskDetail(int taskId);
    }
}
