using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.BatchEdit.IDao
{
    /// <summary>
    /// 上传任务明细（sp_uploadTaskDetail）与商品的读写（实现：UploadDao）
    /// </summary>
    public interface IUploadDao : IDaoBase
    {
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);
        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId);
        void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail);
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName, int taskId);
        void RestartTask();
        void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg);
        Sp_item GetItem(int id);
        IList<Sp_item> GetSpItemListByIdList(string itemIds);
        IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds);
        void UpdateShopItem(Sp_item item);
        IList<Sp_item> GetSpItemListByTaskId(int taskId);
        void InsertUploadTaskDetail(IList<Sp_uploadTaskDetail> uploadTaskDetails);
        void InsertToHistorydata(Sp_item item);
    }
}
