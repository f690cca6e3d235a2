/*
 * Declares the Taobao title screen contract. It has the same members as the other title screens:
 * setup, update, change-type enabling, result text, reset, a bool prompt and closing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface INameTaobaoView : ToolBox.Common.IViewBase
    {
        INameTaobaoPresenter NameTaobaoPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);
        /// <summary>
        /// Takes NameTaobaoViewEntity's own change-type enum instead of the NameViewEntity one.
        /// </summary>
        void ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum changeType);

        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);

        void CloseView();
    }
}
