using System.Collections.Generic;

namespace jalrero.BatchDelete.IPresenter
{
    /// <summary>
    /// 选择需删除的商品Presenter接口
    /// </summary>
    public interface ISelectDeleteItemPresenter
    {
        /// <summary>
        /// 显示网店的商品
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void Start(int shopId);

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="state">商品状态</param>
        /// <param name="itemNameOrCode">商品名称或编码</param>
        /// <param name="sortId">自定义分类标识</param>
        void SearchShopItem(int shopId, int state, string itemNameOrCode, string sortId);

        /// <summary>
        /// 删除选择的商品
        /// </summary>
        /// <param name="onlinekeys">商品线上编码集合</param>
        void DeleteItem(IList<string> onlinekeys);

        /// <summary>
        /// 从列表中去掉已删除的商品
        /// </summary>
        /// <param name="onlinekey">商品线上编码</param>
        void DeleteRow(string onlinekey);

        /// <summary>
        /// 回到选择网店界面
        /// </summary>
        void GoHomePage();
    }
}
