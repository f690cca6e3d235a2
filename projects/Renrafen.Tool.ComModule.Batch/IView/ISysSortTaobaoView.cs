/*
 * Declares the Taobao platform-category batch window, driven through a settable
 * ISysSortTaobaoPresenter. The items go in through IntialView and again through UpdateView, and
 * ShowNewSysSort hands the view a single Sys_sysSort to display.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface ISysSortTaobaoView : IViewBase 
    {
        ISysSortTaobaoPresenter SysSortTaobaoPresenter { get; set; }

        /// <summary>
        /// 显示界面
        /// </summary>
        void ShowView();


        /// <summary>
        /// Unlike the shop-category view, takes no shop id.
        /// </summary>
        void IntialView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// 刷新m_items；
        /// </summary>
        /// <param name="items"></param>
        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        void CloseView();

        //显示
        void ShowNewSysSort(Sys_sysSort sysSysSort);
    }
}
