/*
 * Declares a progress bar presenter that exposes its control, is set up with a range and then fed
 * updates.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    public interface IProgressBarPresenter : ICommonPresenterBase
    {
        UserControl ProgressBarView { get; }

        /// <summary>
        /// The maximum comes before the minimum in this parameter order.
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        void Dispose();
    }
}
