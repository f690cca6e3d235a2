/*
 * Declares the JingDong pack-list screen contract. It follows the title-screen member set: setup
 * and update from batch items, result text, reset, a bool prompt and closing.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IPackListJingDongView : ToolBox.Common.IViewBase
    {
        IPackListJingDongPresenter PackListJingDongPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);
        /// <summary>
        /// Enables controls by NameViewEntity.ChangeTypeEnum, the same enum the title screens use.
        /// </summary>
        void ChangeControlsEnabled(NameViewEntity.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
