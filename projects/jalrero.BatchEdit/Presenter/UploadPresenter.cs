/*
 * Runs the upload step of a batch edit. Start and Reupload record the task id and options, then
 * show a progress bar inside a lazily built UploadView. Every Start overload except the one taking
 * a description string goes on to call StartUpload. The service reports back through two events
 * wired in the constructor: progress goes to the progress bar, and the end event builds the result
 * screen, updates shop items and history for successful items, and raises UploadEnd. The fields
 * set by Start are the state the end handler reads later.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.View;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.PicMove.IPresenter;

namespace jalrero.BatchEdit.Presenter
{
    /// <summary>
    /// 
    /// Title: UploadPresenter.cs
    /// 
    /// Description: 实现上传商品的呈现
    /// 
    /// </summary>
    public class UploadPresenter : CommonBasePresenter, IUploadPresenter
    {
        #region -- Private Field --
        
        /// <summary>
        /// Edit types taken from Start and passed unchanged to the result presenter when the upload
        /// ends; Reupload(taskId) leaves it null.
        /// </summary>
        private IList<int> _batchEditTypeList;
        private IProgressBarPresenter _progressBarPresenter;
        private IUploadResultPresenter _uploadResultPresenter;
        private IPicMovePresenter _picMovePresenter;
        #endregion

        #region -- Private Field --
        private IUploadService _uploadService;
        /// <summary>
        /// System ids used by GetShops in the end handler. Only the four-argument Start sets it, so
        /// Start(list, bool, id) keeps the earlier value and Reupload paths set it to null.
        /// </summary>
        private List<int> _sysList;
        /// <summary>
        /// Task that every upload-service query in this class is scoped to; each public entry point
        /// overwrites it first.
        /// </summary>
        private int _taskId;
        /// <summary>
        /// Passed to the result presenter at the end of an upload and decides whether it shows the
        /// move-photo option.
        /// </summary>
        private bool _showMovePhoto=false;
        private UploadView _uploadView;

        #endregion

        #region -- Constructor --
        public UploadPresenter(IUploadService uploadService)
        {
            _uploadService = uploadService;
            // Handlers are attached once for the presenter's lifetime, so every upload this
            // service runs reports back to this instance.
            _uploadService.ProgressChanged += new UploadProgressChanged(uploadService_ProgressChangedEventHandler);
            _uploadService.UploadEnded += new UploadEnded(uploadService_UploadEndedEventHandler);
            RegisterService(_uploadService);
        }

        #endregion

        #region -- Private Property --
        /// <summary>
        /// 获取进度条呈现层
        /// </summary>
        private IProgressBarPresenter ProgressBarPresenter
        {
            get
            {
                // Fetched once and cached; ToolCode's setter relies on this to reach the same
                // child presenter later.
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();
                }

                return _progressBarPresenter;
            }
        }

        /// <summary>
        /// 获取上传结果呈现层
        /// </summary>
        private IUploadResultPresenter UploadResultPresenter
        {
            get
            {
                if (_uploadResultPresenter == null)
                {
                    _uploadResultPresenter = ObjectGetter.GetPresenter<IUploadResultPresenter>();
                }

                return _uploadResultPresenter;
            }
        }

        /// <summary>
        /// 返回或创建 UploadView 引用
        /// </summary>
        private UploadView NewUploadView
        {
            get
            {
                if (_uploadView == null)
                {
                    _uploadView = new UploadView();
                    _uploadView.Presenter = this;
                }

                return _uploadView;
            }
        }

        /// <summary>
        /// Moves pictures for each non-empty item list in the map; the keys are not used. E.g.
        /// {5:[1,2], 6:[]} gives one MoveItemsPics call with [1,2].
        /// </summary>
        private void _uploadService_MovePhotoBeforeUpload(
            Dictionary<int,IList<int>> dicItemNeedMovePhoto)
        {
            if (dicItemNeedMovePhoto == null || dicItemNeedMovePhoto.Count <= 0)
            {
                return;
            }

            foreach(KeyValuePair<int,IList<int>> kv in dicItemNeedMovePhoto)
            {
                if (kv.Value.Count > 0)
                {
                    PicMovePresenter.MoveItemsPics(kv.Value,0);
                }
            }
        }

        /// <summary>
        /// 获得图片移动呈现层
        /// </summary>
        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Re-fetched on every read with ToolCode reapplied, so the field is overwritten
                // each time and a value given to the setter only lasts until the next read.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                _picMovePresenter.ToolCode = ToolCode;

                return _picMovePresenter;
            }
            set
            {
                _picMovePresenter = value;
            }
        }

        #endregion

        #region -- Event Handler --
        /// <summary>
        /// 处理商品上传的进度改变事件
        /// </summary>
        /// <param name="uploadedCount">商品已上传的数量</param>
        /// <param name="uploadProgressInfo">上传进度的描述（如果返回为"",可根据已上传的数量自行设置）</param>
        private void uploadService_ProgressChangedEventHandler(int uploadedCount, string uploadProgressInfo)
        {
            // The description may be empty; the progress bar presenter then decides the text from
            // the count.
            this.ProgressBarPresenter.SetCurrentProgress(uploadedCount, uploadProgressInfo);

        }

        /// <summary>
        /// 处理商品上传完成事件
        /// </summary>
        /// <param name="successCount">上传成功的数量</param>
        /// <param name="failCount">上传失败的数量</param>
        private void uploadService_UploadEndedEventHandler(int successCount, int failCount)
        {
            try
            {
                // The result view is set up first with shops for _sysList, the upload states, the
                // edit types and the task id, before any result rows are chosen.
                IList<Bean> shops = _uploadService.GetShops(_sysList);
                IList<Bean> uploadStates = _uploadService.GetUploadStates();
                UploadResultPresenter.InitialView(shops, uploadStates, _batchEditTypeList, _taskId);

                // Chooses which rows and state to show. If there are failures it shows them with
                // state 2. Otherwise it tries all records for the task, with state 0. If that is
                // empty too it shows the success rows with state 1. E.g. 3 failed rows give state
                // 2 with those 3 rows; no failures but 10 records give state 0 with the 10.
                int uploadState = 3;
                IList<Sp_uploadTaskDetail> details = new List<Sp_uploadTaskDetail>();
                details = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, "", _taskId);
                if (details == null || details.Count <= 0)
                {
                    details = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.全部任务, "", _taskId);
                    if (details == null || details.Count <= 0)
                    {
                        details = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, "", _taskId);
                        uploadState = 1;
                    }
                    else
                    {
                        uploadState = 0;
                    }
                }
                else
                {
                    uploadState = 2;
                }

                // Database follow-up runs before the result is shown; UpdateShopItem and
                // InsertToHistorydata each re-query the successful details themselves.
                UpdateShopItem();
                InsertToHistorydata();
                UploadResultPresenter.ShowMsg(successCount, failCount);
                UploadResultPresenter.ShowUploadResult(0, uploadState, details, _showMovePhoto);
                // Uses the field, not NewUploadView, so the view must already exist from an
                // earlier Start.
                _uploadView.ShowUploadResult(UploadResultPresenter.UploadResultView);

                // Listeners are told last, once the result screen is in place; an exception
                // anywhere above skips this and is only logged.
                if (UploadEnd != null)
                {
                    UploadEnd(new UploadEndEventArgs()
                    {
                        SuccessCount = successCount,
                        FailCount = failCount
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        private void UpdateShopItem()
        {
            // Item ids of successful details are joined into one string; an empty string means
            // there is nothing to update.
            IList<Sp_uploadTaskDetail> details = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, "", _taskId);
            string itemIds = Sp_uploadTaskDetail.ConnectValuesWithChar(details, "itemId", WrapCharType.None, true);
            if (string.IsNullOrEmpty(itemIds))
            {
                return;
            }

            IList<Sp_item> items = _uploadService.GetSpItemListByIdList(itemIds);
            foreach (Sp_item item in items)
            {
                // Items whose Shopid is 0 or less are skipped.
                if (item.Shopid > 0)
                {
                    _uploadService.UpdateShopItem(item);
                }
            }
        }
        private void InsertToHistorydata()
        {
            IList<Sp_uploadTaskDetail> details = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, "", _taskId);
            if (details != null && details.Count > 0)
            {
                // Drops successful details that still carry a failure message. The i-- after
                // Remove keeps the index on the element that moved into the freed slot. E.g. [a,
                // b(msg), c]: b is removed at i=1, i goes back to 0, and the next pass checks c at
                // i=1.
                for (int i = 0; i < details.Count; i++)
                {
                    if (!string.IsNullOrEmpty(details[i].Uploadfailmsg))
                    {
                        details.Remove(details[i]);
                        i--;
                    }
                }
            }
            string itemIds = Sp_uploadTaskDetail.ConnectValuesWithChar(details, "itemId", WrapCharType.None, true);
            if (string.IsNullOrEmpty(itemIds))
            {
                return;
            }

            IList<Sp_item> items = _uploadService.GetSpItemListByIdList(itemIds);
            foreach (Sp_item item in items)
            {
                // Same shop filter as UpdateShopItem; only items with a positive Shopid are
                // written to history.
                if (item.Shopid > 0)
                {
                    _uploadService.InsertToHistorydata(item);
                }
            }
        }
        #endregion

        #region -- IUploadPresenter 接口实现 --
        /// <summary>
        /// 工具代号
        /// </summary>
        public new string ToolCode
        {
            get { return base.ToolCode; }
            set
            {
                // Also pushes the code into both child presenters, creating them through their
                // lazy getters if they do not exist yet.
                base.ToolCode = value;
                this.ProgressBarPresenter.ToolCode = value;
                this.UploadResultPresenter.ToolCode = value;
            }
        }

        /// <summary>
        /// 获取上传视图
        /// </summary>
        public UserControl UploadView
        {
            get { return this.NewUploadView; }
        }

        /// <summary>
        /// 开始自动写入商品（用于【自动写入】步骤）
        /// </summary>
        /// <param name="taskInfo">进度条顶部的描述文字</param>
        /// <param name="uploadServiceName">上传商品的服务类名称</param>
        /// <param name="taskId">任务编号</param>
        public void Start(string taskInfo, string uploadServiceName, int taskId)
        {
            // Only sets the task and shows a progress bar sized to the waiting details, with the
            // caller's description; it does not call StartUpload.
            _taskId = taskId;

            int taskCount =_uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload,taskId);
            this.ProgressBarPresenter.InitialView(taskInfo, taskCount, 0);
            NewUploadView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);

        }
        /// <summary>
        /// 开始（用于【执行批量修改】步骤）
        /// </summary>
        public void Start(IList<int> batchEditTypeList,int taskId)
        {
            _taskId = taskId;

            // Forwards with showMovePhoto set to true.
            Start(batchEditTypeList, true, taskId);
        }

        public void Start(IList<int> batchEditTypeList, bool showMovePhoto,int taskId)
        {
            _taskId = taskId;

            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;

            // 根据商品记录数，初始化进度条
            int taskCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload,taskId);
            //显示 进度条
           NewUploadView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);

            this.ProgressBarPresenter.InitialView("正在上传商品", taskCount, 0);
            this.ProgressBarPresenter.SetCurrentProgress(0, "");

            // Progress and the final counts come back through the handlers wired in the
            // constructor.
            _uploadService.StartUpload(taskId);
        }

        public void Start(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;

            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;
            // The only overload that sets _sysList, which the end handler passes to GetShops.
            _sysList = sysIdList;

            // 根据商品记录数，初始化进度条
            int taskCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.WaitUpload,taskId);
            //显示 进度条
            NewUploadView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);

            this.ProgressBarPresenter.InitialView("正在上传商品", taskCount, 0);
            this.ProgressBarPresenter.SetCurrentProgress(0, "");

            _uploadService.StartUpload( taskId);
        }

        /// <summary>
        /// 重新执行批量修改
        /// </summary>
        public void Reupload(int taskId)
        {
            _taskId = taskId;

            // Passes null edit types and true for moving photos.
            Reupload(null, true, taskId);
        }

        /// <summary>
        /// 重新执行批量修改
        /// </summary>
        public void Reupload(IList<int> batchEditTypeList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            // Passes a null system id list on to the four-argument overload.
            Reupload(batchEditTypeList, null, showMovePhoto, taskId);
        }

        /// <summary>
        /// 重新执行批量修改
        /// </summary>
        public void Reupload(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            int taskCount = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail,taskId);
            // The service's Reupload runs before Start counts the waiting details again and starts
            // the upload.
            _uploadService.Reupload();

            Start(batchEditTypeList, sysIdList, showMovePhoto, taskId);
        }

        /// <summary>
        /// 当工具退出前的处理
        /// </summary>
        public void OnStop()
        {
            // Stop is called only while the service reports it is running.
            if (_uploadService.InExc)
            {
                _uploadService.Stop();
            }
        }

        /// <summary>
        /// 当上传结束时触发的事件
        /// </summary>
        public event UploadEndEventHandler UploadEnd;

        #endregion

        #region --IServiceUsePresenter

        /// <summary>
        /// 通过任务号获取spitem
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemListByTaskId(int taskId)
        {
            return _uploadService.GetSpItemListByTaskId(taskId);
        }
        #endregion

    }
}
