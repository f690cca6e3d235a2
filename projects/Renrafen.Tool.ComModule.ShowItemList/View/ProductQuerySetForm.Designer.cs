namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    partial class ProductQuerySetForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductQuerySetForm));
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cobSort = new System.Windows.Forms.ComboBox();
            this.cobDiscount = new System.Windows.Forms.ComboBox();
            this.lb_text = new DevExpress.XtraEditors.LabelControl();
            this.txt_sellCode = new DevExpress.XtraEditors.TextEdit();
            this.myLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.cobState = new System.Windows.Forms.ComboBox();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.cobIsRmd = new System.Windows.Forms.ComboBox();
            this.txtItemName = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.cobIsRepair = new System.Windows.Forms.ComboBox();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.cobIsTicket = new System.Windows.Forms.ComboBox();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.cobSellType = new System.Windows.Forms.ComboBox();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.cobNewOrOld = new System.Windows.Forms.ComboBox();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.btnSysSort = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvShopSorts = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.dtEnd = new System.Windows.Forms.DateTimePicker();
            this.chkModifyDateMax = new System.Windows.Forms.CheckBox();
            this.txtPriceMax = new DevExpress.XtraEditors.TextEdit();
            this.txtPriceMin = new DevExpress.XtraEditors.TextEdit();
            this.dtStart = new System.Windows.Forms.DateTimePicker();
            this.chkModifyDateMin = new System.Windows.Forms.CheckBox();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_sellCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(398, 370);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 30;
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(479, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "商品名称";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cobSort);
            this.groupBox1.Controls.Add(this.cobDiscount);
            this.groupBox1.Controls.Add(this.lb_text);
            this.groupBox1.Controls.Add(this.txt_sellCode);
            this.groupBox1.Controls.Add(this.myLabel2);
            this.groupBox1.Controls.Add(this.cobState);
            this.groupBox1.Controls.Add(this.myLabel1);
            this.groupBox1.Controls.Add(this.cobIsRmd);
            this.groupBox1.Controls.Add(this.txtItemName);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cobIsRepair);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cobIsTicket);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cobSellType);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cobNewOrOld);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnSysSort);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(542, 148);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本条件";
            // 
            // cobSort
            // 
            this.cobSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSort.FormattingEnabled = true;
            this.cobSort.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.cobSort.Location = new System.Drawing.Point(70, 48);
            this.cobSort.Name = "cobSort";
            this.cobSort.Size = new System.Drawing.Size(400, 20);
            this.cobSort.TabIndex = 23;
            // 
            // cobDiscount
            // 
            this.cobDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobDiscount.FormattingEnabled = true;
            this.cobDiscount.Location = new System.Drawing.Point(423, 73);
            this.cobDiscount.Name = "cobDiscount";
            this.cobDiscount.Size = new System.Drawing.Size(105, 20);
            this.cobDiscount.TabIndex = 21;
            // 
            // lb_text
            // 
            this.lb_text.Location = new System.Drawing.Point(364, 78);
            this.lb_text.Name = "lb_text";
            this.lb_text.Size = new System.Drawing.Size(48, 14);
            this.lb_text.TabIndex = 22;
            this.lb_text.Text = "会员打折";
            // 
            // txt_sellCode
            // 
            this.txt_sellCode.EditValue = "不区分字母大小写，若输入多个编码请用(,)隔开";
            this.txt_sellCode.Location = new System.Drawing.Point(68, 72);
            this.txt_sellCode.Name = "txt_sellCode";
            this.txt_sellCode.Properties.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.txt_sellCode.Properties.Appearance.Options.UseForeColor = true;
            this.txt_sellCode.Size = new System.Drawing.Size(280, 21);
            this.txt_sellCode.TabIndex = 20;
            this.txt_sellCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_sellCode_KeyUp);
            this.txt_sellCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_sellCode_KeyDown);
            // 
            // myLabel2
            // 
            this.myLabel2.Location = new System.Drawing.Point(9, 75);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(48, 14);
            this.myLabel2.TabIndex = 19;
            this.myLabel2.Text = "商家编码";
            // 
            // cobState
            // 
            this.cobState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobState.FormattingEnabled = true;
            this.cobState.Items.AddRange(new object[] {
            "不限",
            "在售商品",
            "库存商品",
            "违规商品",
            "售完商品",
            "待上传新商品",
            "已删除商品"});
            this.cobState.Location = new System.Drawing.Point(68, 97);
            this.cobState.Name = "cobState";
            this.cobState.Size = new System.Drawing.Size(105, 20);
            this.cobState.TabIndex = 6;
            // 
            // myLabel1
            // 
            this.myLabel1.Location = new System.Drawing.Point(9, 102);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(48, 14);
            this.myLabel1.TabIndex = 15;
            this.myLabel1.Text = "商品状态";
            // 
            // cobIsRmd
            // 
            this.cobIsRmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobIsRmd.FormattingEnabled = true;
            this.cobIsRmd.Location = new System.Drawing.Point(68, 120);
            this.cobIsRmd.Name = "cobIsRmd";
            this.cobIsRmd.Size = new System.Drawing.Size(105, 20);
            this.cobIsRmd.TabIndex = 6;
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(68, 21);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(460, 21);
            this.txtItemName.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(9, 125);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 14);
            this.label7.TabIndex = 15;
            this.label7.Text = "橱窗推荐";
            // 
            // cobIsRepair
            // 
            this.cobIsRepair.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobIsRepair.FormattingEnabled = true;
            this.cobIsRepair.Location = new System.Drawing.Point(243, 120);
            this.cobIsRepair.Name = "cobIsRepair";
            this.cobIsRepair.Size = new System.Drawing.Size(105, 20);
            this.cobIsRepair.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(208, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(24, 14);
            this.label6.TabIndex = 13;
            this.label6.Text = "保修";
            // 
            // cobIsTicket
            // 
            this.cobIsTicket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobIsTicket.FormattingEnabled = true;
            this.cobIsTicket.Location = new System.Drawing.Point(423, 119);
            this.cobIsTicket.Name = "cobIsTicket";
            this.cobIsTicket.Size = new System.Drawing.Size(105, 20);
            this.cobIsTicket.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(388, 122);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 14);
            this.label5.TabIndex = 11;
            this.label5.Text = "发票";
            // 
            // cobSellType
            // 
            this.cobSellType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSellType.FormattingEnabled = true;
            this.cobSellType.Items.AddRange(new object[] {
            "不限",
            "待上传商品",
            "上传失败商品"});
            this.cobSellType.Location = new System.Drawing.Point(243, 97);
            this.cobSellType.Name = "cobSellType";
            this.cobSellType.Size = new System.Drawing.Size(105, 20);
            this.cobSellType.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(184, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 14);
            this.label4.TabIndex = 9;
            this.label4.Text = "出售方式";
            // 
            // cobNewOrOld
            // 
            this.cobNewOrOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobNewOrOld.FormattingEnabled = true;
            this.cobNewOrOld.Location = new System.Drawing.Point(423, 96);
            this.cobNewOrOld.Name = "cobNewOrOld";
            this.cobNewOrOld.Size = new System.Drawing.Size(105, 20);
            this.cobNewOrOld.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(364, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "新旧程度";
            // 
            // btnSysSort
            // 
            this.btnSysSort.Location = new System.Drawing.Point(476, 45);
            this.btnSysSort.Name = "btnSysSort";
            this.btnSysSort.Size = new System.Drawing.Size(52, 23);
            this.btnSysSort.TabIndex = 3;
            this.btnSysSort.Text = "选择";
            this.btnSysSort.Click += new System.EventHandler(this.btnSysSort_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "商品类目";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvShopSorts);
            this.groupBox2.Location = new System.Drawing.Point(12, 161);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 204);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "自定义分类";
            // 
            // tvShopSorts
            // 
            this.tvShopSorts.CheckBoxes = true;
            this.tvShopSorts.ImageIndex = 0;
            this.tvShopSorts.ImageList = this.imageList1;
            this.tvShopSorts.Location = new System.Drawing.Point(6, 18);
            this.tvShopSorts.Name = "tvShopSorts";
            this.tvShopSorts.SelectedImageIndex = 1;
            this.tvShopSorts.Size = new System.Drawing.Size(257, 179);
            this.tvShopSorts.StateImageList = this.imageList1;
            this.tvShopSorts.TabIndex = 7;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.dtEnd);
            this.groupBox3.Controls.Add(this.chkModifyDateMax);
            this.groupBox3.Controls.Add(this.txtPriceMax);
            this.groupBox3.Controls.Add(this.txtPriceMin);
            this.groupBox3.Controls.Add(this.dtStart);
            this.groupBox3.Controls.Add(this.chkModifyDateMin);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Location = new System.Drawing.Point(287, 161);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(267, 204);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "其他条件";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(155, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(4, 14);
            this.label12.TabIndex = 19;
            this.label12.Text = "-";
            // 
            // dtEnd
            // 
            this.dtEnd.CustomFormat = "yyyy-MM-dd";
            this.dtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtEnd.Location = new System.Drawing.Point(120, 63);
            this.dtEnd.Name = "dtEnd";
            this.dtEnd.Size = new System.Drawing.Size(133, 21);
            this.dtEnd.TabIndex = 18;
            // 
            // chkModifyDateMax
            // 
            this.chkModifyDateMax.AutoSize = true;
            this.chkModifyDateMax.Location = new System.Drawing.Point(69, 66);
            this.chkModifyDateMax.Name = "chkModifyDateMax";
            this.chkModifyDateMax.Size = new System.Drawing.Size(50, 18);
            this.chkModifyDateMax.TabIndex = 17;
            this.chkModifyDateMax.Text = "最晚";
            this.chkModifyDateMax.UseVisualStyleBackColor = true;
            this.chkModifyDateMax.CheckedChanged += new System.EventHandler(this.chkModifyDateMax_CheckedChanged);
            // 
            // txtPriceMax
            // 
            this.txtPriceMax.Location = new System.Drawing.Point(168, 14);
            this.txtPriceMax.Name = "txtPriceMax";
            this.txtPriceMax.Size = new System.Drawing.Size(85, 21);
            this.txtPriceMax.TabIndex = 14;
            // 
            // txtPriceMin
            // 
            this.txtPriceMin.Location = new System.Drawing.Point(66, 14);
            this.txtPriceMin.Name = "txtPriceMin";
            this.txtPriceMin.Size = new System.Drawing.Size(85, 21);
            this.txtPriceMin.TabIndex = 13;
            // 
            // dtStart
            // 
            this.dtStart.CustomFormat = "yyyy-MM-dd ";
            this.dtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStart.Location = new System.Drawing.Point(120, 39);
            this.dtStart.Name = "dtStart";
            this.dtStart.Size = new System.Drawing.Size(133, 21);
            this.dtStart.TabIndex = 16;
            // 
            // chkModifyDateMin
            // 
            this.chkModifyDateMin.AutoSize = true;
            this.chkModifyDateMin.Location = new System.Drawing.Point(69, 43);
            this.chkModifyDateMin.Name = "chkModifyDateMin";
            this.chkModifyDateMin.Size = new System.Drawing.Size(50, 18);
            this.chkModifyDateMin.TabIndex = 15;
            this.chkModifyDateMin.Text = "最早";
            this.chkModifyDateMin.UseVisualStyleBackColor = true;
            this.chkModifyDateMin.CheckedChanged += new System.EventHandler(this.chkModifyDateMin_CheckedChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(6, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 14);
            this.label11.TabIndex = 11;
            this.label11.Text = "修改时间";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.TabIndex = 5;
            this.label9.Text = "商品价格";
            // 
            // ProductQuerySetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 402);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSearch);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductQuerySetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高级查询";
            this.Load += new System.EventHandler(this.ProductQuerySetForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_sellCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemName.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceMin.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnSysSort;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.ComboBox cobNewOrOld;
        private System.Windows.Forms.ComboBox cobSellType;
        private DevExpress.XtraEditors.LabelControl label4;
        private System.Windows.Forms.ComboBox cobIsTicket;
        private DevExpress.XtraEditors.LabelControl label5;
        private System.Windows.Forms.ComboBox cobIsRepair;
        private DevExpress.XtraEditors.LabelControl label6;
        private System.Windows.Forms.ComboBox cobIsRmd;
        private DevExpress.XtraEditors.LabelControl label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.TextEdit txtPriceMin;
        private DevExpress.XtraEditors.TextEdit txtPriceMax;
        private DevExpress.XtraEditors.LabelControl label11;
        private System.Windows.Forms.DateTimePicker dtStart;
        private System.Windows.Forms.DateTimePicker dtEnd;
        private System.Windows.Forms.CheckBox chkModifyDateMin;
        private System.Windows.Forms.CheckBox chkModifyDateMax;
        private DevExpress.XtraEditors.LabelControl label12;
        private System.Windows.Forms.ComboBox cobState;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private DevExpress.XtraEditors.TextEdit txtItemName;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView tvShopSorts;
        private DevExpress.XtraEditors.TextEdit txt_sellCode;
        private DevExpress.XtraEditors.LabelControl myLabel2;
        private System.Windows.Forms.ComboBox cobDiscount;
        private DevExpress.XtraEditors.LabelControl lb_text;
        private System.Windows.Forms.ComboBox cobSort;
    }
}
