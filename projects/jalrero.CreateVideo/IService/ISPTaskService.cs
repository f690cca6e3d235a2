using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.IService
{
    /// <summary>
    /// SPTaskService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ISPTaskService
    {
        Sp_task GetSpTask();
        string GetLastOperateInfo(Sp_task task);
        Sp_taskParms GetSpTaskParmsById(int taskId);
        Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas);
        void DeleteAllTask();
        void UpdateTask(Sp_task task);
        void DeleteCorrelationTask();
    }
}
