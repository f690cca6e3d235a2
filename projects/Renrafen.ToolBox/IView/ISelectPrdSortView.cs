/*
 * Declares the product-category picker view. Both dialog methods return an int, and
 * ShowUseDialogNew also takes a shopId besides sysId.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 选择商品分类窗口接口，L4
    /// </summary>
    interface ISelectPrdSortView:IViewBase
    {
        /// <summary>
        /// 选择商品分类窗口接口Presenter
        /// </summary>
        ISelectPrdSortPresenter Presenter
        {
            get;
            set;
        }
        int ShowUseDialog(int sysId);
        int ShowUseDialogNew(int sysId, int shopId);
    }
}
