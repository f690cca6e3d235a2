/*
 * Step two of the batch edit: lists the current task's shop items, searches them and saves the
 * user's choice for download. Start must run first, because it stores CommonData.Task, and every
 * search uses that task's shop id. Plain and advanced searches both rebind the grid with the same
 * exclude-history flag, and the advanced dialog is created once and reused. SaveAndStartDownLoad
 * stores the chosen items, marks the task DownLoaded and hands the items to the download
 * presenter.
 */
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.IService;
using System;
using System.Collections.Generic;
using jalrero.BatchEdit.IView;
using jalrero.BatchEdit.View;
using System.Collections;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.BatchEdit.DbEntity.Bean;
using Renrafen.CommonUtil;

namespace jalrero.BatchEdit.Presenter
{
    public class SecondStepSelectEditItemPresenter : ISecondStepSelectEditItemPresenter
    {
        private Sp_task _spTask;
        private IShopItemService _shopItemService;
        private ISpTaskService _spTaskService;
        private SecondStepSelectEditItemView _secondStepSelectEditItem;
        private HighSearchView _highSearchView;

        public SecondStepSelectEditItemPresenter(IShopItemService shopItemService, ISpTaskService spTaskService)
        {
            _shopItemService = shopItemService;
            _spTaskService = spTaskService;
        }

        /// <summary>
        /// Created once, with a back-reference so that view events reach this presenter.
        /// </summary>
        private SecondStepSelectEditItemView View
        {
            get
            {
                if (_secondStepSelectEditItem == null)
                {
                    _secondStepSelectEditItem = new SecondStepSelectEditItemView();
                    _secondStepSelectEditItem.Presenter = this;
                }
                return _secondStepSelectEditItem;
            }
        }

        private IFirstStepSelectShopPresenter FirstStepSelectShopPresenter
        {
            get { return ObjectGetter.GetPresenter<IFirstStepSelectShopPresenter>(); }
        }

        /// <summary>
        /// Kept after first use, so later advanced searches reopen the same dialog object.
        /// </summary>
        private HighSearchView HighSearchView {
            get
            {
                if (_highSearchView == null)
                {
                    _highSearchView = new HighSearchView();
                    _highSearchView.Presenter = this;
                }
                return _highSearchView;
            }
        }

        private IDownLoadItemDetailPresemter DownLoadItemDetailPresemter
        {
            get { return ObjectGetter.GetPresenter<IDownLoadItemDetailPresemter>(); }
        }


        public void Start()
        {
            _spTask = CommonData.Task;
            View.ShowView();
            View.TaskId = _spTask.Id;
            // Read from user configuration with "false" passed as the default argument, then
            // converted to bool; the same flag is also handed to the view when binding.
            bool excludeHistoryData = DataConvert.ToBoolean(ConfigData.GetUserConfig("obdatec",
                                                                                       "batchEdit",
                                                                                       "excludeHistoryData",
                                                                                       "false"));
       
            // Called with an empty name or code, unlike OnBaseSearch, which passes the user's
            // text.
            IList<Shop_item> list = _shopItemService.GetShopItem(_spTask.Shopid, string.Empty, excludeHistoryData);
            View.BindGridView(list,excludeHistoryData);
        }

        public void OnBaseSearch(string itemNameOrCode,bool excludeHistoryData)
        {
            IList<Shop_item> list = _shopItemService.GetShopItem(_spTask.Shopid, itemNameOrCode, excludeHistoryData);
            View.BindGridView(list,excludeHistoryData);
        }

        public void OnHighSearchClick(bool excludeHistoryData,string nameOrCode)
        {
            int shopId = _spTask.Shopid;
            // The dialog is filled with the shop, the current text and the flag before it is
            // shown.
            HighSearchView.Intial(shopId, nameOrCode, excludeHistoryData);
            HighSearchView.ShowDialog();
        }

        /// <summary>
        /// Passes all advanced criteria through to the service for the current task's shop and
        /// binds whatever list comes back.
        /// </summary>
        public void OnHighSearch(string itemNameOrCode, int state, int[] shopSortIds,int sysSortId ,bool excludeHistoryData)
        {
            IList<Shop_item> listShopItem = _shopItemService.HighSearch(_spTask.Shopid,
                                                                        itemNameOrCode,
                                                                        state,
                                                                        shopSortIds,
                                                                        sysSortId,
                                                                        excludeHistoryData);
            View.BindGridView(listShopItem, excludeHistoryData);
        }

        public void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem)
        {
            //先保存数据库
            _shopItemService.AddWaitDownLoadItem(listWaitDownLoadItem);
            // The items are saved and the task is marked DownLoaded before the download starts, so
            // a resumed task in this state returns to step two.
            Sp_task task = CommonData.Task;
            task.Uploadstate = (int) UploadStateEnum.DownLoaded;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);
            //显示下载的进度条
            DownLoadItemDetailPresemter.Start(task.Sysid,listWaitDownLoadItem);
        }

        public void ClearHistoryData()
        {
            _shopItemService.DeleteHistoryData();
        }


        public void GoHomePage()
        {
            FirstStepSelectShopPresenter.ShowView();
        }
    }
}
