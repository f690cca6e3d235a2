namespace jalrero.BBOrderPrint.View
{
    partial class SetDGVBackColorView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rdbAll = new System.Windows.Forms.RadioButton();
            this.rdbSingleFirst = new System.Windows.Forms.RadioButton();
            this.rdbNo = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCommit = new DevExpress.XtraEditors.SimpleButton();
            this.label14 = new System.Windows.Forms.Label();
            this.rdbSinglePrint = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdbAll
            // 
            this.rdbAll.AutoSize = true;
            this.rdbAll.Location = new System.Drawing.Point(12, 51);
            this.rdbAll.Name = "rdbAll";
            this.rdbAll.Size = new System.Drawing.Size(71, 16);
            this.rdbAll.TabIndex = 0;
            this.rdbAll.TabStop = true;
            this.rdbAll.Text = "整行标识";
            this.rdbAll.UseVisualStyleBackColor = true;
            // 
            // rdbSingleFirst
            // 
            this.rdbSingleFirst.AutoSize = true;
            this.rdbSingleFirst.Location = new System.Drawing.Point(89, 51);
            this.rdbSingleFirst.Name = "rdbSingleFirst";
            this.rdbSingleFirst.Size = new System.Drawing.Size(83, 16);
            this.rdbSingleFirst.TabIndex = 1;
            this.rdbSingleFirst.TabStop = true;
            this.rdbSingleFirst.Text = "仅首列标识";
            this.rdbSingleFirst.UseVisualStyleBackColor = true;
            // 
            // rdbNo
            // 
            this.rdbNo.AutoSize = true;
            this.rdbNo.Location = new System.Drawing.Point(315, 51);
            this.rdbNo.Name = "rdbNo";
            this.rdbNo.Size = new System.Drawing.Size(59, 16);
            this.rdbNo.TabIndex = 2;
            this.rdbNo.TabStop = true;
            this.rdbNo.Text = "不标识";
            this.rdbNo.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 95);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.Location = new System.Drawing.Point(204, 95);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(77, 25);
            this.btnCommit.TabIndex = 9;
            this.btnCommit.Text = "确定";
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.DarkViolet;
            this.label14.Location = new System.Drawing.Point(10, 19);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(173, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "注：此标识仅对待发货订单有效";
            // 
            // rdbSinglePrint
            // 
            this.rdbSinglePrint.AutoSize = true;
            this.rdbSinglePrint.Location = new System.Drawing.Point(178, 51);
            this.rdbSinglePrint.Name = "rdbSinglePrint";
            this.rdbSinglePrint.Size = new System.Drawing.Size(131, 16);
            this.rdbSinglePrint.TabIndex = 12;
            this.rdbSinglePrint.TabStop = true;
            this.rdbSinglePrint.Text = "仅快递单打印列标识";
            this.rdbSinglePrint.UseVisualStyleBackColor = true;
            // 
            // SetDGVBackColorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 132);
            this.Controls.Add(this.rdbSinglePrint);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.rdbNo);
            this.Controls.Add(this.rdbSingleFirst);
            this.Controls.Add(this.rdbAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDGVBackColorView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置列表底色";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdbAll;
        private System.Windows.Forms.RadioButton rdbSingleFirst;
        private System.Windows.Forms.RadioButton rdbNo;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCommit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton rdbSinglePrint;
    }
}
