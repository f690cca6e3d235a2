using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IService
{
    /// <summary>
    /// 批量修改任务服务：新建、读取、更新、清除任务（实现：SpTaskService）
    /// </summary>
    public interface ISpTaskService : IServiceBase
    {
        void DeleteAllTask();

        Sp_task AddTask(Sys_shop shop);

        Sp_task GetSpTask();

        void UpdateTask(Sp_task task);

        string GetLastOperateInfo(Sp_task task);
    }
}
