using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Presenter for the last step: lists upload results per shop and state, and lets failed items
    /// be exported, fixed, viewed or uploaded again.
    /// </summary>
    public interface IUploadResultPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 导出Excel 
        /// </summary>
        /// <param name="exportViewEntityList"></param>
        void OnExportItem(IList<ExportViewEntity> exportViewEntityList);

        /// <summary>
        /// The control is exposed so the host can place the result view inside its own form.
        /// </summary>
        UserControl UploadResultView { get; }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="shops"></param>
        /// <param name="uploadStates"></param>
        /// <param name="batchEditTypeList"></param>
        /// <param name="taskId"></param>
        void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList, int taskId);

        /// <summary>
        /// 显示上传的结果
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="uploadTaskDetails"></param>
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails);

        /// <summary>
        /// 显示上传的结果
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="uploadTaskDetails"></param>
        /// <param name="showMovePhoto"></param>
        void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto);

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        void ShowMsg(int successCount, int failCount);

        /// <summary>
        /// 根据参数查询相关的上传结果
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        void OnQueryUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName);

        /// <summary>
        /// 移动照片
        /// </summary>
        /// <param name="itemIds"></param>
        void OnPictureMove(IList<int> itemIds);

        /// <summary>
        /// 修改商品(上一步,第三步修改)
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="itemId"></param>
        /// <param name="sysId"></param>
        void OnModifyItem(int uploadTaskId, int itemId, int sysId);

        /// <summary>
        /// 修改商品列表(上一步,第三步修改)
        /// </summary>
        /// <param name="itemList"></param>
        /// <param name="itemId"></param>
        void OnModifyItemList(IList<ItemEditObjForUpload> itemList, int itemId);

        /// <summary>
        /// 查看商品
        /// </summary>
        /// <param name="itemId"></param>
        void OnViewItem(int itemId);

        /// <summary>
        /// 获取上传结果
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="uploadState"></param>
        /// <param name="searchName"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId);

        /// <summary>
        /// 回到首页
        /// </summary>
        void GoHomePage();

        /// <summary>
        /// 开始重新上传
        /// </summary>
        void ReUpload();
        
        
    }

    /// <summary>
    /// Carries one failed item back to the edit step, tying it to its upload task and shop system.
    /// </summary>
    public class ItemEditObjForUpload
    {
        public int UploadTaskId;
        public int ItemId;
        public int SysId;
        /// <summary>
        /// Starts empty rather than null, so callers can append or show the message without a null
        /// check.
        /// </summary>
        public string ErrMsg = string.Empty;
    }
}
