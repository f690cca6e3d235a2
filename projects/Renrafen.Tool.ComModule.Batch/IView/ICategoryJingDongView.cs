/*
 * Declares the JingDong category screen contract. It has a presenter slot, setup from batch items
 * plus a shop id, a loader for the shop-sort list, result display, reset and closing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface ICategoryJingDongView : ToolBox.Common.IViewBase
    {
        ICategoryJingDongPresenter CategoryJingDongPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items,int shopId);
        void LoadShopSort(IList<Sys_shopSort> sysShopSortList);
        void UpdateView(IList<BatchItemViewEntity> items);
        void ShowChangeResult(string errorInfo);
        /// <summary>
        /// Returns a WinForms DialogResult, where sibling views use a bool AskUser.
        /// </summary>
        DialogResult BesureMsgBox(string msg);
        void ResetChange();
        void CloseView();
       
    }
}
