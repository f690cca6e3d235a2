/*
 * Presenter contract for the upload step. It exposes the result view, starts, stops and reopens
 * with a task, re-uploads everything or a chosen set, and returns home.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    //第五步 商品上传
    public interface IFifthItemUploadPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        UserControl UploadResultView { get; }
        /// <summary>
        /// Despite the parameter name, this receives the whole task record, not an id.
        /// </summary>
        void Start(Sp_task taskId);
        void Reupload();
        void OnStop();
        void GoHomePage();
        void ReOpenShowResult(Sp_task spTask);
        /// <summary>
        /// The id list returned here has the same type that ReuploadSelect accepts.
        /// </summary>
        IList<int> GetSelectItemIds();
        void ReuploadSelect(IList<int> ids);
    }
}
