/*
 * Drives step one, where the user picks a shop. ShowView calls DeleteAllTask on the task service,
 * shows the view and then fills it with the shop list from ToolServer.ShopData. The view is built
 * lazily on first access and linked back to this presenter, so later calls reuse that one
 * instance. AddShop reloads the list only when the add returns true. Creating a task for a shop
 * and starting the item refresh are handed to the task service and the refresh presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.Presenter
{
    /// <summary>
    /// 
    /// Title: FirstStepSelectShopPresenter.cs
    /// 
    /// Description: 第一个步骤的选择店铺的结果展示类,只需要选择一个店铺
    /// 
    /// </summary>
    public class FirstStepSelectShopPresenter : IFirstStepSelectShopPresenter
    {
        /// <summary>
        /// 
        /// 获取商品导入任务【任务相关】服务的呈现
        /// 
        /// </summary>
        /// <param name="spTaskService"></param>
        public FirstStepSelectShopPresenter(ISpTaskService spTaskService)
        {
            // The injected service is the only route this presenter uses for task operations, both
            // the delete in ShowView and AddTask.
            _spTaskService = spTaskService;
        }

        #region -- Private Field --

        private ISpTaskService _spTaskService=null;  //获取商品导入任务【任务相关】服务的呈现

        private FirstStepSelectShopView _firstStepSelectShopView;  //第一个选择菜单对应的视图

        #endregion

        #region -- Public Property --

        /// <summary>
        /// 元某功能的UI视图
        /// </summary>
        public FirstStepSelectShopView View
        {
            get
            {
                // The back-reference is set before the view is first returned, so the view can
                // call back into this presenter from its first use.
                if (_firstStepSelectShopView == null)
                {
                    _firstStepSelectShopView = new FirstStepSelectShopView();
                    _firstStepSelectShopView.FirstStepSelectShopPresenter = this;
                }

                return _firstStepSelectShopView;
            }
        }

        /// <summary>
        /// 获取刷新店铺任务的呈现
        /// </summary>
        IRefreshItemPresenter RefreshItemPresenter
        {
            get
            {
                // Not cached: each access asks ObjectGetter again and uses whatever instance it
                // returns at that moment.
                return ObjectGetter.GetPresenter<IRefreshItemPresenter>();
            }
        }
        #endregion

        #region -- Public Method --
        /// <summary>
        /// 展示视图
        /// </summary>
        public void ShowView()
        {
            // Tasks are deleted before the view appears and the shops load, so step one starts
            // without tasks from an earlier pass.
            _spTaskService.DeleteAllTask();

            this.View.ShowView();

            //加载店铺
            LoadShop();
        }

         /// <summary>
        /// 加载店铺
        /// </summary>
        public void LoadShop()
        {
            IShopData shopDataInstance = ToolServer.ShopData;
            // AddShop passes the same two arguments, so the list shown and the shop added use
            // identical query values.
            IList<BeanWithImg> shopBeanImgs = shopDataInstance.GetShopBeanImgsBySys(1,2);

            this.View.LoadShop(shopBeanImgs);
        }

         /// <summary>
        /// 新增店铺信息
        /// </summary>
        public void AddShop()
        {
            IShopData shopDataInstance = ToolServer.ShopData;

            //添加新店铺
            bool result = shopDataInstance.AddNewShopBySys(1, 2);
            // On false the list already shown is left as it is, with no reload.
            if (!result)
            {
                return;
            }

            //加载店铺
            IShopData shopDataInstance2 = ToolServer.ShopData;
            IList<BeanWithImg> shopBeanImgs = shopDataInstance2.GetShopBeanImgsBySys(1, 2);
            this.View.LoadShop(shopBeanImgs);
        }

        /// <summary>
        /// 刷新商品
        /// </summary>
        public void RefreshItemList()
        {
            // Reads the id from CommonData.Task, so a task must be stored there first or reading
            // Id throws.
            RefreshItemPresenter.Start(CommonData.Task.Id);
        }

        /// <summary>
        /// 增加任务
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public Sp_task AddTask(Sys_shop shop)
        {
            return _spTaskService.AddTask(shop);
        }

        #endregion
    }
}
