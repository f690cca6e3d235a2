namespace Renrafen.Tool.ComModule.Item.View
{
    partial class EditFoodSecurityView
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
            this.sszglable = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtprdlicenseno = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtdesigncode = new DevExpress.XtraEditors.TextEdit();
            this.txtfactorysite = new DevExpress.XtraEditors.TextEdit();
            this.txtfactory = new DevExpress.XtraEditors.TextEdit();
            this.txtcontact = new DevExpress.XtraEditors.TextEdit();
            this.txtmix = new DevExpress.XtraEditors.TextEdit();
            this.txtperiod = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel8 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtsupplier = new DevExpress.XtraEditors.TextEdit();
            this.txtfoodadditive = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel12 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel13 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel15 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel17 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtplanstorage = new DevExpress.XtraEditors.TextEdit();
            this.txtproductdateleft = new System.Windows.Forms.DateTimePicker();
            this.txtproductdateright = new System.Windows.Forms.DateTimePicker();
            this.txtstockdateleft = new System.Windows.Forms.DateTimePicker();
            this.txtstockdateright = new System.Windows.Forms.DateTimePicker();
            this.lblPrice = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel16 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel18 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel19 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel20 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel21 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel22 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel23 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel24 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txthealthproductno = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtprdlicenseno.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdesigncode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactorysite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcontact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtmix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtperiod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfoodadditive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtplanstorage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txthealthproductno.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sszglable
            // 
            this.sszglable.AutoSize = true;
            this.sszglable.Location = new System.Drawing.Point(172, 58);
            this.sszglable.Name = "sszglable";
            this.sszglable.ShowSuffix = false;
            this.sszglable.Size = new System.Drawing.Size(79, 14);
            this.sszglable.SuffixColor = System.Drawing.Color.Red;
            this.sszglable.SuffixText = "";
            this.sszglable.TabIndex = 96;
            this.sszglable.Text = "生产许可证号";
            // 
            // txtprdlicenseno
            // 
            this.txtprdlicenseno.Location = new System.Drawing.Point(295, 55);
            this.txtprdlicenseno.Name = "txtprdlicenseno";
            this.txtprdlicenseno.Properties.MaxLength = 30;
            this.txtprdlicenseno.Size = new System.Drawing.Size(156, 21);
            this.txtprdlicenseno.TabIndex = 95;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(184, 85);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = false;
            this.renrafenLabel1.Size = new System.Drawing.Size(67, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "";
            this.renrafenLabel1.TabIndex = 98;
            this.renrafenLabel1.Text = "产品标准号";
            // 
            // txtdesigncode
            // 
            this.txtdesigncode.Location = new System.Drawing.Point(295, 82);
            this.txtdesigncode.Name = "txtdesigncode";
            this.txtdesigncode.Properties.MaxLength = 30;
            this.txtdesigncode.Size = new System.Drawing.Size(156, 21);
            this.txtdesigncode.TabIndex = 97;
            // 
            // txtfactorysite
            // 
            this.txtfactorysite.Location = new System.Drawing.Point(295, 136);
            this.txtfactorysite.Name = "txtfactorysite";
            this.txtfactorysite.Properties.MaxLength = 30;
            this.txtfactorysite.Size = new System.Drawing.Size(156, 21);
            this.txtfactorysite.TabIndex = 101;
            // 
            // txtfactory
            // 
            this.txtfactory.Location = new System.Drawing.Point(295, 109);
            this.txtfactory.Name = "txtfactory";
            this.txtfactory.Properties.MaxLength = 30;
            this.txtfactory.Size = new System.Drawing.Size(156, 21);
            this.txtfactory.TabIndex = 99;
            // 
            // txtcontact
            // 
            this.txtcontact.Location = new System.Drawing.Point(295, 163);
            this.txtcontact.Name = "txtcontact";
            this.txtcontact.Properties.MaxLength = 30;
            this.txtcontact.Size = new System.Drawing.Size(156, 21);
            this.txtcontact.TabIndex = 103;
            // 
            // txtmix
            // 
            this.txtmix.Location = new System.Drawing.Point(295, 190);
            this.txtmix.Name = "txtmix";
            this.txtmix.Properties.MaxLength = 30;
            this.txtmix.Size = new System.Drawing.Size(333, 21);
            this.txtmix.TabIndex = 106;
            // 
            // txtperiod
            // 
            this.txtperiod.Location = new System.Drawing.Point(295, 244);
            this.txtperiod.Name = "txtperiod";
            this.txtperiod.Properties.MaxLength = 30;
            this.txtperiod.Size = new System.Drawing.Size(156, 21);
            this.txtperiod.TabIndex = 108;
            // 
            // renrafenLabel8
            // 
            this.renrafenLabel8.AutoSize = true;
            this.renrafenLabel8.Location = new System.Drawing.Point(459, 247);
            this.renrafenLabel8.Name = "renrafenLabel8";
            this.renrafenLabel8.ShowSuffix = false;
            this.renrafenLabel8.Size = new System.Drawing.Size(19, 14);
            this.renrafenLabel8.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel8.SuffixText = "";
            this.renrafenLabel8.TabIndex = 110;
            this.renrafenLabel8.Text = "天";
            // 
            // txtsupplier
            // 
            this.txtsupplier.Location = new System.Drawing.Point(295, 298);
            this.txtsupplier.Name = "txtsupplier";
            this.txtsupplier.Properties.MaxLength = 30;
            this.txtsupplier.Size = new System.Drawing.Size(156, 21);
            this.txtsupplier.TabIndex = 113;
            // 
            // txtfoodadditive
            // 
            this.txtfoodadditive.Location = new System.Drawing.Point(295, 271);
            this.txtfoodadditive.Name = "txtfoodadditive";
            this.txtfoodadditive.Properties.MaxLength = 30;
            this.txtfoodadditive.Size = new System.Drawing.Size(156, 21);
            this.txtfoodadditive.TabIndex = 111;
            // 
            // renrafenLabel12
            // 
            this.renrafenLabel12.AutoSize = true;
            this.renrafenLabel12.Location = new System.Drawing.Point(392, 357);
            this.renrafenLabel12.Name = "renrafenLabel12";
            this.renrafenLabel12.ShowSuffix = false;
            this.renrafenLabel12.Size = new System.Drawing.Size(11, 14);
            this.renrafenLabel12.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel12.SuffixText = "";
            this.renrafenLabel12.TabIndex = 117;
            this.renrafenLabel12.Text = "-";
            // 
            // renrafenLabel13
            // 
            this.renrafenLabel13.AutoSize = true;
            this.renrafenLabel13.Location = new System.Drawing.Point(392, 384);
            this.renrafenLabel13.Name = "renrafenLabel13";
            this.renrafenLabel13.ShowSuffix = false;
            this.renrafenLabel13.Size = new System.Drawing.Size(11, 14);
            this.renrafenLabel13.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel13.SuffixText = "";
            this.renrafenLabel13.TabIndex = 121;
            this.renrafenLabel13.Text = "-";
            // 
            // renrafenLabel15
            // 
            this.renrafenLabel15.Location = new System.Drawing.Point(475, 50);
            this.renrafenLabel15.Name = "renrafenLabel15";
            this.renrafenLabel15.ShowSuffix = false;
            this.renrafenLabel15.Size = new System.Drawing.Size(153, 31);
            this.renrafenLabel15.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel15.SuffixText = "";
            this.renrafenLabel15.TabIndex = 123;
            this.renrafenLabel15.Text = "淘宝网将提醒消费者购买带有生产许可证编号的商品。";
            // 
            // renrafenLabel17
            // 
            this.renrafenLabel17.AutoSize = true;
            this.renrafenLabel17.Location = new System.Drawing.Point(196, 220);
            this.renrafenLabel17.Name = "renrafenLabel17";
            this.renrafenLabel17.ShowSuffix = false;
            this.renrafenLabel17.Size = new System.Drawing.Size(55, 14);
            this.renrafenLabel17.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel17.SuffixText = "";
            this.renrafenLabel17.TabIndex = 125;
            this.renrafenLabel17.Text = "贮藏方法";
            // 
            // txtplanstorage
            // 
            this.txtplanstorage.Location = new System.Drawing.Point(295, 217);
            this.txtplanstorage.Name = "txtplanstorage";
            this.txtplanstorage.Properties.MaxLength = 30;
            this.txtplanstorage.Size = new System.Drawing.Size(156, 21);
            this.txtplanstorage.TabIndex = 107;
            // 
            // txtproductdateleft
            // 
            this.txtproductdateleft.CustomFormat = "yyyy-MM-dd";
            this.txtproductdateleft.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtproductdateleft.Location = new System.Drawing.Point(295, 354);
            this.txtproductdateleft.Name = "txtproductdateleft";
            this.txtproductdateleft.Size = new System.Drawing.Size(86, 21);
            this.txtproductdateleft.TabIndex = 127;
            this.txtproductdateleft.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtproductdateright
            // 
            this.txtproductdateright.CustomFormat = "yyyy-MM-dd";
            this.txtproductdateright.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtproductdateright.Location = new System.Drawing.Point(414, 354);
            this.txtproductdateright.Name = "txtproductdateright";
            this.txtproductdateright.Size = new System.Drawing.Size(86, 21);
            this.txtproductdateright.TabIndex = 131;
            this.txtproductdateright.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtstockdateleft
            // 
            this.txtstockdateleft.CustomFormat = "yyyy-MM-dd";
            this.txtstockdateleft.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtstockdateleft.Location = new System.Drawing.Point(295, 381);
            this.txtstockdateleft.Name = "txtstockdateleft";
            this.txtstockdateleft.Size = new System.Drawing.Size(86, 21);
            this.txtstockdateleft.TabIndex = 132;
            this.txtstockdateleft.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // txtstockdateright
            // 
            this.txtstockdateright.CustomFormat = "yyyy-MM-dd";
            this.txtstockdateright.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtstockdateright.Location = new System.Drawing.Point(414, 381);
            this.txtstockdateright.Name = "txtstockdateright";
            this.txtstockdateright.Size = new System.Drawing.Size(86, 21);
            this.txtstockdateright.TabIndex = 133;
            this.txtstockdateright.Value = new System.DateTime(2012, 8, 8, 0, 0, 0, 0);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(213, 112);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.ShowSuffix = true;
            this.lblPrice.Size = new System.Drawing.Size(38, 14);
            this.lblPrice.SuffixColor = System.Drawing.Color.Red;
            this.lblPrice.SuffixText = "*";
            this.lblPrice.TabIndex = 134;
            this.lblPrice.Text = "厂名*";
            // 
            // renrafenLabel16
            // 
            this.renrafenLabel16.AutoSize = true;
            this.renrafenLabel16.Location = new System.Drawing.Point(213, 139);
            this.renrafenLabel16.Name = "renrafenLabel16";
            this.renrafenLabel16.ShowSuffix = true;
            this.renrafenLabel16.Size = new System.Drawing.Size(38, 14);
            this.renrafenLabel16.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel16.SuffixText = "*";
            this.renrafenLabel16.TabIndex = 135;
            this.renrafenLabel16.Text = "厂址*";
            // 
            // renrafenLabel18
            // 
            this.renrafenLabel18.AutoSize = true;
            this.renrafenLabel18.Location = new System.Drawing.Point(201, 301);
            this.renrafenLabel18.Name = "renrafenLabel18";
            this.renrafenLabel18.ShowSuffix = true;
            this.renrafenLabel18.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel18.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel18.SuffixText = "*";
            this.renrafenLabel18.TabIndex = 136;
            this.renrafenLabel18.Text = "供应商*";
            // 
            // renrafenLabel19
            // 
            this.renrafenLabel19.AutoSize = true;
            this.renrafenLabel19.Location = new System.Drawing.Point(201, 193);
            this.renrafenLabel19.Name = "renrafenLabel19";
            this.renrafenLabel19.ShowSuffix = true;
            this.renrafenLabel19.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel19.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel19.SuffixText = "*";
            this.renrafenLabel19.TabIndex = 137;
            this.renrafenLabel19.Text = "配料表*";
            // 
            // renrafenLabel20
            // 
            this.renrafenLabel20.AutoSize = true;
            this.renrafenLabel20.Location = new System.Drawing.Point(177, 274);
            this.renrafenLabel20.Name = "renrafenLabel20";
            this.renrafenLabel20.ShowSuffix = true;
            this.renrafenLabel20.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel20.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel20.SuffixText = "*";
            this.renrafenLabel20.TabIndex = 138;
            this.renrafenLabel20.Text = "食品添加剂*";
            // 
            // renrafenLabel21
            // 
            this.renrafenLabel21.AutoSize = true;
            this.renrafenLabel21.Location = new System.Drawing.Point(201, 247);
            this.renrafenLabel21.Name = "renrafenLabel21";
            this.renrafenLabel21.ShowSuffix = true;
            this.renrafenLabel21.Size = new System.Drawing.Size(50, 14);
            this.renrafenLabel21.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel21.SuffixText = "*";
            this.renrafenLabel21.TabIndex = 139;
            this.renrafenLabel21.Text = "保质期*";
            // 
            // renrafenLabel22
            // 
            this.renrafenLabel22.AutoSize = true;
            this.renrafenLabel22.Location = new System.Drawing.Point(165, 166);
            this.renrafenLabel22.Name = "renrafenLabel22";
            this.renrafenLabel22.ShowSuffix = true;
            this.renrafenLabel22.Size = new System.Drawing.Size(86, 14);
            this.renrafenLabel22.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel22.SuffixText = "*";
            this.renrafenLabel22.TabIndex = 140;
            this.renrafenLabel22.Text = "厂家联系方式*";
            // 
            // renrafenLabel23
            // 
            this.renrafenLabel23.AutoSize = true;
            this.renrafenLabel23.Location = new System.Drawing.Point(189, 359);
            this.renrafenLabel23.Name = "renrafenLabel23";
            this.renrafenLabel23.ShowSuffix = true;
            this.renrafenLabel23.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel23.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel23.SuffixText = "*";
            this.renrafenLabel23.TabIndex = 141;
            this.renrafenLabel23.Text = "生产日期*";
            // 
            // renrafenLabel24
            // 
            this.renrafenLabel24.AutoSize = true;
            this.renrafenLabel24.Location = new System.Drawing.Point(189, 384);
            this.renrafenLabel24.Name = "renrafenLabel24";
            this.renrafenLabel24.ShowSuffix = true;
            this.renrafenLabel24.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel24.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel24.SuffixText = "*";
            this.renrafenLabel24.TabIndex = 142;
            this.renrafenLabel24.Text = "进货日期*";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(208, 328);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 14);
            this.label1.TabIndex = 143;
            this.label1.Text = "健字号";
            // 
            // txthealthproductno
            // 
            this.txthealthproductno.Location = new System.Drawing.Point(295, 325);
            this.txthealthproductno.Name = "txthealthproductno";
            this.txthealthproductno.Properties.MaxLength = 30;
            this.txthealthproductno.Size = new System.Drawing.Size(156, 21);
            this.txthealthproductno.TabIndex = 144;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(475, 328);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(349, 14);
            this.label2.TabIndex = 145;
            this.label2.Text = "保健品类目下,是否为保健食品属性,选择保健食品(健字号)时必填";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(649, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 14);
            this.label3.TabIndex = 146;
            this.label3.Text = "以QS或SC开头";
            // 
            // EditFoodSecurityView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txthealthproductno);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.renrafenLabel24);
            this.Controls.Add(this.renrafenLabel23);
            this.Controls.Add(this.renrafenLabel22);
            this.Controls.Add(this.renrafenLabel21);
            this.Controls.Add(this.renrafenLabel20);
            this.Controls.Add(this.renrafenLabel19);
            this.Controls.Add(this.renrafenLabel18);
            this.Controls.Add(this.renrafenLabel16);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.txtstockdateright);
            this.Controls.Add(this.txtstockdateleft);
            this.Controls.Add(this.txtproductdateright);
            this.Controls.Add(this.txtproductdateleft);
            this.Controls.Add(this.renrafenLabel17);
            this.Controls.Add(this.txtplanstorage);
            this.Controls.Add(this.renrafenLabel15);
            this.Controls.Add(this.renrafenLabel13);
            this.Controls.Add(this.renrafenLabel12);
            this.Controls.Add(this.txtsupplier);
            this.Controls.Add(this.txtfoodadditive);
            this.Controls.Add(this.renrafenLabel8);
            this.Controls.Add(this.txtperiod);
            this.Controls.Add(this.txtmix);
            this.Controls.Add(this.txtcontact);
            this.Controls.Add(this.txtfactorysite);
            this.Controls.Add(this.txtfactory);
            this.Controls.Add(this.renrafenLabel1);
            this.Controls.Add(this.txtdesigncode);
            this.Controls.Add(this.sszglable);
            this.Controls.Add(this.txtprdlicenseno);
            this.Name = "EditFoodSecurityView";
            this.Size = new System.Drawing.Size(870, 460);
            ((System.ComponentModel.ISupportInitialize)(this.txtprdlicenseno.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdesigncode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactorysite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfactory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcontact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtmix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtperiod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtfoodadditive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtplanstorage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txthealthproductno.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Renrafen.ToolBox.Controls.RenrafenLabel sszglable;
        private DevExpress.XtraEditors.TextEdit txtprdlicenseno;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private DevExpress.XtraEditors.TextEdit txtdesigncode;
        private DevExpress.XtraEditors.TextEdit txtfactorysite;
        private DevExpress.XtraEditors.TextEdit txtfactory;
        private DevExpress.XtraEditors.TextEdit txtcontact;
        private DevExpress.XtraEditors.TextEdit txtmix;
        private DevExpress.XtraEditors.TextEdit txtperiod;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel8;
        private DevExpress.XtraEditors.TextEdit txtsupplier;
        private DevExpress.XtraEditors.TextEdit txtfoodadditive;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel12;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel13;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel15;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel17;
        private DevExpress.XtraEditors.TextEdit txtplanstorage;
        private System.Windows.Forms.DateTimePicker txtproductdateleft;
        private System.Windows.Forms.DateTimePicker txtproductdateright;
        private System.Windows.Forms.DateTimePicker txtstockdateleft;
        private System.Windows.Forms.DateTimePicker txtstockdateright;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblPrice;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel16;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel18;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel19;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel20;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel21;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel22;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel23;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel24;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txthealthproductno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
