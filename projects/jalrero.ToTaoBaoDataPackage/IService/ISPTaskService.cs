using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>What the tool's SPTaskService offers its callers (written from the class in the part folder).</summary>
    public interface ISPTaskService
    {
        Sp_task GetSpTask();
        string GetLastOperateInfo(Sp_task task);
        jalrero.ToTaoBaoDataPackage.DbEntity.Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Renrafen.ToolBox.DbEntity.Sys_shop shop, int state, int genarateWhenHas);
        void DeleteAllTask();
        void UpdateTask(Sp_task task);
    }
}
