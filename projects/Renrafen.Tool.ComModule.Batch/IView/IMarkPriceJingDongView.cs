/*
 * Declares the JingDong mark-price screen contract, with the common setup, update, result text,
 * reset, bool prompt and close members over batch item lists.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IMarkPriceJingDongView : ToolBox.Common.IViewBase
    {
        IMarkPriceJingDongPresenter MarkPriceJingDongPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// Shares the PriceJingDongViewEntity change-type enum with ICostJingDongView, so both
        /// screens enable controls by the same change types.
        /// </summary>
        void ChangeControlsEnabled(PriceJingDongViewEntity.ChangeTypeEnum changeType);
    }
}
