/*
 * Declares the progress-bar view, which mirrors IProgressBarPresenter's InitialView and
 * SetCurrentProgress signatures and holds that presenter through a settable property.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    interface IProgressBarView : IViewBase
    {
        IProgressBarPresenter Presenter { get; set; }
        void InitialView(string taskInfo,int maxValue,int minValue);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
