/*
 * A WinForms user control that configures one automatic SMS notice: shipping, review or order, as
 * set by InitBtnText. It covers the on/off switch, the shops it applies to, the signature, the
 * message text with insertable tags and short links, a live preview with length and part count, a
 * test send, and submitting the signature or template for review. The presenter fills the view
 * through the Init methods. InitBtnText should run before InitCheck, and InitTemplate before
 * InitcmbSignature, because the later calls read _templateType and _template. SendOrSaveTemplate
 * and btAuditing_Click check the input locally, then ask the presenter for the review state of the
 * signature and the template before saving, sending or submitting. Every user edit sets
 * Presenter.IsChange.
 */
using System;
using System.Windows.Forms;
using jalrero.OrderCRM.IPresenter;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using System.Text.RegularExpressions;

namespace jalrero.OrderCRM.View
{
    public partial class SMSTempalteChildManageView : UserControl
    {
        /// <summary>
        /// Must be assigned before any handler runs, including the TextChanged raised by
        /// InitTemplate. The handlers use it without a null check.
        /// </summary>
        public ISMSTemplateChildManagePresenter Presenter { get; set; }

        /// <summary>
        /// Set only by InitBtnText. It picks the button and label texts and the TemplateType and
        /// TemplateSkuName given to newly built templates.
        /// </summary>
        private int _templateType;
        /// <summary>
        /// Caret index in txtTemplateMessage, taken on the last mouse-down or key-up. lbl_Click
        /// inserts tags here.
        /// </summary>
        private int _txtStation;
        /// <summary>
        /// Ids of the checked shops, each followed by ';', for example "3;5;". SendOrSaveTemplate
        /// trims the trailing ';' before saving.
        /// </summary>
        private string _shopidMessage;
        /// <summary>
        /// Template being edited. It stays null until InitTemplate gets a non-null template or a
        /// save, send or submission builds a default one.
        /// </summary>
        private Sys_SmsTemplate _template;

        public SMSTempalteChildManageView()
        {
            InitializeComponent();
        }


        #region 初始化加载


        /// <summary>
        /// 初始化模板消息
        /// </summary>
        /// <param name="template"></param>
        public void InitTemplate(Sys_SmsTemplate template)
        {
            // A null template leaves both the text box and _template untouched.
            if (template != null)
            {
                if (!string .IsNullOrEmpty(template.TemplateMessage))
                {
                    string message = template.TemplateMessage;
                    // Drops everything up to and including the first '】', so the box holds only
                    // the body. For example "【AB】hello" becomes "hello", and "【A】x】y" becomes
                    // "x】y".
                    if (message.Contains("【") && message.Contains("】"))
                    {
                        message = message.Substring(message.IndexOf("】") + 1, message.Length - message.IndexOf("】") - 1);
                    }
                    // Setting Text raises txtTemplateMessage_TextChanged, which refreshes the
                    // preview and sets Presenter.IsChange.
                    txtTemplateMessage.Text = message;
                }
                // Stored even when its message is empty, so later lookups and saves start from
                // this record.
                _template = template;
            }
        }

        /// <summary>
        /// 初始化是否启用
        /// </summary>
        /// <param name="isWork"></param>
        public void InitCheck(bool isWork)
        {
            //为了选中是否启用的时候，置灰其余项。
            radioYes.CheckedChanged -= new EventHandler(radioYes_CheckedChanged);
            // radioYes's handler is detached, so these assignments do not set Presenter.IsChange.
            // Checking radioNO unchecks radioYes because both sit in groupBox1.
            if (isWork)
            {
                radioYes.Checked = true;

            }
            else
            {
                radioNO.Checked = true;
            }
            // Same enable-and-caption logic as radioYes_CheckedChanged, without marking a change.
            // The "close" captions depend on _templateType already being set.
            if (radioYes.Checked)
            {
                InitEnable(true);
                InitBtnText(_templateType);
            }
            else
            {
                InitEnable(false);
                if (_templateType ==(int)TemplateType.发货)
                {
                    btnSave.Text = "保存并关闭发货提醒";
                }
                else if (_templateType == (int)TemplateType.好评)
                {
                    btnSave.Text = "保存并关闭好评提醒";
                }
                else
                {
                    btnSave.Text = "保存并关闭下单提醒";
                }
                
            }
            //启用
            radioYes.CheckedChanged += new EventHandler(radioYes_CheckedChanged);
        }

        /// <summary>
        /// 初始化网店
        /// </summary>
        /// <param name="shopList"></param>
        public void InitShopList(IList<Sys_shop> shopList, IList<int> shopidList)
        {
            // Each call rebuilds the shop list from scratch, so earlier checkboxes and ids are
            // dropped.
            flpShop.Controls.Clear();
            _shopidMessage = string.Empty;
            if (shopList != null && shopList.Count > 0)
            {
                CheckBox ckbShop = null;
                foreach (Sys_shop shop in shopList)
                {
                    ckbShop = new CheckBox();
                    ckbShop.AutoSize = true;
                    ckbShop.Text = shop.Name;
                    ckbShop.Tag = shop.Id;
                    // A shop starts checked when its Id appears in shopidList. The inner loop
                    // stops at the first match, so a duplicate id in shopidList adds that shop
                    // only once.
                    if (shopidList!=null&&shopidList.Count>0)
                    {
                        foreach (var item in shopidList)
                        {
                            if (item==shop.Id)
                            {
                                ckbShop.Checked = true;
                                // For shops 3 and 5 preselected in that order, _shopidMessage ends
                                // as "3;5;".
                                _shopidMessage = _shopidMessage + item + ";";
                                break;
                            }
                        }
                    }
                    flpShop.Controls.Add(ckbShop);
                    // The handler is attached after Checked is set, so preselecting a shop does
                    // not run ckb_CheckedChanged. That handler would otherwise mark a change and
                    // re-check the id list.
                    ckbShop.CheckedChanged += new EventHandler(ckb_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// 初始化模板标签
        /// </summary>
        /// <param name="tagList"></param>
        public void InittagLblPanal(IList<string> tagList)
        {
            // A null or empty tagList leaves the panel empty.
            tagLblPanal.Controls.Clear();
            if (tagList != null && tagList.Count > 0)
            {
                LinkLabel lblInfo = null;
                foreach (string tag in tagList)
                {
                    lblInfo = new LinkLabel();
                    // The bracketed text is exactly what lbl_Click inserts into the message, for
                    // example "[x]" for tag "x".
                    lblInfo.Text = "[" + tag + "]";
                    lblInfo.Click += new EventHandler(lbl_Click);
                    lblInfo.ForeColor = System.Drawing.Color.Blue;
                    tagLblPanal.Controls.Add(lblInfo);
                }
            }
        }

        /// <summary>
        /// 初始化按钮文本以及防止文本内容
        /// </summary>
        /// <param name="templateType"></param>
        public void InitBtnText(int templateType)
        {
            // Any value other than the shipping and review types falls to the order-notice texts
            // in the else branch.
            if (templateType == (int)TemplateType.发货)
            {
                btnSave.Text = "保存并开启发货提醒";
                lblMessage.Text = "1、启用自动发送功能，将会在发货的时候自动发送短信提醒用户，订单已发货。\r\n2、请确定发送信息的长度，每条短信最多仅支持70个字符，超过部分将分成另外一条短信进行发送。";
            }
            else if (templateType == (int)TemplateType.好评)
            {
                btnSave.Text = "保存并开启好评提醒";
                lblMessage.Text = "1、启用自动发送功能，将会在评价的时候自动发送短信提醒用户，订单已评价。\r\n2、请确定发送信息的长度，每条短信最多仅支持70个字符，超过部分将分成另外一条短信进行发送。";
            }
            else 
            {
                btnSave.Text = "保存并开启下单提醒";
                lblMessage.Text = "1、启用自动发送功能，将会在下载订单的时候自动发送短信提醒用户所购买的商品信息或者其他订单信息。\r\n2、请确定发送信息的长度，每条短信最多仅支持70个字符，超过部分将分成另外一条短信进行发送。";
            }
            // Stored last, so the value is in place for InitCheck, radioYes_CheckedChanged and new
            // templates.
            _templateType = templateType;
            
        }

        /// <summary>
        /// 初始化签名下拉框
        /// </summary>
        /// <param name="signaList"></param>
        public void InitcmbSignature(IList<Bean> signaList)
        {
            // A null or empty list leaves the combo box with its current items and selection.
            if (signaList != null && signaList.Count>0)
            {
                // The temporary empty list forces a rebind. cmbSignature_KeyDown passes back the
                // same list instance it is already bound to, with a new item added, and
                // reassigning the same reference alone would not refresh the items.
                cmbSignature.DataSource = new List<Bean>();
                cmbSignature.DataSource = signaList;
                //用键值对来绑定数据，文本框的内容就回随着SelectedValue的变化而变化
                cmbSignature.DisplayMember = "Name";
                cmbSignature.ValueMember = "Value";
                // With a template, the item whose display text equals TemplateSignature is
                // selected. Without one, the item whose Value is "1" is selected.
                if (_template != null)
                {
                    cmbSignature.Text = _template.TemplateSignature;
                }
                else
                {
                    cmbSignature.SelectedValue = "1";
                }
            }

        }

        /// <summary>
        ///  初始化选择模板按钮的文本位置
        /// </summary>
        public void InitLocation()
        {
            // 806 is the control's designed width. When widened, the three buttons are
            // right-aligned to the message box with 20-pixel gaps. Otherwise the gaps are 4
            // pixels: with the box at X 83 and width 485, btAuditing goes to X 481, btnAddLink to
            // 390 and btnTemplateSet to 299.
            if (this.Width>806)
            {
                label3.Location = new System.Drawing.Point(txtTemplateMessage.Location.X, label3.Location.Y);
                btAuditing.Location = new System.Drawing.Point(txtTemplateMessage.Location.X + txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);
                btnAddLink.Location = new System.Drawing.Point(btAuditing.Location.X - 20 - btAuditing.Width, btAuditing.Location.Y);
                btnTemplateSet.Location = new System.Drawing.Point(btnAddLink.Location.X - 20 - btnTemplateSet.Width, btnTemplateSet.Location.Y);
            }
            else
            {
                label3.Location = new System.Drawing.Point(label2.Location.X, label3.Location.Y);
                btAuditing.Location = new System.Drawing.Point(txtTemplateMessage.Location.X + txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);
                btnAddLink.Location = new System.Drawing.Point(btAuditing.Location.X - 4 - btAuditing.Width, btAuditing.Location.Y);
                btnTemplateSet.Location = new System.Drawing.Point(btnAddLink.Location.X - 4  - btnTemplateSet.Width, btnTemplateSet.Location.Y);
            }

            
        }

        #endregion


        #region 页面事件

        public void lbl_Click(object sender, EventArgs e)
        {
            // Inserts the clicked tag's text at the stored caret, clamped to the text length in
            // case the text has since shrunk. _txtStation does not move afterwards, so a second
            // tag clicked without moving the caret goes in front of the first.
            txtTemplateMessage.Text = txtTemplateMessage.Text.Insert(Math.Min(_txtStation, txtTemplateMessage.Text.Length), (sender as Control).Text);
        }

        private void txtTemplateMessage_MouseDown(object sender, MouseEventArgs e)
        {
            // Keeps the caret position, because focus leaves the text box when a tag label is
            // clicked.
            _txtStation = txtTemplateMessage.SelectionStart;
        }

        private void txtTemplateMessage_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys and typing move the caret too, so the position is refreshed on every key
            // release.
            _txtStation = txtTemplateMessage.SelectionStart;
        }


        /// <summary>
        /// 网店选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ckb_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox Tag holds the shop Id assigned in InitShopList.
            int shopId = DataConvert.ToInt((sender as CheckBox).Tag);
            if ((sender as CheckBox).Checked)
            {
                // The leading ';' makes the match exact. With "13;" stored, checking shop 3 tests
                // ";13;" for ";3;", finds nothing, and appends, giving "13;3;".
                if (!(";" + _shopidMessage).Contains(";" + shopId + ";"))
                {
                    _shopidMessage = _shopidMessage + shopId + ";";
                }
            }
            else
            {
                // Removes the exact entry. For "13;3;" and shop 3: ";13;3;" becomes ";13;" after
                // the replace, and Substring(1) gives "13;".
                _shopidMessage = (";" + _shopidMessage).Replace(";" + shopId + ";", ";").Substring(1);
            }
            // Any shop change marks the view as modified.
            Presenter.IsChange = true;
        }

        /// <summary>
        /// 显示模板消息模板中模板选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTemplateSet_Click(object sender, EventArgs e)
        {
            // A null result, for example when the selection view is closed without a choice,
            // changes nothing.
            Sys_SmsTemplate resulTemplate = Presenter.OnStartSelectTemplateView();
            if (resulTemplate != null)
            {
                Presenter.IsChange = true;
                _template = resulTemplate;
                // InitTemplate also stores the template and rewrites the text box, which raises
                // TextChanged.
                this.InitTemplate(resulTemplate);
            }

        }

        private void btSend_Click(object sender, EventArgs e)
        {
            SendOrSaveTemplate(false);
        }

        /// <summary>
        /// 保存按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SendOrSaveTemplate(true);
        }

        /// <summary>
        /// 保存或者发送消息
        /// </summary>
        /// <param name="isSave">true 保存 false 发送消息</param>
        private void SendOrSaveTemplate(bool isSave)
        {
            // Shared path for the save button (isSave true) and the test-send button. The order
            // is: input checks, a default template if none exists, local then remote signature
            // checks, message checks, lookup of a matching template, review-state checks. Only a
            // template that passes all of these is saved or sent. Every failure shows a message
            // and returns.
            bool isSuccess = false;
            string rest = string.Empty;
            string signature = DataConvert.ToString(cmbSignature.Text);
            //判断是否启动自动发送
            bool isStartWork = false;
            // Cleared at the start, so it stays cleared even when a later check returns early.
            Presenter.IsChange = false;

            string shopIds =  string.Empty;
            string mobile = string.Empty;
            if (radioYes.Checked)
            {
                isStartWork = true;
            }
            //是否保存
            if (isSave)
            {
                // "3;5;" becomes "3;5", the form passed to InsertOrUpdateTemplate. With no shop
                // checked this is empty and saving stops.
                shopIds = _shopidMessage.Trim(';');
                if (string.IsNullOrEmpty(shopIds))
                {
                    XtraMessageBox.Show("请先选择网店");
                    return;
                }
            }
            else
            {
                // Only the test send needs a phone number. Saving skips this check.
                mobile = txtMobile.Text.Trim();
                if (string.IsNullOrEmpty(mobile))
                {
                    XtraMessageBox.Show("请先填写手机号码");
                    return;
                }
                else
                {
                    if (!CheckMobile(mobile))
                    {
                        XtraMessageBox.Show("填写的手机号码有误");
                        return;
                    }
                   
                }
            }
            //短信记录表的类型保存
            if (_template == null)
            {
                // Default record used when nothing was loaded or selected. It starts in the
                // pending-submission state with an empty TemplateId. The same block is repeated in
                // btAuditing_Click.
                _template = new Sys_SmsTemplate();
                _template.IsDefault = 1;
                _template.TemplateSkuId = 1;
                if (_templateType == (int)TemplateType.发货)
                {
                    _template.TemplateSkuName = "发货短信";
                }
                else if (_templateType == (int)TemplateType.好评)
                {
                    _template.TemplateSkuName = "好评短信";
                }
                else
                {
                    _template.TemplateSkuName = "下单通知";
                }
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.短信通知);
                _template.State = (int)TemplateState.待提交审核;
                _template.TemplateId = "";
                _template.TemplateType = _templateType;
            }


            //验证签名
            var signatureCHeckResult = CheckSignature(signature);
            // CheckSignature returns an empty string when the signature is acceptable, or the text
            // to show.
            if (!string .IsNullOrEmpty(signatureCHeckResult))
            {
                XtraMessageBox.Show(signatureCHeckResult, "提示", MessageBoxButtons.OK);
                return;
            }


            // The remote record decides what happens. Pending submission offers to submit, while
            // under review or rejected stops with a notice. A null record means the signature was
            // not found. Any other state continues.
            var signatureResult = Presenter.CheckSignatureIsAuditing(signature, out rest);
            if (signatureResult != null)
            {
                if (signatureResult.State == (int)TemplateState.待提交审核)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(signatureResult))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }

                    }
                    // Returns whether or not the signature was submitted, so the user has to start
                    // the save or send again after approval.
                    return;

                }
                else if (signatureResult.State == (int)TemplateState.待审核)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signatureResult.State == (int)TemplateState.审核未通过)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signatureResult.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！","提示",MessageBoxButtons.OK);
                return;
            }


            // The trimmed box text is the body. The signature is kept apart in cmbSignature.
            string message = txtTemplateMessage.Text.Trim();
            if (string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("请先设置发送内容！");
                return;
            }
            //检测模板中的特殊符号
            bool isPhoneMum = CheckMessage();
            // CheckMessage reads the text box itself, not the local message variable.
            if (!isPhoneMum)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }

            // From here on the message is the helper's result for this signature. The word checks,
            // the template lookup and the stored TemplateMessage all use this value.
            message = SendUserMessageHelper.ReturnTemplateMessage(message, signature);

            var forbdenWords = SendUserMessageHelper.CheckProhibitedWords(message);
            if (!string.IsNullOrEmpty(forbdenWords))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + forbdenWords + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }


            // Sensitive words are checked on the full text with the signature in 【】 brackets, as
            // the preview shows it. Prohibited words are checked on the body only.
            var forbdenEasytWords = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" + message);
            if (!string.IsNullOrEmpty(forbdenEasytWords))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + forbdenEasytWords + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }

            //检查模板是否存在
            var templateResult = Presenter.GetTemplateByMessageAndSignature(message, signature,_templateType);
            // No stored template of this type matches the message and signature. If the user
            // agrees, the current record is reset: Id 0, pending-submission state and an empty
            // TemplateId, so it is handled as a new template. Declining stops here.
            if (templateResult == null)
            {
                if (XtraMessageBox.Show("模板签名或内容已变更，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _template.Id = 0;
                    _template.State = (int)TemplateState.待提交审核;
                    _template.TemplateId = "";
                }
                else
                {
                    return;
                }
            }
            else
            {
                // A matching stored template replaces the current one, carrying its own Id and
                // review state.
                _template = templateResult;
            }

            // The current signature and message are written onto whichever record was kept, before
            // the review check.
            _template.TemplateSignature = signature;
            _template.TemplateMessage = message;




            // True means the state can be inspected, and that is the state after this call. False
            // stops with the returned text, or with a default notice when that text is empty.
            isSuccess = Presenter.CheckTemplateIsAuditing(_template, out rest);
            if (isSuccess)
            {
                //审核就显示审核结果
                //已通过、待审核、未通过、待提交审核
                if (_template.State==(int)TemplateState.待提交审核)
                {
                    if (XtraMessageBox.Show("模板还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //提交审核
                        Sys_SmsTemplate resultSmsTemplaye = Presenter.AuditingTempalte(_template, out rest,false);
                        if (resultSmsTemplaye != null)
                        {
                            // Failure means the template is still pending submission and a reason
                            // was returned. Any other returned state is kept without a notice
                            // except under review, which reports success.
                            if (resultSmsTemplaye.State==(int)TemplateState.待提交审核 &&!string .IsNullOrEmpty (rest))
                            {
                                XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + rest);
                            }
                            else if (resultSmsTemplaye.State == (int)TemplateState.待审核)
                            {
                                XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                            }
                           
                            // The returned record becomes current, and its message is put back
                            // into the text box without its 【】 prefix.
                            _template = resultSmsTemplaye;
                            InitTemplate(_template);
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + rest);
                        }

                    }
                    // Returns whether or not it was submitted. An unsubmitted template can never
                    // be saved or sent.
                    return;
                    
                }
                else if (_template.State==(int)TemplateState.待审核)
                {

                    XtraMessageBox.Show("模板处于待审核中，请确定模板审核通过后再进行发送短信或者保存配置！");
                    return;
                }
                else if (_template.State == (int)TemplateState.审核未通过)
                {
                    XtraMessageBox.Show("当前模板审核未通过，不能够进行短信发送或者保存配置。原因为：\r\n" + _template.Remark);
                    return;
                }


            }
            else
            {
                // A false result with an empty reason is treated as a missing template.
                if (!string .IsNullOrEmpty(rest))
                {
                    XtraMessageBox.Show(rest);
                    return;
                }
                else
                {
                    XtraMessageBox.Show("模板为空，请确定模板真实存在！");
                    return;
                }
            }



            // Reached only when the review state is none of pending submission, under review or
            // rejected.
            if (isSave)
            {
                // isStartWork comes from radioYes, and shopIds from the checked shops.
                Presenter.InsertOrUpdateTemplate(_template, isStartWork, shopIds);
                XtraMessageBox.Show("信息保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                // Sends the stored template to the typed number. A false result is reported as a
                // content or balance problem.
                isSuccess = Presenter.SendMessageTest(_template, mobile);
                if (isSuccess)
                {
                    XtraMessageBox.Show("短信已发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    XtraMessageBox.Show("发送失败，请确认短信是否正确或者您的短信余额是否充足!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
                
            }
        }

        private void txtMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digit characters and character code 8 (backspace) get through. MaxLength of 11
            // caps the length.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != 8)
                e.Handled = true;
        }

        /// <summary>
        /// 验证手机号是否合法
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        private bool CheckMobile(string mobile)
        {
            // 联通正则表达式
            string unicomPat = "^1[3578][01379]\\d{8}$";
            // 匹配联通手机号码  
            System.Text.RegularExpressions.Regex unicom = new Regex(unicomPat);

            // 电信正则表达式
            string telecomPat = "^1[34578][01256]\\d{8}$";
            // 匹配电信手机号码  
            System.Text.RegularExpressions.Regex telecom = new Regex(telecomPat);

            // 移动正则表达式  
            string str="^(134[012345678]\\d{7}|1[34578][012356789]\\d{8})$";
            // 匹配移动手机号码 
            System.Text.RegularExpressions.Regex mobiles = new Regex(str);


            // All three patterns need exactly 11 digits starting with 1. For example "13912345678"
            // fails the first two on its third digit but matches the third pattern through 1, 3, 9
            // and eight more digits.
            if (unicom.IsMatch(mobile) || telecom.IsMatch(mobile) || mobiles.IsMatch(mobile))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 模板消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemplateMessage_TextChanged(object sender, EventArgs e)
        {

            //如果是修改就更改状态
            SetPreViewMessage();
            Presenter.IsChange = true;

        }

        /// <summary>
        /// Builds the preview as "【signature】body", adds the suffix 退订回复T when it is missing, and
        /// shows the character and part counts. An empty body leaves the old preview and count on
        /// screen.
        /// </summary>
        private void SetPreViewMessage()
        {
            string message = txtTemplateMessage.Text.Trim();
            if (!string.IsNullOrEmpty(message))
            {
                message = "【" + cmbSignature.Text + "】" + message;
                if (!message.Contains("退订回复T"))
                {
                    message += "退订回复T";
                }
                txtMessgaePreView.Text = message;
                //设置短信长度和条数
                int lenth = message.Length;
                // Parts of 70 characters, rounded up. 75 characters give 75/70 = 1 with remainder
                // 5, so 2 parts. 140 characters give exactly 2.
                int count = lenth / 70;
                if (lenth % 70 > 0)
                {
                    count++;
                }
                lblmessageCount.Text = "约-" + message.Length + "-个字符,大约-" + count + "-条短信\r\n（如存在变量，以变量的实际长度为准）";
            }
        }

        /// <summary>
        /// 初始化是否可以修改
        /// </summary>
        /// <param name="enable"></param>
        private void InitEnable(bool enable)
        {
            // Switching the feature off locks the template editor, the test send and the shop
            // list, but not the save button, so turning it off can still be saved.
            groupTemplate.Enabled = enable;
            groupSendTest.Enabled = enable;
            flpShop.Enabled = enable;
        }

        /// <summary>
        /// 启动自动开关状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioYes_CheckedChanged(object sender, EventArgs e)
        {
            
            // Also runs when radioYes is unchecked because radioNO was selected, so this handler
            // covers both choices.
            if (radioYes.Checked)
            {
                InitEnable(true);
                InitBtnText(_templateType);//初始化文本
            }
            else
            {
                InitEnable(false);
                if (_templateType == (int)TemplateType.发货)
                {
                    btnSave.Text = "保存并关闭发货提醒";
                }
                else if (_templateType == (int)TemplateType.好评)
                {
                    btnSave.Text = "保存并关闭好评提醒";
                }
                else
                {
                    btnSave.Text = "保存并关闭下单提醒";
                }
            }
            // Unlike InitCheck, a user toggle marks the view as changed.
            Presenter.IsChange = true;

        }

        private void radioNO_CheckedChanged(object sender, EventArgs e)
        {



        }


        private void btnAddLink_Click(object sender, EventArgs e)
        {
            // An empty or null result adds nothing and leaves the change flag alone.
            string shortUrl = Presenter.AddShortLink();

            if (!string.IsNullOrEmpty(shortUrl))
            {
                // Appended at the end with a space on each side, whatever the caret position.
                txtTemplateMessage.Text = txtTemplateMessage.Text + " " + shortUrl + " ";
                Presenter.IsChange = true;
            }
        }
        private bool CheckTags(string message)
        {
            // False when the text contains either square bracket.
            if (message.Contains("[") || message.Contains("]"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查是否带有特殊符号
        /// </summary>
        /// <returns></returns>
        private bool CheckMessage()
        {
            string message = txtTemplateMessage.Text.Trim();
            // Rejects 【, 】, + and &. The square brackets added by tag labels are allowed.
            if (message.Contains("【") || message.Contains("】") || message.Contains("+") || message.Contains("&"))
            {
                return false;
            }

            return true;
        }

        private void SMSTempalteChildManageView_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 添加签名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSignature_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key. Only Enter adds the typed signature.
            if (e.KeyValue == 13)
            {
                string signaNmae = cmbSignature.Text.Trim();

                var signatureCHeckResult = CheckSignature(signaNmae);
                if (!string.IsNullOrEmpty(signatureCHeckResult))
                {
                    XtraMessageBox.Show(signatureCHeckResult);
                    return;
                }

                // The signature is inserted only when Presenter.CheckSigbature returns true for
                // the name.
                if (!string.IsNullOrEmpty(signaNmae) &&Presenter.CheckSigbature(signaNmae))
                {
                    Sys_SmsSignature signaTure = new Sys_SmsSignature();
                    signaTure.SignatureName = signaNmae;
                    signaTure.ModifyTime = DateTime.Now;
                    Presenter.InsertSignature(signaTure);

                    Bean bean = new Bean();
                    bean.Name = signaNmae;
                    // The id is read from the entity after InsertSignature has run.
                    bean.Value = signaTure.Id.ToString();


                    // Adds to the bound list when there is one, otherwise to a new list holding
                    // only this signature.
                    IList<Bean> sisss = cmbSignature.DataSource as IList<Bean> ?? new List<Bean>();

                    ////因为设计那边有绑定的东西重新插入
                    sisss.Add(bean);
                    //初始化签名
                    if (_template != null)
                    {
                        // Setting this before the rebind makes InitcmbSignature select the new
                        // signature by its text. With no template, the item with Value "1" is
                        // selected instead.
                        _template.TemplateSignature = signaNmae;
                    }
                    InitcmbSignature(sisss);
                }





            }


        }

        /// <summary>
        /// 检查短信模板的签名
        /// </summary>
        /// <param name="signature"></param>
        /// <returns></returns>
        private string CheckSignature(string signature)
        {
            // Returns an empty string when every rule passes, otherwise the first failing rule's
            // message. The character rule lists every offending character.
            if (string.IsNullOrEmpty(signature))
            {
                return "短信签名不能为空！";

            }
            // Length is counted in chars, so 2 to 8 characters of any kind.
            if (signature.Length < 2 || signature.Length > 8)
            {
                return "短信签名必须在2-8个字符之间！";
            }

            // Spaces are rejected here, so they never reach the character loop below.
            if (signature.Contains(" "))
            {
                return "短信签名不能带空格！";
            }


            char[] sigs=signature.ToCharArray();
            string strss=string.Empty;
            foreach (var item in sigs)
            {
                // Characters whose code is from 19968 through 40891 pass directly. Anything else
                // must be a letter or digit to pass.
                if (item < 19968 || item > 40891)
                {
                    if (!char.IsLetter(item)&&!char.IsNumber (item))
                    {
                        // Each offending character is added with a trailing space. For example
                        // "AB-1" gives the message ending in "- ".
                        strss = strss + item + " ";
                    }
                }
                
            }
            if (!string.IsNullOrEmpty(strss))
            {
                strss="短信签名中存在特殊字符:"+strss;
            }
            return strss;
            
         
        }

        private void btSignatureSetting_Click(object sender, EventArgs e)
        {
            // Adding signatures through this button is left entirely to the presenter.
            Presenter.SetSignatureName();
        }

        private void cmbSignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new signature changes the 【】 prefix, so the preview and its length are recomputed.
            SetPreViewMessage();
        }

        /// <summary>
        /// Submits the current template for review. The signature checks match SendOrSaveTemplate,
        /// but the message goes to the lookup as typed, without
        /// SendUserMessageHelper.ReturnTemplateMessage. A missing match is reset and submitted
        /// without asking.
        /// </summary>
        private void btAuditing_Click(object sender, EventArgs e)
        {
            //提交审核
            string result = string.Empty;
            // Builds the same default record as SendOrSaveTemplate when nothing is loaded.
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                _template.IsDefault = 1;
                _template.TemplateSkuId = 1;
                if (_templateType == (int)TemplateType.发货)
                {
                    _template.TemplateSkuName = "发货短信";
                }
                else if (_templateType == (int)TemplateType.好评)
                {
                    _template.TemplateSkuName = "好评短信";
                }
                else
                {
                    _template.TemplateSkuName = "下单通知";
                }
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.短信通知);
                _template.State = (int)TemplateState.待提交审核;
                _template.TemplateId = "";
                _template.TemplateType = _templateType;
            }


            //验证签名
            string signature = cmbSignature.Text.Trim();

            var signatureCHeckResult = CheckSignature(signature);
            if (!string.IsNullOrEmpty(signatureCHeckResult))
            {
                XtraMessageBox.Show(signatureCHeckResult, "提示", MessageBoxButtons.OK);
                return;
            }


            // Same signature state handling as in SendOrSaveTemplate. Only a signature in none of
            // the three blocking states goes on to submission.
            var signaTure = Presenter.CheckSignatureIsAuditing(signature, out result);
            if (signaTure != null)
            {
                if (signaTure.State == (int)TemplateState.待提交审核)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(signaTure))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }

                    }
                    return;

                }
                else if (signaTure.State == (int)TemplateState.待审核)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (signaTure.State == (int)TemplateState.审核未通过)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + signaTure.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }


            // Trimmed raw text. The prohibited and sensitive word checks run here before the
            // special-character check, which is the reverse of the send-or-save order.
            string message = txtTemplateMessage.Text.Trim();
            if (string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("请先选择模板");
                return;
            }
            bool isSuccess = false;


            var forbdenWords = SendUserMessageHelper.CheckProhibitedWords(message);
            if (!string.IsNullOrEmpty(forbdenWords))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + forbdenWords + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }


            var forbdenEasytWords = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" + message);
            if (!string.IsNullOrEmpty(forbdenEasytWords))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + forbdenEasytWords + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }

            //检测模板中的特殊符号
            bool isPhoneMum = CheckMessage();
            if (!isPhoneMum)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }
            //检查模板是否存在
            var templateResult = Presenter.GetTemplateByMessageAndSignature(message, signature,_templateType);
            // No confirmation here: a template with no match becomes a new pending-submission
            // record straight away.
            if (templateResult == null)
            {
                _template.Id = 0;
                _template.State = (int)TemplateState.待提交审核;
                _template.TemplateId = "";
            }
            else
            {
                _template = templateResult;
            }
            _template.TemplateSignature = signature;
            _template.TemplateMessage = message;


            // The returned text matters below as well: if it is not empty after the
            // pending-submission branch, it is shown instead of the state notices.
            isSuccess = Presenter.CheckTemplateIsAuditing(_template, out result);


            if (isSuccess)
            {
                //审核就显示审核结果
                //已通过、待审核、未通过、待提交审核
                if (_template.State == (int)TemplateState.待提交审核)
                {
                    //提交审核
                    Sys_SmsTemplate resultSmsTemplaye = Presenter.AuditingTempalte(_template, out result,false);
                    if (resultSmsTemplaye != null)
                    {
                        // Still pending submission after the call counts as failure. A
                        // non-negative state with no reason counts as success. Any other case
                        // shows the returned text.
                        if (resultSmsTemplaye.State == (int)TemplateState.待提交审核)
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + result);
                        }
                        else if (resultSmsTemplaye.State >= 0 && string.IsNullOrEmpty(result))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                        }
                        else
                        {
                            XtraMessageBox.Show(result);
                        }
                        // InitTemplate already stores the record and strips its 【】 prefix into the
                        // box. The next line assigns the same record.
                        InitTemplate(resultSmsTemplaye);
                        _template = resultSmsTemplaye;

                    }
                    else
                    {
                        XtraMessageBox.Show(result);
                    }


                    return;

                }

                // Any text returned by CheckTemplateIsAuditing takes priority over the state
                // notices below.
                if (!string.IsNullOrEmpty(result))
                {
                    XtraMessageBox.Show(result);
                    return;
                }

                if (_template.State == (int)TemplateState.待审核)
                {
                    XtraMessageBox.Show("模板待审核中，请勿重复提交!");
                    return;
                }
                else if (_template.State == (int)TemplateState.已通过)
                {

                    XtraMessageBox.Show("模板已通过审核，请勿重复提交!");
                    return;
                }

                else if (_template.State == (int)TemplateState.审核未通过)
                {
                    XtraMessageBox.Show("模板未通过审核，请确认模板内容是否符合，修改内容后再提交!");
                    return;
                }
            }
            else
            {
                // The check failed, so only the returned text is shown.
                XtraMessageBox.Show(result);
            }
        }

        private void SMSTempalteChildManageView_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint, so the button positions follow the current width after each
            // resize.
            InitLocation();
        }

        /// <summary>
        /// 获取模板状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetTemplateState(int state)
        {
            // Any value not listed, including pending submission, maps to the pending-submission
            // label.
            switch (state)
            {
                case (int)TemplateState.待审核:
                    {
                        return "待审核";

                    }
                case (int)TemplateState.已通过:
                    {
                        return "审核通过";
                    }
                case (int)TemplateState.审核未通过:
                    {
                        return "审核未通过";
                    }
                default:
                    return "待提交审核";
            }
        }
    

        #endregion
    }
}
