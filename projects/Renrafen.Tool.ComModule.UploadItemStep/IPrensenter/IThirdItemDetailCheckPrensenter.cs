/*
 * Presenter contract for the item detail check step: started or reopened with a task, stoppable,
 * and moving on with the task or returning home.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    public interface IThirdItemDetailCheckPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void Start(Sp_task spTask);
        void Stop();
        void Dispose();
        void OnNext(Sp_task spTask);
        void GoHomePage();
        void ReOpenShowResult(Sp_task spTask);
    }
}
