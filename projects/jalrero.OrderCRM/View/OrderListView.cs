/*
 * Hosts an SMS account header bar, a left navigation strip and a content area into which feature
 * views are loaded. A presenter assigned to OrderListPresenter pushes account data in through
 * InitView, SetBtnEnable and SetServiceState. Navigation clicks go back to the presenter with the
 * button's trimmed text and the stored user name. LoadView swaps the view in panel3 and marks the
 * matching navigation button as selected. _toolButton remembers that button, so the hover and
 * leave handlers restore only the other buttons to their white, unselected look.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using jalrero.OrderCRM.Common.PersonalSetting;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.DbEntity.Pur;
using jalrero.OrderCRM.DbEntity.Stocks;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.Common;
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.View.Properties;

#endregion

namespace jalrero.OrderCRM.View
{
    public partial class OrderListView : UserControl
    {
        #region 成员

        /// <summary>
        /// Static, so every instance of this view shares one user name. InitView sets it only when
        /// it receives a non-empty name. SetToolImageAndColor will not change any highlight while
        /// this is null or empty.
        /// </summary>
        private static string _userName;

        /// <summary>
        /// Holds the view most recently placed into panel3 by LoadView.
        /// </summary>
        private UserControl _displayview;
        /// <summary>
        /// The navigation button currently shown as selected. InitToolBt sets it, and the hover and
        /// leave handlers skip it so its green highlight stays.
        /// </summary>
        private ToolStripButton _toolButton;

        #endregion

        public OrderListView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Most handlers return without doing anything while this is null, so it must be assigned
        /// before any click has an effect. btnDoleSms_Click and RefreshUserMessage do not check it.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        public void InitView(SmsUserMessage smsuser, string userName)
        {
            string message = string.Empty;
            // For example, TotalCount 500 and LeftCount 120 produce "共 500 条，剩余 120 条". A null
            // smsuser shows zero for both counts.
            if (smsuser != null)
                message = "共 " + smsuser.TotalCount + " 条，剩余 " + smsuser.LeftCount + " 条";
            else
                message = "共 0 条，剩余 0 条";
            if (!string.IsNullOrEmpty(userName))
            {
                _userName = userName;
                // The name is also copied into SendUserMessageHelper. An empty or null name leaves
                // both the static field and the helper unchanged, although lblUser is still
                // cleared below.
                SendUserMessageHelper.SMSUserName = userName;
            }
            btChange.Text = "更改";
            btnTurnSmsC.Text = "充值";
            btnRefresh.Text = "刷新";
            lblUser.Text = userName;
            // lblUser is AutoSize, so its width follows the name; the change button is placed 5 px
            // to the right of its end.
            btChange.Location = new Point(lblUser.Location.X + lblUser.Size.Width+5, btChange.Location.Y);
            lblUserMessage.ForeColor = SystemColors.MenuText;
            lblUserMessage.Text = message;
            // The header controls are laid out as a left-to-right chain, each one starting after
            // the previous control's right edge. With the designer sizes, lblUserMessage at X 242
            // and width 124 puts this label at 376. The recharge button then lands at 376 + 130 +
            // 10 = 516, refresh at 577, the free-claim picture at 638 and the help picture at 755.
            lblSmsSurplusCount.Location = new Point(lblUserMessage.Location.X + lblUserMessage.Size.Width + 10,
                                                    lblSmsSurplusCount.Location.Y);
            
            btnTurnSmsC.Location = new Point(lblSmsSurplusCount.Location.X + lblSmsSurplusCount.Size.Width + 10,
                                              btnTurnSmsC.Location.Y);
          
            btnRefresh.Location = new Point(btnTurnSmsC.Location.X + btnTurnSmsC.Size.Width + 10,
                                           btnRefresh.Location.Y);

            btnDoleSms.Location = new Point(btnRefresh.Location.X + btnRefresh.Size.Width + 10,
                                           btnDoleSms.Location.Y);

            btnSmsdescription.Location = new Point(btnDoleSms.Location.X + btnDoleSms.Size.Width + 20,
                                        btnSmsdescription.Location.Y);
            btnSmsdescription.Image = global::jalrero.OrderCRM.View.Properties.Resources.短信使用说明;

        }

        /// <summary>
        /// When disabled, the recharge button's text is turned into a bind-phone prompt. The
        /// exception is a "重新绑定手机号" text already set by SetServiceState, which is kept.
        /// btnTurnSmsC_Click chooses its action from this text.
        /// </summary>
        public void SetBtnEnable(bool enable)
        {
            splitContainer1.Enabled = enable;
            btnRefresh.Visible = enable;
            lblSmsSurplusCount.Enabled = enable;
            if (enable)
                btnTurnSmsC.Text = "充值";
            else if (btnTurnSmsC.Text != "重新绑定手机号")
                btnTurnSmsC.Text = "立即绑定手机号";
            // Resets the home navigation button to its white, unselected look. _toolButton is left
            // unchanged.
            toolStripButton2.BackColor = Color.White;
            toolStripButton2.Image =Resources.首页_03;
        }

        public void SetServiceState(bool enable, string userName)
        {
            // The navigation and content area is disabled whatever the value of enable. Only the
            // balance-alert label and the refresh button follow enable.
            splitContainer1.Enabled = false;
            lblUserMessage.ForeColor = SystemColors.MenuText;
            lblUserMessage.Text = "嗨，" + userName + "   ，服务已停止使用，请联系云店客服!";
            lblSmsSurplusCount.Visible = enable;
            btnRefresh.Visible = enable;
            btnTurnSmsC.Text = "重新绑定手机号";
        }


        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the second panel 250 px tall by moving the splitter to Height − 250. This is
            // done only when that distance is at least Panel1MinSize. For example, a height of 600
            // gives a distance of 350.
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        /// <summary>
        /// 载入视图
        /// </summary>
        /// <param name="dispalyView"></param>
        /// <param name="functionName"></param>
        /// <param name="functionDescribe"></param>
        public void LoadView(UserControl dispalyView, string functionName
          , string functionDescribe)
        {
            // A null view is ignored. The current content, the labels and the selection stay as
            // they were.
            if (dispalyView != null)
            {
                InitToolBt(functionName);
                lblFunction.Text = functionName;
                // lblFunction is AutoSize, so the description label is moved to start right after
                // the function name's current width.
                lblDescribe.Location = new Point(lblFunction.Location.X + lblFunction.Size.Width, lblDescribe.Location.Y);
                lblDescribe.Text = functionDescribe;
                dispalyView.Dock = DockStyle.Fill;
                // Clearing first ensures panel3 holds only the new view, which then fills the
                // panel through Dock.Fill.
                panel3.Controls.Clear();
                panel3.Controls.Add(dispalyView);
                _displayview = dispalyView;
            }
        }

        private void InitToolBt(string functionName)
        {
            ToolStripButton toolButton = null;
            // The names match the navigation buttons' Text values, which are also the strings the
            // click handlers pass to the presenter. The names are distinct, so at most one branch
            // matches.
            if (functionName == "首页")
                toolButton = toolStripButton2;
            if (functionName == "短信群发")
                toolButton = toolStripBtSmsSend;
            if (functionName == "订单通知")
                toolButton = toolStripButton4;
            if (functionName == "指定号码发送")
                toolButton = toolStripButton5;
            if (functionName == "会员管理")
                toolButton = toolStripButton6;
            if (functionName == "发送记录")
                toolButton = toolStripButton7;
            // An unknown function name leaves both the highlight and _toolButton untouched.
            if (toolButton == null)
                return;
            // The new button is highlighted and the previously selected one restored before
            // _toolButton is overwritten. The order matters: the old reference is still needed for
            // the restore.
            SetToolImageAndColor(toolButton, _toolButton);
            _toolButton = toolButton;
        }

        /// <summary>
        /// 页面上面的提示信息
        /// </summary>
        /// <param name="message"></param>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 提示客户的信息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public DialogResult ShowUserMessage(string message)
        {
            return XtraMessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        private void btnTurnSmsC_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            // The button's text acts as its mode. "充值" asks the presenter for a recharge URL and
            // opens it in the default browser. Either bind-phone text instead starts the SMS
            // center.
            if (btnTurnSmsC.Text == "充值")
            {
                var url = OrderListPresenter.OnBatchTurnSMSC(_userName);
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
            else
                OrderListPresenter.OnStartSMSC(_userName);
        }

        private void picPerson_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter != null)
            {
                OrderListPresenter.OnStartSMSC(_userName);
            }
        }


        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            // The button's trimmed text becomes the function name passed on, e.g. "发送记录" from
            // toolStripButton7.
            var button = sender as ToolStripButton;
                OrderListPresenter.OnStartSendLog(_userName, button.Text.Trim(), "");
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {


        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            var button = sender as ToolStripButton;
                OrderListPresenter.OnStartMemberManage(_userName, button.Text.Trim(), "");
        }

        private void toolStripBtnMobileSend_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            var button = sender as ToolStripButton;
                OrderListPresenter.OnStartMobileSend(_userName, button.Text.Trim(), "");
        }

        private void toolStripBtnThoughts_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            var button = sender as ToolStripButton;
            OrderListPresenter.OnStartTemplateView(button.Text.Trim(), "");
        }


        private void OrderListView_BackColorChanged(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Nothing happens until InitView has stored a user name and a presenter is assigned.
            if (!string.IsNullOrEmpty(_userName) && OrderListPresenter != null)
                ExcuteUseProgessBar.Excute("刷新", RefreshUserMessage, new object[] { _userName });
        }

        /// <summary>
        /// Called through ExcuteUseProgessBar.Excute with the user name as the only argument.
        /// parms[0] is converted to a string before the presenter refreshes the account data, and
        /// the true return value is the result object.
        /// </summary>
        private object RefreshUserMessage(params object[] parms)
        {
            OrderListPresenter.RefreshUserMessage(DataConvert.ToString(parms[0]));
            return true;
        }

        private void toolStripBtnHomePage_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            var button = sender as ToolStripButton;
            OrderListPresenter.OnStartHomePageView(button.Text.Trim(), _userName);

        }

        private void lblSmsSurplusCount_MouseHover(object sender, EventArgs e)
        {
            // Underlining on hover makes the label look like a link. MouseLeave switches back to a
            // regular Tahoma font. Each event creates a new Font.
            var font = new Font("宋体", 9f, FontStyle.Underline);
            lblSmsSurplusCount.Font = font;
        }

        private void lblSmsSurplusCount_MouseLeave(object sender, EventArgs e)
        {
            var font = new Font("Tahoma", 9f,FontStyle.Regular);
            lblSmsSurplusCount.Font = font;
        }

        private void lblSmsSurplusCount_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter != null)
            {
                OrderListPresenter.ShowSmsMessage(false);
            }
        }

        private void picPerson_MouseHover(object sender, EventArgs e)
        {
            picPerson.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void picPerson_MouseLeave(object sender, EventArgs e)
        {
            picPerson.BorderStyle = BorderStyle.None;
            
        }

        public void SetBtnDoleSms(bool isVisible)
        {
            // Passing false switches to the claimed image and disables the picture. Passing true
            // only re-enables it and keeps whatever image it already shows.
            if (!isVisible)
            {
                btnDoleSms.Image = global::jalrero.OrderCRM.View.Properties.Resources.已领取1;
            }
            btnDoleSms.Enabled = isVisible;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter != null)
            {
                OrderListPresenter.OnStartSMSC(_userName);
            }
            
        }

        private void toolStripBtSmsSend_Click(object sender, EventArgs e)
        {
            if (OrderListPresenter == null) return;
            var button = sender as ToolStripButton;
            OrderListPresenter.OnStartMassSendView(button.Text.Trim(), _userName);
        }

        private void toolStripBtSmsSend_MouseEnter(object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;
            SetAllToolImageAndColor(button);
        }

        private void SetAllToolImageAndColor(ToolStripButton button)
        {
            ToolStripButton toolbutton;
            // Every item in tsMain is a ToolStripButton, so the cast yields a button each time.
            // Every button other than the selected one is reset to white with its normal image,
            // including the one under the mouse.
            foreach (var o in tsMain.Items)
            {
                toolbutton = o as ToolStripButton;
                if (_toolButton != null && _toolButton == toolbutton) continue;
                switch (toolbutton.Text)
                {
                    case "首页":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.首页_03;
                        break;
                    case "短信群发":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.da1_03;
                        break;
                    case "订单通知":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.da1_06;
                        break;
                    case "指定号码发送":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.da1_08;
                        break;
                    case "会员管理":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.da1_10;
                        break;
                    case "发送记录":
                        toolbutton.BackColor = Color.White;
                        toolbutton.Image = Resources.da1_12;
                        break;
                }
            }
        }

        private void SetToolImageAndColor(ToolStripButton toolBt, ToolStripButton oldtoolBt)
        {
            // Until a user name is stored, no button changes colour. InitToolBt still records the
            // button as selected.
            if (string.IsNullOrEmpty(_userName))
                return;
            if (toolBt != null)
            {
                switch (toolBt.Text)
                {
                    case "首页":
                        // The green highlight uses the same colour as lblFunction, and each
                        // function switches to a dedicated selected image.
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.首页11;
                        break;
                    case "短信群发":
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.短信群发_06;
                        break;
                    case "订单通知":
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.订单通知_08;
                        break;
                    case "指定号码发送":
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.指定号码_11;
                        break;
                    case "会员管理":
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.会员管理_14;
                        break;
                    case "发送记录":
                        toolBt.BackColor = Color.FromArgb(9, 192, 68);
                        toolBt.Image = Resources.发送记录_16;
                        break;
                }
            }
            // On the first load there is no previous button to restore.
            if (oldtoolBt == null)
                return;
            switch (oldtoolBt.Text)
            {
                case "首页":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.首页_03;
                    break;
                case "短信群发":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.da1_03;
                    break;
                case "订单通知":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.da1_06;
                    break;
                case "指定号码发送":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.da1_08;
                    break;
                case "会员管理":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.da1_10;
                    break;
                case "发送记录":
                    oldtoolBt.BackColor = Color.White;
                    oldtoolBt.Image = Resources.da1_12;
                    break;
            }
        }

        private void toolStripBtSmsSend_MouseLeave(object sender, EventArgs e)
        {
            ToolStripButton toolbutton = sender as ToolStripButton;
            // The selected button keeps its highlight when the mouse leaves it; any other button
            // is restored to white with its normal image.
            if (_toolButton != null && _toolButton == toolbutton) return;
            switch (toolbutton.Text)
            {
                case "首页":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.首页_03;
                    break;
                case "短信群发":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.da1_03;
                    break;
                case "订单通知":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.da1_06;
                    break;
                case "指定号码发送":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.da1_08;
                    break;
                case "会员管理":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.da1_10;
                    break;
                case "发送记录":
                    toolbutton.BackColor = Color.White;
                    toolbutton.Image = Resources.da1_12;
                    break;
            }
        }

        private void btnDoleSms_Click(object sender, EventArgs e)
        {
            // Requests the free SMS allowance for the stored user, passing the fixed value 20.
            OrderListPresenter.GetFreeToReceive(_userName, 20);
        }

        /// <summary>
        /// Has the same effect as SetBtnDoleSms(false): the free-claim picture shows the claimed
        /// image and stops responding to clicks.
        /// </summary>
        public void SetBtnEnable()
        {
            btnDoleSms.Enabled = false;
            btnDoleSms.Image = global::jalrero.OrderCRM.View.Properties.Resources.已领取1;
        }

        private void picSmsdescription_Click(object sender, EventArgs e)
        {
            // Opens a fixed help page address through the shell's default handler.
            System.Diagnostics.Process.Start("http://www.shopassist.example/help/4096.html");
        }
    }
}
