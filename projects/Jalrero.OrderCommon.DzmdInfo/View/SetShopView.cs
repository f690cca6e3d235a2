// SetShopView: the window of SetShopPresenter (no part holds it), after SetDYDDShopView (part 140): each of the user's shops with the shop
// of one platform whose e-waybill numbers it gets; 确定 keeps each choice (AppConfig/<map key>/<shop id>) and turns the choice on.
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
    public class SetShopView : XtraForm
    {
        private readonly DataGridView dgvShop = new DataGridView { Name = "dgvShop", Location = new Point(7, 3), Size = new Size(525, 238), AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly string _platform;
        private readonly string _switchKey;
        private readonly string _mapKey;

        public SetShopView(string platform, string switchKey, string mapKey)
        {
            _platform = platform;
            _switchKey = switchKey;
            _mapKey = mapKey;
            this.Text = "为各平台店铺设置可获取电子面单的" + platform + "店铺";
            this.ClientSize = new Size(539, 297);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = ToolServer.ToolBoxIcon;
            dgvShop.Columns.Add(new DataGridViewTextBoxColumn { Name = "shopId", Visible = false });
            dgvShop.Columns.Add(new DataGridViewTextBoxColumn { Name = "shopName", HeaderText = "所有平台店铺", ReadOnly = true, Width = 300 });
            dgvShop.Columns.Add(new DataGridViewComboBoxColumn { Name = "dzmdShopName", HeaderText = "已开通" + platform + "店铺", Width = 200 });
            SimpleButton btnConfirm = new SimpleButton { Name = "btnConfirm", Text = "确定", Location = new Point(340, 261), Size = new Size(75, 23) };
            SimpleButton btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Location = new Point(452, 261), Size = new Size(75, 23) };
            btnConfirm.Click += btnConfirm_Click;
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { dgvShop, btnConfirm, btnCancel });
        }

        /// <summary>
        /// 每个店铺一行，选中已设置的（未设置时第一个）平台店铺
        /// </summary>
        public void InitalView(IList<Sys_shop> allShopList, IList<Sys_shop> platformShopList)
        {
            dgvShop.Rows.Clear();
            foreach (Sys_shop shop in allShopList)
            {
                DataGridViewRow row = dgvShop.Rows[dgvShop.Rows.Add()];
                row.Cells["shopId"].Value = shop.Id;
                row.Cells["shopName"].Value = shop.Name;
                DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)row.Cells["dzmdShopName"];
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Id";
                cmb.DataSource = platformShopList;
                int setShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", _mapKey, shop.Id.ToString(), ""));
                foreach (Sys_shop item in platformShopList)
                {
                    if (item.Id == setShopId || cmb.Value == null)
                    {
                        cmb.Value = item.Id;
                    }
                }
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            foreach (DataGridViewRow row in dgvShop.Rows)
            {
                int setShopId = DataConvert.ToInt(row.Cells["dzmdShopName"].Value);
                if (setShopId == 0)
                {
                    XtraMessageBox.Show("请设置店铺" + DataConvert.ToString(row.Cells["shopName"].Value) + "对应的获取电子面单号的" + _platform + "店铺");
                    return;
                }
                dic[DataConvert.ToInt(row.Cells["shopId"].Value)] = setShopId;
            }
            foreach (int shopId in dic.Keys)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", _mapKey, shopId.ToString(), dic[shopId].ToString());
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", _switchKey, _switchKey + "Value", "true");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
