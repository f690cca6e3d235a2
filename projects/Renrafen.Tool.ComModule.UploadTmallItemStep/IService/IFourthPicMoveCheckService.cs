/*
 * Declares the picture-move check service; unlike the data-access contract, GetItemIdForTaskId
 * here takes the whole task rather than its id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    public  interface IFourthPicMoveCheckService:ICommonServiceBase
    {
        IList<int> GetItemIdForTaskId(Sp_task spTask);
        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);
       void InsertUploadTaskDetailList(int taskId);

    }
}
