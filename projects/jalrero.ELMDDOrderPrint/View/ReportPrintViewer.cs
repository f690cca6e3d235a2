/*
 * A fixed-size preview window that hosts the report print viewer control. AttachReport assigns the
 * report, copies its design paper orientation and size to the printer, and picks a printer name
 * from user configuration. Load starts the viewer and FormClosed stops it.
 */
using System;
namespace jalrero.ELMDDOrderPrint.View
{
	public class ReportPrintViewer : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private AxgrproLib.AxGRPrintViewer axGRPrintViewer1;

		/// <summary>
		/// 单据选择类型
		/// </summary>
		public string printName
		{
			get;
			set;
		}

		public ReportPrintViewer()
		{
			InitializeComponent();
			this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
		}

		public void AttachReport(grproLib.GridppReport Report)
		{
			this.axGRPrintViewer1.Report = Report;
			this.axGRPrintViewer1.Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
			this.axGRPrintViewer1.Report.Printer.PaperSize = Report.DesignPaperSize;

			// printName is read here, so it must be set before AttachReport. The value
			// "deliverPrint" selects the printer saved under SaleCheckOut, and any other value,
			// including null, selects the ExpressPrint one. An empty saved name leaves the
			// report's printer unchanged.
			if (this.printName == "deliverPrint")
			{
				string deliverprintName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("NetShopStock", "SaleCheckOut", "printer", "");
				if (!string.IsNullOrEmpty(deliverprintName))
				{
					this.axGRPrintViewer1.Report.Printer.PrinterName = deliverprintName;
				}
			}
			else
			{
				string expressPrintName = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("NetShopStock", "ExpressPrint", "printer", "");
				if (!string.IsNullOrEmpty(expressPrintName))
				{
					this.axGRPrintViewer1.Report.Printer.PrinterName = expressPrintName;
				}
			}
		}

		private void ReportPrintViewer_Load(object sender, System.EventArgs e)
		{
			this.axGRPrintViewer1.Start();
		}

		private void ReportPrintViewer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.axGRPrintViewer1.Stop();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPrintViewer));
			this.axGRPrintViewer1 = new AxgrproLib.AxGRPrintViewer();
			((System.ComponentModel.ISupportInitialize)(this.axGRPrintViewer1)).BeginInit();
			this.SuspendLayout();
			// 
			// axGRPrintViewer1
			// 
			this.axGRPrintViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axGRPrintViewer1.Enabled = true;
			this.axGRPrintViewer1.Location = new System.Drawing.Point(0, 0);
			this.axGRPrintViewer1.Name = "axGRPrintViewer1";
			this.axGRPrintViewer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGRPrintViewer1.OcxState")));
			this.axGRPrintViewer1.Size = new System.Drawing.Size(980, 613);
			this.axGRPrintViewer1.TabIndex = 1;
			// 
			// ReportPrintViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(980, 700);
			this.Controls.Add(this.axGRPrintViewer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReportPrintViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "打印预览";
			this.Load += new System.EventHandler(this.ReportPrintViewer_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportPrintViewer_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.axGRPrintViewer1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
