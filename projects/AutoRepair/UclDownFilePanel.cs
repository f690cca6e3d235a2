/*
 * Download progress page: a group box holding a progress bar and a text label. FrmDown updates
 * both through SetProgressInfo each time the upgrade service reports progress.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	public class UclDownFilePanel : StepPanel
	{
		private GroupBox grpDownload;
		private ProgressBar progressBar;
		private Label lblProgressInfo;
		private IContainer components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclDownFilePanel()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			grpDownload = new GroupBox();
			progressBar = new ProgressBar();
			lblProgressInfo = new Label();
			grpDownload.SuspendLayout();
			SuspendLayout();
			grpDownload.Size = new System.Drawing.Size(480, 240);
			progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			progressBar.Location = new System.Drawing.Point(16, 40);
			progressBar.Name = "progressBar";
			progressBar.Size = new System.Drawing.Size(448, 23);
			lblProgressInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblProgressInfo.Location = new System.Drawing.Point(16, 80);
			lblProgressInfo.Name = "lblProgressInfo";
			lblProgressInfo.Size = new System.Drawing.Size(448, 80);
			lblProgressInfo.Text = "正在检测修复文件......";
			grpDownload.Controls.Add(progressBar);
			grpDownload.Controls.Add(lblProgressInfo);
			grpDownload.Dock = DockStyle.Fill;
			grpDownload.Name = "grpDownload";
			grpDownload.Text = "下载修复文件";
			Controls.Add(grpDownload);
			Name = "UclDownFilePanel";
			grpDownload.ResumeLayout(false);
			ResumeLayout(false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProgressInfo(int maxValue, int curValue, string progressInfo)
		{
			// Maximum is set before Value so that a new value above the old maximum is accepted.
			// ProgressBar throws when Value falls outside Minimum..Maximum, so curValue must lie
			// between 0 and maxValue.
			progressBar.Maximum = maxValue;
			progressBar.Value = curValue;
			lblProgressInfo.Text = progressInfo;
		}
	}
}
