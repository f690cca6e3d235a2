/*
 * Declares the Taobao price screen contract, with the usual setup, update, result text, reset,
 * bool prompt and close members over batch item lists.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IPriceTaobaoView : ToolBox.Common.IViewBase
    {
        IPriceTaobaoPresenter PriceTaobaoPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// Control enabling uses PriceTaobaoViewEntity's own change-type enum.
        /// </summary>
        void ChangeControlsEnabled(PriceTaobaoViewEntity.ChangeTypeEnum changeType);
    }
}
