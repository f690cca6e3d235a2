/*
 * Shows and edits the print settings for an invoice report template, and writes them both to a
 * Grid++ report file on disk and through a presenter. The constructor loads the report file, then
 * InitalView fills the controls from the presenter's settings entity and the loaded report, and
 * only then hooks change events, so loading never counts as an edit. Any later edit sets a dirty
 * flag. SaveSettings copies the controls into a new entity, applies fonts, visibility, paper,
 * margins, page breaks and orientation to the report, saves the file and passes the entity to the
 * presenter. The confirm button and form closing both check the dirty and saved flags before the
 * form may close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public class InvoivePrintContentSetView : XtraForm
    {
        /// <summary>
        /// Backing tables for the title and body font-size combo boxes, built in InitialComBox and
        /// recreated on each InitalView call.
        /// </summary>
        private System.Data.DataTable dtFontSizes;
        private System.Data.DataTable dtCntFontSizes;
        /// <summary>
        /// Set by PageContentChange on any edit after loading; nothing shown resets it, so once
        /// true it stays true for the life of the form.
        /// </summary>
        private bool isPageContentModified;
        /// <summary>
        /// True only after SaveSettings runs to its end; callers read it to tell whether a save
        /// attempt succeeded before letting the form close.
        /// </summary>
        private bool isSaved;

        /// <summary>
        /// Report template edited by this form; it is filled from deliveryReportFile in the
        /// constructor, and AfterGettingSettings reads its paper, margin and orientation values
        /// back into the controls.
        /// </summary>
        protected GridppReport Report = new GridppReportClass();

        private int sysid;

        string deliveryReportFile = string.Empty;
        /// <summary>
        /// Must be assigned before InitalView, SaveSettings or AfterGettingSettings run, since they
        /// call it or depend on data from it.
        /// </summary>
        public IInvoiceTemplateManagePresenter Presenter;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTitle;
        private System.Windows.Forms.CheckBox chkShowPage;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.CheckBox chkShowMemo;
        private System.Windows.Forms.RichTextBox txtMemo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cobFontSize;
        private System.Windows.Forms.ComboBox CobCntFontSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox txtCntFontSizePreview;
        private System.Windows.Forms.RichTextBox txtFontSizePreview;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblPaperWidth;
        private System.Windows.Forms.ComboBox cmbPaperSize;
        private System.Windows.Forms.TextBox txtPaperHigh;
        private System.Windows.Forms.Label lblPHUnit;
        private System.Windows.Forms.Label lblPaperHigh;
        private System.Windows.Forms.Label lblPWUnit;
        private System.Windows.Forms.TextBox txtPaperWidth;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtPrintOffsetL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtPrintOffsetT;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPrintOffsetB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPrintOffsetR;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton robTransverse;
        private System.Windows.Forms.RadioButton robLongitudinal;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkShowCopyTitle;
        private System.Windows.Forms.ComboBox cmbPrintCopies;
        private System.Windows.Forms.TextBox txtCopyTitle4;
        private System.Windows.Forms.TextBox txtCopyTitle3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCopyTitle2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCopyTitle1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private System.Windows.Forms.Panel panelPrint;
        private System.Windows.Forms.RadioButton rdoPrintOne;
        private System.Windows.Forms.RadioButton rdoPrintMore;
        private System.Windows.Forms.Panel panelPaper;
        
        /// <summary>
        /// Loads the template only when the file exists; if it does not, Report keeps whatever
        /// state it was constructed with, and SaveSettings will also skip writing it back.
        /// </summary>
        public InvoivePrintContentSetView(string deliveryReportFile)
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.deliveryReportFile = deliveryReportFile;
            if (File.Exists(deliveryReportFile))
            {
                this.Report.LoadFromFile(deliveryReportFile);
                this.Report.PrintAsDesignPaper = true;
            }
        }

        /// <summary>
        /// Order matters here: the combo boxes need their data sources before AfterGettingSettings
        /// sets SelectedValue, and the change handlers are attached last so that filling the
        /// controls does not mark the settings as modified.
        /// </summary>
        public void InitalView()
        {
            dtFontSizes = new DataTable();
            this.dtCntFontSizes = new DataTable();
            this.InitialComBox();
            InvoiceBillPrintSettingEntity etity = null;
            try
            {
                // A failure to read settings is logged and leaves etity null, which
                // AfterGettingSettings answers with an error message instead of filling the
                // controls.
                etity = this.Presenter.OnGetSettings();
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印设置失败", ex);
            }
            this.AfterGettingSettings(etity);

            //为各控件绑定事件,用于判断设置是否改变
            this.chkShowPage.CheckedChanged += new EventHandler(this.PageContentChange);
            this.chkTitle.CheckedChanged += new EventHandler(this.PageContentChange);
            this.txtTitle.TextChanged += new EventHandler(this.PageContentChange);
            this.cobFontSize.SelectionChangeCommitted += new EventHandler(this.PageContentChange);
            this.CobCntFontSize.SelectionChangeCommitted += new EventHandler(this.PageContentChange);
            this.chkShowMemo.CheckedChanged += new EventHandler(this.PageContentChange);
            this.txtMemo.TextChanged += new EventHandler(this.PageContentChange);
            this.cmbPaperSize.SelectionChangeCommitted += new EventHandler(this.PageContentChange);
            this.rdoPrintMore.CheckedChanged += new EventHandler(this.PageContentChange);
            this.rdoPrintOne.CheckedChanged += new EventHandler(this.PageContentChange);
            this.cmbPrintCopies.SelectionChangeCommitted += new EventHandler(this.PageContentChange);
            this.chkShowCopyTitle.CheckedChanged += new EventHandler(this.PageContentChange);
            this.txtCopyTitle1.TextChanged += new EventHandler(this.PageContentChange);
            this.txtCopyTitle2.TextChanged += new EventHandler(this.PageContentChange);
            this.txtCopyTitle3.TextChanged += new EventHandler(this.PageContentChange);
            this.txtCopyTitle4.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPaperWidth.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPaperHigh.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPrintOffsetL.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPrintOffsetR.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPrintOffsetT.TextChanged += new EventHandler(this.PageContentChange);
            this.txtPrintOffsetB.TextChanged += new EventHandler(this.PageContentChange);
            this.robLongitudinal.CheckedChanged += new EventHandler(this.PageContentChange);
            this.robTransverse.CheckedChanged += new EventHandler(this.PageContentChange);
        }

        /// <summary>
        /// Called from FormClosing. It prompts only when there are unsaved edits; answering No
        /// closes without saving, and answering Yes saves and cancels the close if the save did not
        /// complete, such as on an invalid custom paper size.
        /// </summary>
        private void CloseForm(FormClosingEventArgs e)
        {
            if (this.isPageContentModified && !this.isSaved) //当设置已经修改，而且此前没有进行保存
            {
                if (MessageBox.Show("您已经对设置进行了修改，是否保存?", "保存提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.SaveSettings();
                    if (!this.isSaved)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void PageContentChange(object sender, EventArgs e)
        {
            this.isPageContentModified = true;
        }

        /// <summary>
        /// Fills the title sizes 10 to 24 (15 rows) and body sizes 10 to 16 (7 rows), with name and
        /// id both holding the number as a string. InsertAt at index i - 10 places each row at the
        /// current end, so for i = 12 the row goes to index 2. Binding DataSource replaces the
        /// items listed in InitializeComponent.
        /// </summary>
        private void InitialComBox()
        {
            dtFontSizes.Columns.Add("name");
            dtFontSizes.Columns.Add("id");
            for (int i = 10; i <= 24; i++)
            {
                dtFontSizes.Rows.InsertAt(dtFontSizes.NewRow(), i - 10);
                dtFontSizes.Rows[i - 10]["name"] = i.ToString();
                dtFontSizes.Rows[i - 10]["id"] = i.ToString();
            }
            cobFontSize.DataSource = dtFontSizes;
            cobFontSize.ValueMember = "id";
            cobFontSize.DisplayMember = "name";

            dtCntFontSizes.Columns.Add("name");
            dtCntFontSizes.Columns.Add("id");
            for (int i1 = 10; i1 <= 16; i1++)
            {
                dtCntFontSizes.Rows.InsertAt(dtCntFontSizes.NewRow(), i1 - 10);
                dtCntFontSizes.Rows[i1 - 10]["name"] = i1.ToString();
                dtCntFontSizes.Rows[i1 - 10]["id"] = i1.ToString();
            }
            CobCntFontSize.DataSource = dtCntFontSizes;
            CobCntFontSize.ValueMember = "id";
            CobCntFontSize.DisplayMember = "name";
        }

        /// <summary>
        /// Builds the entity from the controls and applies it to the report. The only early exit is
        /// a custom paper size whose width or height does not parse, which returns before isSaved
        /// is set, so callers keep the form open.
        /// </summary>
        private void SaveSettings()
        {
            InvoiceBillPrintSettingEntity entity = new InvoiceBillPrintSettingEntity();
            entity.showTitle = this.chkTitle.Checked;
            entity.titlecCntent = this.txtTitle.Text;
            entity.showPage = this.chkShowPage.Checked;
            entity.titleSize = this.cobFontSize.Text;
            entity.contentSize = this.CobCntFontSize.Text;
            entity.showMemo = this.chkShowMemo.Checked;
            entity.memo = this.txtMemo.Text;
            // Maps the combo box's display text to the stored code; any other selection leaves
            // paperSize as the new entity holds it, and the paper switch below treats it as a
            // custom size.
            switch (DataConvert.ToString(this.cmbPaperSize.SelectedItem))
            {
                case "A4纸":
                    entity.paperSize = "A4";
                    break;
                case "A5纸":
                    entity.paperSize = "A5";
                    break;
                case "其它纸":
                    entity.paperSize = "Other";
                    break;
            }

            entity.paperWidth = this.txtPaperWidth.Text.Trim();
            entity.paperHigh = this.txtPaperHigh.Text.Trim();
            // Margins are stored as absolute values, so an entry of -5 is saved as "5".
            entity.printOffsetL = Math.Abs(DataConvert.ToDouble(this.txtPrintOffsetL.Text.Trim())).ToString();
            entity.printOffsetR = Math.Abs(DataConvert.ToDouble(this.txtPrintOffsetR.Text.Trim())).ToString();
            entity.printOffsetT = Math.Abs(DataConvert.ToDouble(this.txtPrintOffsetT.Text.Trim())).ToString();
            entity.printOffsetB = Math.Abs(DataConvert.ToDouble(this.txtPrintOffsetB.Text.Trim())).ToString();
            // "0" means several per page and "1" one per page; AfterGettingSettings reads any
            // value other than "0" as one per page.
            entity.copiesPerPerper = this.rdoPrintMore.Checked ? "0" : "1";
            switch (DataConvert.ToString(this.cmbPrintCopies.SelectedItem))
            {
                case "打印1联":
                    entity.printCopies = "1";
                    break;
                case "打印2联":
                    entity.printCopies = "2";
                    break;
                case "打印3联":
                    entity.printCopies = "3";
                    break;
                case "打印4联":
                    entity.printCopies = "4";
                    break;
            }
            entity.showCopyTitle = this.chkShowCopyTitle.Checked;
            entity.copyTitle1 = this.txtCopyTitle1.Text;
            entity.copyTitle2 = this.txtCopyTitle2.Text;
            entity.copyTitle3 = this.txtCopyTitle3.Text;
            entity.copyTitle4 = this.txtCopyTitle4.Text;

            //保存报表
            Font titleFont = new Font("宋体", (float)DataConvert.ToInt(this.cobFontSize.Text), FontStyle.Bold);
            Font contentFont = new Font("宋体", (float)DataConvert.ToInt(this.CobCntFontSize.Text), FontStyle.Regular);
            this.Report.Font.Point = contentFont.Size;


            // Walks every group's header and footer: the control named title follows the title
            // checkbox and text, the one named memoBox is hidden when chkShowCopyTitle is checked,
            // and footer field boxes bound to the memo field follow the memo checkbox.
            foreach (IGRGroup group in this.Report.DetailGrid.Groups)
            {
                foreach (IGRControl control in group.Header.Controls)
                {
                    //抬头
                    if (control.Name == "title")
                    {
                        if (chkTitle.Checked)//设置为显示 
                        {
                            control.Visible = true;
                            control.Font.Point = titleFont.Size;
                            IGRStaticBox staticBox = control.AsStaticBox;
                            staticBox.Text = this.txtTitle.Text;
                        }
                        else//设置为隐藏 
                        {
                            control.Visible = false;
                        }
                    }

                    //联次名称
                    if (control.Name == "memoBox")
                    {
                        if (chkShowCopyTitle.Checked)
                        {
                            control.Visible = false;
                        }
                        else
                        {
                            control.Visible = true;
                        }
                    }
                }

                foreach (IGRControl footerControl in group.Footer.Controls)
                {
                    IGRFieldBox footerFildbox = footerControl as IGRFieldBox;
                    if (footerFildbox != null && footerFildbox.DataField == "memo")
                    {
                        if (chkShowMemo.Checked)
                        {
                            footerFildbox.Visible = true;
                        }
                        else
                        {
                            footerFildbox.Visible = false;
                        }
                    }
                }
            }

            #region 报表打印设置
            // Each case writes the same values to both the design paper and the printer settings.
            // The UI works in millimetres and the report in centimetres, so A4 is 21 by 29.7 and a
            // custom width of 210 becomes 21.
            string paperSize = entity.paperSize;
            switch (paperSize)
            {
                case "A5":
                    this.Report.DesignPaperSize = 11;
                    this.Report.DesignPaperName = "A5";
                    this.Report.DesignPaperLength = 21;
                    this.Report.DesignPaperWidth = 14.8;

                    this.Report.Printer.PaperSize = 11; //对应DMPAPER_A5
                    this.Report.Printer.PaperName = "A5";
                    this.Report.Printer.PaperLength = 21;
                    this.Report.Printer.PaperWidth = 14.8;
                    break;

                case "A4":
                    this.Report.DesignPaperSize = 9;
                    this.Report.DesignPaperName = "A4";
                    this.Report.DesignPaperLength = 29.7;
                    this.Report.DesignPaperWidth = 21;

                    this.Report.Printer.PaperSize = 9; //对应DMPAPER_A4
                    this.Report.Printer.PaperName = "A4";
                    this.Report.Printer.PaperLength = 29.7;
                    this.Report.Printer.PaperWidth = 21;
                    break;

                default:
                    double paperWidth, paperHigh;
                    // Validates the custom width and height before any of them touch the report;
                    // on failure the report keeps the changes already made above, but nothing is
                    // written to disk or passed to the presenter.
                    if (!double.TryParse(entity.paperWidth, out paperWidth) || !double.TryParse(entity.paperHigh, out paperHigh))
                    {
                        XtraMessageBox.Show("请输入正确的纸张宽度和高度", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // 256 with the name 自定义 marks a user-defined paper size, whose dimensions come
                    // from the text boxes: a height of 99 mm gives a length of 9.9.
                    this.Report.DesignPaperSize = 256;
                    this.Report.DesignPaperName = "自定义";
                    this.Report.DesignPaperLength = Convert.ToDouble(entity.paperHigh) / 10;
                    this.Report.DesignPaperWidth = Convert.ToDouble(entity.paperWidth) / 10;

                    this.Report.Printer.PaperSize = 256;
                    this.Report.Printer.PaperName = "自定义";
                    this.Report.Printer.PaperWidth = Convert.ToDouble(entity.paperWidth) / 10;
                    this.Report.Printer.PaperLength = Convert.ToDouble(entity.paperHigh) / 10;
                    break;
            }

            // Margins go through the same millimetre-to-centimetre division: an entry of 15
            // becomes 1.5 on both the design and printer sides.
            this.Report.DesignBottomMargin = Convert.ToDouble(entity.printOffsetB) / 10;
            this.Report.DesignLeftMargin = Convert.ToDouble(entity.printOffsetL) / 10;
            this.Report.DesignRightMargin = Convert.ToDouble(entity.printOffsetR) / 10;
            this.Report.DesignTopMargin = Convert.ToDouble(entity.printOffsetT) / 10;
            this.Report.Printer.RightMargin = Convert.ToDouble(entity.printOffsetR) / 10;
            this.Report.Printer.TopMargin = Convert.ToDouble(entity.printOffsetT) / 10;
            this.Report.Printer.LeftMargin = Convert.ToDouble(entity.printOffsetL) / 10;
            this.Report.Printer.BottomMargin = Convert.ToDouble(entity.printOffsetB) / 10;

            if (rdoPrintMore.Checked)
            {
                foreach (IGRGroup group in this.Report.DetailGrid.Groups)
                {
                    // Several per page: no page break around group headers, so several groups
                    // share one page.
                    group.Header.NewPage = GRNewPageStyle.grnpNone; 
                }
            }
            else
            {
                // One per page: each group header gets grnpAfter, the page-break style used
                // whenever several per page is not chosen.
                foreach (IGRGroup group in this.Report.DetailGrid.Groups)
                {
                    group.Header.NewPage = GRNewPageStyle.grnpAfter; 
                }
            }

            if (robLongitudinal.Checked)
            {
                this.Report.DesignPaperOrientation = GRPaperOrientation.grpoPortrait;
                this.Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
            }
            else
            {
                this.Report.DesignPaperOrientation = GRPaperOrientation.grpoLandscape;
                this.Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
            }

            #endregion

            // The template file is rewritten only if it already exists; the presenter save and the
            // isSaved flag follow in either case.
            if (File.Exists(deliveryReportFile))
                this.Report.SaveToFile(deliveryReportFile);

            this.Presenter.SaveSettings(entity);
            this.isSaved = true;
        }

        /// <summary>
        /// Saves only when something changed. A failed save keeps the form open; after a successful
        /// save or with no changes it closes with OK, and the closing handler then does not prompt,
        /// since the edits count as saved.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (this.isPageContentModified)
            {
                this.SaveSettings();
                if (!this.isSaved)
                {
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Closing goes through FormClosing, so unsaved edits still trigger the save prompt.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void DeleverBillSetCntForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.CloseForm(e);
        }

        /// <summary>
        /// Enables the title box only while its checkbox is checked, and moves focus to it when it
        /// becomes enabled.
        /// </summary>
        private void chkTitle_CheckedChanged(object sender, EventArgs e)
        {
            this.txtTitle.Enabled = this.chkTitle.Checked;
            if (this.txtTitle.Enabled)
            {
                if (this.txtTitle.Text.Length > 0)
                {
                    this.txtTitle.Select();
                }
                else
                {
                    this.txtTitle.Focus();
                }
            }
        }

        /// <summary>
        /// Same pattern as the title checkbox, applied to the memo box.
        /// </summary>
        private void chkShowMemo_CheckedChanged(object sender, EventArgs e)
        {
            this.txtMemo.Enabled = this.chkShowMemo.Checked;
            if (this.txtMemo.Enabled)
            {
                if (this.txtMemo.Text.Length > 0)
                {
                    this.txtMemo.Select();
                }
                else
                {
                    this.txtMemo.Focus();
                }
            }
        }

        /// <summary>
        /// Redraws the preview text at the chosen title size, using SelectedValue from the bound id
        /// column.
        /// </summary>
        private void cobFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.txtFontSizePreview.Font = new Font(new FontFamily("宋体"), float.Parse(this.cobFontSize.SelectedValue.ToString()));
        }

        private void CobCntFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.txtCntFontSizePreview.Font = new Font(new FontFamily("宋体"), float.Parse(this.CobCntFontSize.SelectedValue.ToString()));
        }
       
        /// <summary>
        /// Text, font and copy settings come from the entity, while paper size, margins and
        /// orientation are read from the loaded report. Font sizes must match an id row (10 to 24
        /// for the title, 10 to 16 for the body) so that SelectedValue is not null when the
        /// previews are built.
        /// </summary>
        public void AfterGettingSettings(InvoiceBillPrintSettingEntity entity)
        {
            if (entity != null)
            {
                this.chkTitle.Checked = entity.showTitle;
                this.txtTitle.Text = entity.titlecCntent;
                this.chkShowPage.Checked = entity.showPage;
                this.cobFontSize.SelectedValue = entity.titleSize;
                this.CobCntFontSize.SelectedValue = entity.contentSize;
                this.txtFontSizePreview.Font = new Font(new FontFamily("宋体"), float.Parse(this.cobFontSize.SelectedValue.ToString()));
                this.txtCntFontSizePreview.Font = new Font(new FontFamily("宋体"), float.Parse(this.CobCntFontSize.SelectedValue.ToString()));
                this.chkShowMemo.Checked = entity.showMemo;
                this.txtMemo.Text = entity.memo;
                // Paper code 9 selects A4, 11 selects A5, and anything else selects a custom size.
                if (this.Report.DesignPaperSize == 9)
                {
                    this.cmbPaperSize.SelectedItem = "A4纸";
                }
                else if (this.Report.DesignPaperSize == 11)
                {
                    this.cmbPaperSize.SelectedItem = "A5纸";
                }
                else
                {
                    // Selecting this item runs cmbPaperSize_SelectedIndexChanged, which may fill
                    // in the 99 and 210 defaults; the next two lines then overwrite them with the
                    // report's real size, converted back to millimetres (21 cm becomes 210).
                    this.cmbPaperSize.SelectedItem = "其它纸";
                    this.txtPaperWidth.Text = DataConvert.ToString(this.Report.DesignPaperWidth * 10);
                    this.txtPaperHigh.Text = DataConvert.ToString(this.Report.DesignPaperLength * 10);
                }
                // Report margins are in centimetres and shown in millimetres, so 1.5 appears as
                // 15.
                this.txtPrintOffsetL.Text = DataConvert.ToString(this.Report.DesignLeftMargin * 10);
                this.txtPrintOffsetR.Text = DataConvert.ToString(this.Report.DesignRightMargin * 10);
                this.txtPrintOffsetT.Text = DataConvert.ToString(this.Report.DesignTopMargin * 10);
                this.txtPrintOffsetB.Text = DataConvert.ToString(this.Report.DesignBottomMargin * 10);
                if (this.Report.DesignPaperOrientation == GRPaperOrientation.grpoPortrait)
                {
                    this.robLongitudinal.Checked = true;
                }
                else
                {
                    this.robTransverse.Checked = true;
                }

                if (entity.copiesPerPerper == "0")
                {
                    this.rdoPrintMore.Checked = true;
                }
                else
                {
                    this.rdoPrintOne.Checked = true;
                }
                // Any printCopies value outside "1" to "4" leaves the combo box selection
                // unchanged.
                switch (entity.printCopies)
                {
                    case "1":
                        this.cmbPrintCopies.SelectedItem = "打印1联";
                        break;
                    case "2":
                        this.cmbPrintCopies.SelectedItem = "打印2联";
                        break;
                    case "3":
                        this.cmbPrintCopies.SelectedItem = "打印3联";
                        break;
                    case "4":
                        this.cmbPrintCopies.SelectedItem = "打印4联";
                        break;
                }
                this.chkShowCopyTitle.Checked = entity.showCopyTitle;
                this.txtCopyTitle1.Text = entity.copyTitle1;
                this.txtCopyTitle2.Text = entity.copyTitle2;
                this.txtCopyTitle3.Text = entity.copyTitle3;
                this.txtCopyTitle4.Text = entity.copyTitle4;
            }
            else
            {
                XtraMessageBox.Show("读取打印内容设置失败", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Swaps the two panels in the paper group, which sit at the same location: A4 and A5 show
        /// the per-page choice, and the custom size shows the width and height boxes. A5 forces one
        /// per page and hides the several-per-page option.
        /// </summary>
        private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.cmbPaperSize.SelectedItem.ToString())
            {
                case "A4纸":
                    this.panelPrint.Show();
                    this.panelPaper.Hide();
                    this.rdoPrintMore.Visible = true;
                    this.rdoPrintOne.Visible = true;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.txtPaperHigh.Visible = false;
                    this.txtPaperWidth.Visible = false;
                    break;
                case "A5纸":
                    this.panelPrint.Show();
                    this.panelPaper.Hide();
                    this.rdoPrintMore.Visible = false;
                    this.rdoPrintOne.Checked = true;
                    this.rdoPrintOne.Visible = true;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.lblPaperWidth.Visible = false;
                    this.txtPaperHigh.Visible = false;
                    this.txtPaperWidth.Visible = false;
                    break;
                case "其它纸":
                    this.panelPrint.Hide();
                    this.panelPaper.Show();
                    this.rdoPrintMore.Visible = false;
                    this.rdoPrintOne.Visible = false;
                    this.lblPaperWidth.Visible = true;
                    this.lblPaperWidth.Visible = true;
                    this.lblPaperWidth.Visible = true;
                    this.lblPaperWidth.Visible = true;
                    this.txtPaperHigh.Visible = true;
                    this.txtPaperWidth.Visible = true;
                    // Empty width or height boxes get the defaults 210 and 99 mm so the custom
                    // size starts out parseable for SaveSettings.
                    if (string.IsNullOrEmpty(this.txtPaperHigh.Text))
                    {
                        this.txtPaperHigh.Text = "99";
                    }
                    if (string.IsNullOrEmpty(this.txtPaperWidth.Text))
                    {
                        this.txtPaperWidth.Text = "210";
                    }
                    break;
            }
        }

        public void AfterBindOrderGoodsList(DataTable dt)
        {
        }

        public void AfterBinding(DataSet ds, Exception ex)
        {
        }

        public void AfterGetDeliveryAddress(DataTable dtAddress, Exception ex)
        {
        }

        /// <summary>
        /// Standard designer disposal of the component container, followed by the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. panelPaper and panelPrint both sit at (6, 56) inside the paper group,
        /// which is why the paper-size handler shows one and hides the other, and the form's
        /// FormClosing event is routed to CloseForm through DeleverBillSetCntForm_FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMemo = new System.Windows.Forms.RichTextBox();
            this.chkShowMemo = new System.Windows.Forms.CheckBox();
            this.chkShowPage = new System.Windows.Forms.CheckBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.chkTitle = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtCntFontSizePreview = new System.Windows.Forms.RichTextBox();
            this.txtFontSizePreview = new System.Windows.Forms.RichTextBox();
            this.CobCntFontSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cobFontSize = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelPaper = new System.Windows.Forms.Panel();
            this.txtPaperHigh = new System.Windows.Forms.TextBox();
            this.lblPaperWidth = new System.Windows.Forms.Label();
            this.txtPaperWidth = new System.Windows.Forms.TextBox();
            this.lblPHUnit = new System.Windows.Forms.Label();
            this.lblPWUnit = new System.Windows.Forms.Label();
            this.lblPaperHigh = new System.Windows.Forms.Label();
            this.panelPrint = new System.Windows.Forms.Panel();
            this.rdoPrintMore = new System.Windows.Forms.RadioButton();
            this.rdoPrintOne = new System.Windows.Forms.RadioButton();
            this.cmbPaperSize = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtPrintOffsetB = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtPrintOffsetR = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPrintOffsetT = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPrintOffsetL = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.robLongitudinal = new System.Windows.Forms.RadioButton();
            this.robTransverse = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtCopyTitle4 = new System.Windows.Forms.TextBox();
            this.txtCopyTitle3 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCopyTitle2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtCopyTitle1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkShowCopyTitle = new System.Windows.Forms.CheckBox();
            this.cmbPrintCopies = new System.Windows.Forms.ComboBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelPaper.SuspendLayout();
            this.panelPrint.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.chkShowMemo);
            this.groupBox1.Controls.Add(this.chkShowPage);
            this.groupBox1.Controls.Add(this.txtTitle);
            this.groupBox1.Controls.Add(this.chkTitle);
            this.groupBox1.Location = new System.Drawing.Point(5, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "自定义打印内容";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(63, 55);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(407, 59);
            this.txtMemo.TabIndex = 4;
            this.txtMemo.Text = "";
            // 
            // chkShowMemo
            // 
            this.chkShowMemo.AutoSize = true;
            this.chkShowMemo.Location = new System.Drawing.Point(6, 55);
            this.chkShowMemo.Name = "chkShowMemo";
            this.chkShowMemo.Size = new System.Drawing.Size(50, 18);
            this.chkShowMemo.TabIndex = 3;
            this.chkShowMemo.Text = "附言";
            this.chkShowMemo.UseVisualStyleBackColor = true;
            this.chkShowMemo.CheckedChanged += new System.EventHandler(this.chkShowMemo_CheckedChanged);
            // 
            // chkShowPage
            // 
            this.chkShowPage.AutoSize = true;
            this.chkShowPage.Location = new System.Drawing.Point(273, 26);
            this.chkShowPage.Name = "chkShowPage";
            this.chkShowPage.Size = new System.Drawing.Size(74, 18);
            this.chkShowPage.TabIndex = 2;
            this.chkShowPage.Text = "显示页码";
            this.chkShowPage.UseVisualStyleBackColor = true;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(63, 26);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(191, 21);
            this.txtTitle.TabIndex = 1;
            // 
            // chkTitle
            // 
            this.chkTitle.AutoSize = true;
            this.chkTitle.Location = new System.Drawing.Point(8, 26);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Size = new System.Drawing.Size(50, 18);
            this.chkTitle.TabIndex = 0;
            this.chkTitle.Text = "抬头";
            this.chkTitle.UseVisualStyleBackColor = true;
            this.chkTitle.CheckedChanged += new System.EventHandler(this.chkTitle_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtCntFontSizePreview);
            this.groupBox2.Controls.Add(this.txtFontSizePreview);
            this.groupBox2.Controls.Add(this.CobCntFontSize);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cobFontSize);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(5, 141);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 110);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "字体大小设置与预览";
            // 
            // txtCntFontSizePreview
            // 
            this.txtCntFontSizePreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCntFontSizePreview.Location = new System.Drawing.Point(209, 52);
            this.txtCntFontSizePreview.Name = "txtCntFontSizePreview";
            this.txtCntFontSizePreview.ReadOnly = true;
            this.txtCntFontSizePreview.Size = new System.Drawing.Size(170, 50);
            this.txtCntFontSizePreview.TabIndex = 6;
            this.txtCntFontSizePreview.Text = "好管家";
            // 
            // txtFontSizePreview
            // 
            this.txtFontSizePreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFontSizePreview.Location = new System.Drawing.Point(11, 52);
            this.txtFontSizePreview.Name = "txtFontSizePreview";
            this.txtFontSizePreview.ReadOnly = true;
            this.txtFontSizePreview.Size = new System.Drawing.Size(161, 50);
            this.txtFontSizePreview.TabIndex = 5;
            this.txtFontSizePreview.Text = "好管家";
            // 
            // CobCntFontSize
            // 
            this.CobCntFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CobCntFontSize.FormattingEnabled = true;
            this.CobCntFontSize.Items.AddRange(new object[] {
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.CobCntFontSize.Location = new System.Drawing.Point(286, 25);
            this.CobCntFontSize.Name = "CobCntFontSize";
            this.CobCntFontSize.Size = new System.Drawing.Size(93, 20);
            this.CobCntFontSize.TabIndex = 3;
            this.CobCntFontSize.SelectionChangeCommitted += new System.EventHandler(this.CobCntFontSize_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "正文字体大小";
            // 
            // cobFontSize
            // 
            this.cobFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobFontSize.FormattingEnabled = true;
            this.cobFontSize.Items.AddRange(new object[] {
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24"});
            this.cobFontSize.Location = new System.Drawing.Point(88, 26);
            this.cobFontSize.Name = "cobFontSize";
            this.cobFontSize.Size = new System.Drawing.Size(81, 20);
            this.cobFontSize.TabIndex = 1;
            this.cobFontSize.SelectionChangeCommitted += new System.EventHandler(this.cobFontSize_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "标题字体大小";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panelPaper);
            this.groupBox3.Controls.Add(this.panelPrint);
            this.groupBox3.Controls.Add(this.cmbPaperSize);
            this.groupBox3.Location = new System.Drawing.Point(5, 257);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(172, 121);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "纸张控制";
            // 
            // panelPaper
            // 
            this.panelPaper.Controls.Add(this.txtPaperHigh);
            this.panelPaper.Controls.Add(this.lblPaperWidth);
            this.panelPaper.Controls.Add(this.txtPaperWidth);
            this.panelPaper.Controls.Add(this.lblPHUnit);
            this.panelPaper.Controls.Add(this.lblPWUnit);
            this.panelPaper.Controls.Add(this.lblPaperHigh);
            this.panelPaper.Location = new System.Drawing.Point(6, 56);
            this.panelPaper.Name = "panelPaper";
            this.panelPaper.Size = new System.Drawing.Size(160, 58);
            this.panelPaper.TabIndex = 14;
            // 
            // txtPaperHigh
            // 
            this.txtPaperHigh.Location = new System.Drawing.Point(36, 36);
            this.txtPaperHigh.Name = "txtPaperHigh";
            this.txtPaperHigh.Size = new System.Drawing.Size(66, 21);
            this.txtPaperHigh.TabIndex = 4;
            // 
            // lblPaperWidth
            // 
            this.lblPaperWidth.AutoSize = true;
            this.lblPaperWidth.Location = new System.Drawing.Point(2, 11);
            this.lblPaperWidth.Name = "lblPaperWidth";
            this.lblPaperWidth.Size = new System.Drawing.Size(31, 14);
            this.lblPaperWidth.TabIndex = 3;
            this.lblPaperWidth.Text = "纸宽";
            // 
            // txtPaperWidth
            // 
            this.txtPaperWidth.Location = new System.Drawing.Point(36, 8);
            this.txtPaperWidth.Name = "txtPaperWidth";
            this.txtPaperWidth.Size = new System.Drawing.Size(66, 21);
            this.txtPaperWidth.TabIndex = 3;
            // 
            // lblPHUnit
            // 
            this.lblPHUnit.AutoSize = true;
            this.lblPHUnit.Location = new System.Drawing.Point(108, 39);
            this.lblPHUnit.Name = "lblPHUnit";
            this.lblPHUnit.Size = new System.Drawing.Size(31, 14);
            this.lblPHUnit.TabIndex = 4;
            this.lblPHUnit.Text = "毫米";
            // 
            // lblPWUnit
            // 
            this.lblPWUnit.AutoSize = true;
            this.lblPWUnit.Location = new System.Drawing.Point(108, 11);
            this.lblPWUnit.Name = "lblPWUnit";
            this.lblPWUnit.Size = new System.Drawing.Size(31, 14);
            this.lblPWUnit.TabIndex = 5;
            this.lblPWUnit.Text = "毫米";
            // 
            // lblPaperHigh
            // 
            this.lblPaperHigh.AutoSize = true;
            this.lblPaperHigh.Location = new System.Drawing.Point(1, 39);
            this.lblPaperHigh.Name = "lblPaperHigh";
            this.lblPaperHigh.Size = new System.Drawing.Size(31, 14);
            this.lblPaperHigh.TabIndex = 5;
            this.lblPaperHigh.Text = "纸高";
            // 
            // panelPrint
            // 
            this.panelPrint.Controls.Add(this.rdoPrintMore);
            this.panelPrint.Controls.Add(this.rdoPrintOne);
            this.panelPrint.Location = new System.Drawing.Point(6, 56);
            this.panelPrint.Name = "panelPrint";
            this.panelPrint.Size = new System.Drawing.Size(136, 58);
            this.panelPrint.TabIndex = 5;
            // 
            // rdoPrintMore
            // 
            this.rdoPrintMore.AutoSize = true;
            this.rdoPrintMore.Location = new System.Drawing.Point(3, 28);
            this.rdoPrintMore.Name = "rdoPrintMore";
            this.rdoPrintMore.Size = new System.Drawing.Size(92, 18);
            this.rdoPrintMore.TabIndex = 1;
            this.rdoPrintMore.TabStop = true;
            this.rdoPrintMore.Text = "1页打印多个";
            this.rdoPrintMore.UseVisualStyleBackColor = true;
            // 
            // rdoPrintOne
            // 
            this.rdoPrintOne.AutoSize = true;
            this.rdoPrintOne.Location = new System.Drawing.Point(5, 4);
            this.rdoPrintOne.Name = "rdoPrintOne";
            this.rdoPrintOne.Size = new System.Drawing.Size(87, 18);
            this.rdoPrintOne.TabIndex = 0;
            this.rdoPrintOne.TabStop = true;
            this.rdoPrintOne.Text = "1页打印1个";
            this.rdoPrintOne.UseVisualStyleBackColor = true;
            // 
            // cmbPaperSize
            // 
            this.cmbPaperSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaperSize.FormattingEnabled = true;
            this.cmbPaperSize.Items.AddRange(new object[] {
            "A4纸",
            "A5纸",
            "其它纸"});
            this.cmbPaperSize.Location = new System.Drawing.Point(6, 30);
            this.cmbPaperSize.Name = "cmbPaperSize";
            this.cmbPaperSize.Size = new System.Drawing.Size(136, 20);
            this.cmbPaperSize.TabIndex = 4;
            this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtPrintOffsetB);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.txtPrintOffsetR);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.txtPrintOffsetT);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.txtPrintOffsetL);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Location = new System.Drawing.Point(190, 257);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(249, 121);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "页边距(毫米)";
            // 
            // txtPrintOffsetB
            // 
            this.txtPrintOffsetB.Location = new System.Drawing.Point(168, 76);
            this.txtPrintOffsetB.Name = "txtPrintOffsetB";
            this.txtPrintOffsetB.Size = new System.Drawing.Size(66, 21);
            this.txtPrintOffsetB.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(124, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 14);
            this.label7.TabIndex = 10;
            this.label7.Text = "下(B):";
            // 
            // txtPrintOffsetR
            // 
            this.txtPrintOffsetR.Location = new System.Drawing.Point(168, 34);
            this.txtPrintOffsetR.Name = "txtPrintOffsetR";
            this.txtPrintOffsetR.Size = new System.Drawing.Size(66, 21);
            this.txtPrintOffsetR.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(124, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 14);
            this.label9.TabIndex = 9;
            this.label9.Text = "右(R):";
            // 
            // txtPrintOffsetT
            // 
            this.txtPrintOffsetT.Location = new System.Drawing.Point(52, 76);
            this.txtPrintOffsetT.Name = "txtPrintOffsetT";
            this.txtPrintOffsetT.Size = new System.Drawing.Size(66, 21);
            this.txtPrintOffsetT.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 14);
            this.label8.TabIndex = 6;
            this.label8.Text = "上(T):";
            // 
            // txtPrintOffsetL
            // 
            this.txtPrintOffsetL.Location = new System.Drawing.Point(52, 35);
            this.txtPrintOffsetL.Name = "txtPrintOffsetL";
            this.txtPrintOffsetL.Size = new System.Drawing.Size(66, 21);
            this.txtPrintOffsetL.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 36);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 14);
            this.label10.TabIndex = 3;
            this.label10.Text = "左(L):";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.robLongitudinal);
            this.groupBox5.Controls.Add(this.robTransverse);
            this.groupBox5.Location = new System.Drawing.Point(451, 257);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(84, 121);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "方向";
            // 
            // robLongitudinal
            // 
            this.robLongitudinal.AutoSize = true;
            this.robLongitudinal.Checked = true;
            this.robLongitudinal.Location = new System.Drawing.Point(7, 73);
            this.robLongitudinal.Name = "robLongitudinal";
            this.robLongitudinal.Size = new System.Drawing.Size(49, 18);
            this.robLongitudinal.TabIndex = 1;
            this.robLongitudinal.TabStop = true;
            this.robLongitudinal.Text = "纵向";
            this.robLongitudinal.UseVisualStyleBackColor = true;
            // 
            // robTransverse
            // 
            this.robTransverse.AutoSize = true;
            this.robTransverse.Location = new System.Drawing.Point(7, 30);
            this.robTransverse.Name = "robTransverse";
            this.robTransverse.Size = new System.Drawing.Size(49, 18);
            this.robTransverse.TabIndex = 0;
            this.robTransverse.Text = "横向";
            this.robTransverse.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtCopyTitle4);
            this.groupBox6.Controls.Add(this.txtCopyTitle3);
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.txtCopyTitle2);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Controls.Add(this.txtCopyTitle1);
            this.groupBox6.Controls.Add(this.label12);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.chkShowCopyTitle);
            this.groupBox6.Controls.Add(this.cmbPrintCopies);
            this.groupBox6.Location = new System.Drawing.Point(5, 385);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(530, 89);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "多联控制";
            // 
            // txtCopyTitle4
            // 
            this.txtCopyTitle4.Location = new System.Drawing.Point(408, 55);
            this.txtCopyTitle4.Name = "txtCopyTitle4";
            this.txtCopyTitle4.Size = new System.Drawing.Size(83, 21);
            this.txtCopyTitle4.TabIndex = 8;
            // 
            // txtCopyTitle3
            // 
            this.txtCopyTitle3.Location = new System.Drawing.Point(280, 55);
            this.txtCopyTitle3.Name = "txtCopyTitle3";
            this.txtCopyTitle3.Size = new System.Drawing.Size(83, 21);
            this.txtCopyTitle3.TabIndex = 8;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(383, 58);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(19, 14);
            this.label14.TabIndex = 9;
            this.label14.Text = "①";
            // 
            // txtCopyTitle2
            // 
            this.txtCopyTitle2.Location = new System.Drawing.Point(157, 55);
            this.txtCopyTitle2.Name = "txtCopyTitle2";
            this.txtCopyTitle2.Size = new System.Drawing.Size(83, 21);
            this.txtCopyTitle2.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(255, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 14);
            this.label13.TabIndex = 9;
            this.label13.Text = "①";
            // 
            // txtCopyTitle1
            // 
            this.txtCopyTitle1.Location = new System.Drawing.Point(30, 55);
            this.txtCopyTitle1.Name = "txtCopyTitle1";
            this.txtCopyTitle1.Size = new System.Drawing.Size(83, 21);
            this.txtCopyTitle1.TabIndex = 6;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(132, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 14);
            this.label12.TabIndex = 9;
            this.label12.Text = "①";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 58);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 14);
            this.label11.TabIndex = 7;
            this.label11.Text = "①";
            // 
            // chkShowCopyTitle
            // 
            this.chkShowCopyTitle.AutoSize = true;
            this.chkShowCopyTitle.Location = new System.Drawing.Point(158, 22);
            this.chkShowCopyTitle.Name = "chkShowCopyTitle";
            this.chkShowCopyTitle.Size = new System.Drawing.Size(162, 18);
            this.chkShowCopyTitle.TabIndex = 6;
            this.chkShowCopyTitle.Text = "打印时,不打印联的名称项";
            this.chkShowCopyTitle.UseVisualStyleBackColor = true;
            // 
            // cmbPrintCopies
            // 
            this.cmbPrintCopies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintCopies.FormattingEnabled = true;
            this.cmbPrintCopies.Items.AddRange(new object[] {
            "打印1联",
            "打印2联",
            "打印3联",
            "打印4联"});
            this.cmbPrintCopies.Location = new System.Drawing.Point(6, 21);
            this.cmbPrintCopies.Name = "cmbPrintCopies";
            this.cmbPrintCopies.Size = new System.Drawing.Size(136, 20);
            this.cmbPrintCopies.TabIndex = 5;
            this.cmbPrintCopies.SelectionChangeCommitted += new System.EventHandler(this.CobCntFontSize_SelectionChangeCommitted);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(463, 497);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(376, 497);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 12;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // InvoivePrintContentSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 530);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvoivePrintContentSetView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印内容设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeleverBillSetCntForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.panelPaper.ResumeLayout(false);
            this.panelPaper.PerformLayout();
            this.panelPrint.ResumeLayout(false);
            this.panelPrint.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
