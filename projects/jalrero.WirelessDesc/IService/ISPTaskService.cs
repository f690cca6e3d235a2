using System.Collections.Generic;
using jalrero.WirelessDesc.IService;
using Renrafen.ToolBox.DbEntity;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.WirelessDesc.IService
{
    public interface ISPTaskService
    {
        Sp_task GetSpTask();
        string GetLastOperateInfo(Sp_task task);
        Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Sys_shop shop,int state,int genarateWhenHas);
        void DeleteAllTask();
        void UpdateTask(Sp_task task);
    }
}
