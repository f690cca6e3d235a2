/*
 * Drives the step where the user picks which shop items get mobile descriptions. Start loads the
 * current task, or the service's task if none is cached, then its parameters, then shows the grid
 * with items filtered by the task's item state and the saved exclude option. Searches re-query
 * with text and category and save that option. SaveAndStartDownLoad stores the chosen items, moves
 * the task to Uploadstate 2 and hands the list to the detail-download presenter.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.PicMove;
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 勾选需要生成无线详情的商品的PreSenter
    /// </summary>
    public class SelectCreateDescItemPresenter : ISelectCreateDescItemPresenter
    {
        #region private
        private ISPTaskService _spTaskService;
        private ISelectDescItemService _selectDescItemService;
        /// <summary>
        /// Task and parameters are cached by Start. SearchShopItem and ClearHistoryData depend on
        /// them, so Start must run first.
        /// </summary>
        private Sp_task _spTask;
        private Sp_taskParms _spTaskParams;
        private SelectCreateDescItemView _selectCreateDescItemView;
        private IDownLoadItemDetailPresemter _downLoadItemDetailPresemter;
        #endregion

        public SelectCreateDescItemPresenter(ISPTaskService spTaskService, ISelectDescItemService selectDescItemService)
        {
            _spTaskService = spTaskService;
            _selectDescItemService = selectDescItemService;
        }

        #region props
        public SelectCreateDescItemView View
        {
            get
            {
                if (_selectCreateDescItemView == null)
                {
                    _selectCreateDescItemView = new SelectCreateDescItemView();
                    _selectCreateDescItemView.SelectCreateDescItemPresenter = this;
                }
                return _selectCreateDescItemView;
            }
        }

        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }

        public IDownLoadItemDetailPresemter DownLoadItemDetailPresemter
        {
            get
            {
                if (_downLoadItemDetailPresemter == null)
                {
                    _downLoadItemDetailPresemter = ObjectGetter.GetPresenter<IDownLoadItemDetailPresemter>();
                }
                return _downLoadItemDetailPresemter;
            }
        }
        #endregion

        /// <summary>
        /// 启动选择需要生成无线详情的商品Presenter
        /// </summary>
        public void Start()
        {
            var task = CommonData.Task;//当前的进度
            // A task already in CommonData, for example after a refreshed item list, is reused.
            // Otherwise it is loaded from the service and cached.
            if (task == null)
            {
                task = _spTaskService.GetSpTask();//第一次进行或者是刷新商品列表时跳转过来，第一次为空，刷新商品时为非空
                CommonData.Task = task;
            }
            _spTask = task;
            // The task parameters supply the item-state filter for both the first load and later
            // searches.
            _spTaskParams = _spTaskService.GetSpTaskParmsById(task.Id);
            View.ShowView();
            View.TaskId = task.Id;

            //先获取不生成无线详情的商品
            var excludeCreateDesc= DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("jalrero", "wirelessdesc", "excludeCreateDesc", "false"));
            // Empty name and category strings give the unfiltered first list.
            var shopItemRows = _selectDescItemService.GetShopItem(task.Shopid, _spTaskParams.Itemstate, string.Empty, string.Empty,excludeCreateDesc);
            var sortList = ToolServer.ShopData.GetShopSortsByShopId(task.Shopid);
            View.InitalData(_spTaskParams.Itemstate, shopItemRows, sortList);
        }

        /// <summary>
        /// 搜索手机详情的商品
        /// </summary>
        /// <param name="itemNameOrCode">商品编码或者名称</param>
        public void SearchShopItem(string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            // Saved in lowercase "true" or "false" so that Start reads the same value back next
            // time.
            ToolServer.ConfigData.SetUserConfig("jalrero", "wirelessdesc", "excludeCreateDesc", excludeCreateDesc.ToString().ToLower());
            var shopItemRows = _selectDescItemService.GetShopItem(_spTask.Shopid, _spTaskParams.Itemstate, itemNameOrCode, sortId, excludeCreateDesc);
            View.BindGridView(shopItemRows);
        }

        /// <summary>
        /// 清除所有数据，重新生成手机详情
        /// </summary>
        public void ClearHistoryData()
        {
            // Deletes history for the cached task's shop only.
            _selectDescItemService.DeleteHistoryData(_spTask.Shopid);
        }

        /// <summary>
        /// 保存选中的商品并开始下载商品详情
        /// </summary>
        /// <param name="listWaitDownLoadItem"></param>
        public void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem)
        {
            // Items are written to the database before the download starts, so the fallback in the
            // download presenter can read them back.
            _selectDescItemService.AddWaitDownLoadItem(listWaitDownLoadItem);//将选中的商品编号插入数据库中
            Sp_task curTask = CommonData.Task;
            // Uploadstate 2 is set here, and the download presenter then sets 3 once the progress
            // bar opens.
            curTask.Uploadstate = 2;
            curTask.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(curTask);//修改任务状态为下载商品详情
            CommonData.Task = curTask;
            // An empty list here makes the download presenter load every waiting item for the
            // task.
            DownLoadItemDetailPresemter.Start(listWaitDownLoadItem);
        }

        /// <summary>
        /// 返回首页
        /// </summary>
        public void GoHomePage()
        {
            SelectShopAndItemPresenter.ShowView();
        }

    }
}
