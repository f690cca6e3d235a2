/*
 * Contract for a presenter that drives a progress-bar control: it sets the range and task text
 * first, then reports each current value with its text.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    internal interface IProgressBarPresenter : ToolBox.Common.ICommonPresenterBase
    {
        UserControl ProgressBarView { get; }

        void InitialView(string taskInfo, int maxValue, int minValue);
    
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
       
        void Dispose();
    }
}
