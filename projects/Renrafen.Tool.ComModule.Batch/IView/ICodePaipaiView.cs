/*
 * Declares the Paipai code-edit screen contract. It has a presenter slot, setup and refresh from
 * batch item lists, result text, reset, a yes/no prompt that returns a bool, and closing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface ICodePaipaiView:ToolBox.Common.IViewBase
    {
        ICodePaipaiPresenter CodePaipaiPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);
        void ShowChangeResult(string errorInfo);

        void ResetChange();

        bool AskUser(string message);
        void CloseView();
    }
}
