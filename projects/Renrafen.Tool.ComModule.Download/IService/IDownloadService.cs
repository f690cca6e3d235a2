/*
 * Service contract that loads one task by id; it has no access modifier, so it is visible only
 * inside its own assembly.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Reflect;
using Renrafen.ToolBox.Reflect.RegisterView;
using Renrafen.Tool.ComModule.Download.Dao;
using Renrafen.Tool.ComModule.Download.Register;

namespace Renrafen.Tool.ComModule.Download.IService
{
    interface IDownloadService:ICommonServiceBase
    {
        /// <summary>
        /// 根据任务ID获取任务对象
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        Sp_task GetTask(int taskId);
    }
}
