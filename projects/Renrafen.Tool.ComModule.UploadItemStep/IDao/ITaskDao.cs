/*
 * Data-access contract to load and save a task record, plus an integer about its failed details,
 * looked up by task id.
 */
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface ITaskDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        Sp_task GetSpTask(int taskId);
        void UpdateSpTask(Sp_task spTask);
        int GetFailTaskDetail(int taskId);
    }
}
