/*
 * Runs the repeat-check result step of the upload flow and chains it to the following steps. Start
 * either shows the repeated items or, when there are none, goes straight to OnNext. OnNext records
 * the task state and starts the Taobao-to-Tmall conversion; its convertFinished handler embeds and
 * starts the item check, and that check's CheckFinished handler records the next state and starts
 * the detail-check step. Child presenters are created lazily on first read and receive this
 * presenter's ToolCode. The stored _spTask is the task every handler reads.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    public  class SecondItemRepeatedCheckPrensenter : CommonBasePresenter, ISecondItemRepeatedCheckPrensenter
    {
        /// <summary>
        /// Registered with the base presenter in the constructor; DelOrUpdateSpItem forwards to it
        /// with the arguments unchanged.
        /// </summary>
        public ISecondItemRepeatedCheckService _scondItemRepeatedCheckService = null;
        private ITaskService _taskService = null;
        /// <summary>
        /// The task this step works on; set by Start and OnNext, then read by the completion
        /// handler, GoBeforeStep and each state update.
        /// </summary>
        private Sp_task _spTask = null;
        private IItemCheckPresenter _checkBarPresenter = null;
        private Tool.ComModule.TransDetail.IPresenter.ITransTaobaoToTmallPresenter _transTaobaoToTmallPresenter = null;
        private IThirdItemDetailCheckPrensenter _thirdItemDetailCheckPrensenter = null;
        private Tool.ComModule.UploadTmallItemStep.View.SecondItemRepeatedCheckView _secondItemRepeatedCheckView = null;
        private IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter = null;
        private IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter = null;
        private Renrafen.Tool.ComModule.RefreshItemList.IPresenter.IRefreshItemListPresenter _refreshItemListPresenter = null;
        public SecondItemRepeatedCheckPrensenter(ISecondItemRepeatedCheckService SecondItemRepeatedCheckService,ITaskService TaskService)
        {
            _scondItemRepeatedCheckService = SecondItemRepeatedCheckService;
            this.RegisterService(_scondItemRepeatedCheckService);

            _taskService = TaskService;
            this.RegisterService(_taskService);
        }

        /// <summary>
        /// Created on first read, and only then is CheckFinished subscribed, so an instance
        /// supplied through the setter carries no handler from this class.
        /// </summary>
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (_checkBarPresenter == null)
                {
                    _checkBarPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    // ToolCode is copied once at creation; a later change to this presenter's
                    // ToolCode does not reach the child.
                    _checkBarPresenter.ToolCode = ToolCode;
                    _checkBarPresenter.CheckFinished += new Tool.ComModule.ItemCheck.IPresenter.CheckFinished(_checkBarPresenter_CheckFinished);
                }
                return _checkBarPresenter;
            }
            set { _checkBarPresenter = value; }
        }
        /// <summary>
        /// Same lazy pattern as ItemCheckPresenter: convertFinished is subscribed only when this
        /// getter creates the instance.
        /// </summary>
        public Tool.ComModule.TransDetail.IPresenter.ITransTaobaoToTmallPresenter TransTaobaoToTmallPresenter
        {
            get
            {
                if (_transTaobaoToTmallPresenter == null)
                {
                    _transTaobaoToTmallPresenter = ObjectGetter.GetPresenter<Tool.ComModule.TransDetail.IPresenter.ITransTaobaoToTmallPresenter>();
                    _transTaobaoToTmallPresenter.ToolCode = ToolCode;
                    _transTaobaoToTmallPresenter.convertFinished += new Tool.ComModule.TransDetail.IPresenter.ConvertFinished(_transTaobaoToTmallPresenter_convertFinished);
                }
                return _transTaobaoToTmallPresenter;
            }
            set { _transTaobaoToTmallPresenter = value; }
        }
        /// <summary>
        /// Runs when conversion ends: puts the item-check view into this step's view and starts the
        /// check on the same task id, so checking always follows conversion.
        /// </summary>
        private void _transTaobaoToTmallPresenter_convertFinished()
        {
            this.View.LoadRepeatedCheckView(ItemCheckPresenter.DisplayView);
            ItemCheckPresenter.Start(_spTask.Id);

        }

        /// <summary>
        /// Raised by the item check; the id list is not used. Records state ItemDetailCheck (9)
        /// with a fresh timestamp before handing the task to the detail-check step.
        /// </summary>
        private void _checkBarPresenter_CheckFinished(IList<int> IdList)
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)Renrafen.Tool.ComModule.UploadTmallItemStep.Common.UploadStateEnum.ItemDetailCheck;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            
            ThirdItemDetailCheckPrensenter.Start(_spTask);
        }
        public IThirdItemDetailCheckPrensenter ThirdItemDetailCheckPrensenter
        {
            get
            {
                if (_thirdItemDetailCheckPrensenter == null)
                {
                    _thirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<IThirdItemDetailCheckPrensenter>();
                    _thirdItemDetailCheckPrensenter.ToolCode = ToolCode;
                }
                return _thirdItemDetailCheckPrensenter;
            }
            set { _thirdItemDetailCheckPrensenter = value; }
        }
        /// <summary>
        /// Built on first read with a back-reference to this presenter; Dispose clears the field so
        /// the next read builds a new view.
        /// </summary>
        public Tool.ComModule.UploadTmallItemStep.View.SecondItemRepeatedCheckView View
        {
            get
            {
                if (_secondItemRepeatedCheckView == null)
                {
                    _secondItemRepeatedCheckView = new Tool.ComModule.UploadTmallItemStep.View.SecondItemRepeatedCheckView();
                    _secondItemRepeatedCheckView.SecondItemRepeatedCheckPrensenter = this;
                }
                return _secondItemRepeatedCheckView;
            }
            set { _secondItemRepeatedCheckView = value; }
        }
        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            get
            {
                if (_firstSetDefaultValuePrensenter == null)
                {
                    _firstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
                    _firstSetDefaultValuePrensenter.ToolCode = ToolCode;

                }
                return _firstSetDefaultValuePrensenter;
            }
            set { _firstSetDefaultValuePrensenter = value; }
        }

        /// <summary>
        /// In this class only Stop reads it, so Stop creates this presenter if nothing has before.
        /// </summary>
        public IItemRepeatedCheckBarPrensenter ItemRepeatedCheckBarPrensenter
        {
            get
            {
                if (_itemRepeatedCheckBarPrensenter == null)
                {
                    _itemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
                    _itemRepeatedCheckBarPrensenter.ToolCode = ToolCode;
                }
                return _itemRepeatedCheckBarPrensenter;
            }
            set { _itemRepeatedCheckBarPrensenter = value; }
        }
        /// <summary>
        /// Also read only by Stop, with the same lazy creation.
        /// </summary>
        public Renrafen.Tool.ComModule.RefreshItemList.IPresenter.IRefreshItemListPresenter RefreshItemListPresenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.RefreshItemList.IPresenter.IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = ToolCode;
                }
                return _refreshItemListPresenter;
            }
            set { _refreshItemListPresenter = value; }
        }

        /// <summary>
        /// A null task is ignored. A null or empty list skips the result screen and advances at
        /// once; otherwise the view shows the list together with the task.
        /// </summary>
        public void Start(Sp_task spTask, IList<CheckRepeatSpitemViewEntity> returnRepeatSpitemList)
        {
            if (spTask == null)
            {
                return;
            }
            // Stored before branching so OnNext and the later handlers see the same task.
            _spTask = spTask;
            if (returnRepeatSpitemList == null || returnRepeatSpitemList.Count == 0)
            {
                this.OnNext(spTask);
            }
            else
            {
                this.View.ShowResult(returnRepeatSpitemList, spTask);
            }
        }
        /// <summary>
        /// Uses the field directly, not View, so View must have been read at least once before this
        /// is called.
        /// </summary>
        public void Dispose()
        {
            _secondItemRepeatedCheckView.Dispose();
            _secondItemRepeatedCheckView = null;
        }
        /// <summary>
        /// Marks the task ItemRepeatedCheckedResult (8), saves it, then embeds the conversion view
        /// and starts conversion by task id; convertFinished continues the chain.
        /// </summary>
        public void OnNext(Sp_task spTask)
        {
            _spTask = spTask;
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)Renrafen.Tool.ComModule.UploadTmallItemStep.Common.UploadStateEnum.ItemRepeatedCheckedResult;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }

            // Reading TransTaobaoToTmallPresenter here creates it and subscribes convertFinished
            // on first use.
            this.View.LoadTransView(TransTaobaoToTmallPresenter.DisplayView);
            TransTaobaoToTmallPresenter.Start(spTask.Id);
        }

        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey,Dictionary<int,string> dicItemIdAndShowUrl )
        {
            _scondItemRepeatedCheckService.DelOrUpdateSpItem(itemDelId, dicItemIdAndOnlinekey, dicItemIdAndShowUrl);
        }

        /// <summary>
        /// Resets the state to None (0), saves it, and reopens the default-value step for the same
        /// task id.
        /// </summary>
        public void GoBeforeStep()
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)Renrafen.Tool.ComModule.UploadTmallItemStep.Common.UploadStateEnum.None;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            this.FirstSetDefaultValuePrensenter.Start(_spTask.Id);
        }

        /// <summary>
        /// Finds the tool's operations by ToolCode and does nothing if none exist; unlike the
        /// detail-check step, it does not call Stop first.
        /// </summary>
        public void GoHomePage()
        {
            ToolOperate uploadToolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (uploadToolOperate != null)
            {
                uploadToolOperate.GoHomePage();
            }
        }

        /// <summary>
        /// Both presenters are created lazily, so a Stop before either was used creates them just
        /// to stop them.
        /// </summary>
        public void Stop()
        {
            this.RefreshItemListPresenter.StopRefresh();
            this.ItemRepeatedCheckBarPrensenter.Stop();
        }
    }
}
