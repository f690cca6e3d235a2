/*
 * Drives the default-value step of an upload task. Start loads the task by id and fills the view.
 * For system id 9 the view gets only the task; otherwise it also gets the shop's saved default
 * values and a province table. Most other methods pass straight through to the default-value
 * service. OnNext saves a new upload state on the task and starts the item-list refresh, and the
 * refresh's finish event then starts the repeated-item check. The insert methods use the task
 * stored by Start and the defaults stored by SaveSpDefaultValue, so those two must run first.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Data;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.Upload.Common;
using Renrafen.Tool.ComModule.PicMove.View;
using Renrafen.Tool.ComModule.RefreshItemList;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.Presenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Service;
using Renrafen.Tool.ComModule.ShowItemList.Common;
using RenrafenCommonUtil;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    public class FirstSetDefaultValuePrensenter : CommonBasePresenter, IFirstSetDefaultValuePrensenter
    {
        IFirstSetDefaultValueService _firstSetDefaultValueService = null;
        ITaskService _taskService = null;
        /// <summary>
        /// Set by Start and read later by the refresh-finished handler and both insert delegates;
        /// stays null if the task lookup returned nothing.
        /// </summary>
        Sp_task _spTask = null;
        /// <summary>
        /// Null until SaveSpDefaultValue runs; InsertDefValueToSpItemDel passes whatever value is
        /// here at that moment.
        /// </summary>
        Sp_defaultValue _spDefaultValue = null;

        FirstSetDefaultValueView _firstSetDefaultValueView = null;
        IRefreshItemListPresenter _refreshItemListPresenter = null;
        Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter = null;

        public FirstSetDefaultValuePrensenter(IFirstSetDefaultValueService firstSetDefaultValueService, ITaskService TaskService)
        {
            _firstSetDefaultValueService = firstSetDefaultValueService;
            _taskService = TaskService;
            RegisterService(_firstSetDefaultValueService);
            RegisterService(_taskService);      
           
        }
        public FirstSetDefaultValueView View
        {
            get
            {
                // The view is created lazily on first access and given a back-reference to this
                // presenter; a view assigned through the setter does not get that reference from
                // here.
                if (_firstSetDefaultValueView == null)
                {
                    _firstSetDefaultValueView = new FirstSetDefaultValueView();                 
                    _firstSetDefaultValueView.FirstSetDefaultValuePrensenter = this;               

                }
                return _firstSetDefaultValueView;
            }
            set { _firstSetDefaultValueView = value; }
        }
        public IRefreshItemListPresenter RefreshItemListPresenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    // The RefreshFinished handler is attached only here, when the getter creates
                    // the presenter. A presenter assigned through the setter will not call back
                    // into refreshItemListPresenter_RefreshFinished.
                    _refreshItemListPresenter = ObjectGetter.GetPresenter< IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = ToolCode;
                    _refreshItemListPresenter.RefreshFinished += new RefreshEndEventHandler(refreshItemListPresenter_RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
            set { _refreshItemListPresenter = value; }
        }
        public Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IItemRepeatedCheckBarPrensenter RepeatedCheckBarPrensenter
        {
            get
            {
                if (_itemRepeatedCheckBarPrensenter == null)
                {
                    _itemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter.IItemRepeatedCheckBarPrensenter>();
                    // ToolCode is copied once at creation, so a later change to this presenter's
                    // ToolCode is not passed on.
                    _itemRepeatedCheckBarPrensenter.ToolCode = ToolCode;
                }
                return _itemRepeatedCheckBarPrensenter;
            }
            set { _itemRepeatedCheckBarPrensenter = value; }
        }        

        public void Start(int taskId)
        {         

            _spTask = _taskService.GetSpTask(taskId);
            if (_spTask!=null)
            {
                // For system id 9 no default values or province data are loaded; the view is
                // initialized from the task alone.
                if (_spTask.Sysid == 9)
                {
                    View.InitialView(_spTask);
                }
                else
                {
                    Sp_defaultValue SpDefaultValue = _firstSetDefaultValueService.GetDefaulValue(_spTask.Shopid);
                    // Only the province list for parent id 0 is loaded here; city rows are fetched
                    // later through GetCityDt with a parent code.
                    DataTable dt = GetProvinceDt(0, _spTask.Sysid);
                    View.InitialView(_spTask, dt, SpDefaultValue);
                }                
            }
        }

        public void Dispose()
        {
            // Disposes the view and clears the field, so the next View access builds a fresh view.
            _firstSetDefaultValueView.Dispose();
            _firstSetDefaultValueView = null;
        }

        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return _firstSetDefaultValueService.OnGetShipTpl(shopId);
        }

        public DataTable GetShopSorts(int shopId)
        {
            return _firstSetDefaultValueService.GetShopSorts(shopId);
        }
        DataTable GetProvinceDt(int parentId,int sysId)
        {
            return _firstSetDefaultValueService.GetProvinceDt(parentId, sysId);
        }

        public DataTable GetCityDt(string parentCode, int sysId)
        {
            return _firstSetDefaultValueService.GetCityDt(parentCode, sysId);
        }

        public string Check(Sp_defaultValue SpDefaultValue)
        {
            return _firstSetDefaultValueService.Check(SpDefaultValue);
        }

        public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue)
        {
            // Stored before the save call and kept whatever string the service returns, so a later
            // InsertDefValueToSpItem uses these values either way.
            _spDefaultValue = SpDefaultValue;
            return _firstSetDefaultValueService.SaveSpDefaultValue(SpDefaultValue);
        }


        public void OnNext(Sp_task spTask)
        {
            if (spTask != null)
            {
                // The task's upload state and modify time are written to storage before any view
                // is loaded.
                spTask.Uploadstate = (int)UploadState.ItemAttributeSearching;
                spTask.Modifytime = DateTime.Now;

                _taskService.UpdateSpTask(spTask);
            }
            if (spTask == null)
            {
                return;
            }
            // The refresh view is placed into this view before the refresh starts. Its completion
            // raises RefreshFinished, which continues in refreshItemListPresenter_RefreshFinished.
            View.LoadRefItemListView(RefreshItemListPresenter.DisplayView);
            RefreshItemListPresenter.Start(spTask.Id);
        }

        /// <summary>
        /// Starts the repeated-item check with _spTask from Start, not the task object passed to
        /// OnNext.
        /// </summary>
        void refreshItemListPresenter_RefreshFinished()
        {            
                View.LoadRepeatedCheckView(RepeatedCheckBarPrensenter.DisplayView);
                RepeatedCheckBarPrensenter.Start(_spTask);
        }

        public void InsertDefValueToSpItem()
        {            
            // Runs InsertDefValueToSpItemDel under a progress bar with an empty argument array;
            // the delegate ignores its arguments and returns null.
            ExcuteUseProgessBar.Excute("设置商品默认值", new ExcuteDelegate(InsertDefValueToSpItemDel), new object[0]);          
        }

        private object InsertDefValueToSpItemDel(params object[] pars)
        {            
            _firstSetDefaultValueService.InsertDefValueToSpItem(_spTask, _spDefaultValue);
            return null;
        }

        public void InsertJdDefValueToSpItem()
        {           
            // Same progress-bar pattern; the JD variant passes only the stored task and no default
            // values.
            ExcuteUseProgessBar.Excute("设置商品默认值", new ExcuteDelegate(InsertJdDefValueToSpItemDel), new object[0]);
        }

        private object InsertJdDefValueToSpItemDel(params object[] pars)
        {           
            _firstSetDefaultValueService.InsertJdDefValueToSpItem(_spTask);
            return null;
        }

        public void GoHomePage() {            
            // The tool operation is looked up by ToolCode; if none is found the call does nothing.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
                toolOperate.GoHomePage();
        }

        public void RefreshShopTmp(int shopId) {
            _firstSetDefaultValueService.RefreshShopTmp(shopId);
        }
        public void RefreshShopShopSort(int shopId) {
            _firstSetDefaultValueService.RefreshShopShopSort(shopId);
        }

        public IList<Sp_item> GetItemListByTaskId(int taskid) {
            return _firstSetDefaultValueService.GetItemListByTaskId(taskid);
        }

        public void UpdateSpItemList(IList<Sp_item> itemList) {
            _firstSetDefaultValueService.UpdateSpItemList(itemList);
        }
    }
}
