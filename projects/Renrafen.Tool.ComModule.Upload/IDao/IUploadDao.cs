using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.IDao
{
    /// <summary>
    /// 接口:上传商品Dao
    /// </summary>
    public interface IUploadDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取Item对象
        /// </summary>
        /// <param name="id">商品Id</param>
        /// <returns></returns>
        Sp_item GetItem(int id);

        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);

        /// <summary>
        /// 获取任务详细数量
        /// </summary>
        /// <param name="uploadState"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        int GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum uploadState, int taskId);

        /// <summary>
        /// 更新上传任务详细
        /// </summary>
        /// <param name="uploadTaskDetail"></param>
        void UpdateUploadTaskDetail(Sp_uploadTaskDetail uploadTaskDetail);
        /// <summary>
        /// 更新上传任务
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="uploadMsg"></param>
        void UpdateUploadTaskMsg(int uploadTaskId, string uploadMsg);

        /// <summary>
        /// 返回全部的任务
        /// </summary>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);

        /// <summary>
        /// 执行返回选中的taskDetails
        /// </summary>
        /// <param name="ids"></param>
        IList<Sp_uploadTaskDetail> GetSelectUploadTaskDetails(string ids);

        /// <summary>
        /// 获取UploadTaskDetails(待上传和上传成功).
        /// </summary>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadTaskDetails(Sp_uploadTaskDetail.UploadStateEnum uploadState, int uploadType, string searchName, int taskId);

        /// <summary>
        /// 重新开始任务
        /// </summary>
        void RestartTask();

        /// <summary>
        /// 根据选中编号拼接的字符串获取商品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByIdList(string itemIds);
        /// <summary>
        /// 根据商品Ids获取要查询字段内容的产品列表
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="fileds"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByIdList(string itemIds, string[] fileds);

        /// <summary>
        /// 上传成功后，将成功的商品发布到淘我做天猫表中
        /// </summary>
        /// <param name="item"></param>
        void InsertToShopItem(Sp_item item);

        /// <summary>
        /// 删除选中的商品
        /// </summary>
        /// <param name="id">商品Id</param>
        /// <returns></returns>
        void DeleteSelectItem(int id);

        /// <summary>
        /// 获取商品对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_jdItem GetSpJdItemByItemId(int itemId);

        /// <summary>
        /// 获取商品对象
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_jdSkuPic> GetSpJdSkuPicByItemId(int itemId);
        
    }
}
