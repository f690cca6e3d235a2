/*
 * Lets the user pick shop items to package. Start resolves the current task and its parameters,
 * shows the view, and loads the shop's items and item categories into it. Searches re-query the
 * same shop with name-or-code and category filters. SaveAndStartDownLoad stores the picked items,
 * updates the task and hands the items to the download detail presenter. Start must run first,
 * because the other methods read the task and parameters it caches.
 */
using System;
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.View;
using jalrero.ToTaoBaoDataPackage.IService;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    public class SelectCreateDescItemPresenter : ISelectCreateDescItemPresenter, IPresenterBase
    {
        #region 字段
        private ISPTaskService _spTaskService;
        private ISelectDescItemService _selectDescItemService;
        private Sp_task _spTask;
        private Sp_taskParms _spTaskParams;
        private SelectCreateDescItemView _selectCreateDescItemView;
        private IDownLoadItemDetailPresemter _downLoadItemDetailPresemter;
        #endregion

        #region 构造
        public SelectCreateDescItemPresenter(ISPTaskService spTaskService,ISelectDescItemService selectDescItemService)
        {
            _spTaskService = spTaskService;
            _selectDescItemService = selectDescItemService;
        }

        #endregion

        #region 属性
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

        #region Start
        public void Start()
        {
            // When the fallback fetches the task from the service, it is written back into
            // CommonData so SaveAndStartDownLoad and other presenters find it there.
            Sp_task task = CommonData.Task;//从公共类里取得，因为Selectshoppresenter里已经取得Sp_task，而Task是通过商品转移数据后才生成的，
            if (task == null)
            {
                task = _spTaskService.GetSpTask();
                CommonData.Task = task;
            }
            _spTask = task;
            // The parameters are looked up by the task id and cached, because every later search
            // filters by their Itemstate.
            _spTaskParams = _spTaskService.GetSpTaskParmsById(task.Id);


            View.ShowView();
            this.View.TaskId = task.Id;
            // The flag defaults to "false" until SearchShopItem has stored a value for it.
            bool excludeCreateDesc =
                DataConvert.ToBoolean(ConfigData.GetUserConfig("jalrero", "makepackage", "excludeCreateDesc", "false"));

            // The first load filters only by the task's item state, with empty name-or-code and
            // category filters.
            IList<Shop_item> listShopItem = _selectDescItemService.GetShopItem(task.Shopid,
                                                                               _spTaskParams.Itemstate, string.Empty,
                                                                               string.Empty, excludeCreateDesc);
            //查询出店铺下的宝贝分类
            IList<Sys_shopSort> listShopSort = ShopData.GetShopSortsByShopId(task.Shopid);

            View.InitalData(_spTaskParams.Itemstate, listShopItem, listShopSort);
        }
        public void SearchShopItem(string itemNameOrCode, string sortId,bool excludeCreateDesc)
        {
            // The flag is saved as lowercase "true" or "false" before the query, so the next Start
            // reads it back as a boolean.
            ConfigData.SetUserConfig("jalrero", "makepackage", "excludeCreateDesc", excludeCreateDesc.ToString().ToLower());
            IList<Shop_item> listShopItem = _selectDescItemService.GetShopItem(_spTask.Shopid,
                                                                               _spTaskParams.Itemstate, itemNameOrCode,
                                                                               sortId,excludeCreateDesc);
            View.BindGridView(listShopItem);
        }
        public void ClearHistoryData()
        {
            _selectDescItemService.DeleteHistoryData(_spTask.Shopid);
        }
        public void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem)
        {
            _selectDescItemService.AddWaitDownLoadItem(listWaitDownLoadItem);
            //改变系统状态
            Sp_task task = CommonData.Task;
            task.Uploadstate = 2;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);
            CommonData.Task = task;

            // The download starts only after the waiting items are saved and the task state is
            // recorded.
            DownLoadItemDetailPresemter.Start(listWaitDownLoadItem);
        }

        public void GoHomePage()
        {
            this.SelectShopAndItemPresenter.ShowView();
        }
        #endregion
    }
}
