// Renrafen.Tool.ComModule.TransSort.View.ProgressBarView: the progress bar view of the category transfer (missing from its part): task text, bar and progress text.
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    internal class ProgressBarView : DevExpress.XtraEditors.XtraUserControl
    {
        private Label _lblTask = new Label { Dock = DockStyle.Top, Height = 24 };
        private ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 24 };
        private Label _lblProgress = new Label { Dock = DockStyle.Top, Height = 24 };

        public ProgressBarView()
        {
            Controls.Add(_lblProgress);
            Controls.Add(_progressBar);
            Controls.Add(_lblTask);
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _lblTask.Text = taskInfo;
            _progressBar.Minimum = minValue;
            _progressBar.Maximum = maxValue;
            _progressBar.Value = minValue;
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            _progressBar.Value = System.Math.Max(_progressBar.Minimum, System.Math.Min(currentValue, _progressBar.Maximum));
            _lblProgress.Text = currentProgressInfo;
        }
    }
}
