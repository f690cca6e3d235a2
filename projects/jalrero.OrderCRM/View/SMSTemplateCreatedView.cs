// SMSTemplateCreatedView: the dialog 新建模板 that SMSTemplateCreatedPresenter opens (选择模板 → 新建模板); no part holds it (nor a copy in another tool),
// written in its plainest form from the presenter's calls: the default text (InitTemplateMessage), the tags to insert (InittagLblPanal), the
// signature and kind choices, 插入链接 (OnAddLink), 签名管理 (SetSignatureName) and 保存 (CheckTemplateRepeat, InsertSignature for a new signature,
// InsertTempalte), OK when saved.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.View
{
    public class SMSTemplateCreatedView : XtraForm
    {
        private readonly ComboBox cmbTemplateSkuType = new ComboBox { Location = new Point(60, 10), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbTemplateSkuType" };
        private readonly ComboBox cmbSignature = new ComboBox { Location = new Point(240, 10), Size = new Size(120, 21), Name = "cmbSignature" };
        private readonly FlowLayoutPanel tagLblPanal = new FlowLayoutPanel { Location = new Point(10, 40), Size = new Size(450, 45), Name = "tagLblPanal" };
        private readonly TextBox txtMessage = new TextBox { Location = new Point(10, 90), Size = new Size(450, 110), Multiline = true, Name = "txtMessage" };
        private readonly Label lblCount = new Label { Location = new Point(10, 208), AutoSize = true, Name = "lblCount" };
        private int _templateType;
        private bool _isEditor;
        private int _templateId;

        public ISMSTemplateCreatedPresenter Presenter { get; set; }

        public SMSTemplateCreatedView()
        {
            Button btnSignature = new Button { Location = new Point(370, 8), Size = new Size(90, 25), Text = "签名管理", Name = "btnSignature" };
            Button btnLink = new Button { Location = new Point(200, 230), Size = new Size(80, 26), Text = "插入链接", Name = "btnLink" };
            Button btnSave = new Button { Location = new Point(290, 230), Size = new Size(80, 26), Text = "保存", Name = "btnSave" };
            Button btnCancel = new Button { Location = new Point(380, 230), Size = new Size(80, 26), Text = "取消", DialogResult = DialogResult.Cancel };
            btnSignature.Click += (s, e) => Presenter.SetSignatureName();
            btnLink.Click += (s, e) => Insert(Presenter.OnAddLink());
            btnSave.Click += new EventHandler(btnSave_Click);
            txtMessage.TextChanged += (s, e) => lblCount.Text = "已输入" + txtMessage.Text.Length + "字";
            Controls.AddRange(new Control[] { new Label { Location = new Point(10, 13), AutoSize = true, Text = "类型" }, cmbTemplateSkuType,
                new Label { Location = new Point(195, 13), AutoSize = true, Text = "签名" }, cmbSignature, btnSignature, tagLblPanal, txtMessage, lblCount, btnLink, btnSave, btnCancel });
            CancelButton = btnCancel;
            Text = "新建模板";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(470, 265);
        }

        public void InitTemplateMessage(Sys_SmsTemplate template)
        {
            txtMessage.Text = template == null ? string.Empty : template.TemplateMessage;
        }

        /// <summary>
        /// 每个标签一个链接，点击插入到光标处
        /// </summary>
        public void InittagLblPanal(IList<string> tags)
        {
            tagLblPanal.Controls.Clear();
            foreach (string tag in tags)
            {
                LinkLabel link = new LinkLabel { AutoSize = true, Text = tag };
                link.LinkClicked += (s, e) => Insert(tag);
                tagLblPanal.Controls.Add(link);
            }
        }

        public void InitcmbSignature(IList<Bean> signatures)
        {
            cmbSignature.DataSource = signatures;
            cmbSignature.DisplayMember = "Name";
            cmbSignature.ValueMember = "Value";
        }

        public void InitcmbTempalteskuType(IList<Bean> skuTypes)
        {
            cmbTemplateSkuType.DataSource = skuTypes;
            cmbTemplateSkuType.DisplayMember = "Name";
            cmbTemplateSkuType.ValueMember = "Value";
        }

        public void InitView(int templateType, bool isEditor, int templateId)
        {
            _templateType = templateType;
            _isEditor = isEditor;
            _templateId = templateId;
        }

        private void Insert(string text)
        {
            if (!string.IsNullOrEmpty(text))
                txtMessage.SelectedText = text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message = txtMessage.Text.Trim();
            string signature = cmbSignature.Text.Trim();
            Bean skuType = cmbTemplateSkuType.SelectedItem as Bean;
            if (message.Length == 0 || signature.Length == 0 || skuType == null)
            {
                XtraMessageBox.Show("请填写签名和短信内容", "提示", MessageBoxButtons.OK);
                return;
            }
            int skuId = DataConvert.ToInt(skuType.Value);
            if (!Presenter.CheckTemplateRepeat(skuId, message))
            {
                XtraMessageBox.Show("该模板已存在", "提示", MessageBoxButtons.OK);
                return;
            }
            if (Presenter.CheckSigbature(signature))
            {
                Sys_SmsSignature newSignature = new Sys_SmsSignature();
                newSignature.SignatureName = signature;
                newSignature.ModifyTime = DateTime.Now;
                Presenter.InsertSignature(newSignature);
            }
            Sys_SmsTemplate template = new Sys_SmsTemplate();
            if (_isEditor)
                template.Id = _templateId;
            template.TemplateType = _templateType;
            template.TemplateSkuId = skuId;
            template.TemplateSkuName = skuType.Name;
            template.TemplateSignature = signature;
            template.TemplateMessage = message;
            template.TemplateProductId = string.Empty;
            template.TemplateId = string.Empty;
            template.State = (int)TemplateState.待提交审核;
            Presenter.InsertTempalte(template, _isEditor);
            DialogResult = DialogResult.OK;
        }
    }
}
