/*
 * Welcome page whose title and instruction text are fixed in InitializeComponent. Only the
 * tool-name line changes at run time, through InitialView, which FrmDown calls from its Load
 * handler with the configured tool name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	public class UclWelComePanel : StepPanel
	{
		private Panel pnlMain;
		private Label lblTitle;
		private Label lblToolName;
		private Label lblTip;
		private Container components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclWelComePanel()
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
		public void InitialView(string toolName)
		{
			// lblToolName has no text until this is called. Because it is AutoSize, it widens to
			// fit the name.
			lblToolName.Text = "待修复的工具：" + toolName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			pnlMain = new Panel();
			lblTitle = new Label();
			lblToolName = new Label();
			lblTip = new Label();
			pnlMain.SuspendLayout();
			SuspendLayout();
			lblTitle.AutoSize = true;
			lblTitle.Font = new System.Drawing.Font(Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
			lblTitle.Location = new System.Drawing.Point(20, 20);
			lblTitle.Name = "lblTitle";
			lblTitle.Text = "欢迎使用自动修复向导";
			lblToolName.AutoSize = true;
			lblToolName.Location = new System.Drawing.Point(22, 70);
			lblToolName.Name = "lblToolName";
			lblTip.AutoSize = true;
			lblTip.Location = new System.Drawing.Point(22, 110);
			lblTip.Name = "lblTip";
			lblTip.Text = "向导将检测本机缺少或损坏的文件，从服务器下载后修复。\r\n请点击[下一步]开始。";
			pnlMain.Controls.Add(lblTitle);
			pnlMain.Controls.Add(lblToolName);
			pnlMain.Controls.Add(lblTip);
			pnlMain.Dock = DockStyle.Fill;
			pnlMain.Name = "pnlMain";
			Controls.Add(pnlMain);
			Name = "UclWelComePanel";
			pnlMain.ResumeLayout(false);
			pnlMain.PerformLayout();
			ResumeLayout(false);
		}
	}
}
