namespace Jalrero.OrderCommon.DzmdInfo.View
{
    partial class SortingSetView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.trvProvice = new System.Windows.Forms.TreeView();
            this.trvArea = new System.Windows.Forms.TreeView();
            this.trvCity = new System.Windows.Forms.TreeView();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbShipCompany = new System.Windows.Forms.ComboBox();
            this.labtips = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // trvProvice
            // 
            this.trvProvice.CheckBoxes = true;
            this.trvProvice.ItemHeight = 25;
            this.trvProvice.Location = new System.Drawing.Point(25, 75);
            this.trvProvice.Name = "trvProvice";
            this.trvProvice.Size = new System.Drawing.Size(175, 388);
            this.trvProvice.TabIndex = 25;
            this.trvProvice.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvProvice_AfterCheck);
            this.trvProvice.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvProvice_AfterSelect);
            // 
            // trvArea
            // 
            this.trvArea.CheckBoxes = true;
            this.trvArea.ItemHeight = 25;
            this.trvArea.Location = new System.Drawing.Point(417, 75);
            this.trvArea.Name = "trvArea";
            this.trvArea.Size = new System.Drawing.Size(147, 388);
            this.trvArea.TabIndex = 26;
            this.trvArea.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvArea_AfterCheck);
            // 
            // trvCity
            // 
            this.trvCity.CheckBoxes = true;
            this.trvCity.ItemHeight = 25;
            this.trvCity.Location = new System.Drawing.Point(233, 75);
            this.trvCity.Name = "trvCity";
            this.trvCity.Size = new System.Drawing.Size(147, 388);
            this.trvCity.TabIndex = 27;
            this.trvCity.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvCity_AfterCheck);
            this.trvCity.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvCity_AfterSelect);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(99, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 16);
            this.label5.TabIndex = 28;
            this.label5.Text = "省";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(296, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 16);
            this.label6.TabIndex = 29;
            this.label6.Text = "市";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(472, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 16);
            this.label7.TabIndex = 30;
            this.label7.Text = "区";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(420, 484);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 23);
            this.btnSave.TabIndex = 53;
            this.btnSave.Text = "保存策略";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(505, 484);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(24, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 56;
            this.label1.Text = "快递公司";
            // 
            // cmbShipCompany
            // 
            this.cmbShipCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipCompany.FormattingEnabled = true;
            this.cmbShipCompany.Location = new System.Drawing.Point(79, 12);
            this.cmbShipCompany.Name = "cmbShipCompany";
            this.cmbShipCompany.Size = new System.Drawing.Size(121, 20);
            this.cmbShipCompany.TabIndex = 55;
            this.cmbShipCompany.SelectedValueChanged += new System.EventHandler(this.cmbShipCompany_SelectedValueChanged);
            // 
            // labtips
            // 
            this.labtips.AutoSize = true;
            this.labtips.ForeColor = System.Drawing.Color.BlueViolet;
            this.labtips.Location = new System.Drawing.Point(273, 15);
            this.labtips.Name = "labtips";
            this.labtips.Size = new System.Drawing.Size(107, 14);
            this.labtips.TabIndex = 57;
            this.labtips.Text = "请先选择快递公司!";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.BlueViolet;
            this.label2.Location = new System.Drawing.Point(232, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 14);
            this.label2.TabIndex = 58;
            this.label2.Text = "提示:";
            // 
            // SortingSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(592, 527);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labtips);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbShipCompany);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.trvArea);
            this.Controls.Add(this.trvCity);
            this.Controls.Add(this.trvProvice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortingSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置策略";
            this.Load += new System.EventHandler(this.SortingSetView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SortingSetView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView trvProvice;
        private System.Windows.Forms.TreeView trvArea;
        private System.Windows.Forms.TreeView trvCity;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbShipCompany;
        private System.Windows.Forms.Label labtips;
        private System.Windows.Forms.Label label2;
    }
}
