/*
 * Drives category conversion for one task. Start clears old temporary records, creates a transfer
 * task and its records through ITransSortService, initializes and shows the progress bar, then
 * starts the conversion. The service's ProgressChanged events move the bar forward. TransEnded is
 * marshalled onto the UI thread before TransSortEnded is raised with the id that Start stored. The
 * progress and result presenters are created lazily on first use. Results are shown in the same
 * host view that showed the progress bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.TransSort.View;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;


namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    internal class TransSortPresenter : CommonBasePresenter, ITransSortPresenter
    {
        #region Fields

        /// <summary>
        /// Only the TransSortView getter creates this field. Start and ShowTransSortResult use the
        /// field directly, so the getter must have been read before either of them is called.
        /// </summary>
        private TransSortView _transSortView;

        /// <summary>
        /// 转换类目 Service
        /// </summary>
        private ITransSortService _transSortService;

        /// <summary>
        /// 进度条 Presenter
        /// </summary>
        private IProgressBarPresenter _progressBarPresenter;

        /// <summary>
        /// 转换结果Presenter
        /// </summary>
        private ITransSortResultPresenter _transSortResultPresenter;

        /// <summary>
        /// Start sets this from CreateTransferTask. FireTransferFinished passes this stored value
        /// to TransSortEnded and ignores the id carried by the service's TransEnded event.
        /// </summary>
        private int newTaskId;

        #endregion
        #region 私有属性/方法

        /// <summary>
        /// 进度条 Presenter
        /// </summary>
        private IProgressBarPresenter ProgressBarPresenter
        {
            // The presenter is resolved on the first read, and ToolCode is copied into it only at
            // that moment. It is not passed to RegisterService, so a later change to ToolCode does
            // not reach it.
            get
            {
                if (_progressBarPresenter == null)
                {
                    _progressBarPresenter = ObjectGetter.GetPresenter<IProgressBarPresenter>();
                    _progressBarPresenter.ToolCode = this.ToolCode;
                }
                return _progressBarPresenter;
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.ProgressBarPresenter.Dispose();

            this.TransSortResultPresenter.Dispose();

            if (_transSortView != null)
            {
                _transSortView.Dispose();
                _transSortView = null;
            }
        }

        /// <summary>
        /// 转换结果Presenter
        /// </summary>
        private ITransSortResultPresenter TransSortResultPresenter
        {
            // The presenter is created and given ToolCode only once. Every read, not just the
            // first, fetches the conversion results from the service again and pushes them into
            // the result view.
            get
            {
                if (_transSortResultPresenter == null)
                {
                    _transSortResultPresenter = ObjectGetter.GetPresenter<ITransSortResultPresenter>();
                    _transSortResultPresenter.ToolCode = this.ToolCode;
                }
                IList<AssignSortItemViewEntity> itemSorts = _transSortService.GetItemSortTransResult();
                _transSortResultPresenter.ShowTransSortResult(itemSorts);
                return _transSortResultPresenter;
            }
        }
        #endregion
 
        #region 构造函数

        /// <summary>
        /// The constructor subscribes to both service events. It also registers the service so that
        /// later ToolCode assignments on this presenter are forwarded to it.
        /// </summary>
        public TransSortPresenter( ITransSortService transSortService)
        {
            _transSortService = transSortService;
            _transSortService.ProgressChanged += _transSortService_ProgressChanged;
            _transSortService.TransEnded += _transSortService_TransEnded;
            RegisterService(_transSortService);
        }
        #endregion


        #region ITransSortPresenter 成员
        /// <summary>
        /// 进度变化事件处理
        /// </summary>
        private void transSortService_ProgressChangedEventHandler(int transferedCount, string transProgressInfo)
        {
            this.ProgressBarPresenter.SetCurrentProgress(transferedCount, transProgressInfo);
        }

        /// <summary>
        /// 转换完成事件
        /// </summary>
        public event TransSortEnded TransSortEnded;

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="newTaskId"></param>
        private void transSortService_TransEndedEventHandler(int newTaskId)
        {
            if (TransSortEnded != null)
            {
                TransSortEnded(newTaskId);
            }
        }
        /// <summary>
        /// 审核结果
        /// </summary>
        public void ShowTransSortResult()
        {
            // Reading TransSortResultPresenter here reloads the results, and the read on the next
            // line reloads them again before the check runs.
            _transSortView.ShowTransSortResult(TransSortResultPresenter.TransSortResultVeiw);

            //检查是否存在转换结果是否存在未分配的层级
            TransSortResultPresenter.CheckTransSortResult();
        }

        /// <summary>
        /// 返回结果的条数
        /// </summary>
        /// <returns></returns>
        public int GetTransItemRsCount()
        {
            // The count is taken from the result view's rows after the getter has reloaded them
            // from the service.
            return TransSortResultPresenter.GetCount();
        }

        /// <summary>
        /// 得到类目转换界面
        /// </summary>
        public UserControl TransSortView
        {
            get
            {
                if (_transSortView == null)
                {
                    _transSortView = new TransSortView();
                    // This back reference lets the view call into this presenter.
                    _transSortView.Presenter = this;
                }
                return _transSortView;
            }
        }
        
        /// <summary>
        /// 开始转换
        /// </summary>
        public void Start(int taskId)
        {
            //得到主任务的数据
            Sp_task task = _transSortService.GetTaskById(taskId);
            //得到子任务的数据
            Sp_childTask childTask = _transSortService.GetChildTaskByTaskId(taskId);

            //清空商品转换临时记录表的数据
            _transSortService.DeleteTransferRecord();
            //从数据库里获取所有数据
            IList<Sp_item> items = _transSortService.GetAllSpItemByTaskId(taskId);

            //创建转换任务（临时）
            newTaskId = _transSortService.CreateTransferTask(taskId, childTask, items.Count);
            // The records are created for the child task's target shop and target system.
            _transSortService.CreateSpTransferRecord(items, childTask.Toshopid,childTask.Tosysid );

            int totalCount = _transSortService.GetTransferRecordCount();
            // The progress bar maximum is the number of stored transfer records rather than
            // items.Count. The bar is initialized and shown before StartTrans, so progress reports
            // arrive at a prepared bar.
            ProgressBarPresenter.InitialView("正在转换商品类目......", totalCount, 0);
            

            //显示界面
            _transSortView.ShowProcessBar(ProgressBarPresenter.ProgressBarView);

            //开始类目转换
            _transSortService.StartTrans();
        }
        void _transSortService_ProgressChanged(int transferedCount, string transProgressInfo)
        {
            // This handler forwards the service's transferred count and message to the progress
            // bar unchanged.
            ProgressBarPresenter.SetCurrentProgress(transferedCount, transProgressInfo);
        }
        void _transSortService_TransEnded(int newTaskId)
        {
            // Exceptions from marshalling or from TransSortEnded subscribers are logged and
            // swallowed here, so they never propagate back into the service that raised
            // TransEnded.
            try
            {
                FireTransferFinishedSafe();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        private delegate void FireTransferFinishedDel();
        private void FireTransferFinishedSafe()
        {
            // InvokeRequired is true when this runs on a thread other than the one that owns
            // InvokeLabel. Control.Invoke then runs FireTransferFinished on the owning thread and
            // blocks until it returns, so subscribers always run on the UI thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireTransferFinishedDel del = new FireTransferFinishedDel(FireTransferFinished);
                ToolServer.InvokeLabel.Invoke(del);
                return;
            }

            FireTransferFinished();
        }
        private void FireTransferFinished()
        {
            // The event is raised only when something has subscribed.
            if (TransSortEnded != null)
            {
                TransSortEnded(newTaskId);
            }
        }
        /// <summary>
        /// 是否所有的商品都分配好了层级
        /// </summary>
        /// <returns></returns>
        public bool AllAssignedSort()
        {
            return _transSortService.AllAssignedSort();
        }

        /// <summary>
        /// 中止
        /// </summary>
        public void OnStop()
        {
            // Stop is called only while the service reports that a conversion is running, so
            // calling OnStop when idle does nothing.
            if (_transSortService.InExc)
            {
                _transSortService.Stop();
            }
        }
        #endregion
        #region QQ检查重复商品

        /// <summary>
        /// 检查重复商品的界面显示变量
        /// </summary>
        private IList<CheckRepeatSpitemViewEntity> _checkResultEntity;

        /// <summary>
        /// 设置要检查的商品结果
        /// </summary>
        /// <param name="itemIsExistList"></param>
        public void SetCheckViewEntity(IList<CheckRepeatSpitemViewEntity> itemIsExistList)
        {
            // This keeps the caller's list reference; it does not make a copy.
            _checkResultEntity = itemIsExistList;
        }
        /// <summary>
        /// 得到检查的商品结果
        /// </summary>
        /// <returns></returns>
        private IList<CheckRepeatSpitemViewEntity> GetCheckViewEntity()
        {
            return _checkResultEntity;
        }
        #endregion
    }
}
