using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System;
using jalrero.CreateVideo.Common.Enum;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;

namespace jalrero.CreateVideo.IDao
{
    /// <summary>
    /// SPTaskDao的接口（由其实现类和调用处写出）
    /// </summary>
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
