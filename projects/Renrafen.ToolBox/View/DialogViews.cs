using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 对话框窗口的共用布局：固定大小、居中、底部按钮
    /// </summary>
    internal class DialogViewBase : XtraForm
    {
        public DialogViewBase()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(420, 260);
        }

        protected Label AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.Size = new Size(width, 20);
            this.Controls.Add(label);
            return label;
        }

        protected TextBox AddTextBox(string name, int x, int y, int width)
        {
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Location = new Point(x, y);
            textBox.Size = new Size(width, 21);
            this.Controls.Add(textBox);
            return textBox;
        }

        protected CheckBox AddCheckBox(string text, int x, int y)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.Location = new Point(x, y);
            checkBox.Size = new Size(300, 20);
            this.Controls.Add(checkBox);
            return checkBox;
        }

        protected Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(90, 28);
            if (click != null)
            {
                button.Click += click;
            }
            this.Controls.Add(button);
            return button;
        }

        protected Button AddCloseButton(string text, int x, int y, DialogResult result)
        {
            Button button = AddButton(text, x, y, null);
            button.DialogResult = result;
            return button;
        }
    }

    /// <summary>
    /// 选择网店平台：返回所选平台编号，取消为 0
    /// </summary>
    internal class ShopSelectSysView : DialogViewBase, IShopSelectSysView
    {
        private ListView lvSys;

        public ShopSelectSysView()
        {
            this.Text = "选择网店平台";
            this.lvSys = new ListView();
            this.lvSys.Name = "lvSys";
            this.lvSys.Location = new Point(10, 10);
            this.lvSys.Size = new Size(400, 200);
            this.lvSys.View = System.Windows.Forms.View.List;
            this.lvSys.MultiSelect = false;
            this.lvSys.HideSelection = false;
            this.lvSys.DoubleClick += delegate { this.DialogResult = DialogResult.OK; };
            this.Controls.Add(this.lvSys);
            this.AcceptButton = AddCloseButton("确定", 210, 220, DialogResult.OK);
            this.CancelButton = AddCloseButton("取消", 310, 220, DialogResult.Cancel);
        }

        public int ShowViewUseDialog(IList<BeanWithImg> sysList)
        {
            this.lvSys.Items.Clear();
            ImageList images = new ImageList();
            foreach (BeanWithImg sys in sysList)
            {
                ListViewItem item = new ListViewItem(sys.Name);
                item.Tag = sys.Value;
                if (sys.Img != null)
                {
                    images.Images.Add(sys.Value, sys.Img);
                    item.ImageKey = sys.Value;
                }
                this.lvSys.Items.Add(item);
            }
            this.lvSys.SmallImageList = images;
            if (this.ShowDialog() != DialogResult.OK || this.lvSys.SelectedItems.Count == 0)
            {
                return 0;
            }
            return DataConvert.ToInt(this.lvSys.SelectedItems[0].Tag);
        }
    }

    /// <summary>
    /// 账户设置：退出时的操作、自动登录、备份提醒
    /// </summary>
    internal class SetView : DialogViewBase, ISetView
    {
        private RadioButton rdoExit;
        private RadioButton rdoHide;
        private CheckBox chkNoRemind;
        private CheckBox chkAutoLogin;
        private CheckBox chkAlertBack;
        private SetViewEntity _entity;

        public SetView()
        {
            this.Text = "系统设置";
            AddLabel("关闭主窗口时：", 20, 20, 120);
            this.rdoExit = new RadioButton();
            this.rdoExit.Text = "退出程序";
            this.rdoExit.Location = new Point(140, 18);
            this.rdoHide = new RadioButton();
            this.rdoHide.Text = "最小化到托盘";
            this.rdoHide.Location = new Point(260, 18);
            this.rdoHide.Size = new Size(140, 20);
            this.Controls.Add(this.rdoExit);
            this.Controls.Add(this.rdoHide);
            this.chkNoRemind = AddCheckBox("关闭时不再询问", 140, 45);
            this.chkAutoLogin = AddCheckBox("自动登录", 20, 80);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAlertBack = AddCheckBox("退出时提醒备份数据", 20, 110);
            this.AcceptButton = AddButton("保存", 210, 210, btnSave_Click);
            this.AcceptButton.DialogResult = DialogResult.None;
            this.CancelButton = AddCloseButton("取消", 310, 210, DialogResult.Cancel);
        }

        public ISetPresenter Presenter { get; set; }

        public void ShowUseDialog(SetViewEntity setViewEntity)
        {
            _entity = setViewEntity ?? new SetViewEntity();
            if (_entity.ExitApp != null)
            {
                this.rdoExit.Checked = _entity.ExitApp.SelectOpe == 0;
                this.rdoHide.Checked = _entity.ExitApp.SelectOpe != 0;
                this.chkNoRemind.Checked = _entity.ExitApp.NoRemindNextTime;
            }
            this.chkAutoLogin.Checked = _entity.AutoLogin;
            this.chkAlertBack.Checked = _entity.BackData != null && _entity.BackData.AlertBackWhenExit;
            this.ShowDialog();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_entity.ExitApp == null)
            {
                _entity.ExitApp = new ExitAppViewEntity();
            }
            _entity.ExitApp.SelectOpe = this.rdoHide.Checked ? 1 : 0;
            _entity.ExitApp.NoRemindNextTime = this.chkNoRemind.Checked;
            _entity.AutoLogin = this.chkAutoLogin.Checked;
            if (_entity.BackData != null)
            {
                _entity.BackData.AlertBackWhenExit = this.chkAlertBack.Checked;
            }
            this.Presenter.OnSave(_entity);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    /// <summary>
    /// 更换皮肤：选中一个皮肤立即应用
    /// </summary>
    internal class SkinView : DialogViewBase, ISkinView
    {
        private ListBox lstSkin;
        private List<string> _codes = new List<string>();

        public SkinView()
        {
            this.Text = "更换皮肤";
            this.lstSkin = new ListBox();
            this.lstSkin.Name = "lstSkin";
            this.lstSkin.Location = new Point(10, 10);
            this.lstSkin.Size = new Size(400, 200);
            this.lstSkin.SelectedIndexChanged += new EventHandler(lstSkin_SelectedIndexChanged);
            this.Controls.Add(this.lstSkin);
            this.CancelButton = AddCloseButton("关闭", 310, 220, DialogResult.OK);
        }

        public ISkinPresenter Presenter { get; set; }

        public void ShowUseDialog(Dictionary<string, SkinViewEntity> dicSkin)
        {
            this.lstSkin.Items.Clear();
            _codes.Clear();
            if (dicSkin != null)
            {
                foreach (KeyValuePair<string, SkinViewEntity> skin in dicSkin)
                {
                    _codes.Add(skin.Key);
                    this.lstSkin.Items.Add(string.IsNullOrEmpty(skin.Value.SkinName) ? skin.Key : skin.Value.SkinName);
                }
            }
            this.ShowDialog();
        }

        private void lstSkin_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.lstSkin.SelectedIndex;
            if (index >= 0 && this.Presenter != null)
            {
                this.Presenter.OnChangeSkin(_codes[index]);
            }
        }
    }

    /// <summary>
    /// 关于：版本说明和官网
    /// </summary>
    internal class AboutView : DialogViewBase, IAboutView
    {
        private Label lblVersion;
        private LinkLabel lnkSite;

        public AboutView()
        {
            this.Text = "关于" + AppConfig.GetConfig("AppConfig", "Basic", "ToolName");
            this.lblVersion = AddLabel(string.Empty, 20, 20, 380);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(380, 120);
            this.lnkSite = new LinkLabel();
            this.lnkSite.Location = new Point(20, 150);
            this.lnkSite.Size = new Size(380, 20);
            this.lnkSite.LinkClicked += delegate { UrlUtil.OpenUrlUseDefaultBrowser(this.lnkSite.Text); };
            this.Controls.Add(this.lnkSite);
            this.AcceptButton = AddCloseButton("确定", 310, 210, DialogResult.OK);
        }

        public void ShowUseDialog(string version, string sitUrl)
        {
            this.lblVersion.Text = AppConfig.GetConfig("AppConfig", "Basic", "ToolName") + Environment.NewLine + (version ?? string.Empty);
            this.lnkSite.Text = sitUrl;
            this.ShowDialog();
        }
    }

    /// <summary>
    /// 退出程序时选择：退出或最小化到托盘，可不再提醒
    /// </summary>
    internal class ExitAppView : DialogViewBase, IExitAppView
    {
        private RadioButton rdoExit;
        private RadioButton rdoHide;
        private CheckBox chkNoRemind;

        public ExitAppView()
        {
            this.Text = "退出";
            this.ClientSize = new Size(360, 150);
            this.rdoExit = new RadioButton();
            this.rdoExit.Text = "退出程序";
            this.rdoExit.Location = new Point(30, 20);
            this.rdoHide = new RadioButton();
            this.rdoHide.Text = "最小化到托盘";
            this.rdoHide.Location = new Point(30, 45);
            this.rdoHide.Size = new Size(200, 20);
            this.Controls.Add(this.rdoExit);
            this.Controls.Add(this.rdoHide);
            this.chkNoRemind = AddCheckBox("下次不再提醒", 30, 75);
            this.AcceptButton = AddCloseButton("确定", 150, 110, DialogResult.OK);
            this.CancelButton = AddCloseButton("取消", 250, 110, DialogResult.Cancel);
        }

        public ExitAppViewEntity ShowUseDialog(ExitAppViewEntity viewEntity)
        {
            this.rdoExit.Checked = viewEntity.SelectOpe == 0;
            this.rdoHide.Checked = viewEntity.SelectOpe != 0;
            this.chkNoRemind.Checked = viewEntity.NoRemindNextTime;
            if (this.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            ExitAppViewEntity result = new ExitAppViewEntity();
            result.SelectOpe = this.rdoHide.Checked ? 1 : 0;
            result.NoRemindNextTime = this.chkNoRemind.Checked;
            return result;
        }
    }

    /// <summary>
    /// 程序异常：显示异常，可附反馈发送
    /// </summary>
    internal class ExceptionView : DialogViewBase, IExceptionView
    {
        private TextBox txtError;
        private TextBox txtFeedBack;
        private CheckBox chkSend;
        private Exception _ex;

        public ExceptionView()
        {
            this.Text = "程序出现异常";
            this.txtError = AddTextBox("txtError", 10, 10, 400);
            this.txtError.Multiline = true;
            this.txtError.ReadOnly = true;
            this.txtError.Height = 100;
            AddLabel("问题描述：", 10, 118, 100);
            this.txtFeedBack = AddTextBox("txtFeedBack", 10, 140, 400);
            this.txtFeedBack.Multiline = true;
            this.txtFeedBack.Height = 50;
            this.chkSend = AddCheckBox("发送错误报告", 10, 200);
            this.chkSend.Checked = true;
            this.AcceptButton = AddButton("确定", 310, 225, btnOk_Click);
        }

        public IExceptionPresenter Presenter { get; set; }

        public void ShowUseDialog(Exception ex)
        {
            _ex = ex;
            this.txtError.Text = ex == null ? string.Empty : ex.Message;
            this.ShowDialog();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Presenter.OnConfirm(this.chkSend.Checked, _ex, this.txtFeedBack.Text);
            this.Close();
        }
    }

    /// <summary>
    /// 消息：最新消息和历史消息，选中即标为已读，可删除
    /// </summary>
    internal class MsgView : DialogViewBase, IMsgView
    {
        private ListView lvMsg;
        private TextBox txtContent;

        public MsgView()
        {
            this.Text = "消息";
            this.ClientSize = new Size(560, 380);
            this.lvMsg = new ListView();
            this.lvMsg.Name = "lvMsg";
            this.lvMsg.Location = new Point(10, 10);
            this.lvMsg.Size = new Size(540, 200);
            this.lvMsg.View = System.Windows.Forms.View.Details;
            this.lvMsg.FullRowSelect = true;
            this.lvMsg.HideSelection = false;
            this.lvMsg.Columns.Add("类别", 80);
            this.lvMsg.Columns.Add("消息", 440);
            this.lvMsg.SelectedIndexChanged += new EventHandler(lvMsg_SelectedIndexChanged);
            this.Controls.Add(this.lvMsg);
            this.txtContent = AddTextBox("txtContent", 10, 220, 540);
            this.txtContent.Multiline = true;
            this.txtContent.ReadOnly = true;
            this.txtContent.Height = 110;
            AddButton("删除", 360, 342, btnDel_Click);
            this.CancelButton = AddCloseButton("关闭", 460, 342, DialogResult.OK);
            this.FormClosed += delegate { if (this.Presenter != null) { this.Presenter.OnViewHide(); } };
        }

        public IMsgPresenter Presenter { get; set; }

        public void ShowView(IList<MsgViewEntity> latestMsgList, IList<MsgViewEntity> historyMsgList, string id)
        {
            this.lvMsg.Items.Clear();
            AddMsgs("最新", latestMsgList, id);
            AddMsgs("历史", historyMsgList, id);
            if (!this.Visible)
            {
                this.ShowDialog();
            }
        }

        private void AddMsgs(string kind, IList<MsgViewEntity> msgs, string id)
        {
            if (msgs == null)
            {
                return;
            }
            foreach (MsgViewEntity msg in msgs)
            {
                ListViewItem item = new ListViewItem(new string[] { kind, msg.Msg != null ? msg.Msg.Title : string.Empty });
                item.Tag = msg;
                this.lvMsg.Items.Add(item);
                if (!string.IsNullOrEmpty(id) && msg.Msg != null && DataConvert.ToString(msg.Msg.Id) == id)
                {
                    item.Selected = true;
                }
            }
        }

        private void lvMsg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvMsg.SelectedItems.Count == 0)
            {
                return;
            }
            MsgViewEntity msg = this.lvMsg.SelectedItems[0].Tag as MsgViewEntity;
            this.txtContent.Text = ToText(msg.DisplayInfo);
            this.Presenter.OnReadMsg(msg.Msg);
        }

        /// <summary>
        /// 消息页面（HTML）的文字：标题、发送人和日期、内容各占一行（Mono 下没有显示 HTML 的控件）
        /// </summary>
        private static string ToText(string html)
        {
            string text = Regex.Replace(html ?? string.Empty, "<head.*?</head>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</tr>|</p>", "\n", RegexOptions.IgnoreCase);
            text = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            List<string> lines = new List<string>();
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0)
                {
                    lines.Add(line.Trim());
                }
            }
            return string.Join("\r\n", lines.ToArray());
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            IList<Sys_msg> list = new List<Sys_msg>();
            foreach (ListViewItem item in this.lvMsg.SelectedItems)
            {
                list.Add(((MsgViewEntity)item.Tag).Msg);
            }
            this.Presenter.OnDelMsg(list);
        }
    }

    /// <summary>
    /// 新消息提醒窗口
    /// </summary>
    public class MsgRemindView : XtraForm, IMsgRemindView
    {
        private ListBox lstMsg;
        private IList<Sys_msg> _msgList = new List<Sys_msg>();

        public MsgRemindView()
        {
            this.Text = "新消息";
            this.ClientSize = new Size(300, 180);
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.lstMsg = new ListBox();
            this.lstMsg.Dock = DockStyle.Fill;
            this.lstMsg.DoubleClick += new EventHandler(lstMsg_DoubleClick);
            this.Controls.Add(this.lstMsg);
        }

        public IMsgRemindPresenter Presenter { get; set; }

        public void ShowMsg(IList<Sys_msg> msgList)
        {
            _msgList = msgList;
            this.lstMsg.Items.Clear();
            foreach (Sys_msg msg in msgList)
            {
                this.lstMsg.Items.Add(msg.Title);
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            this.Show();
        }

        private void lstMsg_DoubleClick(object sender, EventArgs e)
        {
            int index = this.lstMsg.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            this.Presenter.OnReadMsg(_msgList[index]);
            this.Presenter.OnViewMsgDetail(DataConvert.ToString(_msgList[index].Id));
        }
    }
}
