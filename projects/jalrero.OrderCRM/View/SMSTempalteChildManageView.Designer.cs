using jalrero.Controls;

namespace jalrero.OrderCRM.View
{
    partial class SMSTempalteChildManageView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.flpShop = new System.Windows.Forms.FlowLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.radioNO = new System.Windows.Forms.RadioButton();
            this.radioYes = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupTemplate = new System.Windows.Forms.GroupBox();
            this.btAuditing = new System.Windows.Forms.Button();
            this.txtMessgaePreView = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btSignatureSetting = new System.Windows.Forms.Button();
            this.cmbSignature = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddLink = new System.Windows.Forms.Button();
            this.tagLblPanal = new System.Windows.Forms.FlowLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblmessageCount = new System.Windows.Forms.Label();
            this.btnTemplateSet = new System.Windows.Forms.Button();
            this.txtTemplateMessage = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupSendTest = new System.Windows.Forms.GroupBox();
            this.btSend = new System.Windows.Forms.Button();
            this.txtMobile = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupTemplate.SuspendLayout();
            this.groupSendTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblMessage);
            this.groupBox1.Controls.Add(this.flpShop);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.radioNO);
            this.groupBox1.Controls.Add(this.radioYes);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(799, 107);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "自动发送功能";
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblMessage.Location = new System.Drawing.Point(168, 17);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(539, 24);
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "1、启用自动发送功能，将会在发货的时候自动发送短信提醒用户，订单已发货。\r\n2、请确定发送信息的长度，每条短信最多仅支持70个字符，超过部分将分成另外一条短信进行发送。";
            // 
            // flpShop
            // 
            this.flpShop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpShop.AutoScroll = true;
            this.flpShop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flpShop.Location = new System.Drawing.Point(83, 57);
            this.flpShop.Name = "flpShop";
            this.flpShop.Size = new System.Drawing.Size(710, 40);
            this.flpShop.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(49, 57);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "网店";
            // 
            // radioNO
            // 
            this.radioNO.AutoSize = true;
            this.radioNO.Location = new System.Drawing.Point(125, 21);
            this.radioNO.Name = "radioNO";
            this.radioNO.Size = new System.Drawing.Size(35, 16);
            this.radioNO.TabIndex = 2;
            this.radioNO.TabStop = true;
            this.radioNO.Text = "否";
            this.radioNO.UseVisualStyleBackColor = true;
            this.radioNO.CheckedChanged += new System.EventHandler(this.radioNO_CheckedChanged);
            // 
            // radioYes
            // 
            this.radioYes.AutoSize = true;
            this.radioYes.Location = new System.Drawing.Point(82, 21);
            this.radioYes.Name = "radioYes";
            this.radioYes.Size = new System.Drawing.Size(35, 16);
            this.radioYes.TabIndex = 1;
            this.radioYes.TabStop = true;
            this.radioYes.Text = "是";
            this.radioYes.UseVisualStyleBackColor = true;
            this.radioYes.CheckedChanged += new System.EventHandler(this.radioYes_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "是否启用";
            // 
            // groupTemplate
            // 
            this.groupTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTemplate.Controls.Add(this.btAuditing);
            this.groupTemplate.Controls.Add(this.txtMessgaePreView);
            this.groupTemplate.Controls.Add(this.label9);
            this.groupTemplate.Controls.Add(this.btSignatureSetting);
            this.groupTemplate.Controls.Add(this.cmbSignature);
            this.groupTemplate.Controls.Add(this.label3);
            this.groupTemplate.Controls.Add(this.btnAddLink);
            this.groupTemplate.Controls.Add(this.tagLblPanal);
            this.groupTemplate.Controls.Add(this.label6);
            this.groupTemplate.Controls.Add(this.label5);
            this.groupTemplate.Controls.Add(this.lblmessageCount);
            this.groupTemplate.Controls.Add(this.btnTemplateSet);
            this.groupTemplate.Controls.Add(this.txtTemplateMessage);
            this.groupTemplate.Controls.Add(this.label2);
            this.groupTemplate.Location = new System.Drawing.Point(4, 117);
            this.groupTemplate.Name = "groupTemplate";
            this.groupTemplate.Size = new System.Drawing.Size(799, 285);
            this.groupTemplate.TabIndex = 3;
            this.groupTemplate.TabStop = false;
            this.groupTemplate.Text = "模板选择";
            // 
            // btAuditing
            // 
            this.btAuditing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btAuditing.Location = new System.Drawing.Point(480, 115);
            this.btAuditing.Name = "btAuditing";
            this.btAuditing.Size = new System.Drawing.Size(87, 23);
            this.btAuditing.TabIndex = 45;
            this.btAuditing.Text = "提交审核";
            this.btAuditing.Click += new System.EventHandler(this.btAuditing_Click);
            // 
            // txtMessgaePreView
            // 
            this.txtMessgaePreView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMessgaePreView.ForeColor = System.Drawing.Color.Blue;
            this.txtMessgaePreView.Location = new System.Drawing.Point(574, 112);
            this.txtMessgaePreView.Multiline = true;
            this.txtMessgaePreView.Name = "txtMessgaePreView";
            this.txtMessgaePreView.ReadOnly = true;
            this.txtMessgaePreView.Size = new System.Drawing.Size(219, 137);
            this.txtMessgaePreView.TabIndex = 44;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(572, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 43;
            this.label9.Text = "发送预览";
            // 
            // btSignatureSetting
            // 
            this.btSignatureSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btSignatureSetting.Location = new System.Drawing.Point(266, 18);
            this.btSignatureSetting.Name = "btSignatureSetting";
            this.btSignatureSetting.Size = new System.Drawing.Size(39, 23);
            this.btSignatureSetting.TabIndex = 39;
            this.btSignatureSetting.Text = "添加";
            this.btSignatureSetting.UseVisualStyleBackColor = true;
            this.btSignatureSetting.Click += new System.EventHandler(this.btSignatureSetting_Click);
            // 
            // cmbSignature
            // 
            this.cmbSignature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignature.FormattingEnabled = true;
            this.cmbSignature.Location = new System.Drawing.Point(83, 20);
            this.cmbSignature.Name = "cmbSignature";
            this.cmbSignature.Size = new System.Drawing.Size(177, 20);
            this.cmbSignature.TabIndex = 35;
            this.cmbSignature.SelectedIndexChanged += new System.EventHandler(this.cmbSignature_SelectedIndexChanged);
            this.cmbSignature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSignature_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(1, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(281, 12);
            this.label3.TabIndex = 34;
            this.label3.Text = "如添加网址，请用“添加短信链接”功能，避免出错";
            // 
            // btnAddLink
            // 
            this.btnAddLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddLink.Location = new System.Drawing.Point(388, 115);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(87, 23);
            this.btnAddLink.TabIndex = 33;
            this.btnAddLink.Text = "添加短链接";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // tagLblPanal
            // 
            this.tagLblPanal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagLblPanal.Location = new System.Drawing.Point(83, 49);
            this.tagLblPanal.Name = "tagLblPanal";
            this.tagLblPanal.Size = new System.Drawing.Size(705, 30);
            this.tagLblPanal.TabIndex = 30;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 29;
            this.label6.Text = "模板标签";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 28;
            this.label5.Text = "短信签名";
            // 
            // lblmessageCount
            // 
            this.lblmessageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblmessageCount.AutoSize = true;
            this.lblmessageCount.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblmessageCount.Location = new System.Drawing.Point(574, 253);
            this.lblmessageCount.Name = "lblmessageCount";
            this.lblmessageCount.Size = new System.Drawing.Size(221, 24);
            this.lblmessageCount.TabIndex = 8;
            this.lblmessageCount.Text = "约-0-个字符，大约-0-条短信\r\n（如存在变量，以变量的实际长度为准）";
            // 
            // btnTemplateSet
            // 
            this.btnTemplateSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTemplateSet.Location = new System.Drawing.Point(296, 115);
            this.btnTemplateSet.Name = "btnTemplateSet";
            this.btnTemplateSet.Size = new System.Drawing.Size(87, 23);
            this.btnTemplateSet.TabIndex = 7;
            this.btnTemplateSet.Text = "选择模板内容";
            this.btnTemplateSet.Click += new System.EventHandler(this.btnTemplateSet_Click);
            // 
            // txtTemplateMessage
            // 
            this.txtTemplateMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTemplateMessage.Location = new System.Drawing.Point(83, 141);
            this.txtTemplateMessage.Multiline = true;
            this.txtTemplateMessage.Name = "txtTemplateMessage";
            this.txtTemplateMessage.Size = new System.Drawing.Size(485, 124);
            this.txtTemplateMessage.TabIndex = 1;
            this.txtTemplateMessage.TextChanged += new System.EventHandler(this.txtTemplateMessage_TextChanged);
            this.txtTemplateMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTemplateMessage_KeyUp);
            this.txtTemplateMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTemplateMessage_MouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "短信模板内容";
            // 
            // groupSendTest
            // 
            this.groupSendTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupSendTest.Controls.Add(this.btSend);
            this.groupSendTest.Controls.Add(this.txtMobile);
            this.groupSendTest.Controls.Add(this.label4);
            this.groupSendTest.Location = new System.Drawing.Point(4, 408);
            this.groupSendTest.Name = "groupSendTest";
            this.groupSendTest.Size = new System.Drawing.Size(799, 48);
            this.groupSendTest.TabIndex = 4;
            this.groupSendTest.TabStop = false;
            this.groupSendTest.Text = "发送测试";
            // 
            // btSend
            // 
            this.btSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btSend.Location = new System.Drawing.Point(296, 19);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 23);
            this.btSend.TabIndex = 6;
            this.btSend.Text = "发送";
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // txtMobile
            // 
            this.txtMobile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtMobile.Location = new System.Drawing.Point(83, 19);
            this.txtMobile.MaxLength = 11;
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new System.Drawing.Size(183, 21);
            this.txtMobile.TabIndex = 2;
            this.txtMobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMobile_KeyPress);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "手机号码";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.btnSave.BackColor = System.Drawing.Color.DarkOrange;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.Location = new System.Drawing.Point(336, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(135, 32);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存并开启发货提醒";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SMSTempalteChildManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupSendTest);
            this.Controls.Add(this.groupTemplate);
            this.Controls.Add(this.groupBox1);
            this.Name = "SMSTempalteChildManageView";
            this.Size = new System.Drawing.Size(806, 502);
            this.Load += new System.EventHandler(this.SMSTempalteChildManageView_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SMSTempalteChildManageView_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupTemplate.ResumeLayout(false);
            this.groupTemplate.PerformLayout();
            this.groupSendTest.ResumeLayout(false);
            this.groupSendTest.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioNO;
        private System.Windows.Forms.RadioButton radioYes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupTemplate;
        private System.Windows.Forms.GroupBox groupSendTest;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.FlowLayoutPanel flpShop;
        private System.Windows.Forms.Button btnTemplateSet;
        private System.Windows.Forms.TextBox txtTemplateMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblmessageCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.FlowLayoutPanel tagLblPanal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAddLink;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSignature;
        private System.Windows.Forms.Button btSignatureSetting;
        private System.Windows.Forms.TextBox txtMessgaePreView;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btAuditing;
    }
}
