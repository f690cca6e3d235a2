// UpdateSysDataView: the dialog that UpdateSysDataPresenter opens to make members from the downloaded orders (更新会员); no part holds this tool's,
// copied from projects/jalrero.OrderCRM/View/UpdateSysDataView.cs and fitted to this tool (its presenter also shows a message).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.Presenter;

namespace jalrero.OrderCRM.View
{
    public class UpdateSysDataView : XtraForm
    {
        private readonly DateTimePicker dtStart = new DateTimePicker { Left = 80, Top = 12, Width = 130, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dtEnd = new DateTimePicker { Left = 260, Top = 12, Width = 130, Format = DateTimePickerFormat.Short };
        private readonly Button btnStart = new Button { Left = 400, Top = 10, Width = 80, Text = "开始同步" };
        private readonly ProgressBar progressBar = new ProgressBar { Left = 12, Top = 48, Width = 468 };
        private readonly Label lblInfo = new Label { Left = 12, Top = 78, Width = 468, Height = 36 };
        private bool _isAutomationUpdate;

        public UpdateSysDataPresenter Presenter { get; set; }

        public UpdateSysDataView()
        {
            Text = "更新会员信息";
            Width = 510;
            Height = 160;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Left = 12, Top = 16, Width = 66, Text = "下单时间" });
            Controls.Add(new Label { Left = 220, Top = 16, Width = 36, Text = "至" });
            Controls.AddRange(new Control[] { dtStart, dtEnd, btnStart, progressBar, lblInfo });
            btnStart.Click += (s, e) => StartUpdate();
            Shown += (s, e) => { if (_isAutomationUpdate) StartUpdate(); };
        }

        private void StartUpdate()
        {
            btnStart.Enabled = false;
            Presenter.StartUpdate(dtStart.Value.Date, dtEnd.Value.Date);
        }

        /// <summary>
        /// 默认同步最近一个月
        /// </summary>
        public void InitDoawnTime()
        {
            dtEnd.Value = DateTime.Now.Date;
            dtStart.Value = DateTime.Now.Date.AddMonths(-1);
        }

        /// <summary>
        /// 自动同步时打开即开始
        /// </summary>
        public void initView(bool isAutomationUpdate)
        {
            _isAutomationUpdate = isAutomationUpdate;
            btnStart.Enabled = true;
            DialogResult = DialogResult.None;
        }

        public void initProgress(int maxValue, int value, string info)
        {
            progressBar.Maximum = Math.Max(maxValue, 1);
            progressBar.Value = Math.Min(value, progressBar.Maximum);
            lblInfo.Text = info;
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            OnUi(() => { progressBar.Value = Math.Min(Math.Max(curValue, 0), progressBar.Maximum); lblInfo.Text = progressInfo; });
        }

        public void SetNowProgress(int curValue, string progressInfo)
        {
            OnUi(() => lblInfo.Text = progressInfo);
        }

        public void UpdateFinish()
        {
            OnUi(() => { DialogResult = DialogResult.OK; Close(); });
        }

        public void ShowMessage(string message)
        {
            OnUi(() => XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information));
        }

        private void OnUi(Action action)
        {
            if (InvokeRequired) BeginInvoke(action); else action();
        }
    }
}
