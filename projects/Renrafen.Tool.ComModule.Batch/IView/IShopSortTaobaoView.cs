/*
 * Declares the Taobao shop-category batch window, driven through a settable
 * IShopSortTaobaoPresenter. IntialView takes the items together with a shop id, LoadShopSort
 * supplies the category choices as Sys_shopSort entries, and UpdateView passes the item list
 * again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IShopSortTaobaoView : IViewBase 
    {
        IShopSortTaobaoPresenter ShopSortTaobaoPresenter { get; set; }

        /// <summary>
        /// 显示界面
        /// </summary>
        void ShowView();


        void IntialView(IList<BatchItemViewEntity> items, int shopId);

        /// <summary>
        /// 加载店内分类
        /// </summary>
        /// <param name="sysShopSortList">店内分类集合</param>
        void LoadShopSort(IList<Sys_shopSort> sysShopSortList);

        /// <summary>
        /// 刷新m_items；
        /// </summary>
        /// <param name="items"></param>
        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        /// <summary>
        /// Returns a WinForms DialogResult for the caller to act on; ShowChangeResult, by contrast,
        /// returns nothing.
        /// </summary>
        DialogResult BesureMsgBox(string msg);

        void ResetChange();

        void CloseView();
    }
}
