/*
 * Drives a cancellable progress bar while a service works through a set of items, then hands off
 * to the presenter that shows mobile descriptions. Start stores the item, row and edit-type lists
 * and lets the caller's create presenter host the lazily built view. It then sets up the bar and
 * starts the service. The service reports back through two events subscribed in the constructor.
 * Progress updates go to the view, and completion sets a user config flag, closes the create
 * presenter and opens the display presenter with the stored lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.ToolBox.Tool.View;
using Autofac;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 带取消按钮的进度条呈现器
    /// </summary>
    public class ProgressBarWithCancelPresenter : CommonBasePresenter, IProgressBarWithCancelPresenter
    {
        /// <summary>
        /// Kept from Start so the completion handler can pass the same item, row and edit-type
        /// lists to the display presenter.
        /// </summary>
        private List<int> _itemIdList = null;
        private List<int> _rowIndexList = null;
        private IList<int> _batchEditTypeList = null;
        /// <summary>
        /// Set by Start and closed on completion, so the completion handler relies on Start having
        /// run first.
        /// </summary>
        private ICreateMobileDescPresenter _createMobileDescPresenter = null;
        private IProgressBarWithCancelService _progressBarWithCancelService = null;
        private ProgressBarWithCancelView _progressBarWithCancelView = null;
        private IShowMobileDescPresenter _showMobileDescPresenter = null;

        /// <summary>
        /// 带取消按钮的进度条呈现器
        /// </summary>
        /// <param name="progressBarWithCancelService"></param>
        public ProgressBarWithCancelPresenter(IProgressBarWithCancelService progressBarWithCancelService)
        {
            _progressBarWithCancelService = progressBarWithCancelService;
            RegisterService(_progressBarWithCancelService);

            // Subscribed once per presenter instance, so progress and completion raised by this
            // service reach this presenter's handlers.
            _progressBarWithCancelService.ProgressChangedEvent += new MobileDescChangedEventHandler(_progressBarWithCancelService_ProgressChangedEvent);
            _progressBarWithCancelService.CompletedEvent += new MoblieCompletedEventHandler(_progressBarWithCancelService_CompletedEvent);
        }

        /// <summary>
        /// 新创建ProgressBarWithCancelView视图
        /// </summary>
        public ProgressBarWithCancelView NewProgressBarWithCancelView
        {
            get
            {
                // Created on first access and reused afterwards, with a back reference so the view
                // can reach this presenter.
                if (_progressBarWithCancelView == null)
                {
                    _progressBarWithCancelView = new ProgressBarWithCancelView();
                    _progressBarWithCancelView.ProgressBarWithCancelPresenter = this;
                }

                return _progressBarWithCancelView;
            }
        }

        /// <summary>
        /// 显示手机详情的Presenter
        /// </summary>
        private IShowMobileDescPresenter ShowMobileDescPresenter
        {
            get
            {
                if (_showMobileDescPresenter == null)
                {
                    // Resolved on first use and given this presenter's ToolCode before it is
                    // returned.
                    _showMobileDescPresenter = ObjectGetter.GetPresenter<IShowMobileDescPresenter>();
                    _showMobileDescPresenter.ToolCode = this.ToolCode;
                }

                return _showMobileDescPresenter;
            }
            set
            {
                _showMobileDescPresenter = value;
            }
        }

        private void _progressBarWithCancelService_CompletedEvent()
        {
            //是否重新生成
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "IsCreateMobileDesc", ToolCode, "true");

            // Closes the creating presenter before the display presenter is shown with the lists
            // saved by Start.
            _createMobileDescPresenter.CloseView();
            this.ShowMobileDescPresenter.ShowView(_itemIdList, _rowIndexList, _batchEditTypeList, null);
        }

        private void _progressBarWithCancelService_ProgressChangedEvent(int maxValue, int currentValue, string currentProgressInfo, string taskinfo)
        {
            // Goes through the lazy property, so a progress event arriving before Start still has
            // a view to update.
            NewProgressBarWithCancelView.SetCurrentProgress(maxValue,currentValue,currentProgressInfo,taskinfo);
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, ICreateMobileDescPresenter createMobileDescPresenter)
        {
            _itemIdList = itemIdList;
            _rowIndexList = rowIndexList;
            _batchEditTypeList = batchEditTypeList;
            _createMobileDescPresenter = createMobileDescPresenter;

            //加载进度条
            _createMobileDescPresenter.LoadProgress(this.NewProgressBarWithCancelView);

            // Reading the field directly works because the property call just above created the
            // view; the maximum is the item count, so 5 ids start the bar at 0 of 5.
            _progressBarWithCancelView.InitialView("正在生成手机详情，请耐心等候", itemIdList.Count, 0);
            _progressBarWithCancelService.Start(itemIdList, rowIndexList, batchEditTypeList);
        }

        /// <summary>
        /// 获得显示的视图
        /// </summary>
        public System.Windows.Forms.UserControl ProgressBarWithCancelView
        {
            // Returns the field without creating it, so it is null until Start or
            // NewProgressBarWithCancelView has run.
            get { return _progressBarWithCancelView; }
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public void Stop()
        {
            _progressBarWithCancelService.Stop();
        }
    }
}
