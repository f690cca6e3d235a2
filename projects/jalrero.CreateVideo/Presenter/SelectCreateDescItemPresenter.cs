/*
 * Runs the item selection step for a task. Start takes the shared task, or fetches one when none
 * is set, and reads the task's parameters. It then marks the task as being at this step, saves it,
 * and fills the view with the shop's items and categories. SearchShopItem reloads the grid with
 * the user's filters and saves the exclude choice to user config, which Start reads next time.
 * SaveAndStartDownLoad deletes related tasks, clears the cached picture folders, stores the chosen
 * items and passes them to the download presenter. Later calls use the task and parameters that
 * Start set.
 */
#region   使用命名空间

using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.DbEntity;
using Renrafen.CommonUtil;
using System.IO;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class SelectCreateDescItemPresenter : ISelectCreateDescItemPresenter
    {
        #region   字段属性

        private ISPTaskService _spTaskService;
        private ISelectDescItemService _selectDescItemService;
        private SelectCreateDescItemView _selectCreateDescItemView;
        private IPresenter.IDownLoadItemDetailPresemter _downLoadItemDetailPresemter;

        /// <summary>
        /// Both fields start as new entities, so SearchShopItem and ClearHistoryData read default
        /// values rather than null if they run before Start.
        /// </summary>
        private Sp_task _spTask = new Sp_task();
        private Sp_taskParms _spTaskParams = new Sp_taskParms();

        #endregion

        #region   构造函数/属性

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectCreateDescItemPresenter(ISPTaskService spTaskService, ISelectDescItemService selectDescItemService)
        {
            _spTaskService = spTaskService;
            _selectDescItemService = selectDescItemService;
        }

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

        public IPresenter.ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IPresenter.ISelectShopAndItemPresenter>();
            }
        }

        public IPresenter.IDownLoadItemDetailPresemter DownLoadItemDetailPresemter
        {
            get
            {
                if (_downLoadItemDetailPresemter == null)
                {
                    _downLoadItemDetailPresemter = ObjectGetter.GetPresenter<IPresenter.IDownLoadItemDetailPresemter>();
                }
                return _downLoadItemDetailPresemter;
            }
        }

        #endregion

        #region   接口方法

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // The shared task is preferred, and the service is asked only when none is set.
            Sp_task task = CommonData.Task;
            if (task == null)
            {
                task = _spTaskService.GetSpTask();
            }
            _spTask = task;
            // Parameters are looked up by task Id. Their Itemstate filters the item lists here and
            // in SearchShopItem.
            _spTaskParams = _spTaskService.GetSpTaskParmsById(task.Id);

            // Records this step so the tips presenter can resume here later. The modification time
            // is refreshed before the save.
            task.Uploadstate = (int)TaskStateEnum.SelectShopItem;
            task.Modifytime = DateTime.Now;

            _spTaskService.UpdateTask(task);

            // The task is written back to shared data so later steps read this same instance.
            CommonData.Task = task;

            View.ShowView();
            View.TaskId = task.Id;

            // SearchShopItem stores this setting as lowercase "true" or "false". When it is
            // absent, the default "false" applies.
            bool excludeCreateDesc = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("jalrero", "wirelessdesc", "excludeCreateDesc", "false"));
            // The first load passes string.Empty for the name-or-code and category arguments that
            // SearchShopItem fills from the user.
            var listItem = _selectDescItemService.GetShopItem(task.Shopid, _spTaskParams.Itemstate, string.Empty, string.Empty, excludeCreateDesc);
            var listSort = ToolServer.ShopData.GetShopSortsByShopId(task.Shopid);

            View.InitalData(_spTaskParams.Itemstate, listItem, listSort);
        }

        /// <summary>
        /// 搜索店铺宝贝
        /// </summary>
        /// <param name="itemNameOrCode">宝贝名称或者编码</param>
        /// <param name="sortId">宝贝类目Id</param>
        /// <param name="excludeCreateDesc">是否排除创建了无线描述文件的宝贝</param>
        public void SearchShopItem(string itemNameOrCode, string sortId, bool excludeCreateDesc)
        {
            // The value is saved in lowercase, the same form as the default that Start reads back
            // through DataConvert.ToBoolean.
            ToolServer.ConfigData.SetUserConfig("jalrero", "wirelessdesc", "excludeCreateDesc", excludeCreateDesc.ToString().ToLower());

            var listItem = _selectDescItemService.GetShopItem(_spTask.Shopid, _spTaskParams.Itemstate, itemNameOrCode, sortId, excludeCreateDesc);
            View.BindGridView(listItem);
        }

        /// <summary>
        /// 清空历史数据
        /// </summary>
        public void ClearHistoryData()
        {
            _selectDescItemService.DeleteHistoryData(_spTask.Shopid);
        }

        /// <summary>
        /// 保存并开始下载
        /// </summary>
        public void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem)
        {
            // Related tasks and picture folders are cleared before the new items are stored, so
            // the download begins without earlier generated files.
            _spTaskService.DeleteCorrelationTask();
            //清空图片文件
            ClearAllFact();

            _selectDescItemService.AddWaitDownLoadItem(listWaitDownLoadItem);
            DownLoadItemDetailPresemter.Start(listWaitDownLoadItem);
        }

        /// <summary>
        /// Recursively deletes pic\&lt;code&gt;\ and videoPic\&lt;code&gt;\ under the application
        /// directory. For example, code "abc" gives ...\pic\abc\ and ...\videoPic\abc\. Any
        /// exception, such as a locked file, is logged and swallowed, so callers continue even if
        /// some files remain.
        /// </summary>
        private void ClearAllFact()
        {
            try
            {
                //删除图片文件
                string shopCode = CommonData.ToolCode;
                string fullPath_editPic = AppConfig.CurrentDomainDirectory + "pic\\" + shopCode + "\\";
                if (Directory.Exists(fullPath_editPic))
                {
                    Directory.Delete(fullPath_editPic, true);
                }

                string fullPath_videoPic = AppConfig.CurrentDomainDirectory + "videoPic\\" + shopCode + "\\";
                if (Directory.Exists(fullPath_videoPic))
                {
                    Directory.Delete(fullPath_videoPic, true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 返回首页
        /// </summary>
        public void GoHomePage()
        {
            // Cached pictures are removed before the shop selection view is shown.
            ClearAllFact();
            SelectShopAndItemPresenter.ShowView();
        }

        #endregion
    }
}
