namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 淘宝网店设置窗口
    /// </summary>
    internal class ShopTaobaoView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.IView.IShopTaobaoView
    {
        public ShopTaobaoView()
        {
            this.Text = "配置淘宝网店";
        }

        public Renrafen.ToolBox.IPresenter.IShopTaobaoPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 1; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 拍拍网店设置窗口
    /// </summary>
    internal class ShopPaipaiView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.IView.IShopPaipaiView
    {
        public ShopPaipaiView()
        {
            this.Text = "配置拍拍网店";
        }

        public Renrafen.ToolBox.IPresenter.IShopPaipaiPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 2; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// QQ商城网店设置窗口
    /// </summary>
    internal class ShopQQView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.Shop.IShopQQView
    {
        public ShopQQView()
        {
            this.Text = "配置QQ商城网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopQQPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 8; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 一号店网店设置窗口
    /// </summary>
    internal class ShopYHDView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.Shop.IShopYHDView
    {
        public ShopYHDView()
        {
            this.Text = "配置一号店网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopYHDPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 10; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 微店网店设置窗口
    /// </summary>
    internal class ShopSelveFenView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.IShopSelveFenView
    {
        public ShopSelveFenView()
        {
            this.Text = "配置微店网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopSelveFenPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 18; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// PQD网店设置窗口
    /// </summary>
    internal class ShopPQDView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.Shop.IShopPQDView
    {
        public ShopPQDView()
        {
            this.Text = "配置PQD网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopPQDPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 36; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 贝壳网店设置窗口
    /// </summary>
    internal class ShopBeiKeView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.Shop.IShopBeiKeView
    {
        public ShopBeiKeView()
        {
            this.Text = "配置贝壳网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopBeiKePresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 47; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 快手网店设置窗口
    /// </summary>
    internal class ShopKSView : Renrafen.ToolBox.View.ShopEditViewBase, Renrafen.ToolBox.Business.IView.Shop.IShopKSView
    {
        public ShopKSView()
        {
            this.Text = "配置快手网店";
        }

        public Renrafen.ToolBox.Business.IPresenter.Shop.IShopKSPresenter Presenter { get; set; }

        protected override int SysId
        {
            get { return 59; }
        }

        protected override Renrafen.ToolBox.IPresenter.IShopPresenter ShopPresenter
        {
            get { return this.Presenter; }
        }
    }
}
