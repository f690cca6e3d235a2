/*
 * Declares the upload service and callback types shared with the other services. StartUpload runs
 * a task by id and StartUploadSelectItem runs a set of item ids. Progress counts, final success
 * and fail counts, and a move-photo request keyed by int with int lists are raised as events.
 * Query members supply shops, upload states, per-state counts and filtered result rows for the
 * result screen. Other members cover re-uploading, stopping, updating a detail's message and
 * storing items, and InExc is a read-only flag.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    public delegate void UploadProgressChanged(int uploadedCount, string uploadProgressInfo);
    public delegate void UploadEnded(int successCount, int failCount);
    public delegate void MovePhotoBeforeUploadHandler(Dictionary<int, IList<int>> dicItemNeedMovePhoto);
    /// <summary>
    /// Has the same signature as UploadProgressChanged and is the type of IDeleteItemService's
    /// progress event.
    /// </summary>
    public delegate void ProgressChangedEventHandler(int currentValue, string currentProgressInfo);

    interface IUploadService : ICommonServiceBase
    {
        Sp_item GetItem(int id);
        event UploadProgressChanged ProgressChanged;
        event UploadEnded UploadEnded;
        event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload;
        void StartUpload(int taskId);
        void StartUploadSelectItem(IList<int>itemIds);
        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId);
        IList<Bean> GetShops();
        IList<Bean> GetShops(List<int> sysList);
        IList<Bean> GetUploadStates();
        IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);
        void UpdateUploadMsg(int uploadTaskId, string uploadMsg);
        void Reupload();
        void Stop();
        bool InExc { get; }
        IList<Sp_item> GetSpItemListByIdList(string itemIds);
        void InsertToShopItem(Sp_item item);
    }
}
