/*
 * Dialog for entering a shop's contact details, the name in txtSpName, a sender name and a phone
 * number, and sending them to the presenter as a delivery address. The caller sets Presenter and
 * fills the shop dropdown through BindShop before showing the form. On save, Check validates the
 * fields in order and asks the presenter whether the name is already used for the chosen shop. A
 * new Bill_deliveryAddress is then built from the trimmed inputs and passed to Presenter.Update.
 * After a success message, the form ends with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using System.Text.RegularExpressions;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.View
{
    public class AddSPDeliveyInfoView : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
        private Label label1;
        private TextBox txtSpName;
        private Label label2;
        private TextBox txtDeliveryName;
        private Label label3;
        private TextBox txtMobile;
        private Label label4;
        private RenrafenComboBoxWithImg cmbShop;
        private Button btnOK;
        private Button btnExit;

        /// <summary>
        /// Must be set before saving: Check and btnOK_Click both call into it.
        /// </summary>
        public IManageSpDeliveryInfoPresenter Presenter { get; set; }

        public AddSPDeliveyInfoView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>添加网店</summary>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            
            // The list is bound only when it is a List<BeanWithImg>; a null argument or any other
            // IList type leaves the combo unchanged.
            var list = shopList as List<BeanWithImg>;
            if (list != null)
            {
                // Binding an empty list first changes DataSource, so passing the same list
                // instance again still reloads the items.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = list;
                int _shopid = DataConvert.ToInt(cmbShop.SelectedValue);
            }
        }
       
       /// <summary>保存</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Check())
            {
                return;
            }
            // SelectedValue is the chosen BeanWithImg's Value, because ValueMember is "Value".
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            string spName = txtSpName.Text.Trim();
            string mobile = txtMobile.Text.Trim();
            string deliveryName = txtDeliveryName.Text.Trim();
            // The entity is created fresh rather than loaded, so only these five properties carry
            // values into Update.
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress() { Shopid = shopId, Contact = spName, Mobile = mobile, SynchState = 2, Deliveryname = deliveryName};
            Presenter.Update(deliveryAddress);
            XtraMessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Setting DialogResult on a modal form closes it, and the caller receives OK.
            DialogResult = DialogResult.OK;
        }
        /// <summary>取消</summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
            // The ShowDialog caller receives Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>检查</summary>
        private bool Check()
        {
            // Any selection that DataConvert.ToInt turns into 0 or less, including no selection,
            // is rejected first, so the repeat check below always gets a shop id.
            if (DataConvert.ToInt(cmbShop.SelectedValue) <= 0)
            {
                XtraMessageBox.Show("请先选择网店！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (string.IsNullOrEmpty(txtSpName.Text.Trim()))
            {
                XtraMessageBox.Show("旺旺名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The presenter returns false when the trimmed name already exists for this shop id.
            if (!Presenter.CheckSpNameRepeat(txtSpName.Text.Trim(), DataConvert.ToInt(cmbShop.SelectedValue)))
            {
                XtraMessageBox.Show("该旺旺名称已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (string.IsNullOrEmpty(txtDeliveryName.Text.Trim()))
            {
                XtraMessageBox.Show("发货人姓名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (string.IsNullOrEmpty(txtMobile.Text.Trim()))
            {
                XtraMessageBox.Show("手机号不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The first branch accepts an optional +86 or 86, an optional 0, then 1, one of
            // 3/4/5/7/8, and nine digits (e.g. 13812345678). The second accepts an optional 3–4
            // digit area code with an optional dash or space, then 6–8 digits (e.g. 010-12345678).
            if (!Regex.IsMatch(txtMobile.Text.Trim(), @"^((\+)?86|((\+)?86)?)0?1[34578]\d{9}$|^((\d{3,4})[- ]?)?\d{6,8}$"))
            {
                XtraMessageBox.Show("请填写正确的手机号码或者电话号码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbShop shows each item's Name and returns its Value, which BindShop, Check and
        /// btnOK_Click rely on. Owner-draw mode lets the combo draw its item images.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            txtSpName = new TextBox();
            label2 = new Label();
            txtDeliveryName = new TextBox();
            label3 = new Label();
            txtMobile = new TextBox();
            label4 = new Label();
            cmbShop = new RenrafenComboBoxWithImg();
            btnOK = new Button();
            btnExit = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(278, 19);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 14);
            label1.TabIndex = 0;
            label1.Text = "旺旺名称：";
            // 
            // txtSpName
            // 
            txtSpName.Location = new System.Drawing.Point(339, 17);
            txtSpName.Name = "txtSpName";
            txtSpName.Size = new System.Drawing.Size(192, 21);
            txtSpName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(8, 72);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(79, 14);
            label2.TabIndex = 2;
            label2.Text = "发货人姓名：";
            // 
            // txtDeliveryName
            // 
            txtDeliveryName.Location = new System.Drawing.Point(81, 70);
            txtDeliveryName.Name = "txtDeliveryName";
            txtDeliveryName.Size = new System.Drawing.Size(192, 21);
            txtDeliveryName.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(290, 71);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(55, 14);
            label3.TabIndex = 4;
            label3.Text = "手机号：";
            // 
            // txtMobile
            // 
            txtMobile.Location = new System.Drawing.Point(339, 69);
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new System.Drawing.Size(192, 21);
            txtMobile.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(44, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(43, 14);
            label4.TabIndex = 6;
            label4.Text = "网店：";
            // 
            // cmbShop
            // 
            cmbShop.DataSource = null;
            cmbShop.DisplayMember = "Name";
            cmbShop.DrawMode = DrawMode.OwnerDrawVariable;
            cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbShop.FormattingEnabled = true;
            cmbShop.Location = new System.Drawing.Point(81, 17);
            cmbShop.Name = "cmbShop";
            cmbShop.Size = new System.Drawing.Size(192, 22);
            cmbShop.TabIndex = 17;
            cmbShop.ValueMember = "Value";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(331, 124);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 18;
            btnOK.Text = "保存";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnExit
            // 
            btnExit.Location = new System.Drawing.Point(456, 124);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(75, 23);
            btnExit.TabIndex = 19;
            btnExit.Text = "取消";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += new EventHandler(btnExit_Click);
            // 
            // AddSPDeliveyInfoView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(553, 171);
            Controls.Add(btnExit);
            Controls.Add(btnOK);
            Controls.Add(cmbShop);
            Controls.Add(label4);
            Controls.Add(txtMobile);
            Controls.Add(label3);
            Controls.Add(txtDeliveryName);
            Controls.Add(label2);
            Controls.Add(txtSpName);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddSPDeliveyInfoView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "新增代销/微供发货人信息";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
