// jalrero.WirelessDesc.View.ReCreateDescView: the progress dialog of re-making chosen items' mobile descriptions that ReCreateDescPresenter opens; no part holds it, so it is the plainest form of the presenter's calls (ShowDialog, InitialView, SetProgress, _isExec, Close).
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 重新生成手机详情的进度
    /// </summary>
    public class ReCreateDescView : Form
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();
        private readonly SimpleButton _btnCancel = new SimpleButton();

        /// <summary>
        /// 正在生成（生成结束时由Presenter置为false）
        /// </summary>
        public bool _isExec = true;

        public IReCreateDescPresenter ReCreateDescPresenter { get; set; }

        public ReCreateDescView()
        {
            this.Text = "重新生成手机详情";
            this.ClientSize = new System.Drawing.Size(500, 150);
            _progressBar.Location = new System.Drawing.Point(10, 10);
            _progressBar.Size = new System.Drawing.Size(480, 95);
            _btnCancel.Text = "取消";
            _btnCancel.Location = new System.Drawing.Point(210, 112);
            _btnCancel.Size = new System.Drawing.Size(80, 28);
            _btnCancel.Click += (s, e) => this.Close();
            this.Controls.AddRange(new Control[] { _progressBar, _btnCancel });
            // Closed while still making: the making stops.
            this.FormClosing += (s, e) => { if (_isExec && ReCreateDescPresenter != null) ReCreateDescPresenter.Stop(); };
        }

        public void InitialView(ProgressBarViewEntity entity)
        {
            _isExec = true;
            _progressBar.Initial(entity.TaskInfo, entity.MaxValue, 0);
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }

        public void SetProgress(ProgressBarViewEntity entity)
        {
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }
    }
}
