/*
 * Declares the Paipai Nums screen contract. It has setup and update from batch item lists, result
 * text, reset, closing, and a confirmation named BesureMsgBox that returns a bool rather than a
 * DialogResult.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface INumsPaipaiView : ToolBox.Common.IViewBase
    {
        INumsPaipaiPresenter NumsPaipaiPresenter { get; set; }

        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);

        void UpdateView(IList<BatchItemViewEntity> items);
        void ShowChangeResult(string errorInfo);

        void ResetChange();

        void CloseView();

        bool BesureMsgBox(string message);
    }
}
