/*
 * Drives the first duplicate-item check for a task. Start asks the service for the task's items,
 * sizes the progress view to their count and starts the service's check. The service reports back
 * through the ProgressChanged and CheckFinished events. The finish handler stores the task's new
 * upload state and passes the task and the repeated items to the second-check presenter. The task
 * given to Start is kept in a field so that this handler can use it later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    /// <summary>
    /// C2C产品重复检测控制器
    /// </summary>
    public class ItemRepeatedCheckBarPrensenter : CommonBasePresenter, IItemRepeatedCheckBarPrensenter
    {
        private IItemRepeatedCheckBarService _itemRepeatedCheckBarService = null;
        private ITaskService _taskService = null;
        /// <summary>
        /// Set by Start and read again by the finish handler, so it must not change while a check
        /// is running.
        /// </summary>
        private Sp_task _spTask = null;
        private ItemRepeatedCheckBarView _itemRepeatedCheckBarView = null;
        private ISecondItemRepeatedCheckPrensenter _secondItemRepeatedCheckPrensenter = null;
        /// <summary>
        /// C2C产品重复检测控制器构造方法
        /// </summary>
        public ItemRepeatedCheckBarPrensenter(IItemRepeatedCheckBarService itemRepeatedCheckBarService, ITaskService TaskService)
        {
            // Subscribing here means every check this service runs reports to this presenter for
            // its whole lifetime.
            _itemRepeatedCheckBarService = itemRepeatedCheckBarService;
            _itemRepeatedCheckBarService.ProgressChanged += _itemRepeatedCheckBarService_ProgressChanged;
            _itemRepeatedCheckBarService.CheckFinished += _itemRepeatedCheckBarService_CheckFinished;
            // Both services are registered so that a later ToolCode assignment reaches them
            // through the base class.
            RegisterService(_itemRepeatedCheckBarService);
            _taskService = TaskService;
            RegisterService(_taskService);
        }
        /// <summary>
        /// 界面对象。
        /// </summary>
        public ItemRepeatedCheckBarView View
        {
            get
            {
                // Created on first use with a back-reference to this presenter, so its cancel
                // button can call Stop; after Dispose, the next read builds a fresh view.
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

        public ISecondItemRepeatedCheckPrensenter SecondItemRepeatedCheckPrensenter
        {
            get
            {
                // Obtained once, on first use, and given the ToolCode current at that moment; it
                // is not registered, so later ToolCode changes do not reach it.
                if (_secondItemRepeatedCheckPrensenter == null)
                {
                    _secondItemRepeatedCheckPrensenter = ObjectGetter.GetPresenter<ISecondItemRepeatedCheckPrensenter>();
                    _secondItemRepeatedCheckPrensenter.ToolCode = ToolCode;
                }
                return _secondItemRepeatedCheckPrensenter;
            }
            set { _secondItemRepeatedCheckPrensenter = value; }
        }

        private void _itemRepeatedCheckBarService_CheckFinished(IList<CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList)
        {
            // Sets Uploadstate to 2 and stamps the modify time, then saves through the task
            // service before the next step starts.
            if (_spTask != null)
            {
                //保存检测结果。
                _spTask.Uploadstate = 2;
                _spTask.Modifytime = DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            // Runs even when no task is stored, handing on null and the list of items found to
            // already exist in the shop.
            SecondItemRepeatedCheckPrensenter.Start(_spTask, ReturnRepeatSpitemList);
        }

        private void _itemRepeatedCheckBarService_ProgressChanged(int curValue, string progressInfo)
        {
            _itemRepeatedCheckBarView.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 开始检测
        /// </summary>
        /// <param name="spTask"></param>
        public void Start(Sp_task spTask)
        {
            // The task is stored before the null check, so a null call also clears any earlier
            // task.
            _spTask = spTask;
            if (_spTask == null)
            {
                return;
            }

            IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList = _itemRepeatedCheckBarService.NeedCheckRepeatSpitemList(_spTask.Id);
            // With no items, no progress is shown and the finish handler runs at once with an
            // empty list, so the next step is still started from here.
            if (needCheckRepeatSpitemList.Count > 0)
            {
                // The bar runs from 0 to the item count, matching the 1-based indexes the service
                // reports.
                View.InitialView("正在检测重复商品,请稍候...", needCheckRepeatSpitemList.Count, 0);
                _itemRepeatedCheckBarService.CheckRepeatSpitemList(needCheckRepeatSpitemList);
            }
            else
            {
                _itemRepeatedCheckBarService_CheckFinished(new List<CheckRepeatSpitemViewEntity>());
            }
        }
        /// <summary>
        /// 结束检测。
        /// </summary>
        public void Stop()
        {
            // Only sets the service's continue flag to false; the check ends before its next item
            // and the finish handler is not called.
            _itemRepeatedCheckBarService.Stop();
        }
        /// <summary>
        /// 释放控制器
        /// </summary>
        public void Dispose()
        {
            // Releases the view control; this presenter stays subscribed to the service's events.
            _itemRepeatedCheckBarView.Dispose();
            _itemRepeatedCheckBarView = null;
        }
        /// <summary>
        /// 控制器视图
        /// </summary>
        public System.Windows.Forms.UserControl DisplayView
        {
            // Goes through View, so asking for the display control creates the view if it does not
            // exist yet.
            get { return View; }
        }
    }
}
