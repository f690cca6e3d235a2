using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ImportTool.IService
{
    /// <summary>
    /// 导入任务列表Service接口
    /// </summary>
    public interface ITaskListService
    {
        IList<Sp_childTask> GetChildTasksList(string taskIds);
        void DeleteTask(int taskId);
        IList<Sp_task> GetTaskList();
        Sp_task GetTastById(int taskId);
        void InsertSpPro(IList<Sp_property> proList);
        void DeleteIsSellProperty(int itemId);
        IList<Sp_property> GetSpPropertyList(int itemId);
        IList<Sp_item> getItemidsByTaskId(int taskId);
    }
}
