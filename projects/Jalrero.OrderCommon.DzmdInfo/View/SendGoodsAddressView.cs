// SendGoodsAddressView: the 切换网点 window of SendGoodsAddressPresenter (no part holds it), written in its plainest form from the presenter's calls:
// the shop (when the courier's addresses are a shop's), the courier's branch addresses of that shop (shown as kept), 保存 keeps the chosen one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class SendGoodsAddressView : XtraForm
    {
        private readonly ComboBox cmbShop = new ComboBox { Name = "cmbShop", Location = new Point(80, 15), Size = new Size(360, 22), DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbAddress = new ComboBox { Name = "cmbAddress", Location = new Point(80, 50), Size = new Size(360, 22), DropDownStyle = ComboBoxStyle.DropDownList };

        public Func<int, List<Bean>> GetAddresses { get; set; }
        public Func<int, string> GetSaved { get; set; }
        public Action<int, string> Save { get; set; }

        public SendGoodsAddressView()
        {
            Text = "切换网点";
            ClientSize = new Size(460, 125);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "保存", Location = new Point(280, 88), Size = new Size(75, 25) };
            btnOk.Click += btnOk_Click;
            cmbShop.SelectedIndexChanged += delegate { BindAddresses(); };
            Controls.Add(new Label { Text = "网店：", Location = new Point(15, 18), AutoSize = true });
            Controls.Add(cmbShop);
            Controls.Add(new Label { Text = "发货地址：", Location = new Point(15, 53), AutoSize = true });
            Controls.Add(cmbAddress);
            Controls.Add(btnOk);
            Controls.Add(new SimpleButton { Text = "取消", Location = new Point(365, 88), Size = new Size(75, 25), DialogResult = DialogResult.Cancel });
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 网店为null时地址不分网店
        /// </summary>
        public void InitView(IList<Sys_shop> shops)
        {
            cmbShop.Enabled = shops != null;
            if (shops != null)
            {
                cmbShop.DisplayMember = "Name";
                cmbShop.ValueMember = "Id";
                cmbShop.DataSource = shops;
            }
            BindAddresses();
        }

        private int ShopId
        {
            get { return cmbShop.Enabled ? DataConvert.ToInt(cmbShop.SelectedValue) : 0; }
        }

        private void BindAddresses()
        {
            if (cmbShop.Enabled && cmbShop.SelectedValue == null)
            {
                cmbAddress.DataSource = null;
                return;
            }
            List<Bean> addresses = GetAddresses(ShopId) ?? new List<Bean>();
            cmbAddress.DisplayMember = "Name";
            cmbAddress.ValueMember = "Value";
            cmbAddress.DataSource = addresses;
            int saved = addresses.FindIndex(a => DataConvert.ToString(a.Value) == GetSaved(ShopId));
            if (saved >= 0)
            {
                cmbAddress.SelectedIndex = saved;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbAddress.SelectedValue == null)
            {
                XtraMessageBox.Show("没有可选的发货地址", "提示");
                return;
            }
            Save(ShopId, DataConvert.ToString(cmbAddress.SelectedValue));
            DialogResult = DialogResult.OK;
        }
    }
}
