/*
 * Drives one upload run. A Start or Reupload call stores the task id and display options, sizes
 * the progress bar from the task's detail count, shows it in the upload view and, in most
 * overloads, tells the upload service to begin. The service calls back: progress goes straight to
 * the progress bar, and the end callback fills the result filters, picks a result tab, writes
 * successful items to sp_shopitem, swaps in the result view and raises UploadEnd. The fields set
 * by Start are read in that end callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    class UploadPresenter : CommonBasePresenter, IUploadPresenter
    {
        /// <summary>
        /// Delegate list behind the UploadEnd event; null while nobody is subscribed.
        /// </summary>
        private UploadEndEventHandler _uploadEndEventHandler;
        private IList<int> _batchEditTypeList = null;
        private IProgressBarPresenter _progressBarPresenter = null;
        private IUploadResultPresenter _uploadResultPresenter = null;
        private IPicMovePresenter _picMovePresenter = null;
        private IUploadView _uploadView = null;
        private IUploadResultView _uploadResultView = null;
        private IUploadService _uploadService = null;
        /// <summary>
        /// Ids passed to GetShops when building the shop filter; only the four-argument Start
        /// assigns it, so the other Start overloads reuse the last value.
        /// </summary>
        private List<int> _sysList = null;
        private int _taskId = 0;
        private bool _showMovePhoto = false;

        public UploadPresenter(IUploadService uploadService, IUploadView uploadView, IProgressBarPresenter progressBarPresenter
            , IUploadResultPresenter uploadResultPresenter, IUploadResultView uploadResultView)
        {
            _uploadView = uploadView;
            _uploadView.Presenter = this;
            _uploadResultView = uploadResultView;
            _progressBarPresenter = progressBarPresenter;
            _uploadResultPresenter = uploadResultPresenter;
            _uploadService = uploadService;

            // Both service callbacks are wired once here, so every later Start relies on them to
            // move the bar and show the results.
            _uploadService.ProgressChanged += new UploadProgressChanged(uploadService_ProgressChangedEventHandler);
            _uploadService.UploadEnded += new UploadEnded(uploadService_UploadEndedEventHandler);

            this.RegisterService(_uploadService);
        }
        /// <summary>
        /// For each entry whose id list is non-empty, asks the pic-move presenter to move those
        /// ids, passing 0 as the second argument; null or empty input returns at once.
        /// </summary>
        void _uploadService_MovePhotoBeforeUpload(Dictionary<int, IList<int>> dicItemNeedMovePhoto)
        {
            if (dicItemNeedMovePhoto == null || dicItemNeedMovePhoto.Count <= 0)
            {
                return;
            }
            foreach (KeyValuePair<int, IList<int>> keyValuePair in dicItemNeedMovePhoto)
            {
                //移动图片
                if (keyValuePair.Value.Count > 0)
                {
                    this.PicMovePresenter.MoveItemsPics(keyValuePair.Value, 0);
                }
            }
        }
        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Every read fetches a new presenter from ObjectGetter, replacing any value stored
                // by the setter, and stamps it with the current ToolCode.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                _picMovePresenter.ToolCode = ToolCode;
                return _picMovePresenter;
            }
            set
            {
                _picMovePresenter = value;
            }
        }

        private void uploadService_ProgressChangedEventHandler(int uploadedCount, string uploadProgressInfo)
        {
            //报告进度
            _progressBarPresenter.SetCurrentProgress(uploadedCount, uploadProgressInfo);
        }
        private void uploadService_UploadEndedEventHandler(int successCount, int failCount)
        {
            try
            {
                IList<Bean> shopSortBeanList = _uploadService.GetShops(_sysList);
                IList<Bean> uploadStateBeanList = _uploadService.GetUploadStates();
                //结果界面加载筛选条件
                this._uploadResultPresenter.InitialView(shopSortBeanList, uploadStateBeanList, _batchEditTypeList, _taskId);
                // Chooses the result tab from which states have details: failed details give 2,
                // else waiting ones give 0, else successful ones give 1, so the starting 3 is
                // replaced in every branch. Example: 0 failed and 4 waiting shows the waiting list
                // at index 0.
                int selectIndex = 3;
                IList<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();
                uploadTaskDetailList = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadFail, string.Empty, _taskId);
                if (uploadTaskDetailList == null || uploadTaskDetailList.Count < 1)
                {
                    uploadTaskDetailList = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.WaitUpload, string.Empty, _taskId);
                    if (uploadTaskDetailList == null || uploadTaskDetailList.Count < 1)
                    {
                        uploadTaskDetailList = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, string.Empty, _taskId);
                        selectIndex = 1;
                    }
                    else
                    {
                        selectIndex = 0;
                    }
                }
                else
                {
                    selectIndex = 2;
                }
                // Runs before the result is shown, so sp_shopitem already holds the successful
                // items when UploadEnd reaches subscribers.
                InsertToShopItem();
                _uploadResultPresenter.ShowMsg(successCount, failCount);
                _uploadResultPresenter.ShowUploadResult(0, selectIndex, uploadTaskDetailList, this._showMovePhoto);
                _uploadView.ShowUploadResult(this._uploadResultPresenter.UploadResultView);
                //触发上传结束事件
                if (_uploadEndEventHandler != null)
                {
                    // Subscribers receive the same counts the service passed to this handler.
                    UploadEndEventArgs args = new UploadEndEventArgs();
                    args.FailCount = failCount;
                    args.SuccessCount = successCount;
                    _uploadEndEventHandler(args);
                }
            }
            catch (Exception ex)
            {
                // Any exception above is logged and swallowed, so the remaining steps, including
                // raising UploadEnd, are skipped for this run.
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 插入对应的 关系表 sp_shopitem 
        /// </summary>
        private void InsertToShopItem()
        {
            //获取所有上传成功 的项目
            IList<Sp_uploadTaskDetail> shopUploadResultList = _uploadService.GetUploadResult(0, Sp_uploadTaskDetail.UploadStateEnum.UploadSuccess, string.Empty, _taskId);
            // Builds a single-quoted list from the successful details' itemId values; an empty
            // result means nothing succeeded and nothing is inserted.
            string shopUploadResult = Sp_uploadTaskDetail.ConnectValuesWithChar(shopUploadResultList, "itemId", WrapCharType.SingleQuotation, true);

            if (string.IsNullOrEmpty(shopUploadResult))
            {
                return;
            }
            IList<Sp_item> itemList = _uploadService.GetSpItemListByIdList(shopUploadResult);

            foreach (Sp_item item in itemList)
            {
                // Items whose Shopid is 0 or negative get no sp_shopitem row.
                if (item.Shopid <= 0)
                {
                    continue;
                }

                _uploadService.InsertToShopItem(item);
            }
        }



        public override string ToolCode
        {
            get
            {
                return base.ToolCode;
            }
            set
            {
                base.ToolCode = value;
                // Propagates to the child presenters so they share this tool code; the pic-move
                // presenter gets it whenever PicMovePresenter is read.
                _progressBarPresenter.ToolCode = value;
                _uploadResultPresenter.ToolCode = value;
            }
        }


        public UserControl UploadView
        {
            // The as cast returns null when the view is not a UserControl.
            get { return _uploadView as UserControl; }
        }

        public UserControl UploadResultView
        {
            get { return _uploadResultView as UserControl; }
        }

        /// <summary>
        /// Only sets up and shows the progress bar with the caller's text; unlike the other
        /// overloads it never calls StartUpload.
        /// </summary>
        public void Start(string taskInfo, string uploadServiceName, int taskId)
        {
            _taskId = taskId;
            // The bar's maximum is the count of all details of the task, whatever their state.
            int total = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.全部任务, taskId);
            _progressBarPresenter.InitialView(taskInfo, total, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
        }

        public void Start(IList<int> batchEditTypeList, int taskId)
        {
            _taskId = taskId;
            // Defaults showMovePhoto to true; _sysList keeps whatever an earlier call left.
            Start(batchEditTypeList, true, taskId);
        }
        public void Start(IList<int> batchEditTypeList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;
            int total = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.全部任务, taskId);
            _progressBarPresenter.InitialView("正在上传商品", total, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
            // Starting comes last, so the bar is already initialised with its total when progress
            // reports arrive.
            _uploadService.StartUpload(taskId);
        }

        public void Start(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            _showMovePhoto = showMovePhoto;
            _batchEditTypeList = batchEditTypeList;
            _sysList = sysIdList;
            int total = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.全部任务, taskId);
            _progressBarPresenter.InitialView("正在上传商品", total, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
            _uploadService.StartUpload(taskId);
        }

        /// <summary>
        /// Uploads a chosen set of items: the bar total is simply the list's count, and _taskId is
        /// left unchanged, so the end callback still reads results for the last task id.
        /// </summary>
        public void Start(IList<int> itemIds)
        {
            int total = itemIds.Count;
            _progressBarPresenter.InitialView("正在上传商品", total, 0);
            _uploadView.ShowProcessBar(_progressBarPresenter.ProgressBarView);
            _uploadService.StartUploadSelectItem(itemIds);
        }

        public IList<int> GetSelectItemIds()
        {
            return _uploadResultPresenter.GetSelectItemIds();
        }

        public void Reupload(int taskId)
        {
            this._taskId = taskId;
            // Reuploads with no edit-type list and showMovePhoto set to true.
            Reupload(null, true, taskId);
        }

        public void Reupload(IList<int> batchEditTypeList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            Reupload(batchEditTypeList, null, showMovePhoto, taskId);
        }

        public void Reupload(IList<int> batchEditTypeList, List<int> sysIdList, bool showMovePhoto, int taskId)
        {
            _taskId = taskId;
            int total = _uploadService.GetUploadTaskDeailsCount(Sp_uploadTaskDetail.UploadStateEnum.UploadFail, taskId);
            // The service's Reupload runs before Start, which then recounts all of the task's
            // details and starts a fresh upload with these options.
            _uploadService.Reupload();
            Start(batchEditTypeList, sysIdList, showMovePhoto, taskId);
        }

        public void OnStop()
        {
            // Stop is requested only while the service reports InExc; otherwise this does nothing.
            if (_uploadService.InExc)
            {
                _uploadService.Stop();
            }
        }

        #region IUploadPresenter 成员
        public event UploadEndEventHandler UploadEnd
        {
            // Synchronized accessors lock on this instance, so handlers added and removed from
            // several threads do not lose each other's updates.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _uploadEndEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _uploadEndEventHandler -= value;
            }
        }

        #endregion
    }
}
