/*
 * Entry point of the duplicate-check flow: it decides whether to begin a new check or resume an
 * unfinished one, then hands a task to the next presenter. Start asks the service for the latest
 * task. If there is none, or its Uploadstate is 2, it shows the shop list, deleting the finished
 * task first. Otherwise it shows a message with the task's modify time and Num and waits for
 * OnContinue or OnRestart. OnNextStep creates a task for the chosen shop and starts the item
 * download. OnContinue resumes the stored task at the download step or at the result step.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.View;
using jalrero.RepeatItem.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.RepeatItem.Presenter
{
    public class ChooseShopPresenter : IChooseShopPresenter
    {
        /// <summary>
        /// Latest task as read by Start. OnContinue reads the task again and does not use this
        /// field.
        /// </summary>
        private Sp_task spTask;
        private IChooseShopService _chooseShopService;
        public ChooseShopView _chooseShopView;
        private OpreationMessageView _opreationMessageView;

        private IRefreshShopItemListPresenter _refreshShopItemListPresenter;
        private IRepeatProductCheckPresenter _repeatProductCheckPresenter;
        private ICheckResultPresenter _checkResultPresenter;

        
        public ChooseShopPresenter(IChooseShopService chooseShopService)
        {
            this._chooseShopService = chooseShopService;
        }

        /// <summary>
        /// Created once with a reference back to this presenter so its controls can call into it.
        /// Dispose clears the field, so the next Start builds a new view.
        /// </summary>
        public ChooseShopView ChooseShopView
        {
            get
            {
                if (_chooseShopView == null)
                {
                    _chooseShopView = new ChooseShopView();
                    _chooseShopView.ChooseShopPresenter = this;
                }
                return _chooseShopView;
            }
        }
        public IRepeatProductCheckPresenter RepeatProductCheckPresenter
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

        public ICheckResultPresenter CheckResultPresenter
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

        private IRefreshShopItemListPresenter RefreshShopItemListPresenter
        {
            get
            {
                if (_refreshShopItemListPresenter == null)
                { 
                    _refreshShopItemListPresenter = ObjectGetter.GetPresenter<IRefreshShopItemListPresenter>();
                }
                return _refreshShopItemListPresenter;
            }
        }

        /// <summary>
        /// 操作提示视图
        /// </summary>
        private OpreationMessageView OpreationMessageView
        {
            get
            {
                if (_opreationMessageView == null)
                {
                    _opreationMessageView = new OpreationMessageView();
                    _opreationMessageView.ChooseShopPresenter = this;
                }
                return _opreationMessageView;
            }
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        public void Start()
        {
            int repeatCount = 0;
             // spTask is null when the service finds no task; otherwise its Uploadstate picks one
             // of the branches below.
             spTask= _chooseShopService.GetLatestTaskAndRepeatCount(ref repeatCount);

            if (spTask == null)//没有任何正在进行的任务
            {
                this.ChooseShopView.ShowView();
                RefresgShop();
            }
            else if (spTask.Uploadstate == 2)//已完成
            {
                // The finished task is deleted before the shop list is shown, so the next Start
                // does not find it again.
                _chooseShopService.DeleteSpTask();
                this.ChooseShopView.ShowView();
                RefresgShop();
            }
            else
            {
                // Any other Uploadstate counts as an unfinished task. The user sees its last
                // modify time and Num and then chooses OnContinue or OnRestart.
                OpreationMessageView.ShowView();
                RefreshOpreationMessage(spTask.Modifytime.ToString(), spTask.Num);
            }

        }
        public void CreateShop()
        {
            // When AddNewShop returns false, the shop list is not reloaded.
            bool response = ToolServer.ShopData.AddNewShop();

            if (response == false)
                return;

            RefresgShop();
        }

        /// <summary>
        /// Each view is detached from its parent, disposed and set to null, so the lazy properties
        /// create fresh views the next time they are used.
        /// </summary>
        public void Dispose()
        {
            if (_chooseShopView != null)
            {
                _chooseShopView.Parent = null;
                _chooseShopView.Dispose();
                _chooseShopView = null;
            }
            if (_opreationMessageView != null)
            {
                _opreationMessageView.Parent = null;
                _opreationMessageView.Dispose();
                _opreationMessageView = null;
            }
        }

        public void OnContinue()
        {
            // The task is read again from the service rather than taken from the field set in
            // Start. An Uploadstate other than 0 or 1 does nothing here.
            Sp_task spTask = this._chooseShopService.GetLatestTask();

            //从上次中断的地方开始
            if (spTask.Uploadstate == 0)// 下载数据
            {
                this.RefreshShopItemListPresenter.Start(spTask.Id);
            }
            
            else if (spTask.Uploadstate == 1)//查重
            {
                this.CheckResultPresenter.Start(spTask.Id);
            }
        }

        public void OnRestart()
        {
            // The order matters. The stored task is deleted and the current views are dropped, and
            // only then does Start run. That Start builds new views and reads the latest task
            // after the deletion.
            this._chooseShopService.DeleteSpTask();
            Dispose();
            Start();
        }

        public void OnNextStep(int shopId)
        {
            // CreateNewTask returns the new task. Its Id is carried through the download, check
            // and result presenters.
            Sp_task spTask = this._chooseShopService.CreateNewTask(shopId);
            //下载数据

            this.RefreshShopItemListPresenter.Start(spTask.Id);
        }


       

        /// <summary>
        /// 加载系统+商店视图
        /// </summary>
        private void RefresgShop()
        {
            IShopData flefService = ToolServer.ShopData;
            // Loads the shops for the system ids in the array and binds them to the shop view,
            // creating the view if needed.
            IList<BeanWithImg> list = flefService.GetShopBeanImgsBySys(new int[] { 1, 2 });

            ChooseShopView.BindShopList(list);
        }

        private void RefreshOpreationMessage(string latestTime, int count)
        {
            OpreationMessageView.ShowMessage(latestTime, count);
        }

        //删除sp_task
        public void DeleteSpTask()
        {
            this._chooseShopService.DeleteSpTask();
        }

        public int CheckRuleChoose()
        {
            bool isComP = ChooseShopView.rdbCheckRulName.Checked;

            return 0;//对比所有
        }
    }
}
