/*
 * Declares the JingDong cost screen contract, with the common batch-edit members: setup, update,
 * result text, reset, a bool prompt and closing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface ICostJingDongView : ToolBox.Common.IViewBase
    {
        ICostJingDongPresenter CostJingDongPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// Reuses the change-type enum from PriceJingDongViewEntity, the same one
        /// IMarkPriceJingDongView uses.
        /// </summary>
        void ChangeControlsEnabled(PriceJingDongViewEntity.ChangeTypeEnum changeType);
    }
}
