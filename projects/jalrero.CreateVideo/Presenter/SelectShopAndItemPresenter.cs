/*
 * Runs the first step, where the user picks a shop and a task is created. ShowView deletes all
 * existing tasks, shows the view and loads the shop list. RefreshItemList embeds the list refresh
 * presenter's view and starts it for the current task. When that presenter raises RefreshFinished,
 * item selection starts and the refresh presenter is disposed. Task creation and parameter lookups
 * pass straight through to the task service.
 */
#region   使用命名空间

using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.Common;
using Renrafen.CommonUtil;
using jalrero.CreateVideo.DbEntity;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class SelectShopAndItemPresenter : ISelectShopAndItemPresenter
    {
        #region   字段属性

        private ISPTaskService _spTaskService;
        private SelectShopAndItemView _selectShopAndItemView;
        private IRefreshItemListPresenter _refreshItemListPresenter;

        #endregion

        #region   构造函数/属性

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectShopAndItemPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        private SelectShopAndItemView View
        {
            get
            {
                if (_selectShopAndItemView == null)
                {
                    _selectShopAndItemView = new SelectShopAndItemView();
                    _selectShopAndItemView.SelectShopAndItemPresenter = this;
                }
                return _selectShopAndItemView;
            }
        }

        /// <summary>
        /// Created on first use with the tool code. The RefreshFinished subscription is added only
        /// here, so it happens once for the cached instance.
        /// </summary>
        private IRefreshItemListPresenter Presenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = CommonData.ToolCode;
                    _refreshItemListPresenter.RefreshFinished += new RefreshEndEventHandler(RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
        }

        /// <summary>
        /// 创作描述包
        /// </summary>
        private IPresenter.ISelectCreateDescItemPresenter SelectCreateDescItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<IPresenter.ISelectCreateDescItemPresenter>();
            }
        }

        #endregion

        #region   接口方法

        /// <summary>
        /// 显示视图
        /// </summary>
        public void ShowView()
        {
            //删除历史任务
            _spTaskService.DeleteAllTask();

            // All tasks have already been deleted at this point, so each visit to this view starts
            // with no saved task.
            View.ShowView();
            InitalData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitalData()
        {
            // AddShop passes the same { 1 } filter, so the list it reloads matches this one.
            IList<BeanWithImg> listShop = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1 });
            View.InitalData(listShop);
        }

        /// <summary>
        /// 新增店铺
        /// </summary>
        public void AddShop()
        {
            // When adding a shop returns false, the list is left as it is.
            if (!ToolServer.ShopData.AddNewShopBySys(new int[] { 1 }))
                return;

            IList<BeanWithImg> listShop = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1 });
            View.BindShop(listShop);
        }

        /// <summary>
        /// 根据任务Id获取任务参数
        /// </summary>
        /// <param name="taskId">任务Id</param>
        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return _spTaskService.GetSpTaskParmsById(taskId);
        }

        /// <summary>
        /// 新建任务
        /// </summary>
        /// <param name="shop">店铺信息</param>
        /// <param name="state">抓取宝贝扩展字段</param>
        public Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas)
        {
            return _spTaskService.AddTask(shop, state, genarateWhenHas);
        }

        //继续下一步
        #region   获取抓取数据

        /// <summary>
        /// 刷新宝贝列表
        /// </summary>
        public void RefreshItemList()
        {
            // The refresh view is placed inside this view before the refresh starts.
            // CommonData.Task must already be set, because its Id is read here.
            View.LoadView(this.Presenter.DisplayView);
            this.Presenter.Start(CommonData.Task.Id);
        }

        /// <summary>
        /// Runs when the refresh completes. Item selection starts first and the refresh presenter
        /// is disposed after it. An exception from either is logged and not rethrown, so if Start
        /// throws, Dispose is skipped.
        /// </summary>
        void RefreshFinished()
        {
            try
            {
                SelectCreateDescItemPresenter.Start();
                this.Presenter.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        #endregion

        #endregion
    }
}
