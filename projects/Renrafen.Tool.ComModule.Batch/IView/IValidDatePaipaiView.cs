/*
 * Declares the Paipai validity-period batch window, driven through a settable
 * IValidDatePaipaiPresenter. IntialView and UpdateView both take the item list, and LoadValidDate
 * supplies the choices as Sys_sysEnumItem entries. No method returns a value.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    public interface IValidDatePaipaiView : IViewBase
    {
        IValidDatePaipaiPresenter ValidDatePaipaiPresenter { get; set; }
        void ShowView();
        void IntialView(IList<BatchItemViewEntity> items);
        void LoadValidDate(IList<Sys_sysEnumItem> sysSysEnumItem);
        void UpdateView(IList<BatchItemViewEntity> items);
        void ShowChangeResult(string errorInfo);
        void ResetChange();
        void CloseView();
    }
}
