/*
 * Runs the item download for a task by hosting a shared refresh presenter's view, then moves on to
 * the duplicate check when that refresh ends. Start stores the task id, places the child
 * presenter's display view into this presenter's view and starts the child on the task. The child
 * is created lazily with the tool code and a RefreshFinished subscription. When that event fires,
 * the child and the view are disposed and the check presenter starts with the stored task id. Stop
 * ends the refresh early, unsubscribes and drops the child.
 */
using System;
using jalrero.RepeatItem.IPresenter;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.View;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.Common;

namespace jalrero.RepeatItem.Presenter
{
    public class RefreshShopItemListPresenter : IRefreshShopItemListPresenter
    {
        private IRefreshItemListPresenter _refreshItemListPresenter;
        private RefreshItemListView _refreshItemListView;
        private IRefreshItemListService _refreshItemListService;
        private int _taskId;
        private IRepeatProductCheckPresenter _repeatProductCheckPresenter;

        public RefreshShopItemListPresenter(IRefreshItemListService refreshItemListService)
        {
            _refreshItemListService = refreshItemListService;
        }

        #region 子项引用
        //子项
        private IRefreshItemListPresenter RefreshItemListPresenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    // The tool code is set before the child can be started. The finish handler
                    // attached on the next line is what moves the flow on to the check step.
                    _refreshItemListPresenter.ToolCode = CommonData.ToolCode;
                    _refreshItemListPresenter.RefreshFinished += new RefreshEndEventHandler(RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
        }

        private IRepeatProductCheckPresenter RepeatProductCheckPresenter
        {
            get
            {
                if (_repeatProductCheckPresenter == null)
                {
                    _repeatProductCheckPresenter = ObjectGetter.GetPresenter<IRepeatProductCheckPresenter>();
                }
                return _repeatProductCheckPresenter;
            }
        }

        /// <summary>
        /// 刷新重复商品加载视图
        /// </summary>
        private RefreshItemListView RefreshItemListView
        {
            get
            {
                if (_refreshItemListView == null)
                {
                    _refreshItemListView = new RefreshItemListView();
                    _refreshItemListView.RefreshShopItemListPresenter = this;
                }
                return _refreshItemListView;
            }
        }
        #endregion

        public void Start(int taskId)
        {
            _taskId = taskId;
            // This property access creates the child on first use, so the same instance is started
            // on the next line.
            this.RefreshItemListView.LoadView(RefreshItemListPresenter.DisplayView);

            //同步商品
            RefreshItemListPresenter.Start(taskId);
        }


        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            if (_refreshItemListView != null)
            {
                _refreshItemListView.Parent = null;
                _refreshItemListView.Dispose();
                _refreshItemListView = null;
            }
        }
        public void Stop()
        {
            if (_refreshItemListPresenter != null)
            {
                _refreshItemListPresenter.StopRefresh();

                // A new delegate for the same method removes the earlier subscription, because
                // delegates with the same target and method compare equal. This stops a stopped
                // child from starting the check.
                _refreshItemListPresenter.RefreshFinished -= new RefreshEndEventHandler(RefreshFinished);
                _refreshItemListPresenter.Dispose();
                // Setting the field to null makes the next access build and subscribe a new child.
                _refreshItemListPresenter = null;
            }

            Dispose();
        }
        #endregion

        private void RefreshFinished()
        {
            try
            {
                RefreshItemListPresenter.Dispose();
                Dispose();

                // _taskId is the value stored by Start. Any exception here, from disposal or from
                // starting the check, is logged and not rethrown.
                this.RepeatProductCheckPresenter.Start(_taskId);
            }
            catch(Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }
    }
}
