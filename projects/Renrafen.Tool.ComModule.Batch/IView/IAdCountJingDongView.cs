/*
 * Declares a view contract that holds its presenter and lets it show the window, fill and refresh
 * item rows, enable controls by change type, show result text, reset, ask the user and close.
 */
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IAdCountJingDongView : IViewBase
    {
        IAdCountJingDongPresenter AdCountJingDongPresenter { get; set; }

        void ShowView();

        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);

        void ChangeControlsEnabled(NameViewEntity.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        /// <summary>
        /// The user's answer comes back as a bool for the caller to branch on.
        /// </summary>
        bool AskUser(string message);

        void CloseView();
    }
}
