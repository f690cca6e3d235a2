/*
 * Declares the JingDong JD-price screen contract. It works on BatchItemViewJingDongEntity lists
 * instead of the general batch item entity that most sibling views use, and otherwise keeps their
 * setup, update, result, reset, prompt and close pattern.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IJDPriceJingDongView : ToolBox.Common.IViewBase
    {
        IJDPriceJingDongPresenter JDPriceJingDongPresenter { get; set; }

        void ShowView();
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="items"></param>
        /// <param name="oneLoad">第一次加载，用于状态初始化</param>
        void IntialView(IList<BatchItemViewJingDongEntity> items,bool oneLoad);

        void UpdateView(IList<BatchItemViewJingDongEntity> items);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();

        /// <summary>
        /// Uses ChangeTypeEnumJD from JDPriceJingDongViewEntity, not the PriceJingDongViewEntity
        /// enum used by the cost and mark-price views.
        /// </summary>
        void ChangeControlsEnabled(JDPriceJingDongViewEntity.ChangeTypeEnumJD changeType);

    }
}
