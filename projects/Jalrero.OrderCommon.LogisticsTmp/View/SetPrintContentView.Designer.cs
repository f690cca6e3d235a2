namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    partial class SetPrintContentView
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkZDY2S = new System.Windows.Forms.CheckBox();
            this.chkZDY1S = new System.Windows.Forms.CheckBox();
            this.chkWriteS = new System.Windows.Forms.CheckBox();
            this.chkZDY3S = new System.Windows.Forms.CheckBox();
            this.chkAddressS = new System.Windows.Forms.CheckBox();
            this.chkUnitNameS = new System.Windows.Forms.CheckBox();
            this.chkDataS = new System.Windows.Forms.CheckBox();
            this.chkZipCodeS = new System.Windows.Forms.CheckBox();
            this.chkPhoneS = new System.Windows.Forms.CheckBox();
            this.ckbNameS = new System.Windows.Forms.CheckBox();
            this.chkStarS = new System.Windows.Forms.CheckBox();
            this.chkMobileS = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ckbPackageCenterName = new System.Windows.Forms.CheckBox();
            this.ckbPackageCenterCode = new System.Windows.Forms.CheckBox();
            this.ckbMark = new System.Windows.Forms.CheckBox();
            this.chkCounty = new System.Windows.Forms.CheckBox();
            this.chkProvince = new System.Windows.Forms.CheckBox();
            this.chkZDY2R = new System.Windows.Forms.CheckBox();
            this.chkZDY1R = new System.Windows.Forms.CheckBox();
            this.chkTag = new System.Windows.Forms.CheckBox();
            this.chkZDY3R = new System.Windows.Forms.CheckBox();
            this.chkCityR = new System.Windows.Forms.CheckBox();
            this.chkUnitNameR = new System.Windows.Forms.CheckBox();
            this.chkZipCodeR = new System.Windows.Forms.CheckBox();
            this.chkbuyNameR = new System.Windows.Forms.CheckBox();
            this.chkPhoneR = new System.Windows.Forms.CheckBox();
            this.chkNameR = new System.Windows.Forms.CheckBox();
            this.chkAddressR = new System.Windows.Forms.CheckBox();
            this.chkMobileR = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkPrdNums = new System.Windows.Forms.CheckBox();
            this.chkDelMoney = new System.Windows.Forms.CheckBox();
            this.chkNums = new System.Windows.Forms.CheckBox();
            this.chkSellProperty = new System.Windows.Forms.CheckBox();
            this.chkPrdShortName = new System.Windows.Forms.CheckBox();
            this.chkPrdName = new System.Windows.Forms.CheckBox();
            this.chkPrdCode = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkPpcod = new System.Windows.Forms.CheckBox();
            this.chkPayment = new System.Windows.Forms.CheckBox();
            this.chkSellerTag = new System.Windows.Forms.CheckBox();
            this.chkOrderCode = new System.Windows.Forms.CheckBox();
            this.chkBuyerTag = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtPrintThree = new System.Windows.Forms.TextBox();
            this.chkPrintThree = new System.Windows.Forms.CheckBox();
            this.txtPrintTwo = new System.Windows.Forms.TextBox();
            this.chkPrintTwo = new System.Windows.Forms.CheckBox();
            this.txtPrintOne = new System.Windows.Forms.TextBox();
            this.chkPrintOne = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbkTotalNum = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkZDY2S);
            this.groupBox1.Controls.Add(this.chkZDY1S);
            this.groupBox1.Controls.Add(this.chkWriteS);
            this.groupBox1.Controls.Add(this.chkZDY3S);
            this.groupBox1.Controls.Add(this.chkAddressS);
            this.groupBox1.Controls.Add(this.chkUnitNameS);
            this.groupBox1.Controls.Add(this.chkDataS);
            this.groupBox1.Controls.Add(this.chkZipCodeS);
            this.groupBox1.Controls.Add(this.chkPhoneS);
            this.groupBox1.Controls.Add(this.ckbNameS);
            this.groupBox1.Controls.Add(this.chkStarS);
            this.groupBox1.Controls.Add(this.chkMobileS);
            this.groupBox1.Location = new System.Drawing.Point(10, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(729, 97);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "发件人标签";
            // 
            // chkZDY2S
            // 
            this.chkZDY2S.AutoSize = true;
            this.chkZDY2S.Location = new System.Drawing.Point(230, 72);
            this.chkZDY2S.Name = "chkZDY2S";
            this.chkZDY2S.Size = new System.Drawing.Size(76, 18);
            this.chkZDY2S.TabIndex = 19;
            this.chkZDY2S.Text = "自定义_2";
            this.chkZDY2S.UseVisualStyleBackColor = true;
            // 
            // chkZDY1S
            // 
            this.chkZDY1S.AutoSize = true;
            this.chkZDY1S.Location = new System.Drawing.Point(29, 72);
            this.chkZDY1S.Name = "chkZDY1S";
            this.chkZDY1S.Size = new System.Drawing.Size(76, 18);
            this.chkZDY1S.TabIndex = 18;
            this.chkZDY1S.Text = "自定义_1";
            this.chkZDY1S.UseVisualStyleBackColor = true;
            // 
            // chkWriteS
            // 
            this.chkWriteS.AutoSize = true;
            this.chkWriteS.Location = new System.Drawing.Point(624, 72);
            this.chkWriteS.Name = "chkWriteS";
            this.chkWriteS.Size = new System.Drawing.Size(50, 18);
            this.chkWriteS.TabIndex = 17;
            this.chkWriteS.Text = "签名";
            this.chkWriteS.UseVisualStyleBackColor = true;
            // 
            // chkZDY3S
            // 
            this.chkZDY3S.AutoSize = true;
            this.chkZDY3S.Location = new System.Drawing.Point(426, 72);
            this.chkZDY3S.Name = "chkZDY3S";
            this.chkZDY3S.Size = new System.Drawing.Size(76, 18);
            this.chkZDY3S.TabIndex = 16;
            this.chkZDY3S.Text = "自定义_3";
            this.chkZDY3S.UseVisualStyleBackColor = true;
            // 
            // chkAddressS
            // 
            this.chkAddressS.AutoSize = true;
            this.chkAddressS.Location = new System.Drawing.Point(230, 48);
            this.chkAddressS.Name = "chkAddressS";
            this.chkAddressS.Size = new System.Drawing.Size(50, 18);
            this.chkAddressS.TabIndex = 15;
            this.chkAddressS.Text = "地址";
            this.chkAddressS.UseVisualStyleBackColor = true;
            // 
            // chkUnitNameS
            // 
            this.chkUnitNameS.AutoSize = true;
            this.chkUnitNameS.Location = new System.Drawing.Point(29, 48);
            this.chkUnitNameS.Name = "chkUnitNameS";
            this.chkUnitNameS.Size = new System.Drawing.Size(74, 18);
            this.chkUnitNameS.TabIndex = 14;
            this.chkUnitNameS.Text = "单位名称";
            this.chkUnitNameS.UseVisualStyleBackColor = true;
            // 
            // chkDataS
            // 
            this.chkDataS.AutoSize = true;
            this.chkDataS.Location = new System.Drawing.Point(624, 48);
            this.chkDataS.Name = "chkDataS";
            this.chkDataS.Size = new System.Drawing.Size(74, 18);
            this.chkDataS.TabIndex = 13;
            this.chkDataS.Text = "发件日期";
            this.chkDataS.UseVisualStyleBackColor = true;
            // 
            // chkZipCodeS
            // 
            this.chkZipCodeS.AutoSize = true;
            this.chkZipCodeS.Location = new System.Drawing.Point(426, 48);
            this.chkZipCodeS.Name = "chkZipCodeS";
            this.chkZipCodeS.Size = new System.Drawing.Size(50, 18);
            this.chkZipCodeS.TabIndex = 12;
            this.chkZipCodeS.Text = "邮编";
            this.chkZipCodeS.UseVisualStyleBackColor = true;
            // 
            // chkPhoneS
            // 
            this.chkPhoneS.AutoSize = true;
            this.chkPhoneS.Location = new System.Drawing.Point(230, 25);
            this.chkPhoneS.Name = "chkPhoneS";
            this.chkPhoneS.Size = new System.Drawing.Size(50, 18);
            this.chkPhoneS.TabIndex = 11;
            this.chkPhoneS.Text = "电话";
            this.chkPhoneS.UseVisualStyleBackColor = true;
            // 
            // ckbNameS
            // 
            this.ckbNameS.AutoSize = true;
            this.ckbNameS.Location = new System.Drawing.Point(29, 25);
            this.ckbNameS.Name = "ckbNameS";
            this.ckbNameS.Size = new System.Drawing.Size(50, 18);
            this.ckbNameS.TabIndex = 9;
            this.ckbNameS.Text = "姓名";
            this.ckbNameS.UseVisualStyleBackColor = true;
            // 
            // chkStarS
            // 
            this.chkStarS.AutoSize = true;
            this.chkStarS.Location = new System.Drawing.Point(624, 25);
            this.chkStarS.Name = "chkStarS";
            this.chkStarS.Size = new System.Drawing.Size(74, 18);
            this.chkStarS.TabIndex = 7;
            this.chkStarS.Text = "始发城市";
            this.chkStarS.UseVisualStyleBackColor = true;
            // 
            // chkMobileS
            // 
            this.chkMobileS.AutoSize = true;
            this.chkMobileS.Location = new System.Drawing.Point(426, 25);
            this.chkMobileS.Name = "chkMobileS";
            this.chkMobileS.Size = new System.Drawing.Size(74, 18);
            this.chkMobileS.TabIndex = 1;
            this.chkMobileS.Text = "手机号码";
            this.chkMobileS.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbkTotalNum);
            this.groupBox2.Controls.Add(this.ckbPackageCenterName);
            this.groupBox2.Controls.Add(this.ckbPackageCenterCode);
            this.groupBox2.Controls.Add(this.ckbMark);
            this.groupBox2.Controls.Add(this.chkCounty);
            this.groupBox2.Controls.Add(this.chkProvince);
            this.groupBox2.Controls.Add(this.chkZDY2R);
            this.groupBox2.Controls.Add(this.chkZDY1R);
            this.groupBox2.Controls.Add(this.chkTag);
            this.groupBox2.Controls.Add(this.chkZDY3R);
            this.groupBox2.Controls.Add(this.chkCityR);
            this.groupBox2.Controls.Add(this.chkUnitNameR);
            this.groupBox2.Controls.Add(this.chkZipCodeR);
            this.groupBox2.Controls.Add(this.chkbuyNameR);
            this.groupBox2.Controls.Add(this.chkPhoneR);
            this.groupBox2.Controls.Add(this.chkNameR);
            this.groupBox2.Controls.Add(this.chkAddressR);
            this.groupBox2.Controls.Add(this.chkMobileR);
            this.groupBox2.Location = new System.Drawing.Point(11, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(728, 147);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "收件人标签";
            // 
            // ckbPackageCenterName
            // 
            this.ckbPackageCenterName.AutoSize = true;
            this.ckbPackageCenterName.Location = new System.Drawing.Point(28, 112);
            this.ckbPackageCenterName.Name = "ckbPackageCenterName";
            this.ckbPackageCenterName.Size = new System.Drawing.Size(86, 18);
            this.ckbPackageCenterName.TabIndex = 24;
            this.ckbPackageCenterName.Text = "集包地名称";
            this.ckbPackageCenterName.UseVisualStyleBackColor = true;
            // 
            // ckbPackageCenterCode
            // 
            this.ckbPackageCenterCode.AutoSize = true;
            this.ckbPackageCenterCode.Location = new System.Drawing.Point(625, 88);
            this.ckbPackageCenterCode.Name = "ckbPackageCenterCode";
            this.ckbPackageCenterCode.Size = new System.Drawing.Size(86, 18);
            this.ckbPackageCenterCode.TabIndex = 23;
            this.ckbPackageCenterCode.Text = "集包地代码";
            this.ckbPackageCenterCode.UseVisualStyleBackColor = true;
            // 
            // ckbMark
            // 
            this.ckbMark.AutoSize = true;
            this.ckbMark.Location = new System.Drawing.Point(427, 88);
            this.ckbMark.Name = "ckbMark";
            this.ckbMark.Size = new System.Drawing.Size(62, 18);
            this.ckbMark.TabIndex = 22;
            this.ckbMark.Text = "记号笔";
            this.ckbMark.UseVisualStyleBackColor = true;
            // 
            // chkCounty
            // 
            this.chkCounty.AutoSize = true;
            this.chkCounty.Location = new System.Drawing.Point(231, 88);
            this.chkCounty.Name = "chkCounty";
            this.chkCounty.Size = new System.Drawing.Size(96, 18);
            this.chkCounty.TabIndex = 21;
            this.chkCounty.Text = "所在地区(县)";
            this.chkCounty.UseVisualStyleBackColor = true;
            // 
            // chkProvince
            // 
            this.chkProvince.AutoSize = true;
            this.chkProvince.Location = new System.Drawing.Point(29, 90);
            this.chkProvince.Name = "chkProvince";
            this.chkProvince.Size = new System.Drawing.Size(74, 18);
            this.chkProvince.TabIndex = 20;
            this.chkProvince.Text = "所在省份";
            this.chkProvince.UseVisualStyleBackColor = true;
            // 
            // chkZDY2R
            // 
            this.chkZDY2R.AutoSize = true;
            this.chkZDY2R.Location = new System.Drawing.Point(231, 64);
            this.chkZDY2R.Name = "chkZDY2R";
            this.chkZDY2R.Size = new System.Drawing.Size(76, 18);
            this.chkZDY2R.TabIndex = 19;
            this.chkZDY2R.Text = "自定义_2";
            this.chkZDY2R.UseVisualStyleBackColor = true;
            // 
            // chkZDY1R
            // 
            this.chkZDY1R.AutoSize = true;
            this.chkZDY1R.Location = new System.Drawing.Point(29, 67);
            this.chkZDY1R.Name = "chkZDY1R";
            this.chkZDY1R.Size = new System.Drawing.Size(76, 18);
            this.chkZDY1R.TabIndex = 18;
            this.chkZDY1R.Text = "自定义_1";
            this.chkZDY1R.UseVisualStyleBackColor = true;
            // 
            // chkTag
            // 
            this.chkTag.AutoSize = true;
            this.chkTag.Location = new System.Drawing.Point(625, 64);
            this.chkTag.Name = "chkTag";
            this.chkTag.Size = new System.Drawing.Size(50, 18);
            this.chkTag.TabIndex = 17;
            this.chkTag.Text = "便签";
            this.chkTag.UseVisualStyleBackColor = true;
            // 
            // chkZDY3R
            // 
            this.chkZDY3R.AutoSize = true;
            this.chkZDY3R.Location = new System.Drawing.Point(427, 64);
            this.chkZDY3R.Name = "chkZDY3R";
            this.chkZDY3R.Size = new System.Drawing.Size(76, 18);
            this.chkZDY3R.TabIndex = 16;
            this.chkZDY3R.Text = "自定义_3";
            this.chkZDY3R.UseVisualStyleBackColor = true;
            // 
            // chkCityR
            // 
            this.chkCityR.AutoSize = true;
            this.chkCityR.Location = new System.Drawing.Point(231, 41);
            this.chkCityR.Name = "chkCityR";
            this.chkCityR.Size = new System.Drawing.Size(74, 18);
            this.chkCityR.TabIndex = 15;
            this.chkCityR.Text = "所在城市";
            this.chkCityR.UseVisualStyleBackColor = true;
            // 
            // chkUnitNameR
            // 
            this.chkUnitNameR.AutoSize = true;
            this.chkUnitNameR.Location = new System.Drawing.Point(29, 44);
            this.chkUnitNameR.Name = "chkUnitNameR";
            this.chkUnitNameR.Size = new System.Drawing.Size(74, 18);
            this.chkUnitNameR.TabIndex = 14;
            this.chkUnitNameR.Text = "单位名称";
            this.chkUnitNameR.UseVisualStyleBackColor = true;
            // 
            // chkZipCodeR
            // 
            this.chkZipCodeR.AutoSize = true;
            this.chkZipCodeR.Location = new System.Drawing.Point(625, 41);
            this.chkZipCodeR.Name = "chkZipCodeR";
            this.chkZipCodeR.Size = new System.Drawing.Size(50, 18);
            this.chkZipCodeR.TabIndex = 13;
            this.chkZipCodeR.Text = "邮编";
            this.chkZipCodeR.UseVisualStyleBackColor = true;
            // 
            // chkbuyNameR
            // 
            this.chkbuyNameR.AutoSize = true;
            this.chkbuyNameR.Location = new System.Drawing.Point(427, 44);
            this.chkbuyNameR.Name = "chkbuyNameR";
            this.chkbuyNameR.Size = new System.Drawing.Size(74, 18);
            this.chkbuyNameR.TabIndex = 12;
            this.chkbuyNameR.Text = "买家账号";
            this.chkbuyNameR.UseVisualStyleBackColor = true;
            // 
            // chkPhoneR
            // 
            this.chkPhoneR.AutoSize = true;
            this.chkPhoneR.Location = new System.Drawing.Point(231, 19);
            this.chkPhoneR.Name = "chkPhoneR";
            this.chkPhoneR.Size = new System.Drawing.Size(50, 18);
            this.chkPhoneR.TabIndex = 11;
            this.chkPhoneR.Text = "电话";
            this.chkPhoneR.UseVisualStyleBackColor = true;
            // 
            // chkNameR
            // 
            this.chkNameR.AutoSize = true;
            this.chkNameR.Location = new System.Drawing.Point(29, 22);
            this.chkNameR.Name = "chkNameR";
            this.chkNameR.Size = new System.Drawing.Size(50, 18);
            this.chkNameR.TabIndex = 9;
            this.chkNameR.Text = "姓名";
            this.chkNameR.UseVisualStyleBackColor = true;
            // 
            // chkAddressR
            // 
            this.chkAddressR.AutoSize = true;
            this.chkAddressR.Location = new System.Drawing.Point(625, 19);
            this.chkAddressR.Name = "chkAddressR";
            this.chkAddressR.Size = new System.Drawing.Size(50, 18);
            this.chkAddressR.TabIndex = 7;
            this.chkAddressR.Text = "地址";
            this.chkAddressR.UseVisualStyleBackColor = true;
            // 
            // chkMobileR
            // 
            this.chkMobileR.AutoSize = true;
            this.chkMobileR.Location = new System.Drawing.Point(427, 22);
            this.chkMobileR.Name = "chkMobileR";
            this.chkMobileR.Size = new System.Drawing.Size(74, 18);
            this.chkMobileR.TabIndex = 1;
            this.chkMobileR.Text = "手机号码";
            this.chkMobileR.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkPrdNums);
            this.groupBox3.Controls.Add(this.chkDelMoney);
            this.groupBox3.Controls.Add(this.chkNums);
            this.groupBox3.Controls.Add(this.chkSellProperty);
            this.groupBox3.Controls.Add(this.chkPrdShortName);
            this.groupBox3.Controls.Add(this.chkPrdName);
            this.groupBox3.Controls.Add(this.chkPrdCode);
            this.groupBox3.Location = new System.Drawing.Point(10, 267);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(729, 77);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "商品信息";
            // 
            // chkPrdNums
            // 
            this.chkPrdNums.AutoSize = true;
            this.chkPrdNums.Location = new System.Drawing.Point(230, 52);
            this.chkPrdNums.Name = "chkPrdNums";
            this.chkPrdNums.Size = new System.Drawing.Size(74, 18);
            this.chkPrdNums.TabIndex = 16;
            this.chkPrdNums.Text = "单品数量";
            this.chkPrdNums.UseVisualStyleBackColor = true;
            // 
            // chkDelMoney
            // 
            this.chkDelMoney.AutoSize = true;
            this.chkDelMoney.Location = new System.Drawing.Point(426, 52);
            this.chkDelMoney.Name = "chkDelMoney";
            this.chkDelMoney.Size = new System.Drawing.Size(74, 18);
            this.chkDelMoney.TabIndex = 14;
            this.chkDelMoney.Text = "代收金额";
            this.chkDelMoney.UseVisualStyleBackColor = true;
            this.chkDelMoney.Visible = false;
            // 
            // chkNums
            // 
            this.chkNums.AutoSize = true;
            this.chkNums.Location = new System.Drawing.Point(619, 26);
            this.chkNums.Name = "chkNums";
            this.chkNums.Size = new System.Drawing.Size(79, 18);
            this.chkNums.TabIndex = 13;
            this.chkNums.Text = "数量/总计";
            this.chkNums.UseVisualStyleBackColor = true;
            // 
            // chkSellProperty
            // 
            this.chkSellProperty.AutoSize = true;
            this.chkSellProperty.Location = new System.Drawing.Point(29, 52);
            this.chkSellProperty.Name = "chkSellProperty";
            this.chkSellProperty.Size = new System.Drawing.Size(132, 18);
            this.chkSellProperty.TabIndex = 12;
            this.chkSellProperty.Text = "销售属性(仅显示值)";
            this.chkSellProperty.UseVisualStyleBackColor = true;
            // 
            // chkPrdShortName
            // 
            this.chkPrdShortName.AutoSize = true;
            this.chkPrdShortName.Location = new System.Drawing.Point(230, 26);
            this.chkPrdShortName.Name = "chkPrdShortName";
            this.chkPrdShortName.Size = new System.Drawing.Size(74, 18);
            this.chkPrdShortName.TabIndex = 11;
            this.chkPrdShortName.Text = "商品简称";
            this.chkPrdShortName.UseVisualStyleBackColor = true;
            // 
            // chkPrdName
            // 
            this.chkPrdName.AutoSize = true;
            this.chkPrdName.Location = new System.Drawing.Point(29, 26);
            this.chkPrdName.Name = "chkPrdName";
            this.chkPrdName.Size = new System.Drawing.Size(74, 18);
            this.chkPrdName.TabIndex = 9;
            this.chkPrdName.Text = "商品名称";
            this.chkPrdName.UseVisualStyleBackColor = true;
            // 
            // chkPrdCode
            // 
            this.chkPrdCode.AutoSize = true;
            this.chkPrdCode.Location = new System.Drawing.Point(426, 26);
            this.chkPrdCode.Name = "chkPrdCode";
            this.chkPrdCode.Size = new System.Drawing.Size(74, 18);
            this.chkPrdCode.TabIndex = 1;
            this.chkPrdCode.Text = "商家编码";
            this.chkPrdCode.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkPpcod);
            this.groupBox4.Controls.Add(this.chkPayment);
            this.groupBox4.Controls.Add(this.chkSellerTag);
            this.groupBox4.Controls.Add(this.chkOrderCode);
            this.groupBox4.Controls.Add(this.chkBuyerTag);
            this.groupBox4.Location = new System.Drawing.Point(12, 350);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(727, 53);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "订单信息";
            // 
            // chkPpcod
            // 
            this.chkPpcod.AutoSize = true;
            this.chkPpcod.Location = new System.Drawing.Point(598, 24);
            this.chkPpcod.Name = "chkPpcod";
            this.chkPpcod.Size = new System.Drawing.Size(64, 18);
            this.chkPpcod.TabIndex = 13;
            this.chkPpcod.Text = "PPCOD";
            this.chkPpcod.UseVisualStyleBackColor = true;
            // 
            // chkPayment
            // 
            this.chkPayment.AutoSize = true;
            this.chkPayment.Location = new System.Drawing.Point(453, 24);
            this.chkPayment.Name = "chkPayment";
            this.chkPayment.Size = new System.Drawing.Size(74, 18);
            this.chkPayment.TabIndex = 12;
            this.chkPayment.Text = "代收金额";
            this.chkPayment.UseVisualStyleBackColor = true;
            // 
            // chkSellerTag
            // 
            this.chkSellerTag.AutoSize = true;
            this.chkSellerTag.Location = new System.Drawing.Point(157, 24);
            this.chkSellerTag.Name = "chkSellerTag";
            this.chkSellerTag.Size = new System.Drawing.Size(74, 18);
            this.chkSellerTag.TabIndex = 11;
            this.chkSellerTag.Text = "卖家留言";
            this.chkSellerTag.UseVisualStyleBackColor = true;
            // 
            // chkOrderCode
            // 
            this.chkOrderCode.AutoSize = true;
            this.chkOrderCode.Location = new System.Drawing.Point(29, 24);
            this.chkOrderCode.Name = "chkOrderCode";
            this.chkOrderCode.Size = new System.Drawing.Size(74, 18);
            this.chkOrderCode.TabIndex = 9;
            this.chkOrderCode.Text = "订单编号";
            this.chkOrderCode.UseVisualStyleBackColor = true;
            // 
            // chkBuyerTag
            // 
            this.chkBuyerTag.AutoSize = true;
            this.chkBuyerTag.Location = new System.Drawing.Point(305, 24);
            this.chkBuyerTag.Name = "chkBuyerTag";
            this.chkBuyerTag.Size = new System.Drawing.Size(74, 18);
            this.chkBuyerTag.TabIndex = 1;
            this.chkBuyerTag.Text = "买家留言";
            this.chkBuyerTag.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtPrintThree);
            this.groupBox5.Controls.Add(this.chkPrintThree);
            this.groupBox5.Controls.Add(this.txtPrintTwo);
            this.groupBox5.Controls.Add(this.chkPrintTwo);
            this.groupBox5.Controls.Add(this.txtPrintOne);
            this.groupBox5.Controls.Add(this.chkPrintOne);
            this.groupBox5.Location = new System.Drawing.Point(12, 409);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(727, 128);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "直接打印";
            // 
            // txtPrintThree
            // 
            this.txtPrintThree.Location = new System.Drawing.Point(114, 97);
            this.txtPrintThree.Name = "txtPrintThree";
            this.txtPrintThree.Size = new System.Drawing.Size(219, 21);
            this.txtPrintThree.TabIndex = 14;
            // 
            // chkPrintThree
            // 
            this.chkPrintThree.AutoSize = true;
            this.chkPrintThree.Location = new System.Drawing.Point(29, 99);
            this.chkPrintThree.Name = "chkPrintThree";
            this.chkPrintThree.Size = new System.Drawing.Size(81, 18);
            this.chkPrintThree.TabIndex = 13;
            this.chkPrintThree.Text = "直接打印3";
            this.chkPrintThree.UseVisualStyleBackColor = true;
            // 
            // txtPrintTwo
            // 
            this.txtPrintTwo.Location = new System.Drawing.Point(114, 66);
            this.txtPrintTwo.Name = "txtPrintTwo";
            this.txtPrintTwo.Size = new System.Drawing.Size(219, 21);
            this.txtPrintTwo.TabIndex = 12;
            // 
            // chkPrintTwo
            // 
            this.chkPrintTwo.AutoSize = true;
            this.chkPrintTwo.Location = new System.Drawing.Point(27, 66);
            this.chkPrintTwo.Name = "chkPrintTwo";
            this.chkPrintTwo.Size = new System.Drawing.Size(81, 18);
            this.chkPrintTwo.TabIndex = 11;
            this.chkPrintTwo.Text = "直接打印2";
            this.chkPrintTwo.UseVisualStyleBackColor = true;
            // 
            // txtPrintOne
            // 
            this.txtPrintOne.Location = new System.Drawing.Point(114, 31);
            this.txtPrintOne.Name = "txtPrintOne";
            this.txtPrintOne.Size = new System.Drawing.Size(219, 21);
            this.txtPrintOne.TabIndex = 10;
            // 
            // chkPrintOne
            // 
            this.chkPrintOne.AutoSize = true;
            this.chkPrintOne.Location = new System.Drawing.Point(29, 33);
            this.chkPrintOne.Name = "chkPrintOne";
            this.chkPrintOne.Size = new System.Drawing.Size(81, 18);
            this.chkPrintOne.TabIndex = 9;
            this.chkPrintOne.Text = "直接打印1";
            this.chkPrintOne.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(546, 554);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 5;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(664, 553);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbkTotalNum
            // 
            this.cbkTotalNum.AutoSize = true;
            this.cbkTotalNum.Location = new System.Drawing.Point(231, 112);
            this.cbkTotalNum.Name = "cbkTotalNum";
            this.cbkTotalNum.Size = new System.Drawing.Size(50, 18);
            this.cbkTotalNum.TabIndex = 25;
            this.cbkTotalNum.Text = "数量";
            this.cbkTotalNum.UseVisualStyleBackColor = true;
            // 
            // SetPrintContentView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 583);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPrintContentView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置打印内容";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkMobileS;
        private System.Windows.Forms.CheckBox ckbNameS;
        private System.Windows.Forms.CheckBox chkStarS;
        private System.Windows.Forms.CheckBox chkPhoneS;
        private System.Windows.Forms.CheckBox chkZDY2S;
        private System.Windows.Forms.CheckBox chkZDY1S;
        private System.Windows.Forms.CheckBox chkWriteS;
        private System.Windows.Forms.CheckBox chkZDY3S;
        private System.Windows.Forms.CheckBox chkAddressS;
        private System.Windows.Forms.CheckBox chkUnitNameS;
        private System.Windows.Forms.CheckBox chkDataS;
        private System.Windows.Forms.CheckBox chkZipCodeS;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkZDY2R;
        private System.Windows.Forms.CheckBox chkZDY1R;
        private System.Windows.Forms.CheckBox chkTag;
        private System.Windows.Forms.CheckBox chkZDY3R;
        private System.Windows.Forms.CheckBox chkCityR;
        private System.Windows.Forms.CheckBox chkUnitNameR;
        private System.Windows.Forms.CheckBox chkZipCodeR;
        private System.Windows.Forms.CheckBox chkbuyNameR;
        private System.Windows.Forms.CheckBox chkPhoneR;
        private System.Windows.Forms.CheckBox chkNameR;
        private System.Windows.Forms.CheckBox chkAddressR;
        private System.Windows.Forms.CheckBox chkMobileR;
        private System.Windows.Forms.CheckBox chkCounty;
        private System.Windows.Forms.CheckBox chkProvince;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkPrdShortName;
        private System.Windows.Forms.CheckBox chkPrdName;
        private System.Windows.Forms.CheckBox chkPrdCode;
        private System.Windows.Forms.CheckBox chkSellProperty;
        private System.Windows.Forms.CheckBox chkNums;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkSellerTag;
        private System.Windows.Forms.CheckBox chkOrderCode;
        private System.Windows.Forms.CheckBox chkBuyerTag;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkPrintOne;
        private System.Windows.Forms.TextBox txtPrintTwo;
        private System.Windows.Forms.CheckBox chkPrintTwo;
        private System.Windows.Forms.TextBox txtPrintOne;
        private System.Windows.Forms.TextBox txtPrintThree;
        private System.Windows.Forms.CheckBox chkPrintThree;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.CheckBox chkDelMoney;
        private System.Windows.Forms.CheckBox chkPpcod;
        private System.Windows.Forms.CheckBox chkPayment;
        private System.Windows.Forms.CheckBox ckbPackageCenterName;
        private System.Windows.Forms.CheckBox ckbPackageCenterCode;
        private System.Windows.Forms.CheckBox ckbMark;
        private System.Windows.Forms.CheckBox chkPrdNums;
        private System.Windows.Forms.CheckBox cbkTotalNum;
    }
}
