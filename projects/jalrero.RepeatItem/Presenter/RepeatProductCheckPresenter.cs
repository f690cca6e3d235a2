/*
 * Shows a progress view while the service checks a task's items for duplicates, then hands the
 * task to the result presenter. Start stores the task id, sets up and shows the view, and starts
 * the service check when the id is nonzero. Progress events reach the view through its
 * FireProgressChangedThreadSafe method. The completion event updates the task through the service,
 * disposes the view and starts the result presenter with the same task id. Stop asks the service
 * to stop and disposes the view.
 */
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.View;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.Common;
using Renrafen.ToolBox.Common;

namespace jalrero.RepeatItem.Presenter
{
    public class RepeatProductCheckPresenter: IRepeatProductCheckPresenter
    {
        private RepeatProductCheckView _repeatProductCheckView;
        private int _taskId;

        private IRepeatProductCheckService _repeatProductCheckService;
        private ChooseShopView _chooseShopView;

        private ICheckResultPresenter _checkResultPresenter;

        private IChooseShopPresenter _chooseShopPresenter;

        public RepeatProductCheckPresenter(IRepeatProductCheckService repeatProductCheckService)
        {
            _repeatProductCheckService = repeatProductCheckService;
            // The events are subscribed once in the constructor, so every check run by this
            // instance reports to these handlers.
            _repeatProductCheckService.ProgressChanged += new ProgressChangedEventHandler(_repeatProductCheckService_ProgressChanged);
            _repeatProductCheckService.RepeateCheckCompleted += new RepeatCheckCompletedEventHandler(_repeatProductCheckService_RepeateCheckCompleted);
        }

        #region 属性加载
        /// <summary>
        /// 加载重复商品检测视图
        /// </summary>
        private RepeatProductCheckView RepeatProductCheckView
        {
            get
            {
                if (_repeatProductCheckView == null)
                {
                    _repeatProductCheckView = new RepeatProductCheckView();
                    _repeatProductCheckView.RepeatProductCheckPresenter = this;
                }
                return _repeatProductCheckView;
            }
        }

        private ChooseShopView ChooseShopView
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopView = new ChooseShopView();
                }
                return _chooseShopView;
            }
        }

        private ICheckResultPresenter CheckResultPresenter
        {
            get
            {
                if (_checkResultPresenter == null)
                {
                    _checkResultPresenter = ObjectGetter.GetPresenter<ICheckResultPresenter>();
                }
                return _checkResultPresenter;
            }
        }

        private IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                }
                return _chooseShopPresenter;
            }
        }
        #endregion

        public void Start(int taskId)
        {
            _taskId = taskId;

            #region 进度条初始化
            RepeatProductCheckView.InitialView("正在进行重复商品检测，请稍后", 100, 0);

            RepeatProductCheckView.ShowView();
            #endregion

            int shopId = ChooseShopView.Checkedindex;

            // With task id 0 the view is shown but no check starts, so no completion event moves
            // the flow on to the result view.
            if(_taskId!=0)
                _repeatProductCheckService.CheckRepeatProduct(_taskId, shopId);

        }

        public void Stop()
        {
            //资源释放
            _repeatProductCheckService.StopCheck();
            Dispose();
        }

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            // The field is set to null so the next Start creates a new view. Both Stop and the
            // completion handler go through here.
            if (_repeatProductCheckView != null)
            {
                _repeatProductCheckView.Parent = null;
                _repeatProductCheckView.Dispose();
                _repeatProductCheckView = null;
            }
        }
        #endregion

        #region 进度条更新
        private void _repeatProductCheckService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // The field is tested, not the property, so a late progress event after Dispose does
            // not create a new view.
            if (_repeatProductCheckView != null)
            {
                _repeatProductCheckView.FireProgressChangedThreadSafe(viewEntity);
            }
        }
        private void _repeatProductCheckService_RepeateCheckCompleted(int checkedCount)
        {
            // The task is updated before the result presenter starts, so the result view loads
            // only after that update has run.
            _repeatProductCheckService.UpdateSpTask(_taskId);
            //资源释放
            Dispose();

            CheckResultPresenter.Start(_taskId);
            
        }
        #endregion


    }
}
