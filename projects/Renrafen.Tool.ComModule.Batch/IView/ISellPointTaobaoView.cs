/*
 * Declares the Taobao sell-point batch window, which holds its ISellPointTaobaoPresenter in a
 * settable property. The item list goes in through IntialView and again through UpdateView, and
 * AskUser returns a bool for the caller to branch on.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface ISellPointTaobaoView : IViewBase
    {
        ISellPointTaobaoPresenter SellPointTaobaoPresenter { get; set; }
        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);
        void UpdateView(IList<BatchItemViewEntity> items);

        /// <summary>
        /// Takes the change-type enum nested in NameTaobaoViewEntity rather than one of its own.
        /// </summary>
        void ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum changeType);
        /// <summary>
        /// 显示修改结果信息
        /// </summary>
        /// <param name="errorInfo">错误信息</param>
        void ShowChangeResult(string errorInfo);
        /// <summary>
        /// 重置界面到修改前状态
        /// </summary>
        void ResetChange();

        bool AskUser(string message);

        void CloseView();

    }
}
