/*
 * A WinForms user control for sending one SMS to a filtered set of members, with a view layer that
 * delegates all data access and sending to Presenter. The Init* methods fill the filter combo
 * boxes, the signature list, the tag links and the template. btnSearch_Click then stores the
 * matching members in _memberInfoList and their count in _totoalCount. Edits to the text or the
 * signature rebuild the preview, the segment count and the low-balance warning. btSend_Click and
 * btAuditing_Click run the same signature and content checks, then move the shared _template
 * through its review states (-1 not submitted, 0 pending, 1 approved, 2 rejected). Only
 * btSend_Click sends, and only when the template is approved and a search has produced members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.OrderCRM.IPresenter;
using System.Linq;
using jalrero.OrderCRM.DbEntity;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.Common;

namespace jalrero.OrderCRM.View
{
    public partial class SMSMassView : UserControl
    {
        /// <summary>
        /// Every event handler dereferences this presenter without a null check, so it must be
        /// assigned before the user can click or type.
        /// </summary>
        public ISMSMassPresenter Presenter { get; set; }

        /// <summary>
        /// 模板实体
        /// </summary>
        private Sys_SmsTemplate _template;

        /// <summary>
        /// 会员列表
        /// </summary>
        private IList<Sys_MemberInfo> _memberInfoList;

        /// <summary>
        /// 记录文本框的最后操作位置
        /// </summary>
        int _txtStation;

        /// <summary>
        /// 待发送会员总人数
        /// </summary>
        int _totoalCount;
        

        /// <summary>
        /// 构造
        /// </summary>
        public SMSMassView()
        {
            // The combo boxes start empty; the Init* methods bind their lists after construction.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化坐标
        /// </summary>
        public void InitLocation()
        {

            // 811 is the control's designed width. Above it the buttons get wider gaps and the
            // hint label moves under the text box. Otherwise the tighter designer spacing is kept.
            if (this.Width > 811)
            {
                // Aligns the hint with the left edge of the message box rather than with its
                // caption.
                label10.Location = new Point(txtTemplateMessage.Location.X, label10.Location.Y);
                
                // Right-aligns the audit button with the message box. For example, X 96 plus width
                // 462 gives a right edge of 558, so an 84-wide button sits at 474.
                btAuditing.Location = new Point(txtTemplateMessage.Location.X + txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);

                // The buttons are laid out right to left, each one offset from its right-hand
                // neighbour. All three are 84 wide, so btAuditing.Width works as the width of
                // btnAddLink too.
                btnAddLink.Location = new Point(btAuditing.Location.X - 20 - btAuditing.Width, btAuditing.Location.Y);

                btnSelected.Location = new Point(btnAddLink.Location.X - 20 - btnSelected.Width, btnSelected.Location.Y);
            }
            else
            {
                // At the designed width the hint stays aligned with the content caption label12 at
                // the left margin.
                label10.Location = new Point(label12.Location.X, label10.Location.Y);
                
                btAuditing.Location = new Point(txtTemplateMessage.Location.X + txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);

                // Using the numbers above: 474 - 6 - 84 = 384 for the link button, then 384 - 6 -
                // 84 = 294 for the template button.
                btnAddLink.Location = new Point(btAuditing.Location.X - 6 - btAuditing.Width, btAuditing.Location.Y);

                btnSelected.Location = new Point(btnAddLink.Location.X - 6 - btnSelected.Width, btnSelected.Location.Y);
            }

        }

        /// <summary>
        /// 绑定会员等级
        /// </summary>
        /// <param name="gradeList"></param>
        public void InitcmbMemberGrade(IList<Bean> gradeList)
        {
            // A null list is ignored, so any earlier binding and selection stay as they were.
            if (gradeList != null)
            {
                cmbMemberGrade.DataSource = new List<Bean>(); //不加，如果频繁改动会出现list错误
                cmbMemberGrade.DataSource = gradeList;
                // DisplayMember and ValueMember name the Bean properties used for display and for
                // SelectedValue. Preselection by SelectedValue therefore compares against
                // Bean.Value as a string.
                cmbMemberGrade.DisplayMember = "Name";
                cmbMemberGrade.ValueMember = "Value";
                // Preselects the entry whose Value is "0". btnSearch_Click reads this back through
                // DataConvert.ToInt.
                cmbMemberGrade.SelectedValue = "0";
            }
        }

        /// <summary>
        /// 绑定是否黑名单
        /// </summary>
        /// <param name="blacklist"></param>
        public void Initcmbisblacklist(IList<Bean> blacklist)
        {
            if (blacklist != null)
            {
                cmbisblacklist.DataSource = new List<Bean>();
                cmbisblacklist.DataSource = blacklist;
                cmbisblacklist.DisplayMember = "Name";
                cmbisblacklist.ValueMember = "Value";
                // The blacklist filter defaults to the entry with Value "1".
                cmbisblacklist.SelectedValue = "1";
            }
        }

        /// <summary>
        /// 绑定来源选项
        /// </summary>
        /// <param name="shopidList"></param>
        public void InitcmbShop(IList<BeanWithImg> shopidList)
        {
            if (shopidList != null)
            {
                cmbShop.DataSource = new List<BeanWithImg>(); //不加，如果频繁改动会出现list错误
                cmbShop.DataSource = shopidList;
                cmbShop.DisplayMember = "Name";
                cmbShop.ValueMember = "Value";
                // The source filter defaults to the entry with Value "-1".
                cmbShop.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// 绑定分组选项
        /// </summary>
        /// <param name="groupList"></param>
        public void InitcmbGroupName(IList<Bean> groupList)
        {
            if (groupList != null)
            {
                cmbgroupname.DataSource = new List<Bean>();
                cmbgroupname.DataSource = groupList;
                cmbgroupname.DisplayMember = "Name";
                cmbgroupname.ValueMember = "Value";
                // The group filter defaults to the entry with Value "0". The search itself sends
                // the group's display text, not this value.
                cmbgroupname.SelectedValue = "0";
            }
        }

        /// <summary>
        /// 绑定已发送是否过滤
        /// </summary>
        /// <param name="beanList"></param>
        public void InitcmbSendState(IList<Bean> beanList)
        {
            if (beanList != null)
            {
                cmbSendState.DataSource = new List<Bean>();
                cmbSendState.DataSource = beanList;
                cmbSendState.DisplayMember = "Name";
                cmbSendState.ValueMember = "Value";
                cmbSendState.SelectedValue = "1";
                // The day box starts at "1", matching the default filter value, because
                // btnSearch_Click refuses an empty day box.
                txtDay.Text = "1";
            }

            // The custom day input is hidden on every call, even when the list is null. Only
            // choosing Value "9" in cmbSendState shows it.
            txtDay.Visible = false;
            label8.Visible = false;
        }

        /// <summary>
        /// 绑定模板数据
        /// </summary>
        /// <param name="template"></param>
        public void InitTemplate(Sys_SmsTemplate template)
        {
            if (template != null)
            {
                // An empty template message leaves the current text box content in place.
                if (!string.IsNullOrEmpty(template.TemplateMessage))
                {
                    string message = template.TemplateMessage;

                    if (message.Contains("【") && message.Contains("】"))
                    {
                        // Drops everything up to and including the first 】, so a stored
                        // "【Shop】Hello" shows as "Hello". The signature is kept in cmbsignature
                        // instead.
                        message = message.Substring(message.IndexOf("】") + 1, message.Length - message.IndexOf("】") - 1);
                    }

                    txtTemplateMessage.Text = message;
                }

                if (!string.IsNullOrEmpty(template.TemplateSignature))
                {
                    // Setting Text rather than SelectedValue lets a signature that is not in the
                    // bound list still appear.
                    cmbsignature.Text = template.TemplateSignature;
                }

                // Becomes the shared template that btSend_Click and btAuditing_Click later modify
                // and persist. It is kept even when both fields were empty.
                _template = template;
            }
        }

        /// <summary>
        /// 绑定签名
        /// </summary>
        /// <param name="signaList"></param>
        public void InitcmbSignature(IList<Bean> signaList)
        {
            // An empty or null list leaves the previous binding untouched.
            if (signaList != null && signaList.Count > 0)
            {
                cmbsignature.DataSource = new List<Bean>();
                cmbsignature.DataSource = signaList;
                cmbsignature.DisplayMember = "Name";
                cmbsignature.ValueMember = "Value";

                // After a rebind, the current template's signature is restored by text. Without a
                // template, the entry with Value "1" is selected.
                if (_template != null)
                {
                    cmbsignature.Text = _template.TemplateSignature;
                }
                else
                {
                    cmbsignature.SelectedValue = "1";
                }
            }
        }

        /// <summary>
        /// 显示动态可点击的模板标签
        /// </summary>
        /// <param name="tagList"></param>
        public void InittagLblPanal(IList<string> tagList)
        {
            // Old links are removed first, so a null or empty list leaves the panel empty.
            tagLblPanal.Controls.Clear();
            if (tagList != null && tagList.Count > 0)
            {
                foreach (string tag in tagList)
                {
                    LinkLabel lbl = new LinkLabel();
                    // The link shows the tag in square brackets, and lbl_Click inserts exactly
                    // this text.
                    lbl.Text = "[" + tag + "]";
                    // All tag links share one handler; the clicked link is identified through
                    // sender.
                    lbl.Click += new System.EventHandler(lbl_Click);
                    lbl.ForeColor = Color.Blue;
                    tagLblPanal.Controls.Add(lbl);
                }
            }
        }

        /// <summary>
        /// 动态创建的模板标签点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lbl_Click(object sender, System.EventArgs e)
        {
            // Inserts the clicked tag's text at the last caret position recorded by the MouseDown
            // and KeyUp handlers. The position is clamped to the text length, so a stored 50 with
            // 20 characters of text appends at 20. LinkLabel derives from Label, so the cast
            // succeeds.
            txtTemplateMessage.Text = txtTemplateMessage.Text.Insert(Math.Min(_txtStation, txtTemplateMessage.Text.Length), (sender as Label).Text);
        }
        #region 事件

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Clears the previous result first. A failed or empty search therefore leaves
            // _totoalCount at 0, which turns off the balance warning on the next preview update.
            lblMessage.Text = "";
            btMemberManage.Visible = false;
            _totoalCount = 0;
            int membergradeid =  DataConvert.ToInt(cmbMemberGrade.SelectedValue);
            int isBlackList = DataConvert.ToInt(cmbisblacklist.SelectedValue);
            int source = DataConvert.ToInt(cmbShop.SelectedValue);
            // Only an empty day box is rejected here. Non-numeric text goes to DataConvert.ToInt
            // as it is.
            if (string.IsNullOrEmpty(txtDay.Text))
            {
                MessageBox.Show("已发短信过滤时间不能为空");
                return;
            }

            int days = DataConvert.ToInt(txtDay.Text.Trim());
            DateTime dt = DateTime.MinValue;
            // 8 is the value that cmbSendState_SelectedIndexChanged writes for that option. It
            // leaves the cutoff at DateTime.MinValue instead of computing a date.
            if (days != 8)
            {
                // For example, days = 3 gives a cutoff three days before now, which is passed to
                // the presenter as the already-sent filter.
                dt = DateTime.Now.AddDays(-days);
            }
            string  name = txtmemberName.Text.Trim();
            string mobile = txtmembermobile.Text.Trim();
            // The group is filtered by its display name, not by the bound value.
            string groupname = cmbgroupname.Text.Trim();

            // The result replaces the member list that btSend_Click later sends to and passes to
            // UpdateMemberInfo.
            _memberInfoList = Presenter.GetMemberInfoList(source, isBlackList, membergradeid, name, mobile, groupname, dt);

            if (_memberInfoList != null && _memberInfoList.Count > 0)
            {
                lblMessage.Text = "当前选中 " + _memberInfoList.Count + " 名会员。";
                _totoalCount = _memberInfoList.Count;
            }
            else
            {
                lblMessage.Text = "当前条件无会员，你可以到“会员管理”添加会员。";
                btMemberManage.Visible = true;
            }
            // lblMessage auto-sizes to its new text, so the member-management button is placed 10
            // pixels to the right of wherever the text now ends.
            btMemberManage.Location = new Point(lblMessage.Location.X + lblMessage.Size.Width + 10,btMemberManage.Location.Y);
        }

        /// <summary>
        /// 签名设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSetting_Click(object sender, EventArgs e)
        {
            Presenter.SetSignatureName();
        }

        /// <summary>
        /// 选择短信模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelected_Click(object sender, EventArgs e)
        {            
            // 4 is the same TemplateType given to new templates in btSend_Click and
            // btAuditing_Click. A null result, such as a cancelled pick, keeps the current
            // template.
            Sys_SmsTemplate template = Presenter.OnStartTemplateSelectedView(4);
            if (template != null)
            {
                InitTemplate(template);
            }
        }

        /// <summary>
        /// 添加短链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddLink_Click(object sender, EventArgs e)
        {
            string shortUrl = Presenter.AddShortLink();
            if (!string.IsNullOrEmpty(shortUrl))
            {
                // Spaces are added around the short link, keeping it apart from the surrounding
                // text. The TextChanged handler then refreshes the preview.
                txtTemplateMessage.Text = txtTemplateMessage.Text + " " + shortUrl + " ";
            }
        }
        
        /// <summary>
        /// 充 值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecharge_Click(object sender, EventArgs e)
        {
            string url = Presenter.GetTurnUrl();
            // Opens the recharge address returned by the presenter in the system's default
            // browser.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSend_Click(object sender, EventArgs e)
        {
            string sendResultMsg = string.Empty;
            bool result = false;
            string signautreMsg = string.Empty;
            string templateMsg = string.Empty;


            // Sending runs a chain of gates, and each one shows a message and returns on failure:
            // signature format, signature review state, non-empty content, forbidden characters,
            // prohibited words, sensitive words, template lookup, and template review state. Only
            // then are the members sent to.
            string signature = DataConvert.ToString(cmbsignature.Text);

            // With no template selected, a new unsaved one is built: type 4, SKU 5, not a system
            // template, with state -1 (not submitted) and no template id.
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.for_Telvato_ExpressBill);
                _template.TemplateType = 4;
                _template.TemplateSkuId = 5;
                _template.TemplateSkuName = "常用";
                _template.IsSys = 0;
                _template.TemplateId = "";
                _template.State = -1;
            }

            // A local format check runs before any presenter call.
            string signaturecheck = CheckSignature(signature);
            if (!string.IsNullOrEmpty(signaturecheck))
            {
                XtraMessageBox.Show(signaturecheck,"提示",MessageBoxButtons.OK);
                return;
            }

            // A null entity means the presenter found no matching signature. A non-null entity's
            // State gates sending with the same codes as templates.
            Sys_SmsSignature signatureEntity = Presenter.CheckSignatureIsAuditing(signature, out signautreMsg);
            if (signatureEntity != null)
            {
                // State -1 offers submission for review. Sending stops whichever way the user
                // answers: a successful submission returns with a notice, and a failure or a "No"
                // reaches the return below.
                if (signatureEntity.State == -1)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        bool auditingresult = Presenter.UpdateSignaTure(signatureEntity);

                        if (auditingresult)
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                            return;
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }                        
                    }
                    return;
                }
                else if (signatureEntity.State == 0)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signatureEntity.State == 2)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signatureEntity.Remark);
                    return;
                }
            }
            else
            {
                // No signature record was found, so the user must add it first.
                XtraMessageBox.Show("当前签名为空,请先添加改签名！","提示",MessageBoxButtons.OK);
                return;
            }
            //取模版内容
            if (string.IsNullOrEmpty(txtTemplateMessage.Text.Trim()))
            {
                XtraMessageBox.Show("请先设置发送内容！","提示",MessageBoxButtons.OK);
                return;
            }

            //检验[]
            bool checkMessge = CheckMessage();
            // CheckMessage rejects 【, 】, + and & anywhere in the trimmed content.
            if (!checkMessge)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！","提示",MessageBoxButtons.OK);
                return;
            }

            // The content loses any bracketed copy of the signature and the opt-out suffix. Both
            // are added separately, so they must not be checked or stored twice.
            string message = GetTemplateMessage(signature);

            // Prohibited words are checked on the body alone.
            string prohibit = SendUserMessageHelper.CheckProhibitedWords(message);
            if (!string.IsNullOrEmpty(prohibit))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibit + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }

            // Sensitive words are checked on the body with the bracketed signature in front.
            string senstive = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" +message);
            if (!string.IsNullOrEmpty(senstive))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + senstive + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return; 
            }

            // The presenter lookup below is keyed by this transformed text.
            message = SendUserMessageHelper.ReturnTemplateMessage(message,signature);

            //检验模板
            Sys_SmsTemplate templateEntity = Presenter.GetTemplateByMessageAndSignature(message, signature, _template.TemplateType);
            // No stored template matches this exact text, signature and type, so the content
            // counts as changed.
            if (templateEntity == null)
            {
                if (XtraMessageBox.Show("模板签名或内容已变更，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Resetting Id, State and TemplateId makes the current object a new,
                    // unsubmitted template for the checks below.
                    _template.Id = 0;
                    _template.State = -1;
                    _template.TemplateId = "";            
                }
                else
                {
                    return;
                }
            }
            else
            {
                // The stored record replaces the working copy, bringing its Id and review state
                // with it.
                _template = templateEntity;
            }

            // The signature and transformed message are written onto whichever template object is
            // now current, before its review status is checked.
            _template.TemplateSignature = signature;
            _template.TemplateMessage = message;
            result = Presenter.CheckTemplateIsAuditing(_template, out templateMsg);
            if (result)
            {
                // State -1 offers submission. Sending stops in every outcome; the user must click
                // send again once the template is approved.
                if (_template.State == -1)
                {
                    if (XtraMessageBox.Show("模板还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Sys_SmsTemplate auditingResult = Presenter.AuditingTempalte(_template, out templateMsg,false);
                        if (auditingResult != null)
                        { 
                            // The submission result is shown only when it is still -1 with a
                            // reason, or when it became 0 (pending). The UI is then refreshed from
                            // the returned template.
                            if(auditingResult.State == -1 && !string.IsNullOrEmpty(templateMsg))
                            {
                                XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + templateMsg);
                            }
                            else if (auditingResult.State == 0)
                            {
                                XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                            }
                            _template = auditingResult;
                            // InitTemplate strips any bracketed signature from the returned text
                            // and stores the template again as _template.
                            InitTemplate(_template);
                            return;
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + templateMsg);
                        }
                    }
                    return;
                }
                else if (_template.State == 0)
                {
                    XtraMessageBox.Show("模板处于待审核中，请确定模板审核通过后再进行发送短信！");
                    return;
                }
                else if (_template.State == 2)
                {
                    XtraMessageBox.Show("当前模板审核未通过，不能够进行短信发送。原因为：\r\n" + _template.Remark);
                    return;
                }
                else
                {
                    // Any other state, normally 1 (approved), can be sent. The stored message gets
                    // the bracketed signature in front, and that full text is what is sent and
                    // later persisted.
                    _template.TemplateMessage = "【" + signature + "】" + _template.TemplateMessage;
                }
            }
            else
            {
                //如果即无状态，查询发生错误，则没有模板信息
                if (!string.IsNullOrEmpty(templateMsg))
                {
                    // A false result with a message is a query error. A false result without one
                    // means no template record exists.
                    XtraMessageBox.Show(templateMsg);
                    return;
                }
                else
                {
                    XtraMessageBox.Show("模板为空，请确定模板真实存在！");
                    return;
                }
            }

            
            try
            {
                // The template may be approved, but nothing is sent until a search has filled the
                // member list.
                if (_memberInfoList != null && _memberInfoList.Count > 0)
                {
                    result = Presenter.OnSendMessage(_memberInfoList, _template, out sendResultMsg);
                }
                else
                {
                    XtraMessageBox.Show("当前无待发送短信的数据");
                    return;
                }
                // Success needs both a true result and an empty result message. A partial failure
                // comes back as a message listing phone numbers.
                if (result && string.IsNullOrEmpty(sendResultMsg))
                {
                    XtraMessageBox.Show("短信已发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (_memberInfoList != null && _memberInfoList.Count > 0)
                    {
                        // The presenter records the send against every member in the list.
                        Presenter.UpdateMemberInfo(_memberInfoList);
                    }
                    // A successful send proves the template is approved, so a template not yet
                    // marked 1 is updated and saved.
                    if (_template.State != 1)
                    {
                        _template.State = 1;
                        Presenter.InsertOrUpdate(_template, false);
                    }
                }
                else if (sendResultMsg.Contains("当前短信余额不足"))
                {
                    // Low balance: the presenter's text is shown as it is.
                    XtraMessageBox.Show(sendResultMsg);
                }
                else if (sendResultMsg.Contains("短信模板未通过审核或者已删除") || sendResultMsg.Contains("短信签名未通过审核或者已删除"))
                {
                    // The provider reports the template or signature as rejected or deleted. The
                    // local copy is marked 2 and saved, with no dialog shown.
                    if (_template.State != 2)
                    {
                        _template.State = 2;
                        Presenter.InsertOrUpdate(_template, true);
                    }
                }
                else
                {
                    // Any other message is treated as a list of failed numbers ending in
                    // semicolons, such as "a;b;" shown as "a;b". It is both displayed and logged.
                    XtraMessageBox.Show("短信部分发送失败！手机号：" + sendResultMsg.Trim(';'), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    Log.WriteLog("发送失败的手机号:" + sendResultMsg.Trim(';'));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from sending are only logged, so the user sees no message.
                Log.WriteLog(ex);
            }
        }

        private void txtTemplateMessage_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the caret position so that a later tag-link click inserts its tag there.
            _txtStation = txtTemplateMessage.SelectionStart;
        }

        private void txtTemplateMessage_KeyUp(object sender, KeyEventArgs e)
        {
            // Keyboard caret moves are recorded too, keeping the insert point current after typing
            // or arrow keys.
            _txtStation = txtTemplateMessage.SelectionStart;
        }

        /// <summary>
        /// 检验签名信息
        /// </summary>
        /// <param name="signature"></param>
        /// <returns></returns>
        private string CheckSignature(string signature)
        {
            // Rules are applied in order and the first failure message is returned. The full
            // character scan at the end reports every bad character at once, and an empty string
            // means the signature is valid.
            if (string.IsNullOrEmpty(signature))
            {
                return "短信签名不能为空！";
            }

            // The length is counted in UTF-16 chars, so 2 to 8 characters are allowed.
            if (signature.Length < 2 || signature.Length > 8)
            {
                return "短信签名必须在2-8个字符之间！";
            }

            if (signature.Contains(" "))
            {
                return "短信签名不能带空格！";
            }

            char[] signatureArrayc = signature.ToCharArray();
            string errorCode = string.Empty;
            foreach (char c in signatureArrayc)
            {
                // Characters in the CJK range 0x4E00 to 0x9FBB are accepted directly. Any other
                // character must be a letter or digit by .NET's Unicode rules. For example,
                // "Shop-1" reports "- ".
                if (c < 0x4e00 || c > 0x9fbb)
                {
                    if (!char.IsLetter(c) && !char.IsNumber(c))
                    {
                        errorCode += (c.ToString() + " ");
                    }
                }
            }

            if (!string.IsNullOrEmpty(errorCode))
            {
                errorCode = "短信签名中存在特殊字符:" + errorCode;
            }

            return errorCode;
        }

        /// <summary>
        /// 验证模板是否带有 【】 + & 符号
        /// </summary>
        /// <returns></returns>
        private bool CheckMessage()
        {
            // The text is trimmed first, so only interior content is checked.
            string templateMessage = txtTemplateMessage.Text.Trim();
            if (templateMessage.Contains("【") || templateMessage.Contains("】") || templateMessage.Contains("+") || templateMessage.Contains("&"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得模板内容，去掉签名
        /// </summary>
        /// <param name="signature"></param>
        /// <returns></returns>
        private string GetTemplateMessage(string signature)
        {
            // With an empty signature, this fixed text is used as the bracketed signature to
            // remove.
            if (string.IsNullOrEmpty(signature))
            {
                signature = "示例商城";
            }

            string message = txtTemplateMessage.Text.Trim();
            // Every bracketed occurrence of the current signature is removed, not just a leading
            // one.
            if (message.Contains("【" + signature + "】"))
            {
                message = message.Replace("【" + signature + "】", "");
            }

            // Every copy of the opt-out suffix is removed, because SetPreViewMessage appends it
            // for the preview.
            if (message.Contains("退订回复T"))
            {
                message = message.Replace("退订回复T", "");
            }

            return message;
        }

        /// <summary>
        /// 设置发送预览
        /// </summary>
        private void SetPreViewMessage()
        {
            // The preview shows the bracketed signature, the trimmed text and the opt-out suffix,
            // matching how the message appears when sent.
            string message = "【" + cmbsignature.Text + "】" + txtTemplateMessage.Text.Trim();
            if (!string.IsNullOrEmpty(message))
            {
                message = message + "退订回复T";
                int count = message.Length;
                // Segments are 70 characters each, rounded up. For example, a 2-character
                // signature plus the brackets (4), 60 characters of text and the 5-character
                // suffix make 69, which is 1 SMS; 71 characters would be 2.
                int callTime = count / 70;

                if ((count % 70) > 0)
                {
                    callTime++;
                }

                lblmessageCount.Text = "约-" + count + "-个字符,约" + callTime + "条短信";
                // Each preview refresh also re-checks the balance against the current segment
                // count.
                CheckCount(callTime);
                txtMessgaePreView.Text = message;
            }
            else
            {
                lblmessageCount.Text = "约-" + 0 + "-个字符,约" + 0 + "条短信";
            }
        }

        /// <summary>
        /// 检查短信余额是否表以发送短信的条数
        /// </summary>
        /// <param name="count"></param>
        private void CheckCount(int count)
        {
            // The cost is members times segments per message. For example, 100 members at 2
            // segments is 200; a balance of 150 shows the warning.
            int totoalSendCount = _totoalCount * count;

            int listsize = Presenter.GetUserMessageCount(null);

            // The warning also shows when the cost exactly equals the balance. With no search yet,
            // the cost is 0, so it shows only when the balance is 0 or less.
            if (totoalSendCount >= listsize)
            {
                SetVisible(true);
            }
            else
            {
                SetVisible(false);
            }
        }

        /// <summary>
        /// 设置短信余额不足的提示是否可见
        /// </summary>
        /// <param name="isVisible"></param>
        private void SetVisible(bool isVisible)
        {
            // The low-balance text and the recharge button are always shown or hidden together.
            this.lblcountMessage.Visible = isVisible;
            this.btnRecharge.Visible = isVisible;
        }



        /// <summary>
        /// 自动保存短信签名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbsignature_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. Typing a signature and pressing Enter validates it and saves
            // it as a new signature.
            if (e.KeyValue == 13)
            {
                string signature = cmbsignature.Text.Trim();
                string signaturecheck = CheckSignature(signature);
                if (!string.IsNullOrEmpty(signaturecheck))
                {
                    XtraMessageBox.Show(signaturecheck);
                    return;
                }
                // A signature is inserted and added to the list only when the presenter's
                // CheckSigbature accepts it.
                if (!string.IsNullOrEmpty(signature) && Presenter.CheckSigbature(signature))
                {
                    Sys_SmsSignature entity = new Sys_SmsSignature();
                    entity.SignatureName = signature;
                    entity.ModifyTime = DateTime.Now;
                    Presenter.InsertSignature(entity);

                    Bean bean = new Bean();
                    bean.Name = signature;
                    // The list entry's Value comes from the entity Id as it stands after
                    // InsertSignature.
                    bean.Value = entity.Id.ToString();


                    // The combo is bound to an IList<Bean> by InitcmbSignature; before any binding a
                    // new list is started.
                    IList<Bean> dataSource = cmbsignature.DataSource as IList<Bean> ?? new List<Bean>();
                    // Adds to the list that is currently bound, or to a fresh one if nothing is
                    // bound, so existing entries stay in place.
                    dataSource.Add(bean);


                    if (_template != null)
                    {
                        // Pointing the template at the new signature makes InitcmbSignature select
                        // it by text after the rebind.
                        _template.TemplateSignature = signature;
                    }

                    // Rebinding goes through the empty-list step in InitcmbSignature, so the combo
                    // shows the added entry.
                    InitcmbSignature(dataSource);
                }
            }
        }

        /// <summary>
        /// 签名改变，预览改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbsignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview includes the signature, so its count and balance check must change with
            // it.
            SetPreViewMessage();
        }

        /// <summary>
        /// 改变模板内容的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemplateMessage_TextChanged(object sender, EventArgs e)
        {
            // Every edit, including tag insertions and added links, refreshes the preview and the
            // balance warning.
            SetPreViewMessage();
        }

        private void cmbSendState_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtDay.Visible = false;
            label8.Visible = false;
            // The selected option's value is copied into the day box, and btnSearch_Click reads it
            // as a number of days.
            string a = DataConvert.ToString(cmbSendState.SelectedValue);
            txtDay.Text = a;

            // Value 8 keeps "8", which btnSearch_Click treats as no date cutoff.
            if (a == "8")
            {
                txtDay.Text = "8";
            }

            // Value 9 means a custom period: the day box is shown, starting at "0", for the user
            // to fill in.
            if (a == "9")
            {
                txtDay.Text = "0";
                txtDay.Visible = true;
                label8.Visible = true;
            }

        }
        #endregion

        /// <summary>
        /// 跳转到会员管理界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btMemberManage_Click(object sender, EventArgs e)
        {
            // Offered after a search that found no members.
            Presenter.OnStartMemberManage();
        }

        /// <summary>
        /// 将短信模板提交审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAuditing_Click(object sender, EventArgs e)
        {
            // Uses the same signature and content gates as btSend_Click, but never sends. It
            // submits an unsubmitted template without asking, treats changed content as a new
            // template without confirmation, and reports the review state of existing ones.
            string signatureMsg = string.Empty;
            string templateMsg = string.Empty;
            bool result = false;

            string signature = DataConvert.ToString(cmbsignature.Text);

            // Unlike btSend_Click, the new template's State and TemplateId are not set here. A
            // lookup miss below sets them to -1 and empty.
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.for_Telvato_ExpressBill);
                _template.TemplateType = 4;
                _template.TemplateSkuId = 5;
                _template.TemplateSkuName = "常用";
                _template.IsSys = 0;

            }

            string signaturecheck = CheckSignature(signature);
            if (!string.IsNullOrEmpty(signaturecheck))
            {
                XtraMessageBox.Show(signaturecheck, "提示", MessageBoxButtons.OK);
                return;
            }

            Sys_SmsSignature signatureEntity = Presenter.CheckSignatureIsAuditing(signature,out signatureMsg);
            if (signatureEntity != null)
            {
                if (signatureEntity.State == -1)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        bool auditingresult = Presenter.UpdateSignaTure(signatureEntity);                        

                        if (auditingresult)
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                            return;
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }
                    }
                    return;
                }
                else if (signatureEntity.State == 0)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signatureEntity.State == 2)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signatureEntity.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }
            
            //取模版内容
            string message = GetTemplateMessage(signature);

            // The text box is tested directly here, even though the cleaned message was computed
            // just above.
            if (string.IsNullOrEmpty(txtTemplateMessage.Text.Trim()))
            {
                XtraMessageBox.Show("请先设置发送内容！", "提示", MessageBoxButtons.OK);
                return;
            }

            //检验[]
            bool checkMessge = CheckMessage();
            if (!checkMessge)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }

            string prohibit = SendUserMessageHelper.CheckProhibitedWords(message);
            if (!string.IsNullOrEmpty(prohibit))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibit + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }

            string senstive = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" + message);
            if (!string.IsNullOrEmpty(senstive))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + senstive + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }

            message = SendUserMessageHelper.ReturnTemplateMessage(message, signature);

            //检验模板
            Sys_SmsTemplate templateEntity = Presenter.GetTemplateByMessageAndSignature(message, signature, _template.TemplateType);
            // No stored match means the content or signature changed, so it is reset as a new
            // unsubmitted template and submitted below.
            if (templateEntity == null)
            {
                _template.Id = 0;
                _template.State = -1;
                _template.TemplateId = "";
            }
            else
            {
                _template = templateEntity;
            }

            _template.TemplateSignature = signature;
            _template.TemplateMessage = message;
            result = Presenter.CheckTemplateIsAuditing(_template, out templateMsg);
            if (result)
            {
                if (_template.State == -1)
                {
                    // Submission happens without a confirmation dialog here, because the user
                    // pressed the audit button.
                    Sys_SmsTemplate auditingResult = Presenter.AuditingTempalte(_template, out templateMsg, false);
                    if (auditingResult != null)
                    {
                        if (auditingResult.State == -1)
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + templateMsg);
                        }
                        else if(auditingResult.State >= 0 && string.IsNullOrEmpty(templateMsg))
                        {
                            // Success is reported only for a state of 0 or higher with no message.
                            // A returned message is shown as it is instead.
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                        }
                        else
                        {
                            XtraMessageBox.Show(templateMsg);
                        }
                        // The UI and _template are refreshed from the returned record whichever
                        // message was shown.
                        InitTemplate(auditingResult);
                        _template = auditingResult;
                        return;
                    }
                    else
                    {
                        XtraMessageBox.Show(templateMsg);
                    }
                }
                else
                {
                    // For an already-submitted template, any presenter message takes priority over
                    // the state notices below.
                    if (!string.IsNullOrEmpty(templateMsg))
                    {
                        XtraMessageBox.Show(templateMsg);
                        return;
                    }

                    if (_template.State == 0)
                    {
                        XtraMessageBox.Show("模板待审核中，请勿重复提交!");
                        return;
                    }
                    else if (_template.State == 1)
                    {
                        XtraMessageBox.Show("模板已通过审核，请勿重复提交!");
                        return;
                    }
                    else if (_template.State == 2)
                    {
                        XtraMessageBox.Show("模板未通过审核，请确认模板内容是否符合，修改内容后再提交!");
                        return;
                    }
                }
            }
            else
            {
                XtraMessageBox.Show(templateMsg);                
            }
        }

        /// <summary>
        /// 检查内容是否带有 [] 标签
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool CheckTags(string message)
        {

            // Returns false when the text still has a square bracket, such as a tag inserted by a
            // tag link.
            if (message.Contains("[") || message.Contains("]"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得模板状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetTemplateState(int state)
        {
            // Maps the review codes used throughout: 0 pending, 1 approved, 2 rejected, and
            // anything else, including -1, not yet submitted.
            switch (state)
            {
                case 0:
                    return "待审核";
                case 1:
                    return "审核通过";
                case 2:
                    return "审核未通过";
                default:
                    return "待提交审核";
            }
        }

        private void SMSMassView_Paint(object sender, PaintEventArgs e)
        {
            // The button layout is recalculated on every repaint, so it follows the control's
            // current width after any resize.
            InitLocation();
        }

    }
}
