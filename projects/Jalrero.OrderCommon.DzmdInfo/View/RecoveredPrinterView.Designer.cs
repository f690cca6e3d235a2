using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class RecoveredPrinterView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtlogisticsno;
        private System.Windows.Forms.Label label2;
        private SimpleButton btnSearch;
        private DataGridView dgvDzmdInfo;
        private DataGridViewTextBoxColumn waybillCode;
        private DataGridViewTextBoxColumn renrafenUserName;
        private DataGridViewTextBoxColumn phone;
        private DataGridViewTextBoxColumn shipcompany;
        private DataGridViewTextBoxColumn printTime;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtlogisticsno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dgvDzmdInfo = new System.Windows.Forms.DataGridView();
            this.waybillCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.renrafenUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipcompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).BeginInit();
            this.SuspendLayout();
            //
            // txtlogisticsno
            //
            this.txtlogisticsno.Location = new System.Drawing.Point(55, 12);
            this.txtlogisticsno.Name = "txtlogisticsno";
            this.txtlogisticsno.Size = new System.Drawing.Size(130, 21);
            this.txtlogisticsno.TabIndex = 105;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 14);
            this.label2.TabIndex = 104;
            this.label2.Text = "运单号";
            //
            // btnSearch
            //
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(200, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(71, 23);
            this.btnSearch.TabIndex = 106;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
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
            this.printTime});
            this.dgvDzmdInfo.Location = new System.Drawing.Point(8, 49);
            this.dgvDzmdInfo.MultiSelect = false;
            this.dgvDzmdInfo.Name = "dgvDzmdInfo";
            this.dgvDzmdInfo.RowHeadersVisible = false;
            this.dgvDzmdInfo.RowTemplate.Height = 23;
            this.dgvDzmdInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDzmdInfo.Size = new System.Drawing.Size(563, 176);
            this.dgvDzmdInfo.TabIndex = 107;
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
            this.renrafenUserName.HeaderText = "平台账号";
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
            // printTime
            //
            this.printTime.FillWeight = 96.04148F;
            this.printTime.HeaderText = "打印时间";
            this.printTime.MinimumWidth = 100;
            this.printTime.Name = "printTime";
            this.printTime.ReadOnly = true;
            //
            // RecoveredPrinterView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 246);
            this.Controls.Add(this.dgvDzmdInfo);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtlogisticsno);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecoveredPrinterView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看运单号所属打印账号";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDzmdInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
