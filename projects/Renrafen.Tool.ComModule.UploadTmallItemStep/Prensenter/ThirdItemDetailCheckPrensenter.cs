/*
 * Drives the item-detail step of the upload flow. Start stores the task, builds a new item-list
 * presenter for it and embeds that list's view in this step's view; ReOpenShowResult enters the
 * same way. OnNext marks the task ItemDetailCheckedResult (10), saves it and passes the task to a
 * newly obtained picture-move check presenter. Stop and GoHomePage halt the item-check presenter.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    public class ThirdItemDetailCheckPrensenter : CommonBasePresenter, IThirdItemDetailCheckPrensenter
    {
        private IThirdItemDetailCheckService _thirdItemDetailCheckService = null;
        private IItemCheckPresenter _checkBarPresenter = null;
        private Sp_task _spTask = null;
        private ITaskService _taskService = null;
        private Tool.ComModule.UploadTmallItemStep.View.ThirdItemDetailCheckView _thirdItemDetailCheckView = null;

        public ThirdItemDetailCheckPrensenter(IThirdItemDetailCheckService ThirdItemDetailCheckService,ITaskService TaskService)
        {
            _thirdItemDetailCheckService = ThirdItemDetailCheckService;
            this.RegisterService(_thirdItemDetailCheckService);

            _taskService = TaskService;
            this.RegisterService(_taskService);
        }

        /// <summary>
        /// Created on first read with a back-reference to this presenter; Dispose clears the field
        /// so a later read builds a new view.
        /// </summary>
        public Tool.ComModule.UploadTmallItemStep.View.ThirdItemDetailCheckView View
        {
            get
            {
                if(_thirdItemDetailCheckView == null)
                {
                    _thirdItemDetailCheckView = new Tool.ComModule.UploadTmallItemStep.View.ThirdItemDetailCheckView();
                    _thirdItemDetailCheckView.ThirdItemDetailCheckPrensenter = this;
                }

                return _thirdItemDetailCheckView;
            }
            set { _thirdItemDetailCheckView = value; }
        }

        /// <summary>
        /// Created lazily for Stop; unlike the repeat-check step's copy, no CheckFinished handler
        /// is attached here.
        /// </summary>
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (_checkBarPresenter == null)
                {
                    _checkBarPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _checkBarPresenter.ToolCode = ToolCode;
                }
                    return _checkBarPresenter;
            }
            set { _checkBarPresenter = value; }
        }

        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            // A new list presenter is obtained on every Start, so reopening builds a fresh list
            // instead of reusing the previous one.
            IShowItemListPresenter itemShowFilterPresenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
            itemShowFilterPresenter.ToolCode = ToolCode;
            itemShowFilterPresenter.Start(spTask);
            this.View.ShowItemList(itemShowFilterPresenter.DisplayView, spTask);
        }
        public void ReOpenShowResult(Sp_task spTask)
        {
            this.Start(spTask);
        }
        /// <summary>
        /// Uses the field directly, so View must have been read before this is called.
        /// </summary>
        public void Dispose()
        {
            _thirdItemDetailCheckView.Dispose();
            _thirdItemDetailCheckView = null;
        }
        /// <summary>
        /// The state update uses the stored task, while the next step receives the argument; the
        /// picture-move presenter is fetched anew on each call, not cached.
        /// </summary>
        public void OnNext(Sp_task spTask)
        {
            if (_spTask!=null)
            {
                _spTask.Uploadstate = (int)Renrafen.Tool.ComModule.UploadTmallItemStep.Common.UploadStateEnum.ItemDetailCheckedResult;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
 
            IFourthPicMoveCheckPrensenter fourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
            fourthPicMoveCheckPrensenter.ToolCode = ToolCode;
            fourthPicMoveCheckPrensenter.Start(spTask);
        }

        /// <summary>
        /// Stops the item check and goes home only when the tool's operations are found; otherwise
        /// nothing happens.
        /// </summary>
        public void GoHomePage()
        {
            ToolOperate uploadToolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (uploadToolOperate != null)
            {
                Stop();
                uploadToolOperate.GoHomePage();
            }
        }

        public void Stop()
        {
            this.ItemCheckPresenter.Stop();
        }
    }
}
