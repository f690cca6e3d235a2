/*
 * Declares the service for the item-info step, with the same two calls as its data-access
 * contract: read view rows for a task, save detail rows.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public interface IFourthNextSetItemInfoService:ICommonServiceBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
        IList<SetItemInfoViewEntity> GetViewEntityList(Sp_task spTask);
    }
}
