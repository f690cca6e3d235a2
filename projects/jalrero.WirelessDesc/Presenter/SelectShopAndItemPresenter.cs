/*
 * Entry screen for choosing a shop and starting a task. ShowView clears every stored task, shows
 * the view and fills it with shops for system 1. AddShop adds a shop and rebinds the list.
 * RefreshItemList shows the shared refresh presenter's view for the current task. When that
 * refresh finishes, control passes to item selection and the refresh presenter is disposed.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 选择商铺以及手机详情Presenter
    /// </summary>
    public class SelectShopAndItemPresenter : ISelectShopAndItemPresenter
    {
        #region productField
        private ISPTaskService _spTaskService;
        private SelectShopAndItemView _selectShopAndItemView;
        private IRefreshItemListPresenter _refreshItemListPresenter;
        #endregion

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

        private IRefreshItemListPresenter Presenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = CommonData.ToolCode;
                    // Tool code and the finish handler are set only when the refresh presenter is
                    // first created, so RefreshFinished is attached once.
                    _refreshItemListPresenter.RefreshFinished += new RefreshEndEventHandler(RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
        }

        private ISelectCreateDescItemPresenter SelectCreateDescItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectCreateDescItemPresenter>();
            }
        }

        /// <summary>
        /// 启动选择无线详情的那个商品
        /// </summary>
        public void ShowView()
        {
            // All tasks are deleted before the view is shown, so coming back here always starts a
            // new task.
            _spTaskService.DeleteAllTask();
            this.View.ShowView();
            InitalData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitalData()
        {
            IShopData shopData = ToolServer.ShopData;
            // Shops are loaded for system 1 both here and in AddShop, so both lists hold the same
            // set.
            var shops = shopData.GetShopBeanImgsBySys(1);
            View.InitalData(shops);
        }

        /// <summary>
        /// 添加新手机店铺
        /// </summary>
        public void AddShop()
        {
            bool result = ToolServer.ShopData.AddNewShopBySys(1);
            // A false result, for example when adding a shop was declined, leaves the list as it
            // is.
            if (!result)
            {
                return;
            }
            var shops = ToolServer.ShopData.GetShopBeanImgsBySys(1);
            View.BindShop(shops);
        }

        /// <summary>
        /// 通过sptask的id找到他的参数
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public Sp_taskParms GetSpTaskParmsById(int taskId)
        {
            return _spTaskService.GetSpTaskParmsById(taskId);
        }

        /// <summary>
        /// 创建新的任务
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="state"></param>
        /// <param name="genarateWhenHas">0表示不重新生成，1表示始终重新生成，2生成商品已经重新生成</param>
        /// <returns></returns>
        public Sp_task AddTask(Sys_shop shop, int state, int genarateWhenHas)
        {
            return _spTaskService.AddTask(shop, state, genarateWhenHas);
        }

        /// <summary>
        /// 刷新商品详情
        /// </summary>
        public void RefreshItemList()
        {
            // Shows the refresh presenter's view before starting it with the current task id, so
            // CommonData.Task must already be set.
            View.LoadView(Presenter.DisplayView);
            Presenter.Start(CommonData.Task.Id);
        }

        private void RefreshFinished()
        {
            try
            {
                // Item selection starts first, and it reuses the cached CommonData.Task. The
                // refresh presenter is disposed afterwards.
                SelectCreateDescItemPresenter.Start();
                Presenter.Dispose();
            }
            catch (System.Exception ee)
            {
                // Exceptions from either step are only logged, so a failure leaves the refresh
                // view on screen without an error shown.
                Log.WriteLog(ee);
            }
        }
    }
}
