using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IDao
{
    /// <summary>What the tool's SPTaskDao offers its callers (written from the class in the part folder).</summary>
    public interface ISPTaskDao
    {
        Sp_task GetSpTask();
        Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Sys_shop shop, int state,int genarateWhenHas);
        void DeleteAllTask();
        void UpdateTask(Sp_task task);
    }
}
