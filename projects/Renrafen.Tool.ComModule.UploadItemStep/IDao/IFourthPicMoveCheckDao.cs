/*
 * Data-access contract for the picture-move check: it lists a task's item ids, maps item ids to
 * items, and creates upload task details for a task.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IDao
{
    public interface IFourthPicMoveCheckDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<int> GetItemIdForTaskId(int taskId);
        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);
        void InsertUploadTaskDetailList(int taskId);
    }
}
