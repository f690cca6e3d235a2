/*
 * Runs a three-page repair wizard: a welcome page, a download progress page and a result page, all
 * stacked in pnlContent with only one visible at a time. The Next button goes from the welcome
 * page to StartDownload, which calls RunUpgrade. RunUpgrade asks DownOrUpgradeToolService which
 * files are needed. It then either jumps straight to the result page or hooks ShowProgress and a
 * finish handler to the service and starts it. isDownloading is true from the start call until
 * ShowFinish runs, and FrmDown_FormClosing reads it to decide whether to ask before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Renrafen.ApiClient.Upgrade;
using Renrafen.CommonUtil;


namespace jalrero.AutoRepair
{
	public class FrmDown : Form
	{
		public Button btnNextStep;
		public Button btnCancel;
		private Panel pnlContent;
		private Panel pnlButtons;
		private Container components;
		private UclWelComePanel welcomePanel;
		private UclUpdateFinish finishPanel;
		private UclDownFilePanel downFilePanel;
		private Label lblTitle;
		/// <summary>
		/// True only between the StartDownOrUpdate call and ShowFinish, so closing the form
		/// mid-download asks for confirmation.
		/// </summary>
		private bool isDownloading;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FrmDown()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because LayoutPanels adds the pages to
			// pnlContent, which is created there.
			LayoutPanels();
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
			lblTitle = new Label();
			pnlContent = new Panel();
			pnlButtons = new Panel();
			btnNextStep = new Button();
			btnCancel = new Button();
			pnlButtons.SuspendLayout();
			SuspendLayout();
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font(Font.FontFamily, 11F, FontStyle.Bold);
			lblTitle.Name = "lblTitle";
			lblTitle.Padding = new Padding(10, 0, 0, 0);
			lblTitle.Size = new Size(484, 40);
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			pnlContent.Dock = DockStyle.Fill;
			pnlContent.Name = "pnlContent";
			btnNextStep.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnNextStep.Location = new Point(296, 10);
			btnNextStep.Name = "btnNextStep";
			btnNextStep.Size = new Size(80, 26);
			btnNextStep.Text = "下一步";
			btnNextStep.Click += btnNextStep_Click;
			btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnCancel.Location = new Point(388, 10);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 26);
			btnCancel.Text = "取消";
			btnCancel.Click += btnCancel_Click;
			pnlButtons.Controls.Add(btnNextStep);
			pnlButtons.Controls.Add(btnCancel);
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Name = "pnlButtons";
			pnlButtons.Size = new Size(484, 46);
			AcceptButton = btnNextStep;
			ClientSize = new Size(484, 330);
			Controls.Add(pnlContent);
			Controls.Add(pnlButtons);
			Controls.Add(lblTitle);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "FrmDown";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "自动修复";
			Load += FrmDown_Load;
			Shown += FrmDown_Shown;
			FormClosing += FrmDown_FormClosing;
			pnlButtons.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Any exception from Process.Start is logged and turned into a null result, so a failed
		/// launch never escapes into the finish handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Process StartProcess(string path)
		{
			try
			{
				return Process.Start(path);
			}
			catch (Exception ex)
			{
				Log.WriteLog("启动" + path + "失败", ex);
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LayoutPanels()
		{
			welcomePanel = new UclWelComePanel();
			downFilePanel = new UclDownFilePanel();
			finishPanel = new UclUpdateFinish();
			foreach (StepPanel panel in new StepPanel[] { welcomePanel, downFilePanel, finishPanel })
			{
				panel.Dock = DockStyle.Fill;
				// Only the welcome page starts out visible; StartDownload and ShowFinish switch
				// the other pages on later.
				panel.Visible = panel == welcomePanel;
				pnlContent.Controls.Add(panel);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_Load(object sender, EventArgs e)
		{
			lblTitle.Text = GetToolName() + " 自动修复";
			welcomePanel.InitialView(GetToolName());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartDownload()
		{
			welcomePanel.Visible = false;
			downFilePanel.Visible = true;
			// Disabling Next stops a second click from starting another upgrade while one runs;
			// ShowFinish enables it again.
			btnNextStep.Enabled = false;
			RunUpgrade();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnNextStep_Click(object sender, EventArgs e)
		{
			// A visible result page marks the last step, so the same button closes the form
			// instead of restarting.
			if (finishPanel.Visible)
			{
				Close();
				return;
			}
			StartDownload();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFinish(bool upadteSucessed, string message, string lastestVerDesc)
		{
			// Clearing the flag first lets the close that follows, through Next, happen without
			// the confirmation prompt.
			isDownloading = false;
			welcomePanel.Visible = false;
			downFilePanel.Visible = false;
			finishPanel.Visible = true;
			finishPanel.ShowUclFinish(upadteSucessed, message, lastestVerDesc, upadteSucessed ? Color.Green : Color.Red);
			btnNextStep.Text = "完成";
			btnNextStep.Enabled = true;
			// Cancel is switched off on the result page, so Next (now "done") or the window's
			// close box ends the wizard.
			btnCancel.Enabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowProgress(string newAppName, int maxValue, int curValue, string progressInfo, string statueInfo)
		{
			// The progress text and the status text are joined with a line break into the single
			// label.
			downFilePanel.SetProgressInfo(maxValue, curValue, progressInfo + Environment.NewLine + statueInfo);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetToolName()
		{
			return AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetLatestVersionDesc()
		{
			return "当前版本：" + AppConfig.GetConfig("AppConfig", "Basic", "CurVer");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunUpgrade()
		{
			DownOrUpgradeToolService service = new DownOrUpgradeToolService();
			IList<FileBean> files;
			string startFile;
			// The || stops at the first true test, so files.Count is never read when files is
			// null. With no work to do, the result page shows success and nothing is subscribed or
			// started.
			if (!service.NeedDownloadOrUpdate(out files, out startFile) || files == null || files.Count <= 0)
			{
				ShowFinish(true, "[" + GetToolName() + "]的文件完好，不需要修复。", GetLatestVersionDesc());
				return;
			}
			service.DownOrUpgradeProgressChanged += ShowProgress;
			// The handler captures files and startFile. On success it reports files.Count repaired
			// files and launches startFile only when that path is non-empty.
			service.DownOrUpgradeFinish += delegate (bool suc, string toolCode, string toolName)
			{
				ShowFinish(suc, suc ? "[" + toolName + "]的" + files.Count + "个文件已修复。" : "[" + toolName + "]修复失败，请稍后重试。", GetLatestVersionDesc());
				if (suc && !string.IsNullOrEmpty(startFile))
				{
					StartProcess(startFile);
				}
			};
			isDownloading = true;
			service.StartDownOrUpdate(files, lblTitle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_Shown(object sender, EventArgs e)
		{
			Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Prompts only while downloading. Any answer but Yes cancels the close. Yes lets the
			// form close even though the download has not finished.
			if (isDownloading && MessageBox.Show(this, "正在修复文件，确定要退出吗？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				e.Cancel = true;
			}
		}
	}
}
