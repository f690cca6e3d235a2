// SetShopView: the window of SetShopPresenter (no part holds it), after SetDYDDShopView (part 140), with a combo box a shop (not grid
// combo cells, which Mono does not edit): each of the user's shops with the shop of one platform whose e-waybill numbers it gets;
// 确定 keeps each choice (AppConfig/<map key>/<shop id>) and turns the choice on.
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
        private readonly Panel panelShop = new Panel { Name = "panelShop", Location = new Point(7, 3), Size = new Size(525, 238), AutoScroll = true };
        private readonly Dictionary<int, ComboBox> _shopCombos = new Dictionary<int, ComboBox>();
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
            panelShop.Controls.Add(new Label { Text = "所有平台店铺", Location = new Point(5, 5), AutoSize = true });
            panelShop.Controls.Add(new Label { Text = "已开通" + platform + "店铺", Location = new Point(300, 5), AutoSize = true });
            SimpleButton btnConfirm = new SimpleButton { Name = "btnConfirm", Text = "确定", Location = new Point(340, 261), Size = new Size(75, 23) };
            SimpleButton btnCancel = new SimpleButton { Name = "btnCancel", Text = "取消", Location = new Point(452, 261), Size = new Size(75, 23) };
            btnConfirm.Click += btnConfirm_Click;
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { panelShop, btnConfirm, btnCancel });
        }

        /// <summary>
        /// 每个店铺一行，选中已设置的（未设置时第一个）平台店铺
        /// </summary>
        public void InitalView(IList<Sys_shop> allShopList, IList<Sys_shop> platformShopList)
        {
            int top = 30;
            foreach (Sys_shop shop in allShopList)
            {
                ComboBox cmb = new ComboBox { Name = "cmbShop" + shop.Id, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(300, top), Width = 200, Tag = shop.Name };
                panelShop.Controls.Add(new Label { Text = shop.Name, Location = new Point(5, top + 3), AutoSize = true });
                panelShop.Controls.Add(cmb);
                cmb.DisplayMember = "Name";
                cmb.ValueMember = "Id";
                cmb.DataSource = new List<Sys_shop>(platformShopList);
                int setShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", _mapKey, shop.Id.ToString(), ""));
                foreach (Sys_shop item in platformShopList)
                {
                    if (item.Id == setShopId)
                    {
                        cmb.SelectedValue = item.Id;
                    }
                }
                _shopCombos[shop.Id] = cmb;
                top += 28;
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<int, ComboBox> shop in _shopCombos)
            {
                if (shop.Value.SelectedValue == null)
                {
                    XtraMessageBox.Show("请设置店铺" + shop.Value.Tag + "对应的获取电子面单号的" + _platform + "店铺");
                    return;
                }
            }
            foreach (KeyValuePair<int, ComboBox> shop in _shopCombos)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", _mapKey, shop.Key.ToString(), shop.Value.SelectedValue.ToString());
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", _switchKey, _switchKey + "Value", "true");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
