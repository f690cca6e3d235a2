using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.ComponentModel;
using Renrafen.Tool.ComModule.Import.ViewEntity;

namespace Renrafen.Tool.ComModule.Import.IService
{
    /// <summary>
    /// Contract for running one package import: progress and completion arrive through the events,
    /// and InExc reports whether an import or export is still running. Task records are looked up
    /// by the same task id passed to StartImport.
    /// </summary>
    internal interface IImportPackageService : ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// 进度发生变化
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// 当导入包完成时触发该事件
        /// </summary>
        event ImportCompletedEventHandler ImportCompleted;

        /// <summary>
        /// 开始导入
        /// </summary>
        void StartImport(int taskId, SysEnum sysEnum, string sourcefileName, string sourcePhotoFolder, string tempPhotoFolder);

        /// <summary>
        /// 中断
        /// </summary>
        void Stop();

        /// <summary>
        /// 获取父任务
        /// </summary>
        Sp_task GetTask(int taskId);

        /// <summary>
        /// 获取子任务
        /// </summary>
        Sp_childTask GetChildTaskByTaskId(int taskId);

        /// <summary>
        /// 是否导入或者导出中
        /// </summary>
        bool InExc { get; }
    }
}
