using DevExpress.XtraEditors;
namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class RecoverDetailView:XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new System.Windows.Forms.Button();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsCopyWaybillCode = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSearchByOrdercode = new System.Windows.Forms.Button();
            this.txtlogisticsno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.lkLastPage = new System.Windows.Forms.LinkLabel();
            this.lkNextPage = new System.Windows.Forms.LinkLabel();
            this.txtTurnPage = new System.Windows.Forms.TextBox();
            this.lkTurn = new System.Windows.Forms.LinkLabel();
            this.comStartTime = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comEndTime = new System.Windows.Forms.DateTimePicker();
            this.dgvDzmdInfo = new System.Windows.Forms.DataGridView();
            this.waybillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.renrafenUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipcompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recoverTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(649, 312);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCopyWaybillCode});
            this.contextMenuOrder.Name = "contextMenuOrderProduct";
            this.contextMenuOrder.Size = new System.Drawing.Size(161, 26);
            // 
            // tsCopyWaybillCode
            // 
            this.tsCopyWaybillCode.Name = "tsCopyWaybillCode";
            this.tsCopyWaybillCode.Size = new System.Drawing.Size(160, 22);
            this.tsCopyWaybillCode.Text = "复制电子面单号";
            this.tsCopyWaybillCode.Click += new System.EventHandler(this.tsCopyWaybillCode_Click);
            // 
            // btnSearchByOrdercode
            // 
            this.btnSearchByOrdercode.Location = new System.Drawing.Point(550, 11);
            this.btnSearchByOrdercode.Name = "btnSearchByOrdercode";
            this.btnSearchByOrdercode.Size = new System.Drawing.Size(75, 23);
            this.btnSearchByOrdercode.TabIndex = 16;
            this.btnSearchByOrdercode.Text = "查询";
            this.btnSearchByOrdercode.UseVisualStyleBackColor = true;
            this.btnSearchByOrdercode.Click += new System.EventHandler(this.btnSearchByOrdercode_Click);
            // 
            // txtlogisticsno
            // 
            this.txtlogisticsno.Location = new System.Drawing.Point(55, 12);
            this.txtlogisticsno.Name = "txtlogisticsno";
            this.txtlogisticsno.Size = new System.Drawing.Size(130, 21);
            this.txtlogisticsno.TabIndex = 18;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 17;
            this.label2.Text = "运单号";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(646, 11);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 19;
            this.btnExport.Text = "导出Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lkLastPage
            // 
            this.lkLastPage.AutoSize = true;
            this.lkLastPage.Location = new System.Drawing.Point(9, 317);
            this.lkLastPage.Name = "lkLastPage";
            this.lkLastPage.Size = new System.Drawing.Size(43, 14);
            this.lkLastPage.TabIndex = 23;
            this.lkLastPage.TabStop = true;
            this.lkLastPage.Text = "上一页";
            this.lkLastPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkLastPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkLastPage_LinkClicked);
            // 
            // lkNextPage
            // 
            this.lkNextPage.AutoSize = true;
            this.lkNextPage.Location = new System.Drawing.Point(58, 317);
            this.lkNextPage.Name = "lkNextPage";
            this.lkNextPage.Size = new System.Drawing.Size(43, 14);
            this.lkNextPage.TabIndex = 24;
            this.lkNextPage.TabStop = true;
            this.lkNextPage.Text = "下一页";
            this.lkNextPage.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkNextPage_LinkClicked);
            // 
            // txtTurnPage
            // 
            this.txtTurnPage.Location = new System.Drawing.Point(109, 314);
            this.txtTurnPage.Name = "txtTurnPage";
            this.txtTurnPage.Size = new System.Drawing.Size(37, 21);
            this.txtTurnPage.TabIndex = 25;
            this.txtTurnPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTurnPage_KeyPress);
            // 
            // lkTurn
            // 
            this.lkTurn.AutoSize = true;
            this.lkTurn.Location = new System.Drawing.Point(154, 317);
            this.lkTurn.Name = "lkTurn";
            this.lkTurn.Size = new System.Drawing.Size(31, 14);
            this.lkTurn.TabIndex = 26;
            this.lkTurn.TabStop = true;
            this.lkTurn.Text = "跳转";
            this.lkTurn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lkTurn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkTurn_LinkClicked);
            // 
            // comStartTime
            // 
            this.comStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comStartTime.Location = new System.Drawing.Point(230, 12);
            this.comStartTime.Name = "comStartTime";
            this.comStartTime.Size = new System.Drawing.Size(139, 21);
            this.comStartTime.TabIndex = 59;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(191, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 60;
            this.label1.Text = "时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(373, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 14);
            this.label3.TabIndex = 61;
            this.label3.Text = "至";
            // 
            // comEndTime
            // 
            this.comEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.comEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.comEndTime.Location = new System.Drawing.Point(393, 12);
            this.comEndTime.Name = "comEndTime";
            this.comEndTime.Size = new System.Drawing.Size(133, 21);
            this.comEndTime.TabIndex = 62;
            // 
            // dgvDzmdInfo
            // 
            this.dgvDzmdInfo.AllowUserToAddRows = false;
            this.dgvDzmdInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDzmdInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDzmdInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDzmdInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvDzmdInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDzmdInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.waybillCode,
            this.renrafenUserName,
            this.phone,
            this.shipcompany,
            this.recoverTime});
            this.dgvDzmdInfo.Location = new System.Drawing.Point(12, 39);
            this.dgvDzmdInfo.MultiSelect = false;
            this.dgvDzmdInfo.Name = "dgvDzmdInfo";
            this.dgvDzmdInfo.RowHeadersVisible = false;
            this.dgvDzmdInfo.RowTemplate.Height = 23;
            this.dgvDzmdInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDzmdInfo.Size = new System.Drawing.Size(716, 266);
            this.dgvDzmdInfo.TabIndex = 109;
            this.dgvDzmdInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvDzmdInfo_MouseDown);
            // 
            // waybillCode
            // 
            this.waybillCode.FillWeight = 77.95878F;
            this.waybillCode.HeaderText = "电子面单号";
            this.waybillCode.MinimumWidth = 100;
            this.waybillCode.Name = "waybillCode";
            this.waybillCode.ReadOnly = true;
            // 
            // renrafenUserName
            // 
            this.renrafenUserName.HeaderText = "甩手账号";
            this.renrafenUserName.Name = "renrafenUserName";
            // 
            // phone
            // 
            this.phone.HeaderText = "姓名+手机号";
            this.phone.Name = "phone";
            // 
            // shipcompany
            // 
            this.shipcompany.HeaderText = "快递公司";
            this.shipcompany.Name = "shipcompany";
            // 
            // recoverTime
            // 
            this.recoverTime.FillWeight = 96.04148F;
            this.recoverTime.HeaderText = "回收时间";
            this.recoverTime.MinimumWidth = 100;
            this.recoverTime.Name = "recoverTime";
            this.recoverTime.ReadOnly = true;
            // 
            // RecoverDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 344);
            this.Controls.Add(this.dgvDzmdInfo);
            this.Controls.Add(this.comStartTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comEndTime);
            this.Controls.Add(this.lkTurn);
            this.Controls.Add(this.txtTurnPage);
            this.Controls.Add(this.lkNextPage);
            this.Controls.Add(this.lkLastPage);
            this.Controls.Add(this.txtlogisticsno);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSearchByOrdercode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecoverDetailView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "回收详情";
            this.contextMenuOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsCopyWaybillCode;
        private System.Windows.Forms.Button btnSearchByOrdercode;
        private System.Windows.Forms.TextBox txtlogisticsno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.LinkLabel lkLastPage;
        private System.Windows.Forms.LinkLabel lkNextPage;
        private System.Windows.Forms.TextBox txtTurnPage;
        private System.Windows.Forms.LinkLabel lkTurn;
        private System.Windows.Forms.DateTimePicker comStartTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker comEndTime;
        private System.Windows.Forms.DataGridView dgvDzmdInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn waybillCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn renrafenUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn shipcompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn recoverTime;
    }
}
