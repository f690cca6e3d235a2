using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 批量修改任务（sp_task）的新建、读取、更新、清除（实现：SpTaskDao）
    /// </summary>
    public interface ISpTaskDao : IDaoBase
    {
        Sp_task AddTask(Sys_shop shop);
        void DeleteAllTask();
        Sp_task GetSpTask();
        Sp_task GetOldSpTask();
        void UpdateTask(Sp_task task);
    }
}
