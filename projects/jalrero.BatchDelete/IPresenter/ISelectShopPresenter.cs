namespace jalrero.BatchDelete.IPresenter
{
    /// <summary>
    /// 选择网店Presenter接口
    /// </summary>
    public interface ISelectShopPresenter
    {
        /// <summary>
        /// 显示选择网店界面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 增加网店
        /// </summary>
        void AddShop();

        /// <summary>
        /// 刷新网店的商品列表，结束后显示选择删除商品界面
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshItemList(int shopId);
    }
}
