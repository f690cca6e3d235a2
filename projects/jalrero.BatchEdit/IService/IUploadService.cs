using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IService
{
    /// <summary>
    /// 上传进度改变
    /// </summary>
    public delegate void UploadProgressChanged(int uploadedCount, string uploadProgressInfo);

    /// <summary>
    /// 上传结束
    /// </summary>
    public delegate void UploadEnded(int successCount, int failCount);

    /// <summary>
    /// 上传前需要移动图片的商品（店铺 -> 商品ID）
    /// </summary>
    public delegate void MovePhotoBeforeUploadHandler(Dictionary<int, IList<int>> dicItemNeedMovePhoto);

    /// <summary>
    /// 批量修改的提交服务：把修改后的商品逐个交给平台的修改服务（实现：UploadService）
    /// </summary>
    public interface IUploadService : ICommonServiceBase
    {
        event UploadProgressChanged ProgressChanged;

        event UploadEnded UploadEnded;

        event MovePhotoBeforeUploadHandler MovePhotoBeforeUpload;

        void Stop();

        bool InExc { get; }

        void StartUpload(int taskId);

        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId);

        IList<Bean> GetShops(List<int> sysList);

        IList<Bean> GetUploadStates();

        IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);

        void Reupload();

        void UpdateUploadMsg(int uploadTaskId, string uploadMsg);

        Sp_item GetItem(int id);

        IList<Sp_item> GetSpItemListByIdList(string itemIds);

        void UpdateShopItem(Sp_item item);

        IList<Sp_item> GetSpItemListByTaskId(int taskId);

        void InsertUploadTaskDetail(IList<Sp_item> spItems);

        void InsertToHistorydata(Sp_item item);
    }
}
