/*
 * Declares the presenter for repeat-check results. Start receives the task and the repeated items
 * found, and OnNext advances to conversion. DelOrUpdateSpItem forwards deletions and updates, and
 * GoBeforeStep returns to the default-value step.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public interface ISecondItemRepeatedCheckPrensenter:ICommonPresenterBase
    {
        void Start(Sp_task spTask, IList<CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList);
        void Stop();
        void Dispose();
        void OnNext(Sp_task spTask);
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
        void GoBeforeStep();
        void GoHomePage();
    }
}
