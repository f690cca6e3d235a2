namespace jalrero.OrderPrint.View {
    partial class OrderConditionView {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkWaitPayMoney = new System.Windows.Forms.CheckBox();
            this.chkWaitSendGoods = new System.Windows.Forms.CheckBox();
            this.chkWaitReceiving = new System.Windows.Forms.CheckBox();
            this.chkFinished = new System.Windows.Forms.CheckBox();
            this.chkCanceled = new System.Windows.Forms.CheckBox();
            this.dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.cobDateTime = new System.Windows.Forms.ComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dtEndTime = new System.Windows.Forms.DateTimePicker();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 40;
            this.labelControl2.Text = "订单状态";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 49);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 41;
            this.labelControl1.Text = "创建时间";
            // 
            // chkWaitPayMoney
            // 
            this.chkWaitPayMoney.AutoSize = true;
            this.chkWaitPayMoney.Checked = true;
            this.chkWaitPayMoney.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitPayMoney.ForeColor = System.Drawing.Color.Black;
            this.chkWaitPayMoney.Location = new System.Drawing.Point(155, 11);
            this.chkWaitPayMoney.Name = "chkWaitPayMoney";
            this.chkWaitPayMoney.Size = new System.Drawing.Size(62, 18);
            this.chkWaitPayMoney.TabIndex = 42;
            this.chkWaitPayMoney.Text = "待付款";
            this.chkWaitPayMoney.UseVisualStyleBackColor = true;
            this.chkWaitPayMoney.CheckedChanged += new System.EventHandler(this.chkWaitPayMoney_CheckedChanged);
            // 
            // chkWaitSendGoods
            // 
            this.chkWaitSendGoods.AutoSize = true;
            this.chkWaitSendGoods.Checked = true;
            this.chkWaitSendGoods.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitSendGoods.ForeColor = System.Drawing.Color.Black;
            this.chkWaitSendGoods.Location = new System.Drawing.Point(239, 11);
            this.chkWaitSendGoods.Name = "chkWaitSendGoods";
            this.chkWaitSendGoods.Size = new System.Drawing.Size(62, 18);
            this.chkWaitSendGoods.TabIndex = 43;
            this.chkWaitSendGoods.Text = "待发货";
            this.chkWaitSendGoods.UseVisualStyleBackColor = true;
            this.chkWaitSendGoods.CheckedChanged += new System.EventHandler(this.chkWaitPayMoney_CheckedChanged);
            // 
            // chkWaitReceiving
            // 
            this.chkWaitReceiving.AutoSize = true;
            this.chkWaitReceiving.Checked = true;
            this.chkWaitReceiving.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWaitReceiving.ForeColor = System.Drawing.Color.Black;
            this.chkWaitReceiving.Location = new System.Drawing.Point(330, 11);
            this.chkWaitReceiving.Name = "chkWaitReceiving";
            this.chkWaitReceiving.Size = new System.Drawing.Size(62, 18);
            this.chkWaitReceiving.TabIndex = 44;
            this.chkWaitReceiving.Text = "已发货";
            this.chkWaitReceiving.UseVisualStyleBackColor = true;
            this.chkWaitReceiving.CheckedChanged += new System.EventHandler(this.chkWaitPayMoney_CheckedChanged);
            // 
            // chkFinished
            // 
            this.chkFinished.AutoSize = true;
            this.chkFinished.ForeColor = System.Drawing.Color.Black;
            this.chkFinished.Location = new System.Drawing.Point(423, 11);
            this.chkFinished.Name = "chkFinished";
            this.chkFinished.Size = new System.Drawing.Size(74, 18);
            this.chkFinished.TabIndex = 45;
            this.chkFinished.Text = "交易完成";
            this.chkFinished.UseVisualStyleBackColor = true;
            this.chkFinished.CheckedChanged += new System.EventHandler(this.chkWaitPayMoney_CheckedChanged);
            // 
            // chkCanceled
            // 
            this.chkCanceled.AutoSize = true;
            this.chkCanceled.ForeColor = System.Drawing.Color.Black;
            this.chkCanceled.Location = new System.Drawing.Point(530, 11);
            this.chkCanceled.Name = "chkCanceled";
            this.chkCanceled.Size = new System.Drawing.Size(74, 18);
            this.chkCanceled.TabIndex = 45;
            this.chkCanceled.Text = "交易关闭";
            this.chkCanceled.UseVisualStyleBackColor = true;
            this.chkCanceled.CheckedChanged += new System.EventHandler(this.chkWaitPayMoney_CheckedChanged);
            // 
            // dtStartTime
            // 
            this.dtStartTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartTime.Location = new System.Drawing.Point(268, 46);
            this.dtStartTime.Name = "dtStartTime";
            this.dtStartTime.Size = new System.Drawing.Size(160, 21);
            this.dtStartTime.TabIndex = 48;
            // 
            // cobDateTime
            // 
            this.cobDateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobDateTime.FormattingEnabled = true;
            this.cobDateTime.Items.AddRange(new object[] {
            "不限",
            "待上传商品",
            "上传失败商品"});
            this.cobDateTime.Location = new System.Drawing.Point(88, 46);
            this.cobDateTime.Name = "cobDateTime";
            this.cobDateTime.Size = new System.Drawing.Size(146, 20);
            this.cobDateTime.TabIndex = 50;
            this.cobDateTime.SelectedIndexChanged += new System.EventHandler(this.cobDateTime_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(249, 49);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 51;
            this.labelControl3.Text = "从";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(434, 49);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 52;
            this.labelControl4.Text = "到";
            // 
            // dtEndTime
            // 
            this.dtEndTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEndTime.Location = new System.Drawing.Point(452, 46);
            this.dtEndTime.Name = "dtEndTime";
            this.dtEndTime.Size = new System.Drawing.Size(160, 21);
            this.dtEndTime.TabIndex = 53;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.ForeColor = System.Drawing.Color.Black;
            this.chkAll.Location = new System.Drawing.Point(88, 11);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(50, 18);
            this.chkAll.TabIndex = 54;
            this.chkAll.Text = "全部";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // OrderConditionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.dtEndTime);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.cobDateTime);
            this.Controls.Add(this.dtStartTime);
            this.Controls.Add(this.chkCanceled);
            this.Controls.Add(this.chkFinished);
            this.Controls.Add(this.chkWaitReceiving);
            this.Controls.Add(this.chkWaitSendGoods);
            this.Controls.Add(this.chkWaitPayMoney);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl2);
            this.Name = "OrderConditionView";
            this.Size = new System.Drawing.Size(654, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.CheckBox chkWaitPayMoney;
        private System.Windows.Forms.CheckBox chkWaitSendGoods;
        private System.Windows.Forms.CheckBox chkWaitReceiving;
        private System.Windows.Forms.CheckBox chkFinished;
        private System.Windows.Forms.CheckBox chkCanceled;
        private System.Windows.Forms.DateTimePicker dtStartTime;
        private System.Windows.Forms.ComboBox cobDateTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.DateTimePicker dtEndTime;
        private System.Windows.Forms.CheckBox chkAll;
    }
}
