// EditMerchantCodeView: the JD merchant-code dialog of EditMerchantCodePresenter (no part of this tool holds it), after the Kuaishou tool's copy with
// the controls its presenter touches: the JD shop and its merchant code, kept where this tool's JD print reads them (AppConfig/MerchantCode,
// RRD-JDShopId and <shop id>-RRD-JDMerchantCode).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.View
{
    public class EditMerchantCodeView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value", Location = new Point(100, 20), Width = 200 };
        private readonly TextBox txtCode = new TextBox { Location = new Point(100, 55), Width = 200 };

        public EditMerchantCodeView()
        {
            Text = "京东商家编码设置";
            ClientSize = new Size(330, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Text = "确定", Location = new Point(140, 95) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(225, 95) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += delegate { Close(); };
            cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
            Controls.AddRange(new Control[] { new Label { Text = "京东店铺", Location = new Point(20, 23), AutoSize = true }, cmbShop,
                new Label { Text = "商家编码", Location = new Point(20, 58), AutoSize = true }, txtCode, btnOK, btnCancel });
        }

        public void InitcmbShop(IList<Bean> shops)
        {
            cmbShop.DataSource = shops;
        }

        /// <summary>
        /// 选中上次使用的京东店铺
        /// </summary>
        public void BindView()
        {
            string shopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "RRD-JDShopId", "");
            if (!string.IsNullOrEmpty(shopId))
            {
                cmbShop.SelectedValue = shopId;
            }
            cmbShop_SelectedIndexChanged(cmbShop, EventArgs.Empty);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCode.Text.Trim()))
            {
                XtraMessageBox.Show("请填写商家编码", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (DataConvert.ToInt(cmbShop.SelectedValue) <= 0)
            {
                XtraMessageBox.Show("请选择店铺", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", "RRD-JDShopId", cmbShop.SelectedValue.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString() + "-RRD-JDMerchantCode", txtCode.Text.Trim());
            Close();
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShop.SelectedValue == null)
            {
                return;
            }
            txtCode.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString() + "-RRD-JDMerchantCode", "");
        }
    }
}
