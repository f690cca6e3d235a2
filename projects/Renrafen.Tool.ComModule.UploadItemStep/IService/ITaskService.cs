/*
 * Service contract mirroring the task data-access interface: load and save a task, and get an
 * integer for its failed details.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    public interface ITaskService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        Sp_task GetSpTask(int taskId);
        void UpdateSpTask(Sp_task spTask);
        int GetFailTaskDetail(int taskId);
    }
}
