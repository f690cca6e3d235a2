using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ImportTool.IDao
{
    /// <summary>
    /// 导入任务Dao接口
    /// </summary>
    public interface IImportPackageDao
    {
        int CreateImportTask(string csvfilePath, string picfilePath, int shopId, int sysId);
        Sp_task GetTaskById(int taskId);
        void UpdateTaskType(int taskId);
    }
}
