/*
 * Result page with three labels: a bold heading, a message and version text. ShowUclFinish fills
 * all three in one call. The heading text depends on the flag, while its colour comes from the
 * caller; FrmDown passes green for success and red for failure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace jalrero.AutoRepair
{
	public class UclUpdateFinish : StepPanel
	{
		private Label lblResult;
		private Label lblMessage;
		private Label lblVersionDesc;
		private Container components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public UclUpdateFinish()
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
			lblResult = new Label();
			lblMessage = new Label();
			lblVersionDesc = new Label();
			SuspendLayout();
			lblResult.AutoSize = true;
			lblResult.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
			lblResult.Location = new Point(20, 20);
			lblResult.Name = "lblResult";
			lblMessage.Location = new Point(22, 70);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(430, 50);
			lblVersionDesc.Location = new Point(22, 130);
			lblVersionDesc.Name = "lblVersionDesc";
			lblVersionDesc.Size = new Size(430, 80);
			Controls.Add(lblResult);
			Controls.Add(lblMessage);
			Controls.Add(lblVersionDesc);
			Name = "UclUpdateFinish";
			ResumeLayout(false);
			PerformLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowUclFinish(bool updateSuc, string message, string lastestVerDesc, Color color)
		{
			// The heading text and its colour are set separately, so a caller could pair them
			// inconsistently.
			lblResult.Text = updateSuc ? "修复完成" : "修复失败";
			lblResult.ForeColor = color;
			lblMessage.Text = message;
			lblVersionDesc.Text = lastestVerDesc;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UclUpdateFinish_Load(object sender, EventArgs e)
		{
		}
	}
}
