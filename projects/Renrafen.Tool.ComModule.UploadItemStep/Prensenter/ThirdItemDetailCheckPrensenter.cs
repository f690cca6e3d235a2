/*
 * Runs one step of an upload flow for an Sp_task. Start builds a show-item-list presenter for the
 * task and places its display view in this step's view. OnNext saves upload state 5 on the task
 * kept by Start and then starts the fourth-step presenter. GoHomePage stops the item-check
 * presenter before it returns to the home page.
 */
using System;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    public class ThirdItemDetailCheckPrensenter : CommonBasePresenter, IThirdItemDetailCheckPrensenter
    {
        private IThirdItemDetailCheckService _thirdItemDetailCheckService = null;
        /// <summary>
        /// Holds the task passed to the latest Start; OnNext updates this task, not the one passed
        /// to OnNext.
        /// </summary>
        private Sp_task _spTask = null;
        public ThirdItemDetailCheckPrensenter(IThirdItemDetailCheckService ThirdItemDetailCheckService,ITaskService TaskService)
        {

            _thirdItemDetailCheckService = ThirdItemDetailCheckService;
            base.RegisterService(_thirdItemDetailCheckService);

            _taskService = TaskService;
            base.RegisterService(_taskService);
        }
        private ThirdItemDetailCheckView _thirdItemDetailCheckView = null;
        public ThirdItemDetailCheckView View
        {
            get
            {
                // The view is created on first read and given a reference back to this presenter,
                // so its calls reach this instance.
                if (_thirdItemDetailCheckView == null)
                {
                    _thirdItemDetailCheckView = new ThirdItemDetailCheckView();
                    _thirdItemDetailCheckView.ThirdItemDetailCheckPrensenter = this;

                }
                return _thirdItemDetailCheckView;
            }
            set { _thirdItemDetailCheckView = value; }
        }

        private IItemCheckPresenter _checkBarPresenter = null;
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            { 
                // Created on first read and given this presenter's ToolCode; the setter can
                // replace it with another instance.
                if (_checkBarPresenter == null)
                {
                    _checkBarPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _checkBarPresenter.ToolCode = ToolCode;
                }
                return _checkBarPresenter;
            
            }
            set { _checkBarPresenter = value; }
        }



        //开始控件只含一个视图Start
        public void Start(Sp_task spTask)
        { 
            // Kept so that OnNext can later save the new state on this same task.
            this._spTask = spTask;
            // Each Start asks ObjectGetter for a list presenter and sets its ToolCode before
            // starting it with the task.
            IShowItemListPresenter showItemListPrensenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
            showItemListPrensenter.ToolCode = ToolCode;
            showItemListPrensenter.Start(spTask);
            View.ShowItemList(showItemListPrensenter.DisplayView,spTask);
            
        
        }



        /// <summary>
        /// 重新过来直接加载界面
        /// </summary>
        public void ReOpenShowResult(Sp_task spTask)
        {
            // Reopening reruns Start, so the screen is rebuilt the same way as on first entry.
            Start(spTask);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            //释放view
            _thirdItemDetailCheckView.Dispose();
            _thirdItemDetailCheckView = null;


        }
        #region 实现向前或向后操作

        

        private ITaskService _taskService = null;

        

        /// <summary>
        /// 跳入下一个模块
        /// </summary>
        /// <param name="spTask"></param>
        public void OnNext(Sp_task spTask)
        {
            
          
            // If Start has not run, no task state is saved, but the next step still starts below.
            if (_spTask != null)
            {
                // The state and modify time are set on the held task, then UpdateSpTask saves that
                // task.
                this._spTask.Uploadstate = 5;
                this._spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(this._spTask);

            }
            

            // The next step is started with the spTask argument, which may differ from the held
            // task.
            IFourthPicMoveCheckPrensenter fourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
            fourthPicMoveCheckPrensenter.ToolCode = ToolCode;
            fourthPicMoveCheckPrensenter.Start(spTask);

   
          
        }

        /// <summary>
        /// 跳转到首页
        /// </summary>
        public void GoHomePage()
        {
            ToolOperate operate = ToolInfo.GetToolOperate(ToolCode);
            // If the tool has no operate for this ToolCode, nothing happens and Stop is not
            // called.
            if (operate != null) 
            {
                Stop();
                operate.GoHomePage();
            
            }
        }

        public void Stop()
        {
            // The getter creates the item-check presenter if needed, so Stop always has a
            // presenter to stop.
            ItemCheckPresenter.Stop();
            
        
            
            
        }
        #endregion
    }
}
