/*
 * Dialog for creating or editing a rating template: star level plus review text. The caller fills
 * the fields through the constructor and must set Presenter. On OK, IsContentValidate checks the
 * text, the star text is turned back into a number, and the template is passed to
 * Presenter.SaveTemplate. The dialog then closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{

    /// <summary>
    /// 新增/修改批量评价模板内容
    /// </summary>
    public class EditTradeRateTemplateView : DevExpress.XtraEditors.XtraForm
    {
        public string content = string.Empty;
        /// <summary>
        /// This must be assigned before OK is clicked, because btnEdit_Click calls SaveTemplate on
        /// it.
        /// </summary>
        public IBatchTradeRatePresenter Presenter;

        public int templateId;//模板ID
        public int level;//评分等级
        public bool isDefault;//是否默认模板

        private IContainer components = null;
        private RichTextBox rtbContent;
        private Label label3;
        private Label label2;
        private ComboBox cmbLevel;
        private SimpleButton btnEdit;
        private SimpleButton btnCancel;
        private Label label5;
        private Label label4;

        /// <summary>
        /// With this constructor the fields keep their defaults (templateId 0) and cmbLevel starts
        /// empty.
        /// </summary>
        public EditTradeRateTemplateView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Levels 1–4 select the matching star text. Any other value, such as 0 or 7, shows 5
        /// stars.
        /// </summary>
        public EditTradeRateTemplateView(int templatedId, bool isDefault, string content, int apraiseLevel)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
            this.templateId = templatedId;
            this.isDefault = isDefault;
            this.rtbContent.Text = content;
            this.level = apraiseLevel;
            if (level == 1)
            {
                this.cmbLevel.Text = "1星";
            }
            else if (level == 2)
            {
                this.cmbLevel.Text = "2星";
            }
            else if (level == 3)
            {
                this.cmbLevel.Text = "3星";
            }
            else if (level == 4)
            {
                this.cmbLevel.Text = "4星";
            }
            else
            {
                this.cmbLevel.Text = "5星";
            }
        }

        /// <summary>
        /// Validation uses the trimmed text, but the untrimmed text is saved.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {

            //评价内容不能为空
            if (this.rtbContent.Text.Trim() == "")
            {
                XtraMessageBox.Show("请输入评价内容", "操作提示");
                return;
            }

            //评价内容不能超过150个汉字且不能包含非法字符
            string mes = IsContentValidate(this.rtbContent.Text.Trim());
            if (mes.Length > 0)
            {
                XtraMessageBox.Show(mes, "操作提示");
                return;
            }

            //保存模板
            Bill_appraiseTemplate template = new Bill_appraiseTemplate();
            template.Appraisecontent = this.rtbContent.Text;
            template.Id = this.templateId;
            // The text is mapped back to a number. cmbLevel is editable, so any typed text that is
            // not one of the 1–4 star entries saves as level 5.
            if (cmbLevel.Text == "1星")
            {
                template.Appraiselevel = 1;
            }
            else if (cmbLevel.Text == "2星")
            {
                template.Appraiselevel = 2;
            }
            else if (cmbLevel.Text == "3星")
            {
                template.Appraiselevel = 3;
            }
            else if (cmbLevel.Text == "4星")
            {
                template.Appraiselevel = 4;
            }
            else
            {
                template.Appraiselevel = 5;
            }
            template.IsDefault =this.isDefault;

            this.Presenter.SaveTemplate(template);     
            // DialogResult is set before Close so the caller can tell the template was saved.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 评价内容校验
        /// 评价内容不能超过150个汉字且不能包含非法字符(JS或URL)
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string IsContentValidate(string content)
        {
            string error = string.Empty;
            string error2 = string.Empty;
            if (string.IsNullOrEmpty(content))
            {
                return error;
            }

            // The length is counted in bytes of the system default encoding. Where a Chinese
            // character takes two bytes, 300 bytes is 150 characters, so 151 such characters (302
            // bytes) fail.
            if (Encoding.Default.GetBytes(content).Length > 300)
            {
                error = "评价内容不能超过150个汉字";
            }

            // A case-insensitive match anywhere in the text counts. For example, "abc.COM"
            // matches.
            string pattern = @"http://|ftp://|https://|www\.|\.com|\.cn|\.net";
            Match url = Regex.Match(content, pattern, RegexOptions.IgnoreCase);
            if (url.Success)
            {
                error2 += "浏览器地址(URL),";
            }

            // This matches a full script block, or a lone opening or closing script tag.
            pattern = @"<script[\s\S]+</script *>|<script>|</script>";
            Match js = Regex.Match(content, pattern, RegexOptions.IgnoreCase);
            if (js.Success)
            {
                error2 += "脚本语句,";
            }
            // Each found item is added to error2 with a trailing comma and then joined to the
            // length message. For example, a URL plus a script with no length error gives
            // "评价内容不能包含浏览器地址(URL),脚本语句,".
            if (error == string.Empty)
            {
                if (error2 != string.Empty)
                {
                    error = "评价内容不能包含" + error2;
                }
            }
            else
            {
                if (error2 != string.Empty)
                {
                    error = error + "不能包含" + error2;
                }
            }

            // The final TrimEnd drops that trailing comma. A length-only message has no comma, so
            // it is unchanged.
            return error.TrimEnd(',');
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbLevel lists the levels from 5 down to 1. The red "*" beside the content box marks it
        /// as required.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbContent = new RichTextBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.cmbLevel = new ComboBox();
            this.btnEdit = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.label5 = new Label();
            this.label4 = new Label();
            this.SuspendLayout();
            // 
            // rtbContent
            // 
            this.rtbContent.Location = new Point(82, 66);
            this.rtbContent.Name = "rtbContent";
            this.rtbContent.Size = new Size(385, 112);
            this.rtbContent.TabIndex = 10;
            this.rtbContent.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 116);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "评价内容";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 36);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "评分";
            // 
            // cmbLevel
            // 
            this.cmbLevel.FormattingEnabled = true;
            this.cmbLevel.Items.AddRange(new object[] {
            "5星",
            "4星",
            "3星",
            "2星",
            "1星"});
            this.cmbLevel.Location = new Point(82, 30);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.Size = new Size(121, 20);
            this.cmbLevel.TabIndex = 7;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new Point(300, 257);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "确定";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(392, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(79, 181);
            this.label5.Name = "label5";
            this.label5.Size = new Size(363, 14);
            this.label5.TabIndex = 13;
            this.label5.Text = "评价内容不能超过150个汉字且不能包含非法字符(JS,URL或禁用词)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Red;
            this.label4.Location = new Point(63, 118);
            this.label4.Name = "label4";
            this.label4.Size = new Size(14, 14);
            this.label4.TabIndex = 14;
            this.label4.Text = "*";
            // 
            // EditTradeRateTemplateView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(483, 295);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.rtbContent);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbLevel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTradeRateTemplateView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "评价模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
}
}
