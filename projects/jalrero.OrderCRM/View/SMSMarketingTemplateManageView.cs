/*
 * Sends marketing SMS to phone numbers that are typed in or imported, under a chosen signature and
 * message text. The recipient list in _mobileList is rebuilt by the manual-input handlers, or by
 * the Browse, Import, ImportMobile and GetMobiles path for Excel and CSV files. Editing the text
 * or switching the signature refreshes the preview and segment count. CheckCount then compares the
 * needed messages with the balance from Presenter and shows or hides the recharge controls. The
 * send and audit buttons run the same gates in the same order: signature format, signature audit
 * state, content symbols, tags, prohibited words and sensitive words. They then resolve _template
 * through Presenter and either submit it for audit or send it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace jalrero.OrderCRM.View
{
    public partial class SMSMarketingTemplateManageView : UserControl
    {
        #region 属性
        /// <summary>
        /// Assigned from outside. Every signature check, template lookup, audit submission, send,
        /// balance query and URL in this control comes through it, so it must be set before any
        /// handler below runs.
        /// </summary>
        public ISMSMarkKetingTemplateManagePresenter Presenter;
        /// <summary>
        /// The template the form works on. InitTemplate sets it, and the send and audit buttons
        /// create it with defaults when it is still null. It is then replaced by whatever the
        /// presenter finds for the current signature and text.
        /// </summary>
        private Sys_SmsTemplate _template = null;
        /// <summary>
        /// The validated, de-duplicated recipients. Each input path clears and refills it,
        /// CheckCount multiplies its size by the segment count, and btImportNext_Click sends to
        /// exactly this list.
        /// </summary>
        private IList<string> _mobileList = new List<string>();
        /// <summary>
        /// Makes InitView switch to the manual-input tab only on its first call, so later calls
        /// keep the tab the user last chose.
        /// </summary>
        private bool _isFirst = true;
        /// <summary>
        /// The caret position in the message box, updated on mouse down and key up.
        /// </summary>
        private int _txtStation = 0;
        #endregion

        #region Ctro
        public SMSMarketingTemplateManageView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Resets recipient state for a new round. It clears both number boxes, hides the two count
        /// labels and the recharge prompt, and starts an empty recipient list. The signature, the
        /// message text and _template are left as they are.
        /// </summary>
        public void InitView()
        {
            if (_isFirst)
            {
                tabChange.SelectedTab = tabpMemberInput;
                _isFirst = false;
            }

            this.txtImportMobiles.Text = string.Empty;
            this.txtMobile.Text = string.Empty;
            lblinputMessage.Visible = false;
            SetVisible(false);

            lblmessage.Visible = false;
            // The list is only replaced when it is not null. A null list stays null here, and the
            // input handlers that call Clear on it would then fail.
            if (_mobileList != null)
            {
                _mobileList = new List<string>();
            }
        }
        /// <summary>
        /// Binds the signature beans, showing Name and keying on Value. It selects the current
        /// template's signature by text, or otherwise the item whose Value is "1". A null or empty
        /// list leaves the combo box untouched.
        /// </summary>
        public void InitcmbSignature(IList<Bean> signaList)
        {
            if (signaList != null && signaList.Count > 0)
            {
                // Binds an empty list first. Assigning the list instance the combo box already
                // holds does not refresh its items, and cmbsignature_KeyDown passes back the same
                // list after appending to it.
                this.cmbsignature.DataSource = new List<Bean>();
                cmbsignature.DataSource = signaList;
                cmbsignature.DisplayMember = "Name";
                cmbsignature.ValueMember = "Value";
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
        /// Loads a stored template into the editor. A null template changes nothing, so a cancelled
        /// selection from btnSelected_Click can be passed straight in. The signature text is
        /// applied only when present, but _template is replaced whenever the argument is non-null.
        /// </summary>
        public void InitTemplate(Sys_SmsTemplate template)
        {
            if (template != null)
            {
                if (!string.IsNullOrEmpty(template.TemplateMessage))
                {
                    string message = template.TemplateMessage;
                    // Stored text carries the bracketed signature in front. Everything up to and
                    // including the first closing bracket is dropped, so "【ABC】Hi退订回复T" becomes
                    // "Hi退订回复T" here. The opt-out removal below then leaves "Hi". Text with only
                    // one of the two brackets is kept whole.
                    if (message.Contains("【") && message.Contains("】"))
                    {
                        message = message.Substring(message.IndexOf("】") + 1, message.Length - message.IndexOf("】") - 1);
                    }
                    if (message.Contains("退订回复T"))
                    {
                        // The opt-out suffix is stripped from the editable text because
                        // SetPreViewMessage appends it again for the preview and the count.
                        message = message.Replace("退订回复T", "");
                    }
                    txtTemplateMessage.Text = message;
                }
                if (!string.IsNullOrEmpty(template.TemplateSignature))
                {
                    this.cmbsignature.Text = template.TemplateSignature;
                }
                _template = template;
            }
        }
        /// <summary>
        /// Re-aligns the buttons above the message box to its right edge on every paint. With the
        /// designer sizes (box at X 95, width 444, buttons 75 and 80 wide), the narrow branch gives
        /// btAuditing 464, btnAddLink 464−75−7 = 382 and btnSelected 382−80−7 = 295, which matches
        /// the designer layout. The wide branch uses 20-pixel gaps instead.
        /// </summary>
        public void InitLocation()
        {
            if (Width > 811)
            {
                label4.Location = new System.Drawing.Point(this.txtTemplateMessage.Location.X, label4.Location.Y);
                btAuditing.Location = new System.Drawing.Point(this.txtTemplateMessage.Location.X + this.txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);
                // The offset uses btAuditing's width rather than btnAddLink's own; both are 75 in
                // the designer.
                btnAddLink.Location = new System.Drawing.Point(btAuditing.Location.X - 20 - btAuditing.Width, btAuditing.Location.Y);
                btnSelected.Location = new System.Drawing.Point(btnAddLink.Location.X - btnSelected.Width - 20, btnSelected.Location.Y);
            }
            else
            {
                label4.Location = new System.Drawing.Point(label5.Location.X, label4.Location.Y);
                btAuditing.Location = new System.Drawing.Point(this.txtTemplateMessage.Location.X + this.txtTemplateMessage.Width - btAuditing.Width, btAuditing.Location.Y);
                btnAddLink.Location = new System.Drawing.Point(btAuditing.Location.X - btAuditing.Width - 7, btAuditing.Location.Y);
                btnSelected.Location = new System.Drawing.Point(btnAddLink.Location.X - btnSelected.Width - 7, btnSelected.Location.Y);
            }
        }
        #endregion

        #region EventHandle
        /// <summary>
        /// Sends the current text to _mobileList. Each gate shows a message and returns on failure,
        /// in this order: signature format, signature audit state, non-empty text, forbidden
        /// symbols, tags, prohibited words, sensitive words, template lookup, template audit state,
        /// then a non-empty recipient list. Only a template whose state matches none of the three
        /// checked audit states reaches the send.
        /// </summary>
        private void btImportNext_Click(object sender, EventArgs e)
        {
            var resultDesc = string.Empty;
            var stateMessage = string.Empty;
            string signature = DataConvert.ToString(cmbsignature.Text);
            if (_template == null)
            {
                // Defaults for a template created from scratch. TemplateType 6 is the same value
                // btnSelected_Click passes when choosing a template, and State −1 marks it as not
                // yet stored.
                _template = new Sys_SmsTemplate();
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.定向营销);
                _template.TemplateType = 6;
                _template.TemplateSkuId = 5;
                _template.TemplateSkuName = "常用";
                _template.IsSys = 0;
                _template.TemplateId = "";
                _template.State = -1;
            }
            //检查签名是否合法
            string checkresult = CheckSignature(signature);
            if (!string.IsNullOrEmpty(checkresult))
            {
                XtraMessageBox.Show(checkresult, "提示", MessageBoxButtons.OK);
                return;
            }
            // Looks up the signature's audit record. The states not singled out below, including
            // an approved one, fall through to the content checks.
            Sys_SmsSignature smsSignature = Presenter.CheckSignatureIsAuditing(signature, out stateMessage);
            if (smsSignature != null)
            {
                if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.待提交审核)
                {
                    // Offers to submit the signature for audit. The method returns whatever the
                    // user answers, so sending needs another click after approval.
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(smsSignature))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！"
                                + "\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }
                    }
                    return;
                }
                else if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.待审核)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.审核未通过)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + smsSignature.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Removes any bracketed copy of the current signature and the opt-out suffix from the
            // box text, so the checks and the lookup work on the bare body.
            string TemplateMessage = GetTemplateMessage(signature);
            if (string.IsNullOrEmpty(TemplateMessage))
            {
                XtraMessageBox.Show("请先设置发送内容！", "提示", MessageBoxButtons.OK);
                return;
            }
            // This check reads the raw box text, not the stripped body, so a signature typed in
            // brackets still fails here even though GetTemplateMessage removed it.
            bool checkmessage = CheckMessage();
            if (!checkmessage)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }
            bool checktags = CheckTags(TemplateMessage);
            if (!checktags)
            {
                XtraMessageBox.Show("指定号码发送的短信内容不能带上标签“[]”,请先编辑好模板再进行短信发送！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Prohibited words are checked on the body alone, while the sensitive-word check below
            // also covers the signature by checking the full bracketed form.
            var prohibitedWords = SendUserMessageHelper.CheckProhibitedWords(TemplateMessage);
            if (!string.IsNullOrEmpty(prohibitedWords))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibitedWords + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }
            var sensitiveWords = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" + TemplateMessage);
            if (!string.IsNullOrEmpty(sensitiveWords))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + sensitiveWords + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }
            // The body is normalised by the helper with the signature, and that result is used
            // both for the lookup and as the stored TemplateMessage.
            TemplateMessage = SendUserMessageHelper.ReturnTemplateMessage(TemplateMessage, signature);
            // A null result means no stored template matches this signature, text and type. If the
            // user confirms, the object is reset to Id 0, State −1 and an empty TemplateId so it
            // is treated as a new template. Otherwise nothing is sent.
            Sys_SmsTemplate template = Presenter.GetTemplateByMessageAndSignature(TemplateMessage, signature, this._template.TemplateType);
            if (template == null)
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
                _template = template;
            }

            _template.TemplateSignature = signature;
            _template.TemplateMessage = TemplateMessage;
            // Returns an audit verdict plus a message. When true, State decides the next step.
            // When false, stateMessage is shown if present, otherwise a generic "template missing"
            // notice.
            bool check = Presenter.CheckTemplateIsAuditing(_template, out stateMessage);
            if (check)
            {
                if (_template.State == (int)RenrafenProEnum.SmsTemplateState.待提交审核)
                {
                    if (XtraMessageBox.Show("模板还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The submit result replaces _template and is reloaded into the editor.
                        // The method then returns in every case, so the send needs another click
                        // once the template has been approved.
                        Sys_SmsTemplate rstTemplate = Presenter.AuditingTempalte(_template, out stateMessage, false);
                        if (rstTemplate != null)
                        {
                            if (rstTemplate.State == (int)RenrafenProEnum.SmsTemplateState.待提交审核 && !string.IsNullOrEmpty(stateMessage))
                            {
                                XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + stateMessage);
                            }
                            else if (rstTemplate.State == (int)RenrafenProEnum.SmsTemplateState.待审核)
                            {
                                XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！"
                                    + "\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                            }
                            _template = rstTemplate;
                            InitTemplate(_template);
                            return;
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + stateMessage);
                        }
                    }
                    return;
                }
                else if (_template.State == (int)RenrafenProEnum.SmsTemplateState.待审核)
                {
                    XtraMessageBox.Show("模板处于待审核中，请确定模板审核通过后再进行发送短信！");
                    return;
                }
                else if (_template.State == (int)RenrafenProEnum.SmsTemplateState.审核未通过)
                {
                    XtraMessageBox.Show("当前模板审核未通过，不能够进行短信发送。原因为：\r\n" + _template.Remark);
                    return;
                }
                // Reached only when State is none of the three states checked above. The bracketed
                // signature is prefixed here for the actual send, after the lookup has used the
                // bare body.
                _template.TemplateMessage = "【" + signature + "】" + _template.TemplateMessage;
            }
            else
            {
                if (!string.IsNullOrEmpty(stateMessage))
                {
                    XtraMessageBox.Show(stateMessage);
                    return;
                }
                else
                {
                    XtraMessageBox.Show("模板为空，请确定模板真实存在！");
                    return;
                }
            }
            if (_mobileList != null && _mobileList.Count > 0)
            {
                // resultDesc comes back empty on full success. Otherwise it holds a reason or a
                // ';'-separated list of failed numbers.
                check = Presenter.OnSendMessage(_mobileList, _template, out resultDesc);
            }
            else
            {
                XtraMessageBox.Show("当前无待发送短信的手机号");
                return;
            }
            if (check && string.IsNullOrEmpty(resultDesc))
            {
                XtraMessageBox.Show("短信已发发送！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful send the local template is marked approved and saved, but
                // only when it was not already approved, which avoids a write on every send.
                if (_template.State != (int)RenrafenProEnum.SmsTemplateState.审核通过)
                {
                    _template.State = (int)RenrafenProEnum.SmsTemplateState.审核通过;
                    Presenter.InsertOrUpdate(_template, true);
                }
            }
            else
            {
                // An insufficient balance is reported as-is, with no state change.
                if (resultDesc.Contains("当前短信余额不足"))
                {
                    XtraMessageBox.Show(resultDesc);
                    return;
                }
                else if (resultDesc.Contains("短信模板未通过审核或者已删除") || resultDesc.Contains("短信签名未通过审核或者已删除"))
                {
                    // A rejection reported by the send marks the stored template as rejected, with
                    // no message box, so the next attempt stops at the state check instead.
                    if (_template.State != (int)RenrafenProEnum.SmsTemplateState.审核未通过)
                    {
                        _template.State = (int)RenrafenProEnum.SmsTemplateState.审核未通过;
                        Presenter.InsertOrUpdate(_template, true);
                    }
                }
                else
                {
                    // Any other description is treated as a ';'-separated list of failed numbers.
                    // Trailing separators are trimmed before it is shown and logged.
                    XtraMessageBox.Show("短信部分发送失败！手机号：" + resultDesc.Trim(';'), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Log.WriteLog("发送失败的手机号:" + resultDesc.Trim(';'));
                }
            }
        }
        /// <summary>
        /// Imports numbers from the chosen file. The extension comparison is case-sensitive, so
        /// "a.XLSX" is rejected while "a.xlsx" passes. The local list below hides the _mobileList
        /// field; GetMobiles then copies its valid entries into the field.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string filepath = Path.GetExtension(filenameText.Text);
            bool result = false;
            if (filepath == ".xls" || filepath == ".xlsx" || filepath == ".csv")
            {
                // ImportWithMobile yields null when ImportMobile fails, because its object[] error
                // result does not cast to IList<string>. That null and an empty list both count as
                // a failed import.
                IList<string> _mobileList = ImportWithMobile(filenameText.Text);
                if (_mobileList == null || _mobileList.Count < 1)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                if (result == true)
                {
                    XtraMessageBox.Show("导入完成");
                    GetMobiles(_mobileList);
                }
                else
                {
                    XtraMessageBox.Show("导入失败");
                }
            }
            else
            {
                XtraMessageBox.Show("选择文件格式错误，请选择.xls或.xlsx格式或.CSV格式");
            }
        }
        /// <summary>
        /// Rebuilds the recipient list from the manual box when Enter is pressed. Entries are split
        /// on ';' after trimming outer separators. A number that fails CheckMobile or repeats an
        /// earlier one is counted as not matching. For example, "13800000000;123;13800000000" gives
        /// 3 entered, 2 not matching and one recipient.
        /// </summary>
        private void txtMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                _mobileList.Clear();
                string mobile = this.txtMobile.Text.Trim(';');
                if (!string.IsNullOrEmpty(mobile))
                {
                    int count = 0;
                    int noCollectCount = 0;
                    string[] mobs = mobile.Split(';');
                    if (mobs != null && mobs.Length > 0)
                    {
                        count = mobs.Length;
                        for (int i = 0; i < mobs.Length; i++)
                        {
                            if (CheckMobile(mobs[i]) && !_mobileList.Contains(mobs[i]))
                            {
                                _mobileList.Add(mobs[i]);
                            }
                            else
                            {
                                noCollectCount++;
                            }
                        }
                        lblinputMessage.Visible = true;
                        lblinputMessage.Text = "共输入" + count + "个手机号，其中有" + noCollectCount + "个不符合！（系统自动过滤不符合的手机号）";
                    }
                    // Segments are counted at 70 characters each, rounding up. A 75-character
                    // message needs 75/70 = 1 plus 1 for the remainder, so 2. Unlike
                    // SetPreViewMessage, this length does not include the opt-out suffix.
                    string message = "【" + this.cmbsignature.Text + "】" + this.txtTemplateMessage.Text.Trim();
                    int wordAccount = message.Length;
                    int count1 = wordAccount / 70;
                    if (wordAccount % 70 > 0)
                        count1 += 1;
                    CheckCount(count1);
                }
            }
        }
        private void tabChange_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Only picks the file. The path lands in the read-only filenameText, and reading
            // happens when the Import button is clicked.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel文件和CSV文件(*.xls,*.csv)|*.xls;*.xlsx;*.csv|所有文件(*.*)|*.*";
            dialog.ValidateNames = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    filenameText.Text = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message.ToString());
            }
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the downloadable number template in the default browser; filling it in and
            // importing it goes through btnBrowse and btImport.
            var filepath = "http://templates.example/qq/手机号Excel模板.xls";
            UrlUtil.OpenUrlUseDefaultBrowser(filepath);
        }
        #endregion

        #region 导入会员
        /// <summary>
        /// excel导入手机号
        /// </summary>
        /// <param name="path"></param>
        private IList<string> ImportWithMobile(string path)
        {
            // Runs ImportMobile through ExcuteUseProgessBar.Excute with the path as its only
            // argument, and casts the result back to a string list; a non-list result becomes
            // null.
            return ExcuteUseProgessBar.Excute("正在导入",
                new ExcuteDelegate(ImportMobile),
                path) as IList<string>;
        }
        /// <summary>
        /// Reads numbers from every usable sheet of an Excel file, or from a CSV file. It returns
        /// the list, or object[] { false } on any error outside the per-sheet handlers.
        /// </summary>
        public object ImportMobile(params object[] parms)
        {
            string path = DataConvert.ToString(parms[0]);
            try
            {
                // The format is chosen from filenameText rather than from the path argument.
                // ImportWithMobile passes filenameText.Text, so the two agree on this path.
                string filepath = Path.GetExtension(filenameText.Text);
                IList<string> mobiles = new List<string>();
                if (filepath == ".xls")
                {
                    // .xls files go through the Jet 4.0 OLE DB provider and .xlsx files through
                    // ACE 12.0. The query, sheet filter and merge are the same for both.
                    string connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=Excel 8.0;";
                    OleDbConnection cnn = new OleDbConnection(connectionstring);
                    cnn.Open();
                    // If GetExcelSheetNames fails it returns null. The Length access then throws,
                    // and the outer catch turns that into the error result.
                    string[] sheetnames = GetExcelSheetNames(cnn);
                    if (sheetnames.Length > 0)
                    {
                        foreach (string sheet in sheetnames)
                        {
                            // Sheet names containing an underscore are skipped, as are empty
                            // names.
                            if (!string.IsNullOrEmpty(sheet) && !sheet.Contains("_"))
                            {
                                // An error in one sheet is swallowed, so the remaining sheets are
                                // still read.
                                try
                                {
                                    OleDbCommand cmd = cnn.CreateCommand();
                                    cmd.CommandText = String.Format(" select * from [{0}]", sheet);
                                    OleDbDataReader odr = cmd.ExecuteReader();
                                    IList<string> mobileList = getOrderFromExcel(odr, true);
                                    if (mobileList != null && mobileList.Count > 0)
                                    {
                                        foreach (string mobile in mobileList)
                                        {
                                            // Numbers from all sheets are appended after trimming.
                                            // Each sheet de-duplicates only within itself, so a
                                            // number on two sheets appears twice here.
                                            mobiles.Add(mobile.Trim());
                                        }
                                    }
                                    odr.Close();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                    cnn.Close();
                }
                else if (filepath == ".xlsx")
                {
                    string connectionstring = "Provider=Microsoft.ACE.OLEDB.12.0 ;Data Source=" + path + ";Extended Properties=Excel 12.0;";
                    OleDbConnection cnn = new OleDbConnection(connectionstring);
                    cnn.Open();
                    string[] sheetnames = GetExcelSheetNames(cnn);
                    if (sheetnames.Length > 0)
                    {
                        foreach (string sheet in sheetnames)
                        {
                            if (!string.IsNullOrEmpty(sheet) && !sheet.Contains("_"))
                            {
                                try
                                {
                                    OleDbCommand cmd = cnn.CreateCommand();
                                    cmd.CommandText = String.Format(" select * from [{0}]", sheet);
                                    OleDbDataReader odr = cmd.ExecuteReader();
                                    IList<string> mobileList = getOrderFromExcel(odr, true);
                                    if (mobileList != null && mobileList.Count > 0)
                                    {
                                        foreach (string mobile in mobileList)
                                        {
                                            mobiles.Add(mobile.Trim());
                                        }
                                    }
                                    odr.Close();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                    cnn.Close();
                }
                else
                {
                    // CSV text is decoded with Encoding.Default, the system's default code page on
                    // the .NET Framework, rather than being detected.
                    StreamReader sr = new StreamReader(path, System.Text.Encoding.Default);
                    mobiles = getOrderFromCsv(sr, true);
                }
                return mobiles;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                XtraMessageBox.Show("导入的excel状态异常");
                // Returning an object array instead of null makes the cast in ImportWithMobile
                // produce null, which button2_Click reports as a failed import.
                return new object[] { false };
            }
        }
        //返回指定的Excel表名集合//
        public static string[] GetExcelSheetNames(OleDbConnection con)
        {
            // Lists the names of entries whose schema type is "Table", which for an Excel
            // connection are the sheets. Any error yields null instead of an exception.
            DataTable dt = null;
            try
            {
                // Get the data table containg the schema
                dt = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "Table" });

                // Add the sheet name to the string array.
                var names = new string[dt.Rows.Count];
                for (int i = 0, len = dt.Rows.Count; i < len; i++)
                {
                    names[i] = dt.Rows[i]["TABLE_NAME"].ToString();
                }
                return names;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Collects one number per row from an OLE DB reader. Columns are classified by header text
        /// against configured keyword lists: phone keywords first, then mobile keywords. When a row
        /// has both values the mobile wins, otherwise whichever is present is used. Numbers already
        /// collected are skipped.
        /// </summary>
        private IList<string> getOrderFromExcel(OleDbDataReader odr, bool import)
        {
            IList<string> rps = new List<string>();
            Dictionary<int, string> headerDic = new Dictionary<int, string>();
            // Both keyword lists come from the app configuration as comma-separated text. Built-in
            // defaults are used when a setting is missing or empty.
            string phones = ConfigData.GetSysConfig("AppConfig", "Basic", "receiverphoneStr", "");
            if (string.IsNullOrEmpty(phones))
            {
                phones = "收件人电话,买家电话,收货人电话,联系电话,电话";
            }
            string mobiles = ConfigData.GetSysConfig("AppConfig", "Basic", "receivermobileStr", "");
            if (string.IsNullOrEmpty(mobiles))
            {
                mobiles = "收件人手机,买家手机,收货人手机,联系手机,手机,联系方式";
            }
            while (odr.Read())
            {
                string _mobile = string.Empty;
                string _phone = string.Empty;
                for (int i = 0; i < odr.FieldCount; i++)
                {
                    // Field names are cached by column index on the first row and reused for every
                    // later row.
                    if (!headerDic.ContainsKey(i))
                    {
                        headerDic.Add(i, odr.GetName(i).Trim());
                    }
                    // Phone keywords are tested first, so a header matching both lists, such as
                    // one containing both "手机" and "电话", is treated as phone.
                    if (getValue(headerDic[i], phones))
                    {
                        _phone = DataConvert.ToString(odr[i]);
                    }
                    else if (getValue(headerDic[i], mobiles))
                    {
                        _mobile = DataConvert.ToString(odr[i]);
                    }
                }
                // Examples: with phone "02100000000" and mobile "13800000000" the mobile is kept;
                // with only the phone, the phone is kept. A row with neither adds nothing.
                bool _isExit = false;
                    if (!string.IsNullOrEmpty(_phone))
                    {
                        if (!string.IsNullOrEmpty(_mobile))
                        {
                            foreach (string m in rps)
                            {
                                if (m == _mobile)
                                {
                                    _isExit = true;
                                    break;
                                }
                            }
                            if (!_isExit)
                            {
                                rps.Add(_mobile);
                            }
                        }
                        else
                        {
                            foreach (string m in rps)
                            {
                                if (m == _phone)
                                {
                                    _isExit = true;
                                    break;
                                }
                            }
                            if (!_isExit)
                            {
                                rps.Add(_phone);
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(_mobile))
                    {
                        foreach (string m in rps)
                        {

                            if (m == _mobile)
                            {
                                _isExit = true;
                                break;
                            }
                        }
                        if (!_isExit)
                        {
                            rps.Add(_mobile);
                        }
                    }
                }
            return rps;
        }
        /// <summary>
        /// Same classification as getOrderFromExcel, but the first line supplies the header names
        /// by column index and every later line supplies values.
        /// </summary>
        private IList<string> getOrderFromCsv(StreamReader sr, bool import)
        {
            IList<string> rps = new List<string>();
            Dictionary<int, string> headerDic = new Dictionary<int, string>();
            string phones = ConfigData.GetSysConfig("AppConfig", "Basic", "receiverphoneStr", "");
            if (string.IsNullOrEmpty(phones))
            {
                phones = "收件人电话,买家电话,收货人电话,联系电话,电话,收货人手机电话";
            }
            string mobiles = ConfigData.GetSysConfig("AppConfig", "Basic", "receivermobileStr", "");
            if (string.IsNullOrEmpty(mobiles))
            {
                mobiles = "收件人手机,买家手机,收货人手机,联系手机,手机,联系方式";
            }
            // These are declared outside the row loop, so each row starts with the values the
            // previous row left. The header line sets neither.
            string _mobile = string.Empty;
            string _phone = string.Empty;
            while (sr.Peek() >= 0)
            {
                // Quotes and '=' are removed before splitting on commas, so a cell written as
                // ="13800000000" becomes 13800000000. Commas inside a value split it into extra
                // columns.
                string[] _nowline = sr.ReadLine().Replace("\"", "").Replace("=", "").Split(',');
                for (int i = 0; i < _nowline.Length; i++)
                {
                    if (!headerDic.ContainsKey(i))
                    {
                        headerDic.Add(i, _nowline[i].Trim());
                    }
                    else
                    {
                        if (getValue(headerDic[i], phones))
                        {
                            // Leading or trailing single quotes, used to keep spreadsheet numbers
                            // as text, are trimmed.
                            _phone = DataConvert.ToString(_nowline[i]).Trim('\'');
                        }
                        else if (getValue(headerDic[i], mobiles))
                        {
                            _mobile = DataConvert.ToString(_nowline[i]).Trim('\'');
                        }
                    }
                }
                bool _isExit = false;
                if (!string.IsNullOrEmpty(_phone))
                {
                    if (!string.IsNullOrEmpty(_mobile))
                    {
                        foreach (string m in rps)
                        {
                            if (m == _mobile)
                            {
                                _isExit = true;
                                break;
                            }
                        }
                        if (!_isExit)
                        {
                            rps.Add(_mobile.Trim());
                        }
                    }
                    else
                    {
                        foreach (string m in rps)
                        {
                            if (m == _phone)
                            {
                                _isExit = true;
                                break;
                            }
                        }
                        if (!_isExit)
                        {
                            rps.Add(_phone.Trim());
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(_mobile))
                {
                    foreach (string m in rps)
                    {
                        if (m == _mobile)
                        {
                            _isExit = true;
                            break;
                        }
                    }
                    if (!_isExit)
                    {
                        rps.Add(_mobile.Trim());
                    }
                }
            }
            return rps;
        }
        /// <summary>
        /// 显示会员
        /// </summary>
        /// <param name="mobileList"></param>
        private void GetMobiles(IList<string> mobileList)
        {
            // Filters the imported numbers through CheckMobile into _mobileList and shows them
            // ';'-joined. The label reports the total imported and how many were dropped, for
            // example 10 imported with 1 not matching. It then re-checks the balance using the
            // segment count of the current text, without the opt-out suffix.
            int noCollectCount = 0;
            int collectCount = 0;
            _mobileList.Clear();
            StringBuilder itemsb = new StringBuilder();
            if (mobileList != null && mobileList.Count > 0)
            {
                collectCount = mobileList.Count;
                foreach (string mobile in mobileList)
                {
                    if (CheckMobile(mobile))
                    {
                        itemsb.Append(mobile + ";");
                        _mobileList.Add(mobile);
                    }
                    else
                    {
                        noCollectCount++;
                    }
                }
            }
            txtImportMobiles.Text = itemsb.ToString().Trim(';');
            lblmessage.Visible = true;
            lblmessage.Text = "共导入" + collectCount + "个手机号，其中有" + noCollectCount + "个不符合！（系统自动过滤不符合的手机号）";
            string message = "【" + this.cmbsignature.Text + "】" + this.txtTemplateMessage.Text.Trim();
            int wordAccount = message.Length;
            int count = wordAccount / 70;
            if (wordAccount % 70 > 0)
                count += 1;
            CheckCount(count);

        }
        /// <summary>
        /// 检查手机号
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        private bool CheckMobile(string mobile)
        {
            // All three patterns need exactly 11 digits starting with 1. The third pattern accepts
            // any 1, then 3, 4, 5, 7 or 8, then nine more digits, so it covers the other two. For
            // example, "13812345678" passes, while "12812345678" and a 10-digit number fail.
            string yidong = @"^1[3578][01379]\d{8}$";
            Regex yidongreg = new Regex(yidong);

            string liantong = @"^1[34578][01256]\d{8}$";
            Regex liantongreg = new Regex(liantong);

            string guangdian = @"^(134[012345678]\d{7}|1[34578][0123456789]\d{8})$";
            Regex guangdianreg = new Regex(guangdian);

            if (yidongreg.IsMatch(mobile) || liantongreg.IsMatch(mobile) || guangdianreg.IsMatch(mobile))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reports whether the header contains any comma-separated keyword as a substring. For
        /// example, the header "买家手机号码" contains "手机" and matches the mobile list.
        /// </summary>
        private bool getValue(string excelValue, string configValue)
        {
            string[] configValues = configValue.Split(',');
            foreach (string val in configValues)
            {
                // IndexOf of an empty string is 0, so an empty entry in the list, such as one left
                // by a trailing comma, matches every header.
                if (excelValue.IndexOf(val) >= 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Exact-match variant: a header equals a keyword either as written or after trimming '*',
        /// so "*手机" matches "手机".
        /// </summary>
        private bool getEqualValue(string excelValue, string configValue)
        {
            string[] configValues = configValue.Split(',');
            foreach (string val in configValues)
            {
                if (excelValue == val || excelValue.Trim('*') == val)
                    return true;
            }
            return false;
        }
        #endregion

        #region private method
        /// <summary>
        /// Enter (KeyValue 13) in the signature box validates the typed signature and, when
        /// Presenter.CheckSigbature accepts it, stores it and adds it to the drop-down.
        /// </summary>
        private void cmbsignature_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                string signa = cmbsignature.Text.Trim();
                string checkresult = CheckSignature(signa);
                if (!string.IsNullOrEmpty(checkresult))
                {
                    XtraMessageBox.Show(checkresult);
                    return;
                }
                if (!string.IsNullOrEmpty(signa) && Presenter.CheckSigbature(signa))
                {
                    // Only the name and modification time are set. The presenter stores the
                    // record, and its Id is then read back as the new item's Value.
                    Sys_SmsSignature sms = new Sys_SmsSignature();
                    sms.SignatureName = signa;
                    sms.ModifyTime = DateTime.Now;
                    Presenter.InsertSignature(sms);
                    Bean nb = new Bean();
                    nb.Name = signa;
                    nb.Value = sms.Id.ToString();
                    // The current bound list is reused and appended to. InitcmbSignature first
                    // binds an empty list so that this same instance is picked up again.
                    IList<Bean> signaList = cmbsignature.DataSource as IList<Bean> ?? new List<Bean>();
                    signaList.Add(nb);
                    // The template's signature is updated first so that InitcmbSignature selects
                    // the new entry by text.
                    if (this._template != null)
                    {
                        _template.TemplateSignature = signa;
                    }
                    InitcmbSignature(signaList);
                }
            }
        }
        #endregion

        private void SMSMarketingTemplateManageView_Load(object sender, EventArgs e)
        {
        }

        #region 其它
        private void txtTemplateMessage_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the caret position.
            _txtStation = txtTemplateMessage.SelectionStart;
        }
        private void txtTemplateMessage_KeyUp(object sender, KeyEventArgs e)
        {
            _txtStation = txtTemplateMessage.SelectionStart;
        }
        /// <summary>
        /// Returns the trimmed box text with any bracketed copy of the given signature and the
        /// opt-out suffix removed. For example, "【ABC】Hi退订回复T" with signature "ABC" gives "Hi".
        /// Brackets around a different signature are left in place.
        /// </summary>
        private string GetTemplateMessage(string signature)
        {
            string template = txtTemplateMessage.Text.Trim();
            if (template.Contains("【" + signature + "】"))
            {
                template = template.Replace("【" + signature + "】", "");
            }
            if (template.Contains("退订回复T"))
            {
                template = template.Replace("退订回复T", "");
            }
            return template;
        }
        /// <summary>
        /// Square brackets in any position make the text fail, since messages sent to given numbers
        /// may not contain tags.
        /// </summary>
        private bool CheckTags(string message)
        {
            if (message.Contains("[") || message.Contains("]"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查短信余额
        /// </summary>
        /// <param name="count"></param>
        private void CheckCount(int count)
        {
            // Shows the recharge prompt when recipients times segments exceeds the balance from
            // the presenter. For example, 3 numbers at 2 segments need 6, so a balance of 5 shows
            // it and a balance of 6 hides it. With no recipients the total is 0 and the prompt is
            // hidden unless the balance is negative.
            var mobileCount = _mobileList.Count;
            var totalcount = mobileCount * count;
            var messagecount = Presenter.GetUserMessageCount();
            if (totalcount > messagecount)
            {
                SetVisible(true);
            }
            else
            {
                SetVisible(false);
            }
        }
        /// <summary>
        /// 现实充值
        /// </summary>
        /// <param name="visible"></param>
        private void SetVisible(bool visible)
        {
            // The warning label and the recharge button always change visibility together.
            lblcountMessage.Visible = visible;
            btnRecharge.Visible = visible;
        }
        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecharge_Click(object sender, EventArgs e)
        {
            // The recharge page address comes from the presenter and opens in the default browser.
            string url = Presenter.GetTurnUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
        /// <summary>
        /// 内容变更后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTemplateMessage_TextChanged(object sender, EventArgs e)
        {
            // Every text change, including the one btnAddLink_Click makes, rebuilds the preview,
            // the character count and the balance check.
            SetPreViewMessage();
        }
        /// <summary>
        /// Builds the full outgoing form, bracketed signature plus trimmed text plus the opt-out
        /// suffix, and counts 70 characters per segment. For example, signature "ABC" (5 with
        /// brackets), a 60-character body and the 5-character suffix give 70 characters and exactly
        /// 1 message; one more character makes 2.
        /// </summary>
        private void SetPreViewMessage()
        {
            string message = "【" + this.cmbsignature.Text + "】" + this.txtTemplateMessage.Text.Trim();
            if (!string.IsNullOrEmpty(message))
            {
                message = message + "退订回复T";
                int wordAccount = message.Length;
                int count = wordAccount / 70;
                if (wordAccount % 70 > 0)
                    count += 1;
                lblmessageCount.Text = "约-" + wordAccount + "-个字符,约" + count + "条短信";
                CheckCount(count);
                txtMessgaePreView.Text = message;
            }
            else
            {
                lblmessageCount.Text = "约-" + 0 + "-个字符,约" + 0 + "条短信";
            }
        }
        /// <summary>
        /// 手动输入手机号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMobile_EditValueChanged(object sender, EventArgs e)
        {
            // Re-parses the manual box on every edit, so the recipient list always follows the
            // typed text. Text without ';' is treated as a single number, and an empty box only
            // hides the label while keeping the previous list.
            string mobile = this.txtMobile.Text.Trim(';');
            if (!string.IsNullOrEmpty(mobile))
            {
                int count = 0;
                int noCollectCount = 0;
                // With separators the same split, validation and duplicate rule as
                // txtMobile_KeyDown apply, and duplicates count as not matching.
                if (mobile.Contains(";"))
                {
                    string[] mobs = mobile.Split(';');
                    if (mobs != null && mobs.Length > 0)
                    {
                        _mobileList.Clear();
                        count = mobs.Length;
                        for (int i = 0; i < mobs.Length; i++)
                        {
                            if (CheckMobile(mobs[i]) && !_mobileList.Contains(mobs[i]))
                            {
                                _mobileList.Add(mobs[i]);
                            }
                            else
                            {
                                noCollectCount++;
                            }
                        }
                        lblinputMessage.Visible = true;
                        lblinputMessage.Text = "共输入" + count + "个手机号，其中有" + noCollectCount + "个不符合！（系统自动过滤不符合的手机号）";
                    }
                }
                else
                {
                    _mobileList.Clear();
                    if (CheckMobile(mobile))
                    {
                        _mobileList.Add(mobile);
                    }
                    else
                    {
                        // This leaves noCollectCount at 1 for an invalid single number.
                        noCollectCount = noCollectCount += 1;
                    }
                    lblinputMessage.Visible = true;
                    lblinputMessage.Text = "共输入" + 1 + "个手机号，其中有" + noCollectCount + "个不符合！（系统自动过滤不符合的手机号）";
                }
                string message = "【" + this.cmbsignature.Text + "】" + this.txtTemplateMessage.Text.Trim();
                int wordAccount = message.Length;
                int count1 = wordAccount / 70;
                if (wordAccount % 70 > 0)
                    count1 += 1;
                CheckCount(count1);
            }
            else
            {
                lblinputMessage.Visible = false;
            }
        }
        private void btnSelected_Click(object sender, EventArgs e)
        {
            // Asks the presenter for a template of type 6, matching the default TemplateType used
            // for new templates. A null result leaves the editor unchanged.
            Sys_SmsTemplate usTemplate = Presenter.OnStartTemplateSelectedView(6);
            InitTemplate(usTemplate);
        }
        private void btnAddLink_Click(object sender, EventArgs e)
        {
            // The returned short link is appended with a space on each side. A null or empty
            // result adds nothing.
            string url = Presenter.AddShortLink();
            if (!string.IsNullOrEmpty(url))
            {
                this.txtTemplateMessage.Text = this.txtTemplateMessage.Text + " " + url + " ";
            }

        }
        /// <summary>
        /// Returns an error text, or an empty string when the signature is valid. It must be 2 to 8
        /// characters, contain no spaces, and use only CJK ideographs from U+4E00 to U+9FBB,
        /// letters or digits. For example, "商城A1" passes, while "商城!" returns the special-character
        /// message listing "! ".
        /// </summary>
        private string CheckSignature(string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                return "短信签名不能为空！";
            }
            // Length counts UTF-16 code units, so each common CJK ideograph counts as one
            // character.
            if (signature.Length < 2 || signature.Length > 8)
            {
                return "短信签名必须在2-8个字符之间！";
            }
            if (signature.Contains(" "))
            {
                return "短信签名不能带空格！";
            }
            char[] vs = signature.ToCharArray();
            string result = string.Empty;
            foreach (char c in vs)
            {
                // Characters outside the ideograph range still pass if char.IsLetter or
                // char.IsNumber accepts them. Every other character is listed, followed by a
                // space.
                if (c < 0x4e00 || c > 0x9FBB)
                {
                    if (!char.IsLetter(c) && !char.IsNumber(c))
                    {
                        result = result + c + " ";
                    }
                }
            }
            if (!string.IsNullOrEmpty(result))
            {
                result = "短信签名中存在特殊字符:" + result;
            }
            return result;
        }
        private bool CheckMessage()
        {
            // Works on the raw box text, so fullwidth signature brackets, '+' and '&' anywhere in
            // it make the check fail.
            string message = txtTemplateMessage.Text.Trim();
            if (message.Contains("【") || message.Contains("】") || message.Contains("+") || message.Contains("&"))
            {
                return false;
            }
            return true;
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
            // Delegates signature entry to the presenter; the combo box is not rebound here.
            Presenter.SetSignatureName();
        }

        private void cmbsignature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching signatures changes the bracketed prefix, so the preview, count and balance
            // check are recomputed.
            SetPreViewMessage();
        }
        private void SMSMarketingTemplateManageView_Paint(object sender, PaintEventArgs e)
        {
            // Runs the layout on every paint, so the button positions follow resizing.
            InitLocation();
        }
        /// <summary>
        /// Maps a template state to its display text. Any value other than the three listed,
        /// including −1 for a template that has not been stored, shows as not yet submitted.
        /// </summary>
        private string GetTemplateState(int state)
        {
            switch (state)
            {
                case (int)RenrafenProEnum.SmsTemplateState.待审核:
                    {
                        return "待审核";
                    }
                case (int)RenrafenProEnum.SmsTemplateState.审核通过:
                    {
                        return "审核通过";
                    }
                case (int)RenrafenProEnum.SmsTemplateState.审核未通过:
                    {
                        return "审核未通过";
                    }
                default:
                    {
                        return "待提交审核";
                    }
            }
        }

        /// <summary>
        /// 提交审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAuditing_Click(object sender, EventArgs e)
        {
            // Submits the current signature and text for template audit without sending. It
            // applies the same defaults and the same signature and content gates as
            // btImportNext_Click, but no TemplateId is set on a newly created template.
            var stateMessage = string.Empty;
            string signature = DataConvert.ToString(cmbsignature.Text);
            if (_template == null)
            {
                _template = new Sys_SmsTemplate();
                _template.TemplateProductId = TemplateProductIdGettter.GetTemplateProductIdByEnum(TemplateProductIdEnum.定向营销);
                _template.TemplateType = 6;
                _template.TemplateSkuId = 5;
                _template.TemplateSkuName = "常用";
                _template.IsSys = 0;
                _template.State = -1;
            }
            //检查签名是否合法
            string checkresult = CheckSignature(signature);
            if (!string.IsNullOrEmpty(checkresult))
            {
                XtraMessageBox.Show(checkresult, "提示", MessageBoxButtons.OK);
                return;
            }
            Sys_SmsSignature smsSignature = Presenter.CheckSignatureIsAuditing(signature, out stateMessage);
            if (smsSignature != null)
            {
                if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.待提交审核)
                {
                    if (XtraMessageBox.Show("签名还未提交审核，是否立即提交审核？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (Presenter.UpdateSignaTure(smsSignature))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该签名进行发送短信！"
                                + "\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改签名！");
                        }
                        else
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服!");
                        }
                    }
                    return;
                }
                else if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.待审核)
                {
                    XtraMessageBox.Show("签名处于待审核中，请确定签名审核通过后再进行发送短信！");
                    return;
                }
                else if (smsSignature.State == (int)RenrafenProEnum.SmsSignatureState.审核未通过)
                {
                    XtraMessageBox.Show("当前签名审核未通过，不能够进行短信发送。原因为：\r\n" + smsSignature.Remark);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("当前签名为空,请先添加改签名！", "提示", MessageBoxButtons.OK);
                return;
            }
            // Unlike the send path, this uses the raw box text rather than GetTemplateMessage, so
            // an opt-out suffix typed into the box is not removed before the checks.
            string TemplateMessage = txtTemplateMessage.Text.Trim();
            if (string.IsNullOrEmpty(TemplateMessage))
            {
                XtraMessageBox.Show("请先设置发送内容！", "提示", MessageBoxButtons.OK);
                return;
            }
            bool checkmessage = CheckMessage();
            if (!checkmessage)
            {
                XtraMessageBox.Show("发送内容中不能带有 +、&、【、】 等符号！", "提示", MessageBoxButtons.OK);
                return;
            }
            bool checktags = CheckTags(TemplateMessage);
            if (!checktags)
            {
                XtraMessageBox.Show("指定号码发送的短信内容不能带上标签“[]”,请先编辑好模板再进行短信发送！", "提示", MessageBoxButtons.OK);
                return;
            }
            var prohibitedWords = SendUserMessageHelper.CheckProhibitedWords(TemplateMessage);
            if (!string.IsNullOrEmpty(prohibitedWords))
            {
                XtraMessageBox.Show("当前模板存在违禁词：" + prohibitedWords + "，为了增加发送成功率，在模板中请不要包含违禁词!", "提示", MessageBoxButtons.OK);
                return;
            }
            var sensitiveWords = SendUserMessageHelper.CheckSensitiveWords("【" + signature + "】" + TemplateMessage);
            if (!string.IsNullOrEmpty(sensitiveWords))
            {
                XtraMessageBox.Show("当前模板存在敏感词：“" + sensitiveWords + "”，为了增加发送成功率，在模板中请不要包含这些敏感词!", "提示", MessageBoxButtons.OK);
                return;
            }
            TemplateMessage = SendUserMessageHelper.ReturnTemplateMessage(TemplateMessage, signature);

            Sys_SmsTemplate template = Presenter.GetTemplateByMessageAndSignature(TemplateMessage, signature, this._template.TemplateType);
            // No confirmation is asked here. A text or signature with no stored match is reset to
            // a new template and submitted directly.
            if (template == null)
            {
                _template.Id = 0;
                _template.State = -1;
                _template.TemplateId = "";
            }
            else
            {
                _template = template;
            }
            _template.TemplateSignature = signature;
            _template.TemplateMessage = TemplateMessage;
            bool check = Presenter.CheckTemplateIsAuditing(_template, out stateMessage);
            if (check)
            {
                if (_template.State == (int)RenrafenProEnum.SmsTemplateState.待提交审核)
                {
                    // Submits the template with the same false flag as the send path. The result
                    // replaces _template and is loaded back into the editor.
                    Sys_SmsTemplate rstTemplate = Presenter.AuditingTempalte(_template, out stateMessage, false);
                    if (rstTemplate != null)
                    {
                        if (rstTemplate.State == (int)RenrafenProEnum.SmsTemplateState.待提交审核)
                        {
                            XtraMessageBox.Show("提交审核失败，请稍后再重新进行提交或者联系客服！原因:" + stateMessage);
                        }
                        else if (rstTemplate.State >= (int)RenrafenProEnum.SmsTemplateState.待审核 && string.IsNullOrEmpty(stateMessage))
                        {
                            XtraMessageBox.Show("提交审核成功，将会在一个工作日内进行审核（如有急需，请联系客服），审核通过后，即可使用该模板进行发送短信！"
                                + "\r\n \r\n如未通过审核，请注意查看审核未通过的原因，及时修改模板内容！");
                        }
                        else
                        {
                            XtraMessageBox.Show(stateMessage);
                        }
                        InitTemplate(rstTemplate);
                        _template = rstTemplate;
                        return;
                    }
                    else
                    {
                        XtraMessageBox.Show(stateMessage);
                    }
                    return;
                }
                else
                {
                    // For a template already submitted, a message from the audit check takes
                    // priority over the per-state notices below.
                    if (!string.IsNullOrEmpty(stateMessage))
                    {
                        XtraMessageBox.Show(stateMessage);
                        return;
                    }
                    else
                    {
                        if (_template.State == (int)RenrafenProEnum.SmsTemplateState.待审核)
                        {
                            XtraMessageBox.Show("模板待审核中，请勿重复提交!");
                            return;
                        }
                        else if (_template.State == (int)RenrafenProEnum.SmsTemplateState.审核通过)
                        {
                            XtraMessageBox.Show("模板已通过审核，请勿重复提交!");
                            return;
                        }
                        else if (_template.State == (int)RenrafenProEnum.SmsTemplateState.审核未通过)
                        {
                            XtraMessageBox.Show("模板未通过审核，请确认模板内容是否符合，修改内容后再提交!");
                            return;
                        }
                    }
                }
            }
            else
            {
                // A false verdict shows the presenter's message as-is, which may be empty.
                XtraMessageBox.Show(stateMessage);
            }
        }
    }
}
