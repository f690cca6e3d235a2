/*
 * Declares the presenter for the upload step. It exposes a result view and can start, stop and
 * reopen an upload for a task. It can also re-upload the task, or only the item ids the user
 * selected.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public interface IFifthItemUploadPrensenter:ICommonPresenterBase
    {
        UserControl UploadResultView { get; }

        void Start(Sp_task taskId);

        void Reupload();

        void OnStop();

        void GoHomePage();

        void ReOpenShowResult(Sp_task spTask);

        IList<int> GetSelectItemIds();
        /// <summary>
        /// 重新上传选择的产品
        /// </summary>
        /// <param name="ids"></param>
        void ReuploadSelect(IList<int> ids);
    }
}
