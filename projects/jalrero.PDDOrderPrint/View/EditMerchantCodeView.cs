/*
 * Shows a fixed-size dialog where the user picks a shop, enters a merchant code and picks a
 * product type, then saves both values as per-user settings. InitcmbShop and InitCmdPromiseType
 * fill the two combo boxes before the form is shown. Picking a shop reads that shop's saved values
 * back into the inputs. OK checks the inputs and writes the values under keys built from the
 * selected shop's value.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    public class EditMerchantCodeView : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components = null;
        private TextBox txtCode;
        private Label label1;
        private Label label3;
        private Label label2;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private ComboBox cmbShop;
        private ComboBox cmbPromiseType;
        private Label label4;

        public EditMerchantCodeView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();            
        }

        /// <summary>
        /// Binds the shop list and leaves nothing selected, so the user has to pick a shop. The
        /// handler is removed first so the rebinding does not fire it and run a settings lookup. It
        /// is then attached again even when shopList is null. Calling this method again still
        /// leaves a single subscription.
        /// </summary>
        public void InitcmbShop(IList<Bean> shopList)
        {
            try
            {
                this.cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged;
            }
            catch
            {
            }

            if (shopList != null)
            {
                // Clearing DataSource first makes the combo rebind to the new list instead of
                // keeping the old binding.
                this.cmbShop.DataSource = null;
                this.cmbShop.DataSource = shopList;
                this.cmbShop.DisplayMember = "Name";
                this.cmbShop.ValueMember = "Value";
                this.cmbShop.SelectedIndex = -1;
            }
            this.cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
        }

        /// <summary>
        /// Binds a fixed list of eleven name/value pairs. SelectedValue is the Value string, and
        /// the values are not consecutive (1, 2, 4–8, 16, 17, 21, 24).
        /// </summary>
        public void InitCmdPromiseType()
        {
            IList<Bean> promiseTypes = new List<Bean>();

            Bean ep1 = new Bean();
            ep1.Name = "特惠送";
            ep1.Value = "1";
            promiseTypes.Add(ep1);

            Bean ep2 = new Bean();
            ep2.Name = "特快送";
            ep2.Value = "2";
            promiseTypes.Add(ep2);

            Bean ep4 = new Bean();
            ep4.Name = "特瞬送城际";
            ep4.Value = "4";
            promiseTypes.Add(ep4);

            Bean ep5 = new Bean();
            ep5.Name = "同城当日达";
            ep5.Value = "5";
           promiseTypes.Add(ep5);

            Bean ep6 = new Bean();
            ep6.Name = "特快次晨";
            ep6.Value = "6";
            promiseTypes.Add(ep6);

            Bean ep7 = new Bean();
            ep7.Name = "微小件";
            ep7.Value = "7";
           promiseTypes.Add(ep7);

            Bean ep8 = new Bean();
            ep8.Name = "生鲜专送";
            ep8.Value = "8";
            promiseTypes.Add(ep8);

            Bean ep9 = new Bean();
            ep9.Name = "生鲜速达";
            ep9.Value = "16";
            promiseTypes.Add(ep9);

            Bean ep10 = new Bean();
            ep10.Name = "生鲜惠达";
            ep10.Value = "17";
            promiseTypes.Add(ep10);

            Bean ep11 = new Bean();
            ep11.Name = "特惠小包";
            ep11.Value = "21";
            promiseTypes.Add(ep11);

            Bean ep12 = new Bean();
            ep12.Name = "特惠小件";
            ep12.Value = "24";
            promiseTypes.Add(ep12);



            this.cmbPromiseType.DataSource = promiseTypes;
            this.cmbPromiseType.DisplayMember = "Name";
            this.cmbPromiseType.ValueMember = "Value";
            this.cmbPromiseType.SelectedIndex = -1;
        }

        public void BindView()
        {

        }

        /// <summary>
        /// Both checks have to pass before anything is saved. The shop's value must convert to an
        /// integer above zero, which rejects an empty selection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtCode.Text.Trim() == "")
            {
                XtraMessageBox.Show("请填写商家编码", "错误提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            if (DataConvert.ToInt(this.cmbShop.SelectedValue) <= 0)
            {
                XtraMessageBox.Show("请选择店铺", "错误提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            // The key is the shop value plus a suffix. For example, shop value 12 gives
            // "12-PDD-JDMerchantCode". The code is saved trimmed.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", this.cmbShop.SelectedValue.ToString() + "-PDD-JDMerchantCode", this.txtCode.Text.Trim());

            // Convert.ToString turns a null SelectedValue into an empty string, so no product type
            // is saved as "".
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", this.cmbShop.SelectedValue.ToString() + "-PDD-JDMerchantPromiseType", Convert.ToString(this.cmbPromiseType.SelectedValue));

            this.Close();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each saved value is applied only when it is non-empty. Switching to a shop with nothing
        /// saved leaves the previous text and selection in place.
        /// </summary>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            string code = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", this.cmbShop.SelectedValue.ToString() + "-PDD-JDMerchantCode", "");
            string promiseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", this.cmbShop.SelectedValue.ToString() + "-PDD-JDMerchantPromiseType", "");
            if (!string.IsNullOrEmpty(code))
            {               
                this.txtCode.Text = code;
            }
            if (!string.IsNullOrEmpty(promiseType))
            {
                // Setting SelectedValue selects the item whose Value matches the saved string.
                this.cmbPromiseType.SelectedValue = promiseType;
            }          
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The design-time Items of both combo boxes are replaced at runtime by the DataSource
        /// bindings. txtCode masks the typed code with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCode = new TextBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.cmbShop = new ComboBox();
            this.cmbPromiseType = new ComboBox();
            this.label4 = new Label();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Location = new Point(90, 43);
            this.txtCode.Name = "txtCode";
            this.txtCode.PasswordChar = '*';
            this.txtCode.Size = new Size(178, 21);
            this.txtCode.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(31, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 14);
            this.label1.TabIndex = 9;
            this.label1.Text = "商家编码";
            // 
            // label3
            // 
            this.label3.ForeColor = Color.DarkViolet;
            this.label3.Location = new Point(12, 122);
            this.label3.Name = "label3";
            this.label3.Size = new Size(320, 44);
            this.label3.TabIndex = 34;
            this.label3.Text = "商家编码是与京东配送签约后，配送运营人员在物流系统给商家录入的唯一身份标识，示例：010K0001";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(31, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 14);
            this.label2.TabIndex = 35;
            this.label2.Text = "选择店铺";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(77, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 44;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(188, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // cmbShop
            // 
            this.cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShop.FormattingEnabled = true;
            this.cmbShop.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbShop.Location = new Point(90, 9);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new Size(178, 20);
            this.cmbShop.TabIndex = 46;
            // 
            // cmbPromiseType
            // 
            this.cmbPromiseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPromiseType.FormattingEnabled = true;
            this.cmbPromiseType.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbPromiseType.Location = new Point(90, 80);
            this.cmbPromiseType.Name = "cmbPromiseType";
            this.cmbPromiseType.Size = new Size(178, 20);
            this.cmbPromiseType.TabIndex = 48;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(31, 83);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 14);
            this.label4.TabIndex = 47;
            this.label4.Text = "产品类型";
            // 
            // EditMerchantCodeView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 207);
            this.Controls.Add(this.cmbPromiseType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMerchantCodeView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "编辑商家编码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
