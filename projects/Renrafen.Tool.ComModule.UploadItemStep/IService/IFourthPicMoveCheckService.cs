/*
 * Service contract for the picture-move check. Its item-id lookup takes the whole task, while the
 * data-access version takes only a task id; the other two members match.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    public interface IFourthPicMoveCheckService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<int> GetItemIdForTaskId(Sp_task spTask);
        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);
        void InsertUploadTaskDetailList(int taskId);
    }
}
