// Renrafen.Tool.ComModule.Upload.View.DeleteProgressBarForm: the progress dialog of deleting items from the upload result, written from its presenter (DeleteProgressBarPresent).
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 删除商品进度：用户关闭窗口（isBreak 仍为 true）时停止删除
    /// </summary>
    class DeleteProgressBarForm : Form
    {
        private readonly ProgressBar _progressBar = new ProgressBar { Dock = DockStyle.Top };
        private readonly Label _lblInfo = new Label { Dock = DockStyle.Fill };
        public bool isBreak = true;

        public DeleteProgressBarForm()
        {
            Text = "删除商品";
            Width = 420;
            Height = 120;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(_lblInfo);
            Controls.Add(_progressBar);
            FormClosing += (s, e) => { if (isBreak && Present != null) Present.Stop(); };
        }

        public IDeleteProgressBarPresent Present { get; set; }

        public void InitialView(string taskInfo, int maxValue, int curValue)
        {
            OnUi(() => { _lblInfo.Text = taskInfo; _progressBar.Maximum = Math.Max(maxValue, 0); _progressBar.Value = Math.Min(curValue, _progressBar.Maximum); });
        }

        public void SetProgress(int currentValue, string currentProgressInfo)
        {
            OnUi(() => { _progressBar.Value = Math.Min(Math.Max(currentValue, 0), _progressBar.Maximum); _lblInfo.Text = currentProgressInfo; });
        }

        public new void Close()
        {
            OnUi(() => base.Close());
        }

        private void OnUi(Action action)
        {
            if (InvokeRequired) Invoke(action); else action();
        }
    }
}
