/*
 * Presenter contract for the picture-move check. It starts from a task, can stop and dispose, maps
 * item ids to items, moves pictures for chosen item ids, and navigates back, home or next.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    public interface IFourthPicMoveCheckPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void Start(Sp_task spTask);

        void Stop();
        void Dispose();
        void OnNext();

        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);

        void MovePic(IList<int> itemIdList);
        void GoHomePage();
        void GoBeforeStep();
        void ReOpenShowResult(Sp_task spTask);

        /// <summary>
        /// A second entry point beside Start that takes the same task record.
        /// </summary>
        void FromBeforeStepStart(Sp_task spTask);
    }
}
