/*
 * Declares the presenter for per-item upload info: start for a task, save edited detail rows, and
 * step back or go home.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public interface IFourthNextSetItemInfoPrensenter:ICommonPresenterBase
    {
        void UpdateTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetailList);
        void Start(Sp_task spTask);
        void GoBeforeStep();
        void GoHomePage();
    }
}
