// The courier-account dialog that AddKdInfoPresenter opens for one courier code (no part holds it): the account, password, send site and
// month code of one of the courier's three account slots, kept in the user settings where GetKdnAccount reads them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class AddKdInfoView : XtraForm
    {
        private static readonly string[] SlotSuffixes = { "", "02", "03" };
        // The key prefix of a courier's account as PrintCommonPresenter.GetAccount (courier names of the outlet-account path) and
        // GetKdnAccount (KdnWaybillCodeGetPresenter.GetKdCode's short codes) read it; other codes are their own prefix.
        private static readonly Dictionary<string, string> KeyPrefixes = new Dictionary<string, string> { { "圆通", "yt" }, { "圆通海外G", "ytg" }, { "中通", "zt" }, { "申通", "st" }, { "韵达", "yd" }, { "安能", "an" }, { "百世", "bs" }, { "百世供应链", "gyl" }, { "YTO", "yt" }, { "ZTO", "zt" }, { "YUNDA", "yd" }, { "AN", "an" } };

        private string Key { get { return KeyPrefixes.ContainsKey(_cpCode) ? KeyPrefixes[_cpCode] : _cpCode; } }

        // 百世、百世供应链的第四栏是客户编码（GetAccount 读 CustomerCode），其余为月结编码
        private string CodeKey { get { return Key == "bs" || Key == "gyl" ? "CustomerCode" : "MonthCode"; } }

        private readonly ComboBox cmbSlot;
        private readonly TextBox txtAccount;
        private readonly TextBox txtPassword;
        private readonly TextBox txtSendSite;
        private readonly TextBox txtMonthCode;
        private readonly CheckBox chkDefault;

        protected string _cpCode;

        public AddKdInfoView(string cpCode)
        {
            _cpCode = cpCode;
            this.Text = "快递账号设置";
            this.ClientSize = new Size(360, 260);
            this.StartPosition = FormStartPosition.CenterParent;
            cmbSlot = new ComboBox { Name = "cmbSlot", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 45), Width = 220 };
            cmbSlot.Items.AddRange(new object[] { "账号一", "账号二", "账号三" });
            txtAccount = AddField("账号：", "txtAccount", 80);
            txtPassword = AddField("密码：", "txtPassword", 110);
            txtSendSite = AddField("网点：", "txtSendSite", 140);
            txtMonthCode = AddField("月结编码：", "txtMonthCode", 170);
            chkDefault = new CheckBox { Name = "chkDefault", Text = "默认使用此账号", Location = new Point(110, 198), AutoSize = true };
            Button btnSave = new Button { Name = "btnSave", Text = "保存", Location = new Point(150, 225) };
            Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(250, 225), DialogResult = DialogResult.Cancel };
            btnSave.Click += (s, e) => { if (SaveAccount()) { this.DialogResult = DialogResult.OK; this.Close(); } };
            this.Controls.Add(new Label { Name = "lblCpCode", Location = new Point(20, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "账号位置：", Location = new Point(20, 48), AutoSize = true });
            this.Controls.AddRange(new Control[] { cmbSlot, chkDefault, btnSave, btnCancel });
            this.CancelButton = btnCancel;
            cmbSlot.SelectedIndexChanged += (s, e) => ShowSlot();
            InitialData();
        }

        private TextBox AddField(string label, string name, int top)
        {
            this.Controls.Add(new Label { Name = "lbl" + name, Text = label, Location = new Point(20, top + 3), AutoSize = true });
            TextBox box = new TextBox { Name = name, Location = new Point(110, top), Width = 220 };
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Shows the courier and the slot in use (kdDefaultInfo/&lt;cpCode&gt;Account: unset or 0 is slot 1).
        /// </summary>
        protected void InitialData()
        {
            this.Controls["lblCpCode"].Text = "快递：" + _cpCode;
            this.Controls["lbltxtMonthCode"].Text = CodeKey == "MonthCode" ? "月结编码：" : "客户编码：";
            int slot = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", Key + "Account", "0"));
            cmbSlot.SelectedIndex = slot >= 2 && slot <= 3 ? slot - 1 : 0;
            ShowSlot();
        }

        private void ShowSlot()
        {
            string suffix = SlotSuffixes[Math.Max(cmbSlot.SelectedIndex, 0)];
            txtAccount.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", Key + "Account" + suffix, "");
            txtPassword.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", Key + "Password" + suffix, "");
            txtSendSite.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", Key + "SendSite" + suffix, "");
            txtMonthCode.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", Key + CodeKey + suffix, "");
            string current = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", Key + "Account", "0");
            chkDefault.Checked = current == (cmbSlot.SelectedIndex + 1).ToString() || (cmbSlot.SelectedIndex == 0 && current == "0");
        }

        /// <summary>
        /// Keeps the shown slot's account; with 默认 checked the slot becomes the one the e-waybill calls use. An account without a name
        /// is refused.
        /// </summary>
        public bool SaveAccount()
        {
            if (string.IsNullOrEmpty(_cpCode) || txtAccount.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请填写账号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            string suffix = SlotSuffixes[Math.Max(cmbSlot.SelectedIndex, 0)];
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", Key + "Account" + suffix, txtAccount.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", Key + "Password" + suffix, txtPassword.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", Key + "SendSite" + suffix, txtSendSite.Text.Trim());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "kdInfo", Key + CodeKey + suffix, txtMonthCode.Text.Trim());
            if (chkDefault.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", Key + "Account", (cmbSlot.SelectedIndex + 1).ToString());
            }
            return true;
        }
    }
}
