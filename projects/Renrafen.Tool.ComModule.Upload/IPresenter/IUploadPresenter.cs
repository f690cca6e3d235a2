/*
 * Declares the upload presenter and the callback type for its UploadEnd event. Its Start and
 * Reupload overloads begin or re-run an upload for a task id, optionally narrowed by batch-edit
 * types and system ids and carrying a move-photo display flag. One Start overload instead takes
 * plain item ids. The presenter also exposes its hosted control, a stop call and the selected item
 * ids.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public delegate void UploadEndEventHandler(UploadEndEventArgs e);
    public interface IUploadPresenter : ICommonPresenterBase
    {
        UserControl UploadView { get; }
       
        void Start(string taskInfo, string uploadServiceName,int taskId);
        void Start(IList<int> batchEditTypeList,int taskId);
        void Start(IList<int> batchEditTypeList,bool showMovePhoto,int taskId);
        void Start(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId);
        void Start(IList<int> itemIds);
        void Reupload(int taskId);
        void Reupload(IList<int> batchEditTypeList, bool showMovePhoto, int taskId);
        void Reupload(IList<int> batchEditTypeList, List<int>sysIdList,bool showMovePhoto,int taskId);
        void OnStop();
        IList<int> GetSelectItemIds();
        event UploadEndEventHandler UploadEnd;
    }
}
