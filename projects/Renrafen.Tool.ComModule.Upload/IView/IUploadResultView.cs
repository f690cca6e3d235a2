/*
 * Declares the upload result view. It is filled with shop and state lists and batch-edit types,
 * shows detail rows, and updates one row's message by upload task id. It also shows success and
 * fail totals, removes rows by item id, and reports its row count and selected ids.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    interface IUploadResultView : IViewBase
    {
        int GetRowsCount();
        IUploadResultPresenter Presenter { get; set; }
        void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList);
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails);
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto);
        void ShowUploadResult(int uploadTaskId, string uploadMsg);
        void ShowMsg(int successCount, int failCount);
        void DeleteRow(IList<int> itemIds);
        IList<int> GetSelectItem();
    }
}
