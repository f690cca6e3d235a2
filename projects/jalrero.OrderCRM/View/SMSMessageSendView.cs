/*
 * Lets a user edit one SMS text and send it to the recipients in a grid: member records, bare
 * mobile numbers or orders, chosen by which Init...View method fills the grid and by the _sendType
 * it stores. Presenter must be assigned before the Init methods run. Binding signatures or setting
 * the text fires change handlers that call Presenter.GetUserMessageCount. The Send and
 * submit-for-audit buttons run the same chain in this order: check the signature text, check its
 * audit state, strip and check the body, look up a stored template for the edited text, then check
 * that template's audit state. Only after all of that does the form send or submit. Each edit,
 * signature change or row deletion recounts the 70-character message parts and shows the recharge
 * prompt when rows times parts exceed the balance.
 */
namespace jalrero.OrderCRM.View
{
    using DevExpress.XtraEditors;
    using jalrero.OrderCRM.Common;
    using jalrero.OrderCRM.DbEntity;
    using jalrero.OrderCRM.IPresenter;
    using jalrero.Tool;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Holds the recipient lists and the current template between user actions, while every lookup,
    /// save and send goes through Presenter.
    /// </summary>
    public class SMSMessageSendView : XtraForm
    {
        /// <summary>
        /// The caller's list object is stored, not copied, so deleting grid rows removes entries
        /// from that same list; used when _sendType is 0.
        /// </summary>
        private IList<Sys_MemberInfo> _memberInfoList;
        /// <summary>
        /// Same caller-owned list behaviour as _memberInfoList, for plain numbers when _sendType is
        /// 1.
        /// </summary>
        private IList<string> _mobileList;
        /// <summary>
        /// Orders to message; used when _sendType is 2 or 3, and by the send branch for any value
        /// other than 0 or 1.
        /// </summary>
        private IList<Bill_order> _orderList;
        /// <summary>
        /// Null until InitTemplate or the first Send or audit click creates a default; replaced by
        /// the stored template whenever the presenter finds one matching the edited text and
        /// signature.
        /// </summary>
        private Sys_SmsTemplate _template;
        /// <summary>
        /// Caret position in the message box, recorded on mouse down and key up; tag clicks insert
        /// at this position.
        /// </summary>
        private int _txtStation;
        /// <summary>
        /// Besides the values noted, 3 is handled alongside 2 as an order mode in every branch that
        /// tests the type.
        /// </summary>
        private int _sendType; //0：按接收人发送 1：指定手机发送 2：订单发送短信

        private IContainer components = null;
        private SimpleButton btnSend;
        private SimpleButton btnExit;
        private DataGridView dgvmemberInfo;
        private Label label1;
        private TextBox txtTemplateMessage;
        private SimpleButton btnSelected;
        private GroupBox groupBox1;
        private SimpleButton btnAddLink;
        private ComboBox cmbsignature;
        private Label label2;
        private FlowLayoutPanel tagLblPanal;
        private Label label4;
        private Label lblmessageCount;
        private Label lblmessage;
        private Button btnRecharge;
        private DataGridViewTextBoxColumn memberId;
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn memberName;
        private DataGridViewTextBoxColumn mobile;
        private DataGridViewLinkColumn del;
        private Label label5;
        private SimpleButton btSignatureSetting;
        private Label label7;
        private TextBox txtMessgaePreView;
        private SimpleButton btAuditing;


        public ISMSMessageSendPresenter Presenter { get; set; }

        public SMSMessageSendView()
        {
            InitializeComponent();
            // The icon comes from the shared toolbox icon once the controls exist.
            this.Icon = ToolServer.ToolBoxIcon;
        }
   

        /// <summary>
        /// Adds one row per member, with a delete link, and puts the member id in the hidden
        /// memberId column that row deletion reads back. A null or empty list leaves the grid empty
        /// and keeps whatever _memberInfoList held before.
        /// </summary>
        public void InitView(IList<Sys_MemberInfo> memberInfoList, int sendType)
        {
            this._sendType = sendType;
            dgvmemberInfo.Rows.Clear();
            if (memberInfoList != null && memberInfoList.Count > 0)
            {
                this._memberInfoList = memberInfoList;
                foreach (Sys_MemberInfo item in memberInfoList)
                {
                    int index = dgvmemberInfo.Rows.Add();
                    DataGridViewRow row = this.dgvmemberInfo.Rows[index];
                    row.Cells["memberId"].Value = item.MemberId;
                    row.Cells["memberName"].Value = item.MemberName;
                    row.Cells["mobile"].Value = item.Mobile;
                    row.Cells["del"].Value = "删除";
                }
            }
            // Numbering runs after the rows are added, and the recharge prompt stays hidden until
            // the next count check.
            SortGridRowHeaderIndex(dgvmemberInfo);
            SetVisible(false);
        }

        /// <summary>
        /// Rows carry only the number, with no id or name. The tag panel is disabled because
        /// sending to plain numbers rejects any body containing [ or ].
        /// </summary>
        public void InitMobileView(IList<string> mobileList,int sendType)
        {
            this._sendType = sendType;
            tagLblPanal.Enabled = false;
            dgvmemberInfo.Rows.Clear();
            if (mobileList != null && mobileList.Count > 0)
            {
                this._mobileList = mobileList;
                foreach (string item in mobileList)
                {
                    int index = dgvmemberInfo.Rows.Add();
                    DataGridViewRow row = this.dgvmemberInfo.Rows[index];                 
                    row.Cells["mobile"].Value = item;
                    row.Cells["del"].Value = "删除";
                }
            }
            SortGridRowHeaderIndex(dgvmemberInfo);
            SetVisible(false);
        }

        /// <summary>
        /// Order rows reuse the member columns: the order Id goes into memberId, which deletion
        /// reads back for types 2 and 3, and the receiver name goes into memberName.
        /// </summary>
        public void InitBillView(IList<Bill_order> orderList, int sendType)
        {
            this._sendType = sendType;
            dgvmemberInfo.Rows.Clear();
            if (orderList != null && orderList.Count > 0)
            {
                this._orderList = orderList;
                foreach (Bill_order item in orderList)
                {
                    int index = dgvmemberInfo.Rows.Add();
                    DataGridViewRow row = this.dgvmemberInfo.Rows[index];
                    row.Cells["mobile"].Value = item.Receivermobile;
                    row.Cells["memberId"].Value = item.Id;
                    row.Cells["memberName"].Value = item.Receivername;
                    row.Cells["del"].Value = "删除";
                }
            }
            SortGridRowHeaderIndex(dgvmemberInfo);
            SetVisible(false);
        }

        /// <summary>
        /// A null template changes nothing. The signature box is set only from a non-empty
        /// signature, and setting the message text fires TextChanged, which refreshes the preview
        /// and the count.
        /// </summary>
        public void InitTemplate(Sys_SmsTemplate template)
        {
            if (template != null)
            {
                if (!string.IsNullOrEmpty(template.TemplateMessage))
                {
                    string preMessage = template.TemplateMessage;
                    if (template.TemplateMessage.Contains("【") && template.TemplateMessage.Contains("】"))
                    {
                        // Drops everything up to and including the first 】. For 【Shop】Hello
                        // (length 11, 】 at index 5) this is Substring(6, 11 - 5 - 1), which gives
                        // Hello.
                        preMessage = template.TemplateMessage.Substring(template.TemplateMessage.IndexOf("】") + 1, template.TemplateMessage.Length - template.TemplateMessage.IndexOf("】") - 1);
                    }
                    txtTemplateMessage.Text = preMessage;
                }
                if (!string.IsNullOrEmpty(template.TemplateSignature))
                {
                    cmbsignature.Text = template.TemplateSignature;
                }
                // Stored even when both text fields were empty, so a later Send or audit click
                // starts from this template's type and ids.
                this._template = template;
            }
        }

        /// <summary>
        /// A null or empty list leaves the combo as it was. Items show the bean Name and carry the
        /// bean Value.
        /// </summary>
        public void InitcmbSignature(IList<Bean> signaList)
        {
            if (signaList != null && signaList.Count > 0)
            {
                // Binding an empty list first makes the combo rebuild its items even when the list
                // passed in is the one already bound, as when cmbsignature_KeyDown adds to the
                // bound list and passes it back.
                cmbsignature.DataSource = new List<Bean>();
                cmbsignature.DataSource = signaList;
                cmbsignature.DisplayMember = "Name";
                cmbsignature.ValueMember = "Value";
                // With a template, the entry is chosen by its signature text; otherwise the bean
                // whose Value is "1" is selected. A selection change fires SelectedIndexChanged,
                // which recomputes the preview.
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

        public void InitcmbTempalteskuType(IList<Bean> beanList)
        {
        }

        /// <summary>
        /// Rebuilds the tag links from scratch on each call; a null or empty list just leaves the
        /// panel empty.
        /// </summary>
        public void InittagLblPanal(IList<string> tagList)
        {
            tagLblPanal.Controls.Clear();
            if (tagList != null && tagList.Count > 0)
            {
                foreach (string item in tagList)
                {
                    LinkLabel label = new LinkLabel();
                    label.Text =  "[" + item + "]" ;
                    // The label text includes the brackets, so clicking inserts the tag as [name].
                    label.Click += new EventHandler(this.lbl_Click);
                    label.ForeColor = Color.Blue;
                    tagLblPanal.Controls.Add(label);
                }
               
            }
        }

        /// <summary>
        /// Inserts the clicked tag's text at the remembered caret. The position is clamped to the
        /// current text length: with _txtStation at 10 and a 6-character text, the tag goes at the
        /// end. _txtStation is not moved, so a second tag click inserts before the first.
        /// </summary>
        public void lbl_Click(object sender, EventArgs e)
        {
            int position = Math.Min(Math.Max(_txtStation, 0), txtTemplateMessage.Text.Length);
            txtTemplateMessage.Text = txtTemplateMessage.Text.Insert(position, ((Label)sender).Text);
            
        }

        /// <summary>
        /// Records the caret so the next tag click inserts where the user last clicked or typed.
        /// </summary>
        private void txtTemplateMessage_MouseDown(object sender, MouseEventArgs e)
        {
            _txtStation = txtTemplateMessage.SelectionStart;          
        }


        private void txtTemplateMessage_KeyUp(object sender, KeyEventArgs e)
        {
            _txtStation = txtTemplateMessage.SelectionStart;
        }

        /// <summary>
        /// Enter (key value 13) adds the typed signature. Invalid text shows the CheckSignature
        /// reason and stops. Only when Presenter.CheckSigbature returns true is a new signature
        /// stored and appended to the combo.
        /// </summary>
        private void cmbsignature_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                string signatName = cmbsignature.Text.Trim();
                string message = CheckSignature(signatName);
                if (!string.IsNullOrEmpty(message))
                {
                    XtraMessageBox.Show(message);
                    return;
                }
                if (!string.IsNullOrEmpty(signatName))
                {
                    if (Presenter.CheckSigbature(signatName))
                    {
                        Sys_SmsSignature signature = new Sys_SmsSignature();
                        signature.SignatureName = signatName;
                        signature.ModifyTime = DateTime.Now;
                        Presenter.InsertSignature(signature);
                        Bean bean = new Bean();
                        bean.Name = signatName;
                        // The bean value is whatever Id the signature holds after InsertSignature
                        // returns.
                        bean.Value = signature.Id.ToString();
                        // The combo is bound to an IList<Bean> by InitcmbSignature; before any
                        // binding a new list is started.
                        IList<Bean> signatureList = cmbsignature.DataSource as IList<Bean> ?? new List<Bean>();
                        // The template's signature is updated before the rebind, so
                        // InitcmbSignature then selects the new name. With no template, the rebind
                        // selects Value "1" instead.
                        signatureList.Add(bean);
                        if (_template != null)
                        {
                            _template.TemplateSignature = signatName;
                        }                        
                        InitcmbSignature(signatureList);
                    }
                }
            }     
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a message. Nothing is
        /// sent unless the signature and the matched template both reach their final, non-blocking
        /// states.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            bool flag = false;
            string msg = string.Empty;
            string sendFauilMobiles = string.Empty;
            string signatureName = DataConvert.ToString(cmbsignature.Text);
            // With no template chosen, a default is built whose type follows _sendType: 2 gives
            // type 1, 3 gives type 5, anything else gives type 4. State -1 and an empty TemplateId
            // are the same values the changed-template branch below resets to.
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                if (_sendType == 2)
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ZHENGDINGDANBAO);
                    _template.TemplateType = 1;
                }
                else if (_sendType == 3)
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ZHENGDINGDANBAO);
                    _template.TemplateType = 5;
                }
                else
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.GUANLIKEHU);
                    _template.TemplateType = 4;
                }
                _template.TemplateSkuId = 5;//常用短信对应的ID
                _template.TemplateSkuName = "常用";
                _template.IsSys = (int)YesNoEnum.No;
                _template.TemplateId = "";
                _template.State = -1;
            }
            string nameMessage = CheckSignature(signatureName);
            if (!string.IsNullOrEmpty(nameMessage))
            {
                XtraMessageBox.Show(nameMessage, "提示", MessageBoxButtons.OK);
                return;
            }
            // The stored signature's audit state gates sending. If it was never submitted, the
            // user is offered submission and the method returns whatever they choose. A pending or
            // rejected signature stops with a message, and any other state continues. No stored
            // signature also stops.
            Sys_SmsSignature  signature = Presenter.CheckSignatureIsAuditing(signatureName,out msg);
            if (signature != null)
            {
                if (signature.State == (int)SmsSignatureState.NotAuditing)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(signature))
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
                else if (signature.State == (int)SmsSignatureState.Auditing)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signature.State == (int)SmsSignatureState.NotAuditPass)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signature.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }
            // The body is the box text with any 【signature】 and the unsubscribe phrase removed;
            // the signature is put back in front just before sending.
            string templateMessage = GetTemplateMessage(signatureName);
            // Only type 1, plain numbers, rejects bodies containing [ or ]; other types keep their
            // tags.
            if (_sendType == 1 && !CheckTags(templateMessage))
            {
                XtraMessageBox.Show("指定号码发送的短信内容不能带上标签“[]”,请先编辑好模板再进行短信发送！", "提示", MessageBoxButtons.OK);
                return;
            }
            if (string.IsNullOrEmpty(txtTemplateMessage.Text.Trim()))
            {
                XtraMessageBox.Show("请先设置发送内容！", "提示", MessageBoxButtons.OK);
                return;
            }
            bool isDefined = CheckMessage();
            if (!isDefined)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Prohibited words are checked on the body alone and sensitive words on the body with
            // the 【signature】 prefix, so the signature itself can trip the second check.
            string prohibitWordMessage = SendUserMessageHelper.CheckProhibitedWords(templateMessage);
            if (!string.IsNullOrEmpty(prohibitWordMessage))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibitWordMessage + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }
            string sensitiveWord = SendUserMessageHelper.CheckSensitiveWords("【" + signatureName + "】" +  templateMessage);
            if (!string.IsNullOrEmpty(sensitiveWord))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + sensitiveWord + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }
           
            // The presenter lookup by converted text, signature and type tells whether the edit
            // matches a stored template.
            templateMessage = SendUserMessageHelper.ReturnTemplateMessage(templateMessage, signatureName);
            Sys_SmsTemplate templateChange = Presenter.GetTemplateByMessageAndSignature(templateMessage, signatureName, _template.TemplateType);
            // No match means the text or signature differs from every stored template. On Yes, the
            // current template is reset to Id 0, State -1 and an empty TemplateId so it no longer
            // refers to a stored record; on No, nothing is sent. A match replaces _template
            // together with its stored state.
            if (templateChange == null)
            {
                if (XtraMessageBox.Show("模板签名或内容已变更，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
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
                 _template = templateChange;
            }
            
            // The signature and body are written onto whichever template is now current before its
            // audit state is checked.
            _template.TemplateSignature = signatureName;
            _template.TemplateMessage = templateMessage;
             // A false result stops, showing the presenter's message if there is one, otherwise a
             // not-found text.
             flag = Presenter.CheckTemplateIsAuditing(_template, out msg);
            if (flag)
            {
                // A template not yet submitted is offered for submission. The returned template
                // replaces _template and is shown again, and the send stops in every outcome, so
                // the user must click Send again once it is approved.
                if (_template.State == (int)SmsTemplateState.NotAuditing)
                {   
                    if (XtraMessageBox.Show("模板还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Sys_SmsTemplate template = Presenter.AuditingTempalte(_template, out msg,false);
                        if (template != null)
                        {
                            if (template.State == (int)SmsTemplateState.NotAuditing && !string.IsNullOrEmpty(msg))
                            {
                                XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + msg);
                            }
                            else if (template.State == (int)SmsTemplateState.Auditing)
                            {
                                XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                            }
                            _template = template;
                            InitTemplate(_template);
                            return;
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + msg);
                            return;
                        }
                    }
                    return;
                }
                else if (_template.State == (int)SmsTemplateState.Auditing)
                {
                    XtraMessageBox.Show("模板处于待审核中，请确定模板审核通过后再进行发送短信！");
                    return;
                }
                else if (_template.State == (int)SmsTemplateState.NotAuditPass)
                {
                    XtraMessageBox.Show("当前模板审核未通过，不能够进行短信发送。原因为：\r\n" + _template.Remark);
                    return;
                }
                else
                {
                    // Any state not handled above, such as a passed template, reaches here, and
                    // the 【signature】 prefix is added to the text that goes out.
                    _template.TemplateMessage = "【" + signatureName + "】" + _template.TemplateMessage;
                }
            }
            else
            {
                if(!string.IsNullOrEmpty(msg))
                {
                    XtraMessageBox.Show(msg);
                }
                else
                {
                    XtraMessageBox.Show("模板为空，请确定模板真实存在！");
                }
               
                return;
            }
            try
            {
                // _sendType picks the list: 0 is members, 1 is mobiles, and any other value is
                // orders. An empty or null list shows a no-data message and stops.
                if (_sendType == 0)
                {
                    if (_memberInfoList != null && _memberInfoList.Count > 0)
                    {
                        flag = Presenter.OnSendMessage(_memberInfoList, _template, out sendFauilMobiles);
                    }
                    else
                    {
                        XtraMessageBox.Show("当前无待发送短信的数据");

                        return;
                    }
                }
                else if (_sendType == 1)
                {
                    if (_mobileList != null && _mobileList.Count > 0)
                    {
                        flag = Presenter.OnSendMessage(this._mobileList, _template, out sendFauilMobiles);
                    }
                    else
                    {
                        XtraMessageBox.Show("当前无待发送短信的数据");

                        return;
                    }
                }
                else
                {
                    if (_orderList != null && _orderList.Count > 0)
                    {
                        flag = Presenter.OnSendMessage(this._orderList, _template, out sendFauilMobiles);
                    }
                    else
                    {
                        XtraMessageBox.Show("当前无待发送短信的数据");

                        return;
                    }
                }
                // Full success means a true flag and no failed numbers. Members are then updated
                // through the presenter, and the template is marked passed and saved if it was not
                // already.
                if (flag && string.IsNullOrEmpty(sendFauilMobiles))
                {
                    XtraMessageBox.Show("短信已发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (_memberInfoList != null && _memberInfoList.Count > 0)
                    {
                        Presenter.UpdateMemberInfo(_memberInfoList);
                    }
                    if (_template.State != (int)SmsTemplateState.AuditPass)
                    {
                        _template.State = (int)SmsTemplateState.AuditPass;
                        Presenter.InsertOrUpdate(_template, false);
                    }
                }
                else if (sendFauilMobiles.Contains("当前短信余额不足"))
                {
                    // Otherwise sendFauilMobiles holds either failure text or failed numbers; a
                    // balance-shortage text is shown as it came back.
                    XtraMessageBox.Show(sendFauilMobiles);
                }
                else if (sendFauilMobiles.Contains("短信模板未通过审核或者已删除") || sendFauilMobiles.Contains("短信签名未通过审核或者已删除"))
                {
                    // When the send reports the template or signature as rejected or deleted, the
                    // template is marked rejected and saved with true, and no message is shown
                    // here.
                    if (_template.State != (int)SmsTemplateState.NotAuditPass)
                    {
                        _template.State = (int)SmsTemplateState.NotAuditPass;
                        Presenter.InsertOrUpdate(_template, true);
                    }
                }
                else
                {
                    // Any other result is treated as a semicolon-separated list of failed numbers.
                    // Leading and trailing semicolons are trimmed, the list is shown and logged,
                    // and the template is saved without a state change.
                    XtraMessageBox.Show("短信部分发送失败！手机号：" + sendFauilMobiles.Trim(new char[] { ';' }), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Log.WriteLog("发送失败的手机号:"+ sendFauilMobiles.Trim(new char[] { ';' }));
                    Presenter.InsertOrUpdate(_template, false);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from sending or saving are only logged; the user sees no message.
                Log.WriteLog(ex);
            }
           
         
          
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
           base.Close();
        }

        /// <summary>
        /// The template chooser opens on the category for _sendType: 2 is orders, 3 is reserve
        /// orders, and anything else is customers and stock. A null result keeps the current
        /// template.
        /// </summary>
        private void btnSelected_Click(object sender, EventArgs e)
        {
            Sys_SmsTemplate template = null;
            if (_sendType == 2)
            {
                template = Presenter.OnStartTemplateSelectedView((int)MarketTemplateType.Order);
            }
            else if (_sendType == 3)
            {
                template = Presenter.OnStartTemplateSelectedView((int)MarketTemplateType.ReserveOrder);
            }
            else
            {
                template = Presenter.OnStartTemplateSelectedView((int)MarketTemplateType.CustomerAndStock);
            }
            if (template != null)
            {
                InitTemplate(template);
            }
        }

        /// <summary>
        /// Public so the presenter can report failed numbers, which are appended after a fixed
        /// prefix.
        /// </summary>
        public void ShowMessage(string message)
        {
            XtraMessageBox.Show("以下手机号发送短信失败:" + message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

      

        /// <summary>
        /// Right clicks and header cells (index -1) are ignored. A click in the del column removes
        /// both the list entry and its grid row, matched by the hidden id for members and orders
        /// and by the number text for mobiles. The row stays when no entry matches.
        /// </summary>
        private void dgvmemberInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right || e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            if (dgvmemberInfo.Columns[e.ColumnIndex].Name == "del")
            {
                if (_sendType == 0)
                {
                    int memberId = DataConvert.ToInt(dgvmemberInfo.Rows[e.RowIndex].Cells["memberId"].Value);
                    Sys_MemberInfo member = (this._memberInfoList as List<Sys_MemberInfo>).Find(p => p.MemberId == memberId);
                    if (member != null)
                    {
                        _memberInfoList.Remove(member);
                        dgvmemberInfo.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else if (_sendType == 1)
                {
                    string mobile = DataConvert.ToString(dgvmemberInfo.Rows[e.RowIndex].Cells["mobile"].Value);
                    // Find and Remove both act on the first equal number, so with duplicate
                    // numbers one entry and the clicked row are removed together and the counts
                    // stay equal.
                    string item = (this._mobileList as List<string>).Find(p => p == mobile);
                    if (!string.IsNullOrEmpty(item))
                    {
                        _mobileList.Remove(item);
                        dgvmemberInfo.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else if (_sendType == 2 || _sendType==3)
                {
                    int Id = DataConvert.ToInt(dgvmemberInfo.Rows[e.RowIndex].Cells["memberId"].Value);
                    Bill_order order = (this._orderList as List<Bill_order>).Find(p => p.Id == Id);
                    if (order != null)
                    {
                        _orderList.Remove(order);
                        dgvmemberInfo.Rows.RemoveAt(e.RowIndex);
                    }
                }
                // After any del click, the part count is recomputed from 【signature】 plus the
                // body, rounded up by 70. For example, 75 characters give 75 / 70 = 1 plus 1 for
                // the remainder, so 2 parts; CheckCount then uses the new row count.
                string message = "【" + cmbsignature.Text + "】" + txtTemplateMessage.Text.Trim();
                int messageLength = message.Length;
                int count = messageLength / 70;
                if (messageLength % 70 > 0)
                {
                    count+=1;
                }
                CheckCount(count);
            }
        }

        /// <summary>
        /// The short link is appended to the end of the text, padded with spaces, rather than
        /// inserted at the caret. An empty result changes nothing.
        /// </summary>
        private void btnAddLink_Click(object sender, EventArgs e)
        {
            string mess = Presenter.AddShortLink();
            if(!string.IsNullOrEmpty(mess))
                txtTemplateMessage.Text = txtTemplateMessage.Text + " " + mess + " ";
        }


        /// <summary>
        /// True only when the text contains neither bracket; a single [ or ] is enough to fail.
        /// </summary>
        private bool CheckTags(string message)
        {
            bool flag = true;
            if (message.Contains("[") || message.Contains("]"))
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Every text change, including those from InitTemplate, lbl_Click and btnAddLink_Click,
        /// refreshes the preview and the balance check.
        /// </summary>
        private void txtTemplateMessage_TextChanged(object sender, EventArgs e)
        {
              SetPreViewMessage();
        }

        /// <summary>
        /// An empty signature is replaced by a fixed default name before matching. With signature
        /// AB, the text 【AB】Hi followed by the unsubscribe phrase gives Hi, because every
        /// occurrence of both pieces is removed from the trimmed text.
        /// </summary>
        private string GetTemplateMessage(string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                signature = "示例商城";
            }
            string templateMessage = txtTemplateMessage.Text.Trim();
            if(templateMessage.Contains("【"+signature+"】"))
                templateMessage = templateMessage.Replace("【" + signature + "】", "") ;
            if(templateMessage.Contains("退订回复T"))
                templateMessage = templateMessage.Replace("退订回复T", "");
            return templateMessage;
        }

        private void btnRecharge_Click(object sender, EventArgs e)
        {
            // Opens the presenter's URL in the default browser.
            string url = Presenter.GetTurnUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// The balance warning label and the recharge button are always shown or hidden together.
        /// </summary>
        private void SetVisible(bool isVisible)
        {
            lblmessage.Visible = isVisible;
            btnRecharge.Visible = isVisible;
        }

        /// <summary>
        /// Messages needed are grid rows times parts, compared against
        /// Presenter.GetUserMessageCount(null). For example, 30 rows at 2 parts need 60, so a
        /// balance of 50 shows the prompt and a balance of 60 hides it.
        /// </summary>
        private void CheckCount(int count)
        {
            Int32 memberCount = dgvmemberInfo.Rows.Count;
            int messageCount = memberCount * count;
            int count2 = Presenter.GetUserMessageCount(null);
            if( messageCount> count2)
            {
                SetVisible(true);
            }
            else
            {
                SetVisible(false);
            }
        }

        /// <summary>
        /// Builds the text as recipients receive it: 【signature】 plus the trimmed body, with the
        /// unsubscribe phrase appended except for order types 2 and 3. Parts are the length divided
        /// by 70 rounded up, so 140 characters give 2 and 141 give 3. The label, the balance check
        /// and the preview box all come from this one text.
        /// </summary>
        private void SetPreViewMessage()
        {
            string inputValue = "【"+cmbsignature.Text +"】" + txtTemplateMessage.Text.Trim();
            if (!string.IsNullOrEmpty(inputValue))
            {
                if (_sendType != 2 && _sendType != 3)
                {
                    inputValue = inputValue + "退订回复T";
                }
                int valueLength = inputValue.Length;
                int pageSize = valueLength / 70;
                if (valueLength % 70 > 0)
                {
                    pageSize = pageSize + 1;
                }
                lblmessageCount.Text = "约-" + valueLength + "-个字符,约"+pageSize+"条短信";
                CheckCount(pageSize);
                this.txtMessgaePreView.Text = inputValue;
            }
            else
            {
                lblmessageCount.Text = "约-" + 0 + "-个字符,约" + 0 + "条短信";
            } 
        }

        /// <summary>
        /// 排序表格行
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows get a number, counting from 1, so a hidden row does not use up a
            // number.
            int sort = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = sort.ToString();
                        sort++;
                    }
                }
            }
        }


        /// <summary>
        /// Returns an empty string when the name is valid, otherwise the first failing reason:
        /// empty, length outside 2 to 8, contains a space, or contains any character outside 0x4E00
        /// to 0x9FBB that is neither a letter nor a digit.
        /// </summary>
        private string CheckSignature(string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                return "短信签名不能为空！";
            }
            if (signature.Length < 2 || signature.Length> 8)
            {
                return "短信签名必须在2-8个字符之间！";
            }
            if (signature.Contains(" "))
            {
                return "短信签名不能带空格！";
            }
            char[] array = signature.ToCharArray();
            string reslut=string.Empty;
            // Every offending character is collected and followed by a space, so AB-1 reports -
            // and A.B! reports both . and !.
            foreach (char c in array)
            {
                if ((int)c >= 0x4E00 && (int)c <= 0x9fbb || Char.IsLetter(c) || Char.IsNumber(c))//中文或者英文
                {
                }
                else
                {
                    reslut = reslut + c+" ";
                }
            }
            if(!string.IsNullOrEmpty(reslut))
                reslut = "短信签名中存在特殊字符:" + reslut;
            return reslut;
           
        }


        /// <summary>
        /// Checks the trimmed box text for 【, 】, + or &amp;; any one of them fails.
        /// </summary>
        private bool CheckMessage()
        {
            string sendMessage = txtTemplateMessage.Text.Trim();
            if(sendMessage.Contains("【")|| sendMessage.Contains("】")|| sendMessage.Contains("+")|| sendMessage.Contains("&"))
              return false;
            return true;

        }

        private void btSignatureSetting_Click(object sender, EventArgs e)
        {
            // Signature management is left entirely to the presenter.
            Presenter.SetSignatureName();
        }

        private void cmbsignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected signature refreshes the preview, the count and the balance
            // check.
            SetPreViewMessage();
        }

        /// <summary>
        /// Submits the current text as a template for audit without sending. It repeats Send's
        /// checks in a slightly different order and rejects a body that is empty after stripping
        /// rather than an empty box.
        /// </summary>
        private void btAuditing_Click(object sender, EventArgs e)
        {
            // The default here sets type, product, SKU and IsSys as btnSend_Click does, but leaves
            // State and TemplateId as a new object has them.
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                if (_sendType == 2)
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ZHENGDINGDANBAO);
                    _template.TemplateType = 1;
                }
                else if (_sendType == 3)
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.ZHENGDINGDANBAO);
                    _template.TemplateType = 5;
                }
                else
                {
                    _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.GUANLIKEHU);
                    _template.TemplateType = 4;
                }
                _template.TemplateSkuId = 5;//常用短信对应的ID
                _template.TemplateSkuName = "常用";
                _template.IsSys = (int)YesNoEnum.No;
            }
            bool flag = false;
            string msg = string.Empty;
            string signatureName = DataConvert.ToString(cmbsignature.Text);
            string reusltMesg = CheckSignature(signatureName);
            if (!string.IsNullOrEmpty(reusltMesg))
            {
                XtraMessageBox.Show(reusltMesg, "提示", MessageBoxButtons.OK);
                return;
            }
            Sys_SmsSignature signature = Presenter.CheckSignatureIsAuditing(signatureName, out msg);
            if (signature != null)
            {
                if (signature.State == (int)SmsSignatureState.NotAuditing)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(signature))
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
                else if (signature.State == (int)SmsSignatureState.Auditing)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signature.State == (int)SmsSignatureState.NotAuditPass)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signature.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }
            string templateMessage = GetTemplateMessage(signatureName);
            if (string.IsNullOrEmpty(templateMessage))
            {
                XtraMessageBox.Show("请先设置发送内容！", "提示", MessageBoxButtons.OK);
                return;
            }
            bool isDefined = CheckMessage();
            if (!isDefined)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }
            if (_sendType == 1 && !CheckTags(templateMessage))
            {
                XtraMessageBox.Show("指定号码发送的短信内容不能带上标签“[]”,请先编辑好模板再进行短信发送！", "提示", MessageBoxButtons.OK);
                return;
            }
            string prohibitWordMessage = SendUserMessageHelper.CheckProhibitedWords(templateMessage);
            if (!string.IsNullOrEmpty(prohibitWordMessage))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibitWordMessage + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }
            string sensitiveWord = SendUserMessageHelper.CheckSensitiveWords("【" + signatureName + "】" + templateMessage);
            if (!string.IsNullOrEmpty(sensitiveWord))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + sensitiveWord + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }
            templateMessage = SendUserMessageHelper.ReturnTemplateMessage(templateMessage, signatureName);
            Sys_SmsTemplate templateChange = Presenter.GetTemplateByMessageAndSignature(templateMessage, signatureName, _template.TemplateType);
            // Unlike Send, a changed text or signature resets the template without asking the
            // user.
            if (templateChange == null)
            {
                _template.Id = 0;
                _template.State = -1;
                _template.TemplateId = "";
            }
            else
            {
                _template = templateChange;
            }

            _template.TemplateSignature = signatureName;
            _template.TemplateMessage = templateMessage;
             flag = Presenter.CheckTemplateIsAuditing(_template, out msg);
            if (flag)
            {
                // Only a template not yet submitted is submitted, with no confirmation. The result
                // counts as success when its state is at least Auditing and no message came back.
                // A state still not submitted means failure, and other cases show the message. The
                // returned template becomes current and is shown again.
                if (_template.State == (int)SmsTemplateState.NotAuditing)
                {
                    Sys_SmsTemplate template = Presenter.AuditingTempalte(_template, out msg, false);
                    if (template != null)
                    {
                        if (template.State == (int)SmsTemplateState.NotAuditing)
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + msg);
                        }
                        else if (template.State >= (int)SmsTemplateState.Auditing && string.IsNullOrEmpty(msg))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                        }
                        else
                        {
                            XtraMessageBox.Show(msg);
                        }
                        this.InitTemplate(template);
                        _template = template;
                    }
                    else
                    {
                        XtraMessageBox.Show(msg);
                    }
                }
                else if (!string.IsNullOrEmpty(msg))
                {
                    XtraMessageBox.Show(msg);
                }
                else if (_template.State == (int)SmsTemplateState.Auditing)
                {
                    XtraMessageBox.Show("模板待审核中，请勿重复提交!");
                }
                else if (_template.State == (int)SmsTemplateState.AuditPass)
                {
                    XtraMessageBox.Show("模板已通过审核，请勿重复提交!");
                }
                else if (_template.State == (int)SmsTemplateState.NotAuditPass)
                {
                    XtraMessageBox.Show("模板未通过审核，请确认模板内容是否符合，修改内容后再提交!");
                }
               
            }
            else
            {
                // A false check shows the presenter's message, which may be empty.
                XtraMessageBox.Show(msg);
            }
           
        }

        /// <summary>
        /// Maps a state value to a display label. Any value other than the three listed, including
        /// not submitted, gets the not-submitted label.
        /// </summary>
        private string GetTemplateState(int state)
        { 
             var  templateState = (SmsTemplateState)state;
             switch (templateState)
            {
                case SmsTemplateState.Auditing:
                    return "待审核";
                case SmsTemplateState.AuditPass:
                    return "审核通过";
                case SmsTemplateState.NotAuditPass:
                    return "审核未通过";
                default:
                    return "待提交审核";
            }
        }
  

        /// <summary>
        /// Disposes the components container when disposing, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires every event handler the class depends on. The
        /// memberId column is hidden and holds the member or order id, and del is a link column.
        /// Users cannot add or delete rows directly, so rows change only through the Init methods
        /// and the del handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.dgvmemberInfo = new System.Windows.Forms.DataGridView();
            this.memberId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memberName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.del = new System.Windows.Forms.DataGridViewLinkColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTemplateMessage = new System.Windows.Forms.TextBox();
            this.btnSelected = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMessgaePreView = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btSignatureSetting = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.lblmessageCount = new System.Windows.Forms.Label();
            this.btnAddLink = new DevExpress.XtraEditors.SimpleButton();
            this.cmbsignature = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tagLblPanal = new System.Windows.Forms.FlowLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblmessage = new System.Windows.Forms.Label();
            this.btnRecharge = new System.Windows.Forms.Button();
            this.btAuditing = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvmemberInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(654, 455);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 27);
            this.btnSend.TabIndex = 3;
            this.btnSend.Text = "发送";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(769, 455);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 27);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "取消";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // dgvmemberInfo
            // 
            this.dgvmemberInfo.AllowUserToAddRows = false;
            this.dgvmemberInfo.AllowUserToDeleteRows = false;
            this.dgvmemberInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvmemberInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvmemberInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvmemberInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.memberId,
            this.sort,
            this.memberName,
            this.mobile,
            this.del});
            this.dgvmemberInfo.Location = new System.Drawing.Point(12, 3);
            this.dgvmemberInfo.Name = "dgvmemberInfo";
            this.dgvmemberInfo.RowHeadersVisible = false;
            this.dgvmemberInfo.RowTemplate.Height = 23;
            this.dgvmemberInfo.Size = new System.Drawing.Size(832, 187);
            this.dgvmemberInfo.TabIndex = 5;
            this.dgvmemberInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvmemberInfo_CellMouseDown);
            // 
            // memberId
            // 
            this.memberId.HeaderText = "memberId";
            this.memberId.Name = "memberId";
            this.memberId.Visible = false;
            // 
            // sort
            // 
            this.sort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.sort.FillWeight = 101.5228F;
            this.sort.HeaderText = "序号";
            this.sort.Name = "sort";
            this.sort.Width = 60;
            // 
            // memberName
            // 
            this.memberName.FillWeight = 99.49239F;
            this.memberName.HeaderText = "接收人名称";
            this.memberName.Name = "memberName";
            // 
            // mobile
            // 
            this.mobile.FillWeight = 99.49239F;
            this.mobile.HeaderText = "手机";
            this.mobile.Name = "mobile";
            // 
            // del
            // 
            this.del.FillWeight = 99.49239F;
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.del.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "短信发送内容";
            // 
            // txtTemplateMessage
            // 
            this.txtTemplateMessage.Location = new System.Drawing.Point(93, 125);
            this.txtTemplateMessage.Multiline = true;
            this.txtTemplateMessage.Name = "txtTemplateMessage";
            this.txtTemplateMessage.Size = new System.Drawing.Size(426, 100);
            this.txtTemplateMessage.TabIndex = 7;
            this.txtTemplateMessage.TextChanged += new System.EventHandler(this.txtTemplateMessage_TextChanged);
            this.txtTemplateMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTemplateMessage_MouseDown);
            this.txtTemplateMessage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTemplateMessage_KeyUp);
            // 
            // btnSelected
            // 
            this.btnSelected.Location = new System.Drawing.Point(280, 96);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(80, 23);
            this.btnSelected.TabIndex = 8;
            this.btnSelected.Text = "选择短信模板";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btAuditing);
            this.groupBox1.Controls.Add(this.txtMessgaePreView);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btSignatureSetting);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblmessageCount);
            this.groupBox1.Controls.Add(this.btnAddLink);
            this.groupBox1.Controls.Add(this.cmbsignature);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tagLblPanal);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtTemplateMessage);
            this.groupBox1.Controls.Add(this.btnSelected);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 196);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 248);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "短信模板";
            // 
            // txtMessgaePreView
            // 
            this.txtMessgaePreView.ForeColor = System.Drawing.Color.Blue;
            this.txtMessgaePreView.Location = new System.Drawing.Point(528, 103);
            this.txtMessgaePreView.Multiline = true;
            this.txtMessgaePreView.Name = "txtMessgaePreView";
            this.txtMessgaePreView.ReadOnly = true;
            this.txtMessgaePreView.Size = new System.Drawing.Size(298, 122);
            this.txtMessgaePreView.TabIndex = 40;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(525, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 39;
            this.label7.Text = "发送预览";
            // 
            // btSignatureSetting
            // 
            this.btSignatureSetting.Location = new System.Drawing.Point(284, 21);
            this.btSignatureSetting.Name = "btSignatureSetting";
            this.btSignatureSetting.Size = new System.Drawing.Size(39, 23);
            this.btSignatureSetting.TabIndex = 38;
            this.btSignatureSetting.Text = "添加";
            this.btSignatureSetting.Click += new System.EventHandler(this.btSignatureSetting_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.DarkViolet;
            this.label5.Location = new System.Drawing.Point(5, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(269, 14);
            this.label5.TabIndex = 35;
            this.label5.Text = "如添加网址，请用“添加短信链接”功能，避免出错";
            // 
            // lblmessageCount
            // 
            this.lblmessageCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblmessageCount.AutoSize = true;
            this.lblmessageCount.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblmessageCount.Location = new System.Drawing.Point(525, 228);
            this.lblmessageCount.Name = "lblmessageCount";
            this.lblmessageCount.Size = new System.Drawing.Size(129, 14);
            this.lblmessageCount.TabIndex = 31;
            this.lblmessageCount.Text = "约-0-个字符,约0条短信";
            // 
            // btnAddLink
            // 
            this.btnAddLink.Location = new System.Drawing.Point(364, 96);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(75, 23);
            this.btnAddLink.TabIndex = 30;
            this.btnAddLink.Text = "添加短链接";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // cmbsignature
            // 
            this.cmbsignature.FormattingEnabled = true;
            this.cmbsignature.Location = new System.Drawing.Point(93, 24);
            this.cmbsignature.Name = "cmbsignature";
            this.cmbsignature.Size = new System.Drawing.Size(185, 20);
            this.cmbsignature.TabIndex = 28;
            this.cmbsignature.SelectedIndexChanged += new System.EventHandler(this.cmbsignature_SelectedIndexChanged);
            this.cmbsignature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbsignature_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 27;
            this.label2.Text = "短信签名";
            // 
            // tagLblPanal
            // 
            this.tagLblPanal.Location = new System.Drawing.Point(93, 50);
            this.tagLblPanal.Name = "tagLblPanal";
            this.tagLblPanal.Size = new System.Drawing.Size(730, 29);
            this.tagLblPanal.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 23;
            this.label4.Text = "模板标签";
            // 
            // lblmessage
            // 
            this.lblmessage.AutoSize = true;
            this.lblmessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblmessage.Location = new System.Drawing.Point(12, 455);
            this.lblmessage.Name = "lblmessage";
            this.lblmessage.Size = new System.Drawing.Size(185, 19);
            this.lblmessage.TabIndex = 10;
            this.lblmessage.Text = "短信余额不足，请先充值";
            // 
            // btnRecharge
            // 
            this.btnRecharge.BackColor = System.Drawing.Color.DarkOrange;
            this.btnRecharge.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnRecharge.Location = new System.Drawing.Point(213, 450);
            this.btnRecharge.Name = "btnRecharge";
            this.btnRecharge.Size = new System.Drawing.Size(87, 32);
            this.btnRecharge.TabIndex = 11;
            this.btnRecharge.Text = "充值";
            this.btnRecharge.UseVisualStyleBackColor = false;
            this.btnRecharge.Click += new System.EventHandler(this.btnRecharge_Click);
            // 
            // btAuditing
            // 
            this.btAuditing.Location = new System.Drawing.Point(443, 96);
            this.btAuditing.Name = "btAuditing";
            this.btAuditing.Size = new System.Drawing.Size(75, 23);
            this.btAuditing.TabIndex = 41;
            this.btAuditing.Text = "提交审核";
            this.btAuditing.Click += new System.EventHandler(this.btAuditing_Click);
            // 
            // SMSMessageSendView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(847, 486);
            this.Controls.Add(this.btnRecharge);
            this.Controls.Add(this.lblmessage);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dgvmemberInfo);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMSMessageSendView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短信发送";
            ((System.ComponentModel.ISupportInitialize)(this.dgvmemberInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
