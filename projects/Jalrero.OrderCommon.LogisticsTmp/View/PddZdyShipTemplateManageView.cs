/*
 * A form for editing a report template file in an embedded Grid++ designer, then sending the
 * layout of its fields, paired with a selected account, to the presenter as a JSON string. Set
 * Presenter before calling InitalView. InitalView builds a fixed in-memory template entity, and
 * LoadTemplate loads the matching .grf file into the shared report object and indexes the first
 * group's controls by name in name2LabelControl. The font button and Save both read that index.
 * Save writes the file back, turns field boxes into label entities, refills the index and hands
 * the labels to UpdateTemplate. The first save also creates a "000" backup file, which the recover
 * button reloads.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using grdesLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Drawing;
using System.Windows.Forms;

using orderCommonCommon = Jalrero.OrderCommon.Common;
using System.IO;
using System.Collections.Generic;
namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public class PddZdyShipTemplateManageView : XtraForm
    {

        /// <summary>
        /// Must be set before InitalView: InitCmbRenrafenName reads the account list from it, and
        /// UpdateTemplate sends the JSON through it.
        /// </summary>
        public IPddZdyShipTemplateManagePresenter Presenter;
        /// <summary>
        /// Template built by InitalView. Its name picks the .grf and backup paths, its size and
        /// offsets set the paper (divided by 10), and Save replaces its label list.
        /// </summary>
        private ShipTemplateEntity currentShipTmpEntity;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnModifyFont;
        private DevExpress.XtraEditors.SimpleButton btnRecover;
        private System.Windows.Forms.Panel panel1;
        private AxgrdesLib.AxGRDesigner axGRDesigner1;
        private System.Windows.Forms.ComboBox cmbsszgName;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Control name to control, for the first detail group's header and footer only. It is
        /// filled in LoadTemplate and again at the end of Save, so controls added in the designer
        /// since the last fill are missing from it. Names must be unique across header and footer,
        /// because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<string, grproLib.IGRControl> name2LabelControl = new Dictionary<string, grproLib.IGRControl>();

        //打印对象
        private readonly grproLib.GridppReport report = new grproLib.GridppReportClass();
        /// <summary>
        /// Path of the .grf file actually loaded. It stays empty until LoadTemplate finds a file,
        /// and Save writes the report back to this path.
        /// </summary>
        private string reportFileName = string.Empty;
        public PddZdyShipTemplateManageView()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void InitalView(string templateName)
        {
            axGRDesigner1.Dirty = false;
            this.InitCmbRenrafenName();
            // The template is built in code rather than read from a store, always as a system
            // template with zero offsets.
            ShipTemplateEntity entity = new ShipTemplateEntity();
            orderCommonCommon.DbEntity.Sys_shipTemplate shiptemplate = new orderCommonCommon.DbEntity.Sys_shipTemplate();
            shiptemplate.Width = 180;
            shiptemplate.Height = 180;

            shiptemplate.Id = 0;
            shiptemplate.Shipcompanyid = 0;
            shiptemplate.Shipcompanyname = "拼多多自定义-电子面单";
            shiptemplate.ShipTemplateName = "拼多多自定义-电子面单";
            shiptemplate.Backgroundimage = "";
            // These overwrite the 180/180 set above, so the template ends up 100 wide and 180
            // high, which LoadTemplate turns into a 10 by 18 design paper.
            shiptemplate.Width = 100;
            shiptemplate.Height = 180;
            shiptemplate.Isbase = true;
            shiptemplate.Issystemtemplate = true;
            shiptemplate.LeftOffSet = 0;
            shiptemplate.Modifytime = System.DateTime.Now;
            shiptemplate.Show = true;
            shiptemplate.TopOffSet = 0;
            shiptemplate.Prototypeid = 0;
            entity.ShipTemplate = shiptemplate;
            // A null label list tells Save to build the labels from the designer's controls.
            entity.listTemplayeLabel = null;
            this.currentShipTmpEntity = entity;
            this.LoadTemplate(this.currentShipTmpEntity);
        }
        /// <summary>
        /// Toggles only the recover and font buttons; the save button keeps its state.
        /// </summary>
        public void SetBtn(bool isEnabeld)
        {
            this.btnRecover.Enabled = isEnabeld;
            this.btnModifyFont.Enabled = isEnabeld;
        }
        private void LoadTemplate(orderCommonCommon.DbEntity.ShipTemplateEntity entity)
        {
            this.axGRDesigner1.Visible = true;
            if (entity != null)
            {

                orderCommonCommon.DbEntity.Sys_shipTemplate shipTemplate = entity.ShipTemplate;
                // The name set in InitalView equals the fallback file's name, so for that entity
                // both candidate paths are the same file.
                string templatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemplate.ShipTemplateName + ".grf";
                //正常 不存在则使用通用自定义模板
                if (!File.Exists(templatePath))
                {
                    templatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\拼多多自定义-电子面单.grf";
                }

                if (!File.Exists(templatePath))
                {
                    // On this early return the report, reportFileName and the control index keep
                    // their earlier values.
                    MessageBox.Show("加载模板失败");
                    return;
                }
                this.report.LoadFromFile(templatePath);
                reportFileName = templatePath;
                this.report.PrintAsDesignPaper = true;
                this.report.PrintToStretch = false;
                this.report.DesignPaperSize = 256;
                // Stored sizes are divided by 10, for example Width 100 to 10, Height 180 to 18,
                // and zero offsets to zero margins. Save multiplies by 10 again.
                this.report.DesignPaperWidth = DataConvert.ToDouble(shipTemplate.Width) / 10;
                this.report.DesignPaperLength = DataConvert.ToDouble(shipTemplate.Height) / 10;
                this.report.DesignLeftMargin = DataConvert.ToDouble(shipTemplate.LeftOffSet) / 10;
                this.report.DesignTopMargin = DataConvert.ToDouble(shipTemplate.TopOffSet) / 10;

                this.name2LabelControl.Clear();

                // The break at the end means only the first group is read. Its header height
                // becomes paper length minus top margin, for example 18 - 0 = 18.
                foreach (grproLib.IGRGroup group in this.report.DetailGrid.Groups)
                {
                    //将分组的高度刷成一样的高度
                    group.Header.Height = DataConvert.ToDouble(shipTemplate.Height) / 10 - DataConvert.ToDouble(shipTemplate.TopOffSet) / 10;
                    foreach (grproLib.IGRControl ctl in group.Header.Controls)
                    {
                        this.name2LabelControl.Add(ctl.Name, ctl);
                    }

                    foreach (grproLib.IGRControl ctl in group.Footer.Controls)
                    {
                        this.name2LabelControl.Add(ctl.Name, ctl);
                    }
                    break;
                }

                // The report is handed to the designer only after its settings and the index are
                // ready, so the designer shows the configured layout.
                this.axGRDesigner1.Report = this.report;
                // Recover is enabled only for system templates, and InitalView always builds one.
                if (entity.ShipTemplate.Issystemtemplate)
                {
                    this.btnRecover.Enabled = true;
                }
                else
                {
                    this.btnRecover.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Switches all three buttons together, unlike SetBtn, which leaves save alone.
        /// </summary>
        private void SetButtonState(bool state)
        {
            this.btnSave.Enabled = state;
            this.btnModifyFont.Enabled = state;
            this.btnRecover.Enabled = state;
        }

        /// <summary>
        /// 初始化账号下拉控件
        /// </summary>
        private void InitCmbRenrafenName()
        {
            // Clears the old binding first. A null or empty account list leaves the combo empty,
            // and UpdateTemplate then returns its select-an-account prompt.
            this.cmbsszgName.DataSource = null;
            IList<Bean> list = this.Presenter.GetRenrafenName();
            if (list != null && list.Count > 0)
            {
                this.cmbsszgName.DataSource = new List<Bean>();
                this.cmbsszgName.DataSource = list;
                this.cmbsszgName.DisplayMember = "name";
                this.cmbsszgName.ValueMember = "value";
            }
        }

        private string Save()
        {
            // Pending designer edits are posted before SaveToFile so the written file and the
            // control properties read below include them.
            if (this.axGRDesigner1.Dirty)
                this.axGRDesigner1.Post();
            this.report.SaveToFile(this.reportFileName);
            // The label list is rebuilt on every save from the current control positions.
            this.currentShipTmpEntity.listTemplayeLabel = null;
            if (this.currentShipTmpEntity.listTemplayeLabel == null || this.currentShipTmpEntity.listTemplayeLabel.Count <= 0)
            {
                if (this.name2LabelControl != null && this.name2LabelControl.Count > 0)
                {
                    IList<orderCommonCommon.DbEntity.Sys_shipTemplateLable> listTemplayeLabel = new List<orderCommonCommon.DbEntity.Sys_shipTemplateLable>();
                    foreach (string key in this.name2LabelControl.Keys)
                    {
                        grproLib.IGRControl ctrl = null;
                        // AsFieldBox is null for controls that are not field boxes, so only field
                        // boxes become labels.
                        ctrl = this.name2LabelControl[key].AsFieldBox;
                        if (ctrl != null)
                        {
                            // Sizes and positions are multiplied by 10 and rounded to 4 decimals,
                            // giving "width,height" and "left,top" strings. For example, width 2.5
                            // and height 0.6 give "25,6". UpdateTemplate splits these on the
                            // comma.
                            orderCommonCommon.DbEntity.Sys_shipTemplateLable lable = new orderCommonCommon.DbEntity.Sys_shipTemplateLable
                            {
                                Name = this.GetShiptemplateLableName(ctrl.AsFieldBox.DataField),
                                Fontbold = ctrl.Font.Bold,
                                Fontcharset = ctrl.Font.Charset,
                                Fontcolorrgb = Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.GetRGBFromOleColor(ctrl.ForeColor),
                                Fontheight = DataConvert.ToInt(ctrl.Font.Point),
                                Fontitalic = ctrl.Font.Italic,
                                Fontname = ctrl.Font.Name,
                                Fontstrikeout = ctrl.Font.Strikethrough,
                                Fontunderline = ctrl.Font.Underline,
                                Labelsize = Math.Round(ctrl.Width * 10, 4) + "," + Math.Round(ctrl.Height * 10, 4),
                                Location = Math.Round(ctrl.Left * 10, 4) + "," + Math.Round(ctrl.Top * 10, 4),
                            };
                            listTemplayeLabel.Add(lable);
                        }
                    }
                    this.currentShipTmpEntity.listTemplayeLabel = listTemplayeLabel;
                }
            }

            // Refills the index from the report as it stands now. Controls added in the designer
            // are then found by the next font change and the next save.
            this.name2LabelControl.Clear();
            foreach (grproLib.IGRGroup group in this.report.DetailGrid.Groups)
            {
                foreach (grproLib.IGRControl ctl in group.Header.Controls)
                {
                    this.name2LabelControl.Add(ctl.Name, ctl);
                }

                foreach (grproLib.IGRControl ctl in group.Footer.Controls)
                {
                    this.name2LabelControl.Add(ctl.Name, ctl);
                }
                break;
            }
            // 更新模板信息
            return this.UpdateTemplate(this.currentShipTmpEntity);
        }

        /// <summary>
        /// Turns a field box's data field text into the name used in the JSON. Any other text gives
        /// an empty string, and that label is still saved and sent, with an empty name.
        /// </summary>
        private string GetShiptemplateLableName(string name)
        {
            switch (name)
            {
                case "页码":
                    return "pagedata";
                case "自定义水印":
                    return "WNumber";
                case "数量/总计":
                    return "countRemark";
                case "订单的商品信息":
                    return "userdata";
                case "下单时间（成团时间）":
                    return "tradetimedata";
                case "直接打印内容":
                    return "zdyText";
                case "直接打印内容1":
                    return "zdyText1";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Builds the JSON by string concatenation, with no escaping, and writes every value as a
        /// quoted string. The shape is page, layout, lableList, followed by fixed 312 by 800
        /// NodeAttributes at two levels. It returns the prompt without calling the presenter when
        /// no account is selected.
        /// </summary>
        private string UpdateTemplate(ShipTemplateEntity shipTemplate)
        {

            string strRenrafenName = DataConvert.ToString(this.cmbsszgName.SelectedValue);
            if (string.IsNullOrEmpty(strRenrafenName))
            {
                return "请先选择甩手账号！";
            }
            string json = "{\"page\":{";
            json += "\"layout\":{";
            json += "\"lableList\":[";
            // With no labels, lableList ends up as an empty array.
            if (shipTemplate != null && shipTemplate.listTemplayeLabel != null && shipTemplate.listTemplayeLabel.Count > 0)
            {
                foreach (var item in shipTemplate.listTemplayeLabel)
                {
                    // 特殊处理下自定义水印的文本框
                    if (item.Name == "WNumber")
                    {
                        string kk = "{\"NodeAttributes\":{";
                        kk += "\"height\":\"" + item.Labelsize.Split(',')[1] + "\",";
                        kk += "\"fontWeight\":\"" + (item.Fontbold ? "blod" : "") + "\",";
                        kk += "\"fontSize\":\"" + item.Fontheight.ToString() + "\",";
                        kk += "\"fontFamily\":\"Arial\",";
                        kk += "\"type\":\"1\",";
                        kk += "\"Alpha\":\"50\",";
                        kk += "\"top\":\"" + item.Location.Split(',')[1] + "\",";
                        kk += "\"left\":\"" + item.Location.Split(',')[0] + "\",";
                        kk += "\"name\":\"" + item.Name + "\"}},";
                        json += kk;

                    }
                    else
                    {

                        string kk = "{\"NodeAttributes\":{";
                        kk += "\"width\":\"" + item.Labelsize.Split(',')[0] + "\",";
                        kk += "\"height\":\"" + item.Labelsize.Split(',')[1] + "\",";
                        kk += "\"fontWeight\":\"" + (item.Fontbold ? "blod" : "") + "\",";
                        kk += "\"fontSize\":\"" + item.Fontheight.ToString() + "\",";
                        kk += "\"align\":\"left\",";
                        kk += "\"top\":\"" + item.Location.Split(',')[1] + "\",";
                        kk += "\"left\":\"" + item.Location.Split(',')[0] + "\",";
                        kk += "\"name\":\"" + item.Name + "\"}},";
                        json += kk;
                    }
                }
            }

            // Trim(',') drops the comma left after the last entry. The leading "{" keeps the front
            // of the string from being trimmed.
            json = json.Trim(',') + "],\"NodeAttributes\":{\"height\":\"312\",\"width\":\"800\"}},\"NodeAttributes\":{\"height\":\"312\",\"width\":\"800\"}}}";
            // The presenter's message string is returned as is; btnSave_Click checks it for the
            // success word.
            return Presenter.UpdateTemplate(json ,strRenrafenName);
        }

        /// <summary>
        /// The backup "&lt;name&gt;000.grf" is created only when it does not exist yet. It is
        /// copied from the loaded file before Save overwrites that file, so it holds the layout
        /// from before the first save.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string templatePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + currentShipTmpEntity.ShipTemplate.ShipTemplateName + ".grf";
            string templatePath2 = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + currentShipTmpEntity.ShipTemplate.ShipTemplateName + "000.grf";
            if (!File.Exists(templatePath2))
            {
                // The source is the file actually loaded; with none loaded no copy is made.
                if (File.Exists(this.reportFileName))
                    File.Copy(this.reportFileName, templatePath2);
            }
            string result = Save();
            XtraMessageBox.Show(result, "操作提示");
            // The selected account is stored in user config only when the presenter's result
            // contains the success word.
            if (result.IndexOf("成功") > -1)
            {
                string strRenrafenName = DataConvert.ToString(this.cmbsszgName.SelectedValue);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddZdyTempalte","PddZdyTempalteRenrafenName", strRenrafenName);
            }
        }

        /// <summary>
        /// One selected object that is neither text nor a field is rejected. With several selected
        /// objects, the type check is skipped.
        /// </summary>
        private void btnModifyFont_Click(object sender, System.EventArgs e)
        {
            int selectCount = this.axGRDesigner1.GetObjectCount();
            if (selectCount == 0)
            {
                XtraMessageBox.Show("未选择页签，请选择要修改的页签", "操作提示");
                return;
            }
            GRSelectionObjectType type = this.axGRDesigner1.GetObjectType();
            if (type != GRSelectionObjectType.gsotTextObject
                && type != GRSelectionObjectType.gsotFieldObject
                && selectCount == 1)
            {
                XtraMessageBox.Show("未选择页签，请选择要修改的页签", "操作提示");
                return;
            }

            bool bFlag = true;
            string ctrlName = string.Empty;
            // Finds the first selected name that is in the index. If none is, ctrlName ends as the
            // last selected name, no dialog opens, and only the refresh below runs.
            for (int i = 0; i < selectCount; i++)
            {
                ctrlName = axGRDesigner1.GetObjectName(i);
                if (this.name2LabelControl.ContainsKey(ctrlName))
                {
                    break;
                }
            }
            if (this.name2LabelControl.ContainsKey(ctrlName))
            {
                // The dialog starts from that control's font name, size, style flags and color.
                // The color helper returns an "r,g,b" string, which is split into the three
                // components.
                FontDialog fontDialog = new FontDialog();
                fontDialog.ShowColor = true;
                FontStyle fontstyle = FontStyle.Regular;
                if (this.name2LabelControl[ctrlName].Font.Bold)
                    fontstyle |= FontStyle.Bold;
                if (this.name2LabelControl[ctrlName].Font.Italic)
                    fontstyle |= FontStyle.Italic;
                if (this.name2LabelControl[ctrlName].Font.Strikethrough)
                    fontstyle |= FontStyle.Strikeout;
                if (this.name2LabelControl[ctrlName].Font.Underline)
                    fontstyle |= FontStyle.Underline;
                Font font = new Font(this.name2LabelControl[ctrlName].Font.Name, this.name2LabelControl[ctrlName].Font.Point, fontstyle);
                fontDialog.Font = font;
                string[] rgb = Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.GetRGBFromOleColor(this.name2LabelControl[ctrlName].ForeColor).Split(',');
                fontDialog.Color = Color.FromArgb(DataConvert.ToInt(rgb[0]), DataConvert.ToInt(rgb[1]), DataConvert.ToInt(rgb[2]));
                if (fontDialog.ShowDialog() == DialogResult.OK)
                {
                    // On OK, every selected control in the index gets the chosen font and color.
                    // Any selected control not in the index clears bFlag, which triggers the
                    // warning below.
                    for (int i = 0; i < selectCount; i++)
                    {
                        ctrlName = axGRDesigner1.GetObjectName(i);
                        if (this.name2LabelControl.ContainsKey(ctrlName))
                        {
                            // GdiCharSet is a byte in System.Drawing and is cast to the short the
                            // report font takes.
                            this.name2LabelControl[ctrlName].Font.Charset = (short)fontDialog.Font.GdiCharSet;
                            this.name2LabelControl[ctrlName].Font.Bold = fontDialog.Font.Bold;
                            this.name2LabelControl[ctrlName].Font.Italic = fontDialog.Font.Italic;
                            this.name2LabelControl[ctrlName].Font.Name = fontDialog.Font.Name;
                            this.name2LabelControl[ctrlName].Font.Point = fontDialog.Font.Size;
                            this.name2LabelControl[ctrlName].Font.Strikethrough = fontDialog.Font.Strikeout;
                            this.name2LabelControl[ctrlName].Font.Underline = fontDialog.Font.Underline;
                            this.name2LabelControl[ctrlName].ForeColor = Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.ColorToOleColor(fontDialog.Color);
                            // Also sets the designer's selection color directly, once per matched
                            // control, so the change is visible before Refresh.
                            axGRDesigner1.SetObjectForeColor(Jalrero.OrderCommon.LogisticsTmp.Common.GridReportUtil.ColorToOleColor(fontDialog.Color));
                        }
                        else
                        {
                            bFlag = false;
                        }
                    }
                }
            }
            if (!bFlag)
            {
                XtraMessageBox.Show("当前选择的页签中存在部分新添加没有保存的页签或保存之后当前模板没有刷新，请保存页签之后刷新（切换快递单模板节点）模板重试！", "操作提示");
            }
            this.axGRDesigner1.Refresh();
        }

        /// <summary>
        /// After confirmation, reloads the backup file made by the first save and reapplies the
        /// paper settings from the entity. Nothing happens if no backup exists. reportFileName and
        /// the control index are not changed here, so the next Save writes the restored layout to
        /// the loaded file's path.
        /// </summary>
        private void btnRecover_Click(object sender, System.EventArgs e)
        {
            string templatePathb = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + this.currentShipTmpEntity.ShipTemplate.ShipTemplateName + "000.grf";
            if (XtraMessageBox.Show("还原当前模板，会导致当前模板所包含的自定义信息丢失，是否继续还原操作？", "提示信息", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (File.Exists(templatePathb))
                {
                    report.LoadFromFile(templatePathb);
                    report.PrintAsDesignPaper = true;
                    report.PrintToStretch = false;
                    report.DesignPaperWidth = DataConvert.ToDouble(currentShipTmpEntity.ShipTemplate.Width) / 10;
                    report.DesignPaperLength = DataConvert.ToDouble(currentShipTmpEntity.ShipTemplate.Height) / 10;
                    report.DesignLeftMargin = DataConvert.ToDouble(currentShipTmpEntity.ShipTemplate.LeftOffSet) / 10;
                    report.DesignTopMargin = DataConvert.ToDouble(currentShipTmpEntity.ShipTemplate.TopOffSet) / 10;
                    this.axGRDesigner1.Report = report;
                }
            }
        }

        /// <summary>
        /// Disposes the designer-created component container before the base form.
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
        /// Lays out the designer control filling a panel above a bottom row with the font button,
        /// account label and combo, save and recover. The ActiveX state is read from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PddZdyShipTemplateManageView));
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyFont = new DevExpress.XtraEditors.SimpleButton();
            this.btnRecover = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axGRDesigner1 = new AxgrdesLib.AxGRDesigner();
            this.cmbsszgName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(291, 594);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnModifyFont
            // 
            this.btnModifyFont.Location = new System.Drawing.Point(6, 594);
            this.btnModifyFont.Name = "btnModifyFont";
            this.btnModifyFont.Size = new System.Drawing.Size(75, 23);
            this.btnModifyFont.TabIndex = 10;
            this.btnModifyFont.Text = "修改字体";
            this.btnModifyFont.Click += new System.EventHandler(this.btnModifyFont_Click);
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(373, 594);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(75, 23);
            this.btnRecover.TabIndex = 15;
            this.btnRecover.Text = "模板还原";
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axGRDesigner1);
            this.panel1.Location = new System.Drawing.Point(6, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(442, 585);
            this.panel1.TabIndex = 17;
            // 
            // axGRDesigner1
            // 
            this.axGRDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axGRDesigner1.Enabled = true;
            this.axGRDesigner1.Location = new System.Drawing.Point(0, 0);
            this.axGRDesigner1.Name = "axGRDesigner1";
            this.axGRDesigner1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGRDesigner1.OcxState")));
            this.axGRDesigner1.Size = new System.Drawing.Size(442, 585);
            this.axGRDesigner1.TabIndex = 3;
            // 
            // cmbsszgName
            // 
            this.cmbsszgName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsszgName.FormattingEnabled = true;
            this.cmbsszgName.Location = new System.Drawing.Point(148, 597);
            this.cmbsszgName.Name = "cmbsszgName";
            this.cmbsszgName.Size = new System.Drawing.Size(130, 20);
            this.cmbsszgName.TabIndex = 76;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(87, 600);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 77;
            this.label1.Text = "甩手账号";
            // 
            // PddZdyShipTemplateManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 620);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbsszgName);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnRecover);
            this.Controls.Add(this.btnModifyFont);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PddZdyShipTemplateManageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递单模板";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
