/*
 * Declares the export view that is paired with IExportPresenter through its settable Presenter
 * property. ShowView receives the export entities. Other members set up and update a progress
 * display, either with or without a new maximum and caption, toggle its buttons and close the
 * form.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface IExportView:IViewBase
    {
        IExportPresenter Presenter { get; set; }
        void ShowView(IList<ExportViewEntity> exportViewEntityList);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo,string taskInfo);
        void InitialProgressView(string taskInfo, int maxValue, int minValue);
        void SetBtnEnable(bool bEnable);
        void CloseForm();
    }
}
