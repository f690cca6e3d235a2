// The tool's step that holds the item-refresh module's view (no part holds this view): written from RefreshShopItemListPresenter's calls.
using System.Windows.Forms;
using jalrero.RepeatItem.Common;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IView;

namespace jalrero.RepeatItem.View
{
    /// <summary>
    /// 刷新网店商品列表界面：承载刷新商品模块的界面
    /// </summary>
    public class RefreshItemListView : UserControl, IStop
    {
        public IRefreshShopItemListPresenter RefreshShopItemListPresenter { get; set; }

        /// <summary>
        /// 装入刷新商品模块的界面，并显示在工具中
        /// </summary>
        public void LoadView(UserControl view)
        {
            this.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                this.Controls.Add(view);
            }
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public void Stop()
        {
            RefreshShopItemListPresenter.Stop();
        }
    }
}
