using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.View
{
    partial class ChooseDiffPeopleView: XtraForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle cellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvShowInfo = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnManage = new DevExpress.XtraEditors.SimpleButton();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.sysId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.peopleInfo = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvShowInfo
            // 
            this.dgvShowInfo.AllowUserToAddRows = false;
            this.dgvShowInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvShowInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvShowInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sort,
            this.id,
            this.sys,
            this.sysId,
            this.shopId,
            this.shop,
            this.peopleInfo});
            this.dgvShowInfo.Location = new System.Drawing.Point(10, 8);
            this.dgvShowInfo.MultiSelect = false;
            this.dgvShowInfo.Name = "dgvShowInfo";
            this.dgvShowInfo.RowHeadersVisible = false;
            this.dgvShowInfo.RowTemplate.Height = 23;
            this.dgvShowInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShowInfo.Size = new System.Drawing.Size(830, 380);
            this.dgvShowInfo.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkViolet;
            this.label2.Location = new System.Drawing.Point(246, 431);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(235, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "首次使用时，建议单击按钮【新建发货人】";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(10, 425);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(107, 26);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "新建发货人";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(656, 425);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定选择";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(757, 425);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(83, 26);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnManage
            // 
            this.btnManage.Location = new System.Drawing.Point(123, 425);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(107, 26);
            this.btnManage.TabIndex = 3;
            this.btnManage.Text = "发货人信息管理";
            this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
            // 
            // sort
            // 
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.ReadOnly = true;
            this.sort.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sort.Width = 40;
            // 
            // id
            // 
            this.id.HeaderText = "编号";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // sys
            // 
            this.sys.HeaderText = "平台";
            this.sys.Name = "sys";
            this.sys.ReadOnly = true;
            this.sys.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sys.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sys.Width = 40;
            // 
            // sysId
            // 
            this.sysId.HeaderText = "平台Id";
            this.sysId.Name = "sysId";
            this.sysId.Visible = false;
            // 
            // shopId
            // 
            this.shopId.HeaderText = "店铺Id";
            this.shopId.Name = "shopId";
            this.shopId.Visible = false;
            // 
            // shop
            // 
            this.shop.HeaderText = "店名";
            this.shop.Name = "shop";
            this.shop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.shop.Width = 80;
            // 
            // peopleInfo
            // 
            cellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.peopleInfo.DefaultCellStyle = cellStyle2;
            this.peopleInfo.HeaderText = "发货人信息";
            this.peopleInfo.Name = "peopleInfo";
            this.peopleInfo.Width = 670;
            // 
            // ChooseDiffPeopleView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 461);
            this.Controls.Add(this.btnManage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvShowInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseDiffPeopleView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择不同的发货人";
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvShowInfo;
        private SimpleButton btnAdd;
        private SimpleButton btnOk;
        private SimpleButton btnCancle;
        private Label label2;
        private SimpleButton btnManage;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn id;
        private DataGridViewImageColumn sys;
        private DataGridViewTextBoxColumn sysId;
        private DataGridViewTextBoxColumn shopId;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewComboBoxColumn peopleInfo;
    }
}

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// 消息通知
    /// </summary>
    partial class CustomMessaeShowView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components =null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(294, 172);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // CustomMessaeShowView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 172);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessaeShowView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "消息通知";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
