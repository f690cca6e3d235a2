using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	/// <summary>
	/// Main wizard window that steps from welcome to download to the finish page.
	/// </summary>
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
		/// Tracks whether a download is running, so closing or cancelling can account for work in
		/// progress.
		/// </summary>
		private bool isDownloading;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FrmDown()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Process StartProcess(string path)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LayoutPanels()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_Load(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartDownload()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnNextStep_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFinish(bool upadteSucessed, string message, string lastestVerDesc)
		{
		}

		/// <summary>
		/// Carries both a progress text and a status text alongside the numeric position for the
		/// download panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowProgress(string newAppName, int maxValue, int curValue, string progressInfo, string statueInfo)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetToolName()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetLatestVersionDesc()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunUpgrade()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Closing can happen while a download is still running.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmDown_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
	}
}
