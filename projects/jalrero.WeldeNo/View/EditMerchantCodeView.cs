// EditMerchantCodeView: no part of this tool holds it; the JD tool's written copy (projects/jalrero.JdOrderPrint/View/EditMerchantCodeView.cs, after
// the Pinduoduo tool's view, part 236) in this tool's namespace: the JD shop, its merchant code and promise type, kept where the order module's
// 京东无界 waybill path reads the code (AppConfig/MerchantCode, <shop id>; the promise type under <shop id>-JDMerchantPromiseType).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class EditMerchantCodeView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { Name = "cmbShop", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 20), Width = 200 };
        private readonly TextBox txtCode = new TextBox { Name = "txtCode", Location = new Point(100, 55), Width = 200 };
        private readonly ComboBox cmbPromiseType = new ComboBox { Name = "cmbPromiseType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 90), Width = 200 };

        public EditMerchantCodeView()
        {
            Text = "编辑商家编码";
            ClientSize = new Size(330, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Text = "确定", Location = new Point(140, 130) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(225, 130) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += delegate { Close(); };
            IList<Bean> promiseTypes = new List<Bean>();
            foreach (string[] type in new[] { new[] { "特惠送", "1" }, new[] { "特快送", "2" }, new[] { "特瞬送城际", "4" }, new[] { "同城当日达", "5" },
                new[] { "特快次晨", "6" }, new[] { "微小件", "7" }, new[] { "生鲜专送", "8" }, new[] { "生鲜速达", "16" }, new[] { "生鲜惠达", "17" },
                new[] { "特惠小包", "21" }, new[] { "特惠小件", "24" } })
            {
                promiseTypes.Add(new Bean { Name = type[0], Value = type[1] });
            }
            cmbPromiseType.DataSource = promiseTypes;
            cmbPromiseType.DisplayMember = "Name";
            cmbPromiseType.ValueMember = "Value";
            Controls.AddRange(new Control[] { new Label { Text = "选择店铺", Location = new Point(20, 23), AutoSize = true }, cmbShop,
                new Label { Text = "商家编码", Location = new Point(20, 58), AutoSize = true }, txtCode,
                new Label { Text = "产品类型", Location = new Point(20, 93), AutoSize = true }, cmbPromiseType, btnOK, btnCancel });
        }

        public void InitcmbShop(IList<Bean> shopList)
        {
            cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged;
            cmbShop.DataSource = shopList;
            cmbShop.DisplayMember = "Name";
            cmbShop.ValueMember = "Value";
            cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
            cmbShop_SelectedIndexChanged(cmbShop, EventArgs.Empty);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtCode.Text.Trim() == "")
            {
                XtraMessageBox.Show("请填写商家编码", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (DataConvert.ToInt(cmbShop.SelectedValue) <= 0)
            {
                XtraMessageBox.Show("请选择店铺", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString(), txtCode.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString() + "-JDMerchantPromiseType", Convert.ToString(cmbPromiseType.SelectedValue));
            Close();
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShop.SelectedValue == null)
            {
                return;
            }
            txtCode.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString(), "");
            string promiseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", cmbShop.SelectedValue.ToString() + "-JDMerchantPromiseType", "");
            if (!string.IsNullOrEmpty(promiseType))
            {
                cmbPromiseType.SelectedValue = promiseType;
            }
        }
    }
}
