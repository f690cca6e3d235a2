/*
 * Declares data access for the picture-move check: a task's item ids, a map from item id to item
 * record, and a per-task insert of upload-task details.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IDao
{
    public interface IFourthPicMoveCheckDao:ICommonDaoBase
    {
        IList<int> GetItemIdForTaskId(int taskId);
        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);

        void InsertUploadTaskDetailList(int taskId);
    }
}
