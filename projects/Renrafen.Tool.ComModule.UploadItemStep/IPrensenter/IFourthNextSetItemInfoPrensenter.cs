/*
 * Presenter contract for the item-info step: started with a task, it saves edited upload task
 * details and lets the user go back a step or return home.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    public interface IFourthNextSetItemInfoPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
        void Start(Sp_task spTask);
        void GoBeforeStep();
        void GoHomePage();
    }
}
