/*
 * Runs the first step of a copy task, where the user picks a source shop and a target shop.
 * ShowView fills both shop lists from ShopData and binds them to a lazily created view, and Start
 * then places that view in the shared CommonForm. OnNextStep saves a new task and stores its id in
 * CommonForm.TmpTaskid for the later steps. It refreshes the target shop's base data for one
 * system id, starts the product-list refresh presenter and releases the view. Adding a shop
 * reloads both lists in place.
 */
using System.Windows.Forms;

using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;

using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    /// <summary>
    /// 选择复制产品的来源店铺的Presenter
    /// </summary>
    public class SetShopPresenter : ISetShopPresenter
    {
        private readonly ISetShopService _setShopService;

        /// <summary>
        /// Fetched once from ObjectGetter on first use and kept for the presenter's lifetime;
        /// Dispose does not clear it.
        /// </summary>
        private IRefreshItemListPresente _refreshItemListPresent;

        private SetShopView _setShopView;

        public SetShopPresenter(ISetShopService setShopService)
        {
            _setShopService = setShopService;
        }

        /// <summary>
        /// 刷新产品列表Presenter
        /// </summary>
        private IRefreshItemListPresente RefreshItemListPresent
        {
            get
            {
                if (_refreshItemListPresent == null)
                {
                    _refreshItemListPresent = ObjectGetter.GetPresenter<IRefreshItemListPresente>();
                }
                return _refreshItemListPresent;
            }
        }

        /// <summary>
        /// 设置复制店铺的视图页面
        /// </summary>
        private SetShopView View
        {
            get
            {
                if (_setShopView == null)
                {
                    _setShopView = new SetShopView();
                    // The view calls back through this reference for next-step, help and add-shop
                    // actions, so it is set as soon as the view is created.
                    _setShopView.SetShopPresenter = this;
                }
                return _setShopView;
            }
        }
        
        /// <summary>
        /// 启动选择店铺的方法
        /// </summary>
        public void Start()
        {
            //加载选择店铺的页面
            ShowView();
            
            //将设置店铺的UserControl展现到Form里面
            CommonForm.GetInstance().LoadView(View);
        }

        /// <summary>
        /// 点击下一步操作
        ///     当用户选择好复制的源店铺与目标店铺后，点击下一步，开始刷新产品信息
        /// </summary>
        public void OnNextStep(int fromShopId, int toShopId)
        {
            // The new task id goes into the shared form, where every later step reads it as
            // TmpTaskid.
            CommonForm.GetInstance().TmpTaskid = _setShopService.SaveNewTask(fromShopId, toShopId);

            int sysId = ShopData.GetShopById(toShopId).Sysid;
            // Only a target shop whose Sysid is 9 gets its base data refreshed before the product
            // refresh starts; other targets go straight on.
            if (sysId == 9)
            {
                ShopData.RefreshShopBaseData(toShopId);
            }

            //启动刷新产品信息的方法 -> 
            RefreshItemListPresent.Start();

            //释放选择店铺的页面
            Dispose();
        }
        
        /// <summary>
        /// 资源释放函数
        /// </summary>
        public void Dispose()
        {
            if (_setShopView != null)
            {
                _setShopView.Parent = null;
                _setShopView.Dispose();
                _setShopView = null;
            }
        }

        /// <summary>
        /// 打开帮助文档
        /// </summary>
        public void OnOpenHelp()
        {
            // The help address comes from system config, and nothing is opened when the setting is
            // null or empty.
            var helpUrl = ConfigData.GetSysConfig("AppConfig", "Help", "HowToGetAndImportData", "");
            if(!string.IsNullOrEmpty(helpUrl))
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
        }

        /// <summary>
        /// 增加新店铺后，重新加载选择店铺界面
        /// </summary>
        public void OnAddNewShop()
        {
            var result = ShopData.AddNewShop();
            // If adding the shop did not succeed, the lists are left as they are and not reloaded.
            if (result == false)
            {
                return;
            }
            
            //重新加载选择店铺界面
            ShowView();
        }

        /// <summary>
        /// 将SetShopView传递到SetShopPresenter层
        /// </summary>
        public UserControl DisplayView { get; set; }

        /// <summary>
        /// 展现选择店铺的UserControl
        /// </summary>
        private void ShowView()
        {
            // 淘宝买家与卖家账户 + 微店账户
            var fromShopList = ShopData.GetShopBeanImgsBySys(new[] { 1, 2, 7, 9 });
            // Both sides are filled from the same system list, so any listed shop can be picked as
            // either source or target.
            var toShopList = ShopData.GetShopBeanImgsBySys(new[] { 1, 2, 7, 9 });

            // Rebinding replaces both lists, which is how OnAddNewShop shows a newly added shop.
            View.BindShopList(fromShopList, toShopList);
        }
    }
}
