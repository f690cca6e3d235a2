/*
 * Declares the presenter behind the upload result screen. InitialView receives shop and
 * upload-state lists, batch-edit types and the task id. ShowUploadResult and ShowMsg pass detail
 * rows and success and fail totals on for display. The On* members handle actions on chosen items:
 * querying by shop, state and name, moving pictures, editing, viewing, batch editing and
 * exporting. DeleteItem, DeleteRow and GetSelectItemIds work on selected ids.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    interface IUploadResultPresenter : ICommonPresenterBase
    {
        UserControl UploadResultView { get; }
        void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList, int taskId);
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails);
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails,bool showMovePhoto);
        void ShowMsg(int successCount, int failCount);
        /// <summary>
        /// Takes the state as the typed UploadStateEnum, whereas both ShowUploadResult overloads
        /// take it as a plain int.
        /// </summary>
        void OnQueryUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState,string searchName);
        void OnPictureMove(IList<int> itemIds);
        void OnModifyItem(int uploadTaskId,int itemId,int sysId);
        void OnModifyItemList(IList<ItemEditObjForUpload> itemList, int itemId);
        void OnViewItem(int itemId);
        void OnBatchModifyItems(IList<int> itemIds, Batch.ViewEntity.BatchEditTypeEnum editType, string editValue);
        void OnExportItem(IList<ExportViewEntity> exportViewEntityList);
        void DeleteItem(IList<int> selectItemIds);
        void DeleteRow(IList<int> itemIds);
        IList<int> GetSelectItemIds();
    }
}
