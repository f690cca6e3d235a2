using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// Presenter that runs uploads for a task, shows progress, and raises UploadEnd when done.
    /// </summary>
    public interface IUploadPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// Exposed as a control so the calling step can host the upload view.
        /// </summary>
        UserControl UploadView { get; }

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="uploadServiceName">上传服务名称(例如:IUploadProductService)</param>
        /// <param name="taskId">任务ID</param>
        void Start(string taskInfo,string uploadServiceName, int taskId);

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        /// <param name="taskId"></param>
        void Start(IList<int> batchEditTypeList, int taskId);

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        /// <param name="showMovePhoto"></param>
        /// <param name="taskId"></param>
        void Start(IList<int> batchEditTypeList, bool showMovePhoto, int taskId);

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        /// <param name="sysIdList">要上传指定的系统商店</param>
        /// <param name="showMovePhoto"></param>
        /// <param name="taskId"></param>
        void Start(IList<int> batchEditTypeList, List<int> sysIdList,bool showMovePhoto, int taskId);
        
        /// <summary>
        /// 重新上传
        /// </summary>
        /// <param name="taskId"></param>
        void Reupload(int taskId);
        
        /// <summary>
        /// 重新上传
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        /// <param name="showMovePhoto"></param>
        /// <param name="taskId"></param>
        void Reupload(IList<int> batchEditTypeList, bool showMovePhoto, int taskId);
        
        /// <summary>
        /// 重新上传
        /// </summary>
        /// <param name="batchEditTypeList"></param>
        /// <param name="sysIdList"></param>
        /// <param name="showMovePhoto"></param>
        /// <param name="taskId"></param>
        void Reupload(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId);

        /// <summary>
        /// 停止上传
        /// </summary>
        void OnStop();

        /// <summary>
        /// 上传结束的通知
        /// </summary>
        event UploadEndEventHandler UploadEnd;

        /// <summary>
        /// 获取指定任务下的需要上传的商品
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<Sp_item> GetSpItemListByTaskId(int taskId);
    }
}
