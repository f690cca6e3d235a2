using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace jalrero.OrderPrint.View
{
    partial class DeliveryMappingView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvShowInfo = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sysId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deliveryCps = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipCompanyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipCompanyId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.edit = new System.Windows.Forms.DataGridViewLinkColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.setdefault = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCps = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvShowInfo
            // 
            this.dgvShowInfo.AllowUserToAddRows = false;
            this.dgvShowInfo.AllowUserToResizeColumns = false;
            this.dgvShowInfo.AllowUserToResizeRows = false;
            this.dgvShowInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvShowInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvShowInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.sort,
            this.sysId,
            this.deliveryCps,
            this.shipCompanyName,
            this.shipType,
            this.shipCompanyId,
            this.edit,
            this.delete,
            this.setdefault});
            this.dgvShowInfo.Location = new System.Drawing.Point(5, 55);
            this.dgvShowInfo.MultiSelect = false;
            this.dgvShowInfo.Name = "dgvShowInfo";
            this.dgvShowInfo.ReadOnly = true;
            this.dgvShowInfo.RowHeadersVisible = false;
            this.dgvShowInfo.RowTemplate.Height = 23;
            this.dgvShowInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShowInfo.Size = new System.Drawing.Size(630, 380);
            this.dgvShowInfo.TabIndex = 1;
            this.dgvShowInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShowInfo_CellMouseDown);
            // 
            // id
            // 
            this.id.HeaderText = "编号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 40;
            // 
            // sysId
            // 
            this.sysId.HeaderText = "平台Id";
            this.sysId.Name = "sysId";
            this.sysId.ReadOnly = true;
            this.sysId.Visible = false;
            // 
            // deliveryCps
            // 
            this.deliveryCps.HeaderText = "商家快递编码";
            this.deliveryCps.Name = "deliveryCps";
            this.deliveryCps.ReadOnly = true;
            this.deliveryCps.Width = 190;
            // 
            // shipCompanyName
            // 
            this.shipCompanyName.HeaderText = "快递公司";
            this.shipCompanyName.Name = "shipCompanyName";
            this.shipCompanyName.ReadOnly = true;
            this.shipCompanyName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.shipCompanyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shipCompanyName.Width = 150;
            // 
            // shipType
            // 
            this.shipType.HeaderText = "快递类型";
            this.shipType.Name = "shipType";
            this.shipType.ReadOnly = true;
            this.shipType.Width = 150;
            // 
            // shipCompanyId
            // 
            this.shipCompanyId.HeaderText = "快递公司Id";
            this.shipCompanyId.Name = "shipCompanyId";
            this.shipCompanyId.ReadOnly = true;
            this.shipCompanyId.Visible = false;
            // 
            // edit
            // 
            this.edit.HeaderText = "";
            this.edit.Name = "edit";
            this.edit.ReadOnly = true;
            this.edit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.edit.Text = "";
            this.edit.Width = 45;
            // 
            // delete
            // 
            this.delete.HeaderText = "";
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.delete.Width = 45;
            // 
            // setdefault
            // 
            this.setdefault.HeaderText = "";
            this.setdefault.Name = "setdefault";
            this.setdefault.ReadOnly = true;
            this.setdefault.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.setdefault.Visible = false;
            this.setdefault.Width = 60;
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(300, 12);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(97, 26);
            this.btnCreate.TabIndex = 2;
            this.btnCreate.Text = "新建映射";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(550, 470);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(83, 26);
            this.btnCancle.TabIndex = 3;
            this.btnCancle.Text = "关闭";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "商家快递编码";
            // 
            // txtCps
            // 
            this.txtCps.Location = new System.Drawing.Point(95, 14);
            this.txtCps.Name = "txtCps";
            this.txtCps.Size = new System.Drawing.Size(137, 21);
            this.txtCps.TabIndex = 5;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(233, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(67, 26);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // DeliveryMappingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 509);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtCps);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.dgvShowInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryMappingView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商家快递编码映射";
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
