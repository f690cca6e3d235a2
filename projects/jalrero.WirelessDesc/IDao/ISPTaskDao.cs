using Renrafen.DataUtil;
using jalrero.WirelessDesc.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;

namespace jalrero.WirelessDesc.IDao
{
    public interface ISPTaskDao
    {
        Sp_task GetSpTask();
        Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Renrafen.ToolBox.DbEntity.Sys_shop shop, int state, int genarateWhenHas);
        void DeleteAllTask();
        void UpdateTask(Sp_task task);
        void DeleteCorrelationTask();
    }
}
