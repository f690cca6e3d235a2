/*
 * Declares the error view, which holds its presenter and shows a dialog for a given Exception.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System;


namespace Renrafen.ToolBox.IView
{
    interface IExceptionView : IViewBase
    {
        IExceptionPresenter Presenter
        {
            get;
            set;
        }
        void ShowUseDialog(Exception ex);
    }
}
