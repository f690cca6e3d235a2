/*
 * Declares the picture-move check presenter, which ThirdItemDetailCheckPrensenter.OnNext creates
 * and starts with the task. FromBeforeStepStart and ReOpenShowResult are other ways in, and
 * MovePic acts on chosen item ids.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public interface IFourthPicMoveCheckPrensenter:ICommonPresenterBase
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
        void FromBeforeStepStart(Sp_task spTask);
    }
}
