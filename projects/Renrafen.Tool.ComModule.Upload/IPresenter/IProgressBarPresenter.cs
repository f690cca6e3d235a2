/*
 * Declares a progress-bar presenter that hosts a control. The control is set up through
 * InitialView with a caption and min/max range, and moved through SetCurrentProgress with a value
 * and message.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    interface IProgressBarPresenter : ICommonPresenterBase
    {
        UserControl ProgressBarView { get; }
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        void InitialView(string taskInfo, int maxValue, int minValue);
    }
}
