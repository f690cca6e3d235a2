/*
 * Service contract for the item-info step with the same two operations as its data-access
 * interface: view rows for a task, and a batch update of upload task details.
 */
using System.Collections.Generic;
using Autofac;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    public interface IFourthNextSetItemInfoService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
        IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask);
    }
}
