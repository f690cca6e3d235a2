/*
 * Windows Forms dialog that configures a Pinduoduo electronic waybill account, loading the saved
 * token and owner id from user config into its two text boxes. Two buttons open browser pages
 * where the user gets the account ID and an authorization code. On OK, pasted text holding "code="
 * is exchanged for tokens through PddPopAuthTokenCreate, checked against the entered account ID,
 * and the refresh token and owner id are stored. Any other text is used as the access token
 * directly. The token is then tested with a waybill search and saved under "token" only if no
 * error response comes back.
 */
using DevExpress.XtraEditors;
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Request.dzmd;
using OBLALIA.Response;
using OBLALIA.Response.dzmd;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class PDDDZMDAccountView : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.TextBox txbPDDDZMDAccount;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnGetPDDAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbPDDDZMDAuthCode;
        private DevExpress.XtraEditors.SimpleButton btnGetPDDDZMDCode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        public PDDDZMDAccountView()
        {
            base.Icon = ToolServer.ToolBoxIcon;
            this.InitializeComponent();
            // The saved token fills the authorization-code box, so reopening the dialog shows the
            // last accepted token rather than an authorization URL.
            this.txbPDDDZMDAuthCode.Text = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            this.txbPDDDZMDAccount.Text = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "ownerId", "");
        }

        /// <summary>
        /// 从调用授权 http://jos.pinduoduo.com/#/home
        /// </summary>
        public void PddPopAuthTokenCreate(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in, out string userId)
        {
            // Every out parameter is set before the try, so both the failure branch and the catch
            // return empty strings and DateTime.MinValue; callers detect failure by an empty token
            // or a non-empty errMsg.
            userId = string.Empty;
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            try
            {
                string sszgpassword = GetSszgpassword();
                PDDClient client = new PDDClient("https://api.example/Handlers/DefaultPDDClientHandler.ashx", "YOUR_PDD_CLIENT_ID", "YOUR_PDD_CLIENT_SECRET", "", sszgpassword);
                PddPopAuthTokenCreateRequest request = new PddPopAuthTokenCreateRequest();
                request.code = code;
                PddPopAuthTokenCreateResponse pddSearchResponse = client.Execute<PddPopAuthTokenCreateResponse>(request);
                if (pddSearchResponse != null && pddSearchResponse.PopAuthTokenCreateResponse != null)
                {
                    // needOrder becomes true for any non-null response; btnOK_Click receives it
                    // but never reads it.
                    needOrder = true;
                    token = pddSearchResponse.PopAuthTokenCreateResponse.Access_Token;
                    userName = pddSearchResponse.PopAuthTokenCreateResponse.Owner_Name;
                    userId = pddSearchResponse.PopAuthTokenCreateResponse.Owner_Id;
                    // Lifetimes in seconds become absolute local times, e.g. an Expires_In of 3600
                    // returned at 10:00 gives 11:00.
                    re_expires_in =  DateTime.Now.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(pddSearchResponse.PopAuthTokenCreateResponse.Refresh_Token_Expires_In));
                    expires_in = DateTime.Now.AddSeconds(Renrafen.CommonUtil.DataConvert.ToDouble(pddSearchResponse.PopAuthTokenCreateResponse.Expires_In));
                    refresh_token = pddSearchResponse.PopAuthTokenCreateResponse.Refresh_Token;
                }
                else
                {
                    errMsg = "调用授权接口报错";
                }
            }
            catch (System.Exception)
            {
                // Any exception from the client is reduced to the same message as an empty
                // response, and its details are discarded.
                errMsg = "调用授权接口报错";
            }
        }

        /// <summary>
        /// Appends the minutes elapsed since midnight of ToolServer.Taobao.TaobaoTime to a fixed
        /// prefix, fractions included: at 01:30:30 TotalMinutes is 90.5, so "90.5" is appended and
        /// the value changes from call to call.
        /// </summary>
        private static string GetSszgpassword()
        {
            string sszgpassword = "YOUR_PASSWORD_SALT";
            DateTime zeroTime = DateTime.Parse(ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan ts = ToolServer.Taobao.TaobaoTime.Subtract(zeroTime);
            sszgpassword = sszgpassword + ts.TotalMinutes.ToString();
            return sszgpassword;
        }

        /// <summary>
        /// Appending seven zeros turns seconds into 100-nanosecond ticks, e.g. "60" becomes
        /// 600000000 ticks, which is 60 seconds added to the Unix epoch converted to local time.
        /// </summary>
        private DateTime StampToDateTime(String timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txbPDDDZMDAccount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnGetPDDAccount = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txbPDDDZMDAuthCode = new System.Windows.Forms.TextBox();
            this.btnGetPDDDZMDCode = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.Location = new System.Drawing.Point(431, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 23);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(328, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 23);
            this.btnOK.TabIndex = 43;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.txbPDDDZMDAccount.Location = new System.Drawing.Point(146, 51);
            this.txbPDDDZMDAccount.Name = "txbPDDDZMDAccount";
            this.txbPDDDZMDAccount.Size = new System.Drawing.Size(200, 21);
            this.txbPDDDZMDAccount.TabIndex = 46;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 14);
            this.label2.TabIndex = 45;
            this.label2.Text = "拼多多电子面单账号ID";
            this.btnGetPDDAccount.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnGetPDDAccount.Location = new System.Drawing.Point(352, 50);
            this.btnGetPDDAccount.Name = "btnGetPDDAccount";
            this.btnGetPDDAccount.Size = new System.Drawing.Size(153, 23);
            this.btnGetPDDAccount.TabIndex = 47;
            this.btnGetPDDAccount.Text = "获取拼多多电子面单账号ID";
            this.btnGetPDDAccount.Click += new System.EventHandler(this.btnGetPDDAccount_Click);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 91);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 14);
            this.label1.TabIndex = 48;
            this.label1.Text = "拼多多电子面单授权码";
            this.txbPDDDZMDAuthCode.Location = new System.Drawing.Point(146, 91);
            this.txbPDDDZMDAuthCode.Multiline = true;
            this.txbPDDDZMDAuthCode.Name = "txbPDDDZMDAuthCode";
            this.txbPDDDZMDAuthCode.Size = new System.Drawing.Size(200, 99);
            this.txbPDDDZMDAuthCode.TabIndex = 49;
            this.btnGetPDDDZMDCode.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnGetPDDDZMDCode.Location = new System.Drawing.Point(352, 167);
            this.btnGetPDDDZMDCode.Name = "btnGetPDDDZMDCode";
            this.btnGetPDDDZMDCode.Size = new System.Drawing.Size(153, 23);
            this.btnGetPDDDZMDCode.TabIndex = 50;
            this.btnGetPDDDZMDCode.Text = "获取拼多多电子面单授权码";
            this.btnGetPDDDZMDCode.Click += new System.EventHandler(this.btnGetPDDDZMDCode_Click);
            this.label5.ForeColor = System.Drawing.Color.BlueViolet;
            this.label5.Location = new System.Drawing.Point(9, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(496, 35);
            this.label5.TabIndex = 51;
            this.label5.Text = "非拼多多商家想使用拼多多电子面单，可通过在拼多多电子面单平台注册账号并登录获取到取号所需的授权码，将授权码复制到下面文本框中，点“确定”即可打印拼多多电子面单。";
            this.label3.ForeColor = System.Drawing.Color.BlueViolet;
            this.label3.Location = new System.Drawing.Point(352, 91);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(153, 73);
            this.label3.TabIndex = 52;
            this.label3.Text = "请先获取并填写拼多多电子面单账号之后，再点击下方按钮获取拼多多电子面单授权码";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(517, 247);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.btnGetPDDDZMDCode);
            base.Controls.Add(this.txbPDDDZMDAuthCode);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnGetPDDAccount);
            base.Controls.Add(this.txbPDDDZMDAccount);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PDDDZMDAccountView";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拼多多电子面单账号配置";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        private void btnGetPDDDZMDCode_Click(object sender, EventArgs e)
        {
            // Only checks that an account ID was entered before opening the authorization page;
            // the ID itself is not sent in the URL.
            if (!string.IsNullOrEmpty(txbPDDDZMDAccount.Text.Trim()))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://wb.pinduoduo.com/logistics/auth?client_id=YOUR_PDD_CLIENT_ID&redirect_uri=http://api.example/pdddzmdzh.aspx&state=123");
            }
            else
            {
                XtraMessageBox.Show("请先填入拼多多电子面单账号之后，在获取授权码");
            }

        }

        private void btnGetPDDAccount_Click(object sender, EventArgs e)
        {
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://wb.pinduoduo.com/logistics/account-setting");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing with Cancel leaves user config untouched.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string token = string.Empty;
            string userName = string.Empty;
            string res = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;
            string userId = string.Empty;
            // Text carrying this prefix is Base16-decoded and written back into the box, so every
            // later read of the box sees the decoded text.
            if (txbPDDDZMDAuthCode.Text.Trim().StartsWith("ABBACCADD"))
            {
                txbPDDDZMDAuthCode.Text = txbPDDDZMDAuthCode.Text.Trim().Substring("ABBACCADD".Length);
                txbPDDDZMDAuthCode.Text = Base16.FromBase16(txbPDDDZMDAuthCode.Text.Trim());
            }
            string str = txbPDDDZMDAuthCode.Text.Trim();
            if (string.IsNullOrEmpty(str))
            {
                XtraMessageBox.Show("还未完成授权。请先获取并输入授权码。");
                return;
            }
            // Takes the value after the first case-insensitive "code=", cut at the next "&":
            // "...?code=abc&state=123" yields "abc".
            if (txbPDDDZMDAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string strCode = string.Empty;
                var begin = str.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
                strCode = str.Substring(begin + 5);
                var end = strCode.IndexOf("&");
                if (end > 0)
                {
                    strCode = strCode.Substring(0, end);
                }
                var error = string.Empty;
                this.PddPopAuthTokenCreate(strCode, out userName, out token, out needOrder, out error, out expires_in, out refresh_token, out re_expires_in, out userId);
                // Rejects only when the returned id differs and the owner name does not contain
                // the entered ID. With an empty account box Contains("") is true, so the check
                // passes and a failed exchange falls through to the "授权错误" branch.
                if (userId.Trim() != this.txbPDDDZMDAccount.Text.Trim() && !userName.Contains(this.txbPDDDZMDAccount.Text.Trim()))
                {
                    XtraMessageBox.Show("当前账号ID和授权码不匹配，请核实后再授权");
                    return;
                }
                // Only the refresh token and owner id are saved here; the access token is stored
                // later, after the waybill search accepts it.
                if (!string.IsNullOrEmpty(token) && !string.IsNullOrEmpty(refresh_token) && !string.IsNullOrEmpty(userId))
                {
                    this.txbPDDDZMDAccount.Text = userId.Trim();
                    ToolServer.ConfigData.SetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", refresh_token);
                    ToolServer.ConfigData.SetUserConfig("PDD", "PDDDzmdAccount", "ownerId", userId);
                }
                else
                {
                    XtraMessageBox.Show("授权错误");
                    return;
                }

            }
            else
            {
                // Without "code=", the whole trimmed text is treated as an access token.
                token = txbPDDDZMDAuthCode.Text.Trim();
            }
            // A waybill search with WpCode "STO" serves as the check of the token, passing the
            // refresh token currently in config.
            var request = new PddWaybillSearchRequest();
            request.WpCode = "STO";
            PddWaybillSearchResponse response = ToolServer.PDD.NewOrder.PddWaybillSearch(request, token, ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", ""));
            // Only a response with errorResponse set blocks saving; a null response lets the token
            // be stored.
            if (response != null && response.errorResponse != null)
            {
                XtraMessageBox.Show("授权码错误：" + response.errorResponse.error_msg);
                return;
            }
            // Written last, so a rejected token never replaces the stored one.
            ToolServer.ConfigData.SetUserConfig("PDD", "PDDDzmdAccount", "token", token);
            this.DialogResult = DialogResult.OK;
            base.Close();
        }
    }
}
