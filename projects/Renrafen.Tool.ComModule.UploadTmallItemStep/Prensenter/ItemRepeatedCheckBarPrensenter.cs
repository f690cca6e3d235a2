/*
 * Runs the duplicate-item check with a progress bar, then hands the results to the second
 * duplicate-check presenter. Start loads the task's items from the service, sets up the view and
 * starts the service's check. The service reports back through ProgressChanged and CheckFinished,
 * which are wired in the constructor. On finish, the task's Uploadstate is set to 7 and
 * SecondItemRepeatedCheckPrensenter.Start receives the task and the list the service returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    /// <summary>
    /// 检测商品重复提示控制器
    /// </summary>
    public class ItemRepeatedCheckBarPrensenter : CommonBasePresenter, IItemRepeatedCheckBarPrensenter
    {
        private IItemRepeatedCheckBarService _itemRepeatedCheckBarService = null;
        private ITaskService _taskService = null;
        private Sp_task _spTask = null;

        public ItemRepeatedCheckBarPrensenter(IItemRepeatedCheckBarService itemRepeatedCheckBarService, ITaskService TaskService)
        {
            _itemRepeatedCheckBarService = itemRepeatedCheckBarService;
            // Both handlers are attached once, here, so they fire for every check this service
            // runs during this presenter's lifetime.
            _itemRepeatedCheckBarService.ProgressChanged+=new CheckProgressChanged(_itemRepeatedCheckBarService_ProgressChanged);
            _itemRepeatedCheckBarService.CheckFinished+=new CheckFinished(_itemRepeatedCheckBarService_CheckFinished);
            base.RegisterService(_itemRepeatedCheckBarService);

            _taskService = TaskService;
            RegisterService(_taskService);
        }

        private ItemRepeatedCheckBarView _itemRepeatedCheckBarView = null;
        public ItemRepeatedCheckBarView View
        {
            get
            {
                // The view is created on first read and given a back-reference to this presenter.
                if (_itemRepeatedCheckBarView == null)
                {
                    _itemRepeatedCheckBarView = new ItemRepeatedCheckBarView();
                    _itemRepeatedCheckBarView.ItemRepeatedCheckBarPrensenter = this;
                }
                return _itemRepeatedCheckBarView;
            }
            set
            {
                _itemRepeatedCheckBarView = value;
            }
        }

        private ISecondItemRepeatedCheckPrensenter _secondItemRepeatedCheckPrensenter = null;
        /// <summary>
        /// 与用户交互检测重复商品控制器
        /// </summary>
        public ISecondItemRepeatedCheckPrensenter SecondItemRepeatedCheckPrensenter
        {
            get {
                // The second presenter is obtained lazily from ObjectGetter and gets this
                // presenter's ToolCode.
                if (_secondItemRepeatedCheckPrensenter == null)
                {
                    _secondItemRepeatedCheckPrensenter = ObjectGetter.GetPresenter<ISecondItemRepeatedCheckPrensenter>();
                    (_secondItemRepeatedCheckPrensenter as ICommonPresenterBase).ToolCode = this.ToolCode;
                }
                return _secondItemRepeatedCheckPrensenter;
            }
            set { _secondItemRepeatedCheckPrensenter = value; }
        }

        private void _itemRepeatedCheckBarService_CheckFinished(IList<CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList)
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = 7;
                _spTask.Modifytime = DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            // The second step is started whether or not the task was saved, with the list returned
            // by the service.
            this.SecondItemRepeatedCheckPrensenter.Start(_spTask, ReturnRepeatSpitemList);
        }

        private void _itemRepeatedCheckBarService_ProgressChanged(int curValue, string progressInfo)
        {
            // This uses the field directly. Start creates the view before starting the check, so
            // progress reports arrive after the view exists.
            _itemRepeatedCheckBarView.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 开始检测重复商品
        /// </summary>
        /// <param name="spTask">任务</param>
        public void Start(Sp_task spTask)
        {
            // The task is stored before the null check, so a null call also clears any task stored
            // earlier.
            _spTask = spTask;
            if (_spTask == null)
            {
                return;
            }

            IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList = _itemRepeatedCheckBarService.NeedCheckRepeatSpitemList(_spTask.Id);           

            // With no items, no view is initialised and no check is started; the finish handler
            // runs at once with an empty list, so the second step is still opened.
            if (needCheckRepeatSpitemList.Count > 0)
            {
                // The progress bar is set up with a message, the item count as its total and 0 as
                // its starting value.
                View.InitialView("正在检测重复商品,请稍候...", needCheckRepeatSpitemList.Count, 0);

                // The result comes back later through the CheckFinished handler, not as a return
                // value.
                _itemRepeatedCheckBarService.CheckRepeatSpitemList(needCheckRepeatSpitemList);
            }
            else
            {
                _itemRepeatedCheckBarService_CheckFinished(new List<CheckRepeatSpitemViewEntity>());
            }
        }
        /// <summary>
        /// 停止检测
        /// </summary>
        public void Stop()
        {
            _itemRepeatedCheckBarService.Stop();
        }
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // The field is cleared, so the next read of View or DisplayView builds a new view.
            // Calling this before any view exists dereferences a null field.
            _itemRepeatedCheckBarView.Dispose();
            _itemRepeatedCheckBarView = null;
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public UserControl DisplayView
        {
            // Reading this property creates the view if it does not exist yet.
            get { return View; }
        }
    }
}
