/*
 * Wraps the order list view in a control whose upper split panel shows five numbered step labels
 * and whose lower panel hosts that view docked to fill. ShowView hands this control to the shared
 * tool view for display. The inner list view gets its presenter only through
 * SetOrderListViewPresenter, separate from the OrderListPresenter property here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jalrero.KSOrderPrint.IPresenter;

using jalrero.KSOrderPrint.Common;

namespace jalrero.KSOrderPrint.View
{
    public class OrderListAndDetailView : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblOrderSearch;
        private System.Windows.Forms.Label lblPrintSetting;
        private System.Windows.Forms.Label lblSendOrder;
        private System.Windows.Forms.Label lblPrintOrder;
        private System.Windows.Forms.Label lblDownloadAndEdit;
        private System.Windows.Forms.Panel panel1;
        private OrderListView orderListView;

        public OrderListAndDetailView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 订单主界面presenter
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }
        /// <summary>
        /// Does nothing when CommonData.ToolView is null.
        /// </summary>
        public void ShowView()
        {
            if (null != CommonData.ToolView)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }
        public OrderListView GetOrderListView()
        {
            return this.orderListView;
        }
        /// <summary>
        /// Assigns the presenter straight to the inner list view; the OrderListPresenter property
        /// of this control is not passed on.
        /// </summary>
        public void SetOrderListViewPresenter(IOrderListPresenter orderListPresenter)
        {
            this.orderListView.OrderListPresenter = orderListPresenter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The splitter is one pixel wide and the top panel is kept at least 21 pixels high so the
        /// row of 20-pixel step labels stays visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblOrderSearch = new System.Windows.Forms.Label();
            this.lblPrintSetting = new System.Windows.Forms.Label();
            this.lblSendOrder = new System.Windows.Forms.Label();
            this.lblPrintOrder = new System.Windows.Forms.Label();
            this.lblDownloadAndEdit = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.orderListView = new OrderListView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lblOrderSearch);
            this.splitContainer1.Panel1.Controls.Add(this.lblPrintSetting);
            this.splitContainer1.Panel1.Controls.Add(this.lblSendOrder);
            this.splitContainer1.Panel1.Controls.Add(this.lblPrintOrder);
            this.splitContainer1.Panel1.Controls.Add(this.lblDownloadAndEdit);
            this.splitContainer1.Panel1MinSize = 21;
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Size = new System.Drawing.Size(965, 583);
            this.splitContainer1.SplitterDistance = 22;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // lblOrderSearch
            // 
            this.lblOrderSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrderSearch.BackColor = System.Drawing.Color.FromArgb(255, 157, 46);
            this.lblOrderSearch.Location = new System.Drawing.Point(551, 1);
            this.lblOrderSearch.Name = "lblOrderSearch";
            this.lblOrderSearch.Size = new System.Drawing.Size(414, 20);
            this.lblOrderSearch.TabIndex = 9;
            this.lblOrderSearch.Text = "5-订单查询";
            this.lblOrderSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrintSetting
            // 
            this.lblPrintSetting.BackColor = System.Drawing.Color.FromArgb(255, 157, 46);
            this.lblPrintSetting.Location = new System.Drawing.Point(475, 1);
            this.lblPrintSetting.Name = "lblPrintSetting";
            this.lblPrintSetting.Size = new System.Drawing.Size(75, 20);
            this.lblPrintSetting.TabIndex = 8;
            this.lblPrintSetting.Text = "4-打印设置";
            this.lblPrintSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSendOrder
            // 
            this.lblSendOrder.BackColor = System.Drawing.Color.FromArgb(255, 157, 46);
            this.lblSendOrder.Location = new System.Drawing.Point(336, 1);
            this.lblSendOrder.Name = "lblSendOrder";
            this.lblSendOrder.Size = new System.Drawing.Size(138, 20);
            this.lblSendOrder.TabIndex = 7;
            this.lblSendOrder.Text = "3-订单发货/删除";
            this.lblSendOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPrintOrder
            // 
            this.lblPrintOrder.BackColor = System.Drawing.Color.FromArgb(255, 157, 46);
            this.lblPrintOrder.Location = new System.Drawing.Point(130, 1);
            this.lblPrintOrder.Name = "lblPrintOrder";
            this.lblPrintOrder.Size = new System.Drawing.Size(205, 20);
            this.lblPrintOrder.TabIndex = 6;
            this.lblPrintOrder.Text = "2-打印订单";
            this.lblPrintOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDownloadAndEdit
            // 
            this.lblDownloadAndEdit.BackColor = System.Drawing.Color.FromArgb(255, 157, 46);
            this.lblDownloadAndEdit.Location = new System.Drawing.Point(1, 1);
            this.lblDownloadAndEdit.Name = "lblDownloadAndEdit";
            this.lblDownloadAndEdit.Size = new System.Drawing.Size(128, 20);
            this.lblDownloadAndEdit.TabIndex = 5;
            this.lblDownloadAndEdit.Text = "1-下载/修改订单";
            this.lblDownloadAndEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.orderListView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 560);
            this.panel1.TabIndex = 0;
            // 
            // orderListView
            // 
            this.orderListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderListView.Location = new System.Drawing.Point(0, 0);
            this.orderListView.Name = "orderListView";
            this.orderListView.OrderListPresenter = null;
            this.orderListView.Size = new System.Drawing.Size(965, 560);
            this.orderListView.TabIndex = 0;
            // 
            // OrderListAndDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "OrderListAndDetailView";
            this.Size = new System.Drawing.Size(965, 583);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
