using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ImportTool.IDao
{
    /// <summary>
    /// 导入任务列表Dao接口
    /// </summary>
    public interface ITaskListDao
    {
        IList<Sp_task> GetTaskList();
        void DeleteTask(int taskId);
        IList<Sp_childTask> GetChildTasksList(string taskIds);
        Sp_task GetTaskById(int taskId);
        void DeleteIsSellProperty(int itemId);
        void InsertSpPro(IList<Sp_property> proList);
        IList<Sp_property> GetSpPropertyList(int itemId);
        IList<Sp_item> getItemidsByTaskId(int taskId);
    }
}
