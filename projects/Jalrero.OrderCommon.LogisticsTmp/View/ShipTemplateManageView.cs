/*
 * Lets the user browse, edit and save shipping-slip print templates in an embedded report designer
 * control. InitalView fills the tree with template entities from the presenter, and selecting a
 * node leads to LoadTemplate. LoadTemplate loads the template's .grf report file and background
 * image into the single shared report object, applies each saved label's font, visibility and
 * (when restoring) position, and records the label controls by name in name2LabelControl. Save
 * posts the designer edits, writes the report file, copies control properties back into the label
 * entities and passes them to the presenter. Unsaved-change tracking combines the designer's Dirty
 * flag with currentTemplateIsChanged and currentTemplateIsSaved, and switching nodes or closing
 * the form offers to save first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using grdesLib;
using System.Collections;
using System.IO;
namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class ShipTemplateManageView : XtraForm
    {        
        #region 当前界面使用的字段
        /// <summary>
        /// 当前状态下表述label相关控件的字段，添加删除时操作该字段
        /// </summary>
        readonly Dictionary<string, IGRControl> name2LabelControl = new Dictionary<string, IGRControl>();
        /// <summary>
        /// 设计器中当前加载的报表数据
        /// </summary>
        readonly GridppReport report = new GridppReportClass();
        /// <summary>
        /// 当前显示的报表背景图片名称
        /// </summary>
        private string reportBackgroudImage = string.Empty;
        /// <summary>
        /// Path of the template-specific .grf file, set by LoadTemplate even when that file does
        /// not exist and the default report is loaded instead, so the next Save writes the
        /// template-specific file.
        /// </summary>
        private string reportFileName = string.Empty;
        /// <summary>
        /// 初始化时要选中的模板名称
        /// </summary>
        private string shipTemplateName;
        #endregion

        #region Presenter
        /// <summary>
        /// Both presenters must be assigned before InitalView or any button is used;
        /// PriSetPresenter is only handed on to SelectShipTemplateView.
        /// </summary>
        public IShipTemplateManagePresenter Presenter;
        public IPrintSetPresenter PriSetPresenter;
        #endregion
        public ShipTemplateManageView()
        {
            InitializeComponent();
            //设置窗体ICO
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitalView()
        {
            // Flags are reset before nodes are reselected, because selecting a node raises
            // BeforeSelect, which calls NeedSave and would otherwise offer to save stale edits.
            currentTemplateIsChanged = false;
            currentTemplateIsSaved = false;
            axGRDesigner1.Dirty = false; 
            IList<ShipTemplateEntity> templates = Presenter.GetUsesShipTemplate(true);
            tvTemplate.Nodes.Clear();
            foreach (ShipTemplateEntity tempEntity in templates)
            {
                AddTreeNode(tempEntity);
            }
            // Selecting a node here raises AfterSelect, which loads that template into the
            // designer.
            InitializeSelectesNode();
        }
        /// <summary>
        /// 加载快递单模板数据到界面
        /// </summary>
        /// <param name="entity">要加载的快递单模板数据</param>
        private void LoadTemplate(ShipTemplateEntity entity)
        {
            // A null entity leaves the designer and all state unchanged.
            if (entity != null)
            {
                Sys_shipTemplate shipTemplate = entity.ShipTemplate;
                reportBackgroudImage = shipTemplate.Backgroundimage;
                // The background image and the report file are both resolved under the application
                // directory; the report file name comes from the template name plus ".grf".
                string backgroundFileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\" + reportBackgroudImage;
                string reportName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + shipTemplate.ShipTemplateName + ".grf";
                reportFileName = reportName;
                // Falls back to the shared default report when the template has no file of its own
                // yet.
                if (!File.Exists(reportName))
                {
                    reportName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\快递单.grf";
                }
                // If even the default file is missing, the method returns before the designer or
                // the button states are touched, so the previously loaded report stays on screen.
                if (!File.Exists(reportName))
                {
                    System.Windows.Forms.MessageBox.Show("加载模板失败");
                    return;
                }
                report.LoadFromFile(reportName);
                if (File.Exists(backgroundFileName))
                {
                    report.LoadBackImageFromFile(backgroundFileName); // 装入背景图片                                                                     
                }
                report.PrintAsDesignPaper = true; //使用背景图片的尺寸设置纸张打印范围
                report.PrintToStretch = false;     //打印时不按纸张拉伸                                               
                report.DesignPaperSize = DMPaper.DMPAPER_USER;  //自定义纸张设计尺寸
                // Stored sizes are divided by 10 for the report and multiplied by 10 again in
                // Save; for example, a stored Width of 230 and Height of 127 give a design paper
                // of 23 by 12.7.
                report.DesignPaperWidth = DataConvert.ToDouble(shipTemplate.Width) / 10;
                report.DesignPaperLength = DataConvert.ToDouble(shipTemplate.Height) / 10;
                report.DesignLeftMargin = DataConvert.ToDouble(shipTemplate.LeftOffSet) / 10;
                report.DesignTopMargin = DataConvert.ToDouble(shipTemplate.TopOffSet) / 10;
                IGRControls headControls = null;
                // The map is rebuilt on every load; Dictionary.Add throws on a duplicate key, so
                // stale names must go, and a name that appears in both the header and the footer
                // also throws.
                name2LabelControl.Clear();
                // Only the first detail group is used, because of the break at the end of the loop
                // body. Its header height is the paper height minus the top offset; for example,
                // Height 127 and TopOffSet 10 give 12.7 - 1.0 = 11.7.
                foreach (IGRGroup detailGroup in report.DetailGrid.Groups)
                {
                    detailGroup.Header.Height = DataConvert.ToDouble(shipTemplate.Height) / 10 - DataConvert.ToDouble(shipTemplate.TopOffSet) / 10;
                    foreach (IGRControl control in detailGroup.Header.Controls)
                    {
                        // headControls is assigned only when the first group's header has at least
                        // one control, and it is the collection that later hidden labels are
                        // removed from and new field boxes are added to.
                        headControls = detailGroup.Header.Controls;
                        name2LabelControl.Add(control.Name, control);
                    }
                    foreach (IGRControl control in detailGroup.Footer.Controls)
                    {
                        name2LabelControl.Add(control.Name, control);
                    }
                    break;
                }
                // Each stored label either updates the report control of the same name or, if
                // there is none, may be created as a new field box.
                foreach (Sys_shipTemplateLable lable in entity.listTemplayeLabel)
                {
                    string lableName = lable.Name;
                    if (name2LabelControl.ContainsKey(lableName))
                    {
                        name2LabelControl[lableName].Visible = lable.Show;
                        name2LabelControl[lableName].Font.Name = lable.Fontname;
                        name2LabelControl[lableName].Font.Bold = lable.Fontbold;
                        name2LabelControl[lableName].Font.Charset = DataConvert.ToShort(lable.Fontcharset);
                        // Fontcolorrgb must be "r,g,b" with each part parseable as a byte (0–255),
                        // for example "255,0,0"; otherwise byte.Parse throws.
                        string[] rgb = lable.Fontcolorrgb.Split(',');
                        name2LabelControl[lableName].ForeColor = GridReportUtil.RGBToOleColor(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]));
                        name2LabelControl[lableName].Font.Point = (Single)DataConvert.ToDouble(lable.Fontheight);
                        name2LabelControl[lableName].Font.Italic = lable.Fontitalic;
                        name2LabelControl[lableName].Font.Strikethrough = lable.Fontstrikeout;
                        name2LabelControl[lableName].Font.Underline = lable.Fontunderline;
                        // Positions and sizes come from the stored label data only while a restore
                        // is running; on a normal load the layout saved in the .grf file wins.
                        if (isRecovery)
                        {
                            string[] location = lable.Location.Split(',');
                            name2LabelControl[lableName].Left = DataConvert.ToDouble(location[0]) / 10;
                            name2LabelControl[lableName].Top = DataConvert.ToDouble(location[1]) / 10;
                            string[] lablesize = lable.Labelsize.Split(',');
                            name2LabelControl[lableName].Width = DataConvert.ToDouble(lablesize[0]) / 10;
                            name2LabelControl[lableName].Height = DataConvert.ToDouble(lablesize[1]) / 10;
                        }
                        // Hidden labels are taken out of the header controls by name. The map
                        // still holds the removed control, so Save keeps writing its font and
                        // geometry back.
                        if (!lable.Show)
                        {
                            var currentIndex = headControls.IndexByName(lableName);
                            headControls.Remove(currentIndex);
                        }
                    }
                    else if (lable.Show && (lableName != "商品名称" && lableName != "商品简称" && lableName != "商家编码" && lableName != "销售属性（仅显示值）" && lableName != "数量/总计"))
                    {
                        // New field boxes always take position and size from the stored label
                        // data, because the report file holds no layout for them.
                        var expressLabel = headControls.Add(GRControlType.gctFieldBox).AsFieldBox;
                        expressLabel.Name = lable.Name;
                        expressLabel.DataField = lable.Name;
                        expressLabel.Visible = lable.Show;
                        expressLabel.Font.Name = lable.Fontname;
                        expressLabel.Font.Bold = lable.Fontbold;
                        expressLabel.Font.Charset = DataConvert.ToShort(lable.Fontcharset);
                        string[] rgb = lable.Fontcolorrgb.Split(',');
                        expressLabel.ForeColor = GridReportUtil.RGBToOleColor(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]));
                        expressLabel.Font.Point = (Single)DataConvert.ToDouble(lable.Fontheight);
                        expressLabel.Font.Italic = lable.Fontitalic;
                        expressLabel.Font.Strikethrough = lable.Fontstrikeout;
                        expressLabel.Font.Underline = lable.Fontunderline;
                        expressLabel.TextAlign = GRTextAlign.gtaMiddleLeft;
                        expressLabel.CanGrow = false;
                        expressLabel.WordWrap = true;
                        string[] location = lable.Location.Split(',');
                        expressLabel.Left = DataConvert.ToDouble(location[0]) / 10;
                        expressLabel.Top = DataConvert.ToDouble(location[1]) / 10;
                        string[] lablesize = lable.Labelsize.Split(',');
                        expressLabel.Width = DataConvert.ToDouble(lablesize[0]) / 10;
                        expressLabel.Height = DataConvert.ToDouble(lablesize[1]) / 10;
                    }
                }
                // The report is handed to the designer only after every control has been adjusted,
                // so the designer shows the finished state.
                axGRDesigner1.Report = report;
                //处理“系统模板”按钮，只要当前加载的模板是系统模板，则禁用删除按钮
                if (entity.ShipTemplate.Issystemtemplate)
                {
                    btnDel.Enabled = false;
                    btnRecover.Enabled = true;
                }
                else
                {
                    btnDel.Enabled = true;
                    btnRecover.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 设置全部按钮和菜单是否可用
        /// </summary>
        /// <param name="state"></param>
        private void SetButtonState(bool state)
        {
            // LoadTemplate later overrides btnDel and btnRecover depending on whether the template
            // is a system template.
            btnDel.Enabled = state;
            btnSetUsesTmp.Enabled = state;
            btnUpdate.Enabled = state;
            btnSetContent.Enabled = state;
            btnSave.Enabled = state;
            btnModifyFont.Enabled = state;
            btnRecover.Enabled = state;
        }
        /// <summary>
        /// The entity stored in Tag is what AfterSelect and btnDel read back; Text is what
        /// InitializeSelectesNode matches against shipTemplateName.
        /// </summary>
        private TreeNode AddTreeNode(ShipTemplateEntity entity)
        {
            TreeNode tempnode = new TreeNode();
            tempnode.Text = entity.ShipTemplate.ShipTemplateName;
            tempnode.Name = entity.ShipTemplate.ShipTemplateName;
            tempnode.Tag = entity;
            tvTemplate.Nodes.Add(tempnode);
            return tempnode;
        }

        /// <summary>
        /// With no template name set, the first node is selected; otherwise the node whose text
        /// equals the name. If none matches, nothing is selected and no template is loaded.
        /// </summary>
        private void InitializeSelectesNode()
        {
            // Clearing the selection first means that assigning a node below counts as a change
            // and raises AfterSelect.
            tvTemplate.SelectedNode = null;
            if (String.IsNullOrEmpty(shipTemplateName) &&
                tvTemplate.Nodes.Count > 0)
            {
                tvTemplate.SelectedNode = tvTemplate.Nodes[0];
            }
            else
            {
                foreach (TreeNode node in tvTemplate.Nodes)
                {
                    if (node.Text == shipTemplateName)
                    {
                        tvTemplate.SelectedNode = node;
                        break;
                    }
                }
            }
        }

        #region 事件方法
        /// <summary>
        /// 表示当前加载的模板是否发生过修改
        /// </summary>
        private bool currentTemplateIsChanged;
        /// <summary>
        /// 表示当前状态下的模板是否保存过
        /// </summary>
        private bool currentTemplateIsSaved;
        /// <summary>
        /// 当前加载的模板数据
        /// </summary>
        private ShipTemplateEntity currentShipTmpEntity;
        /// <summary>
        /// 当前窗体是否执行还原操作
        /// </summary>
        private bool isRecovery = false;
        /// <summary>
        /// 判断当前是否需要保存模板数据
        /// </summary>
        /// <returns></returns>
        private bool NeedSave()
        {
            // Returns true only when a template is loaded and either the designer has pending
            // edits or a property or content change has not been saved since.
            if (currentShipTmpEntity == null)
            {
                return false;
            }
            if (axGRDesigner1.Dirty)
            {
                return true;
            }
            if (currentTemplateIsChanged && !currentTemplateIsSaved)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 保存当前编辑的数据
        /// </summary>
        private void Save()
        {
            if (NeedSave())
            {
                // Post commits pending designer edits into the report object before it is written
                // to disk.
                if (axGRDesigner1.Dirty)
                {
                    axGRDesigner1.Post();
                }
                report.SaveToFile(reportFileName);
                foreach (Sys_shipTemplateLable lable in currentShipTmpEntity.listTemplayeLabel)
                {
                    string lableName = lable.Name;
                    IGRControl control = null;
                    if (name2LabelControl.ContainsKey(lableName))
                    {
                        control = name2LabelControl[lableName];
                        lable.Fontbold = control.Font.Bold;
                        lable.Fontcharset = (int)control.Font.Charset;
                        lable.Fontcolorrgb = GridReportUtil.GetRGBFromOleColor(control.ForeColor);
                        // Font metrics and geometry are read back from the live controls; the
                        // multiplication by 10 reverses LoadTemplate, so a control width of 4.5 is
                        // stored as "45".
                        lable.Fontheight = DataConvert.ToInt(control.Font.Point);
                        lable.Fontitalic = control.Font.Italic;
                        lable.Fontname = control.Font.Name;
                        lable.Fontstrikeout = control.Font.Strikethrough;
                        lable.Fontunderline = control.Font.Underline;
                        lable.Labelsize = (control.Width * 10).ToString() + "," + (control.Height * 10).ToString();
                        lable.Location = (control.Left * 10).ToString() + "," + (control.Top * 10).ToString();
                    }
                }
                // The node's Tag is refreshed so that reselecting it shows the saved entity; a
                // node must be selected at this point.
                Presenter.SaveShipTemplateAndLables(currentShipTmpEntity);
                tvTemplate.SelectedNode.Tag = currentShipTmpEntity;
                currentTemplateIsChanged = false;
                currentTemplateIsSaved = true;
            }
        }
        /// <summary>
        /// All buttons are disabled first and re-enabled only when the node carries a template
        /// entity; then flags are reset, the info labels are filled and the template is loaded.
        /// </summary>
        private void tvTemplate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = tvTemplate.SelectedNode;
            // The selected node is tinted with the control color; BeforeSelect clears that tint
            // when the selection moves away.
            node.BackColor = System.Drawing.SystemColors.Control;
            SetButtonState(false);
            if (e.Node.Tag != null)
            {
                SetButtonState(true);
                currentTemplateIsChanged = false;
                currentTemplateIsSaved = false;
                currentShipTmpEntity = e.Node.Tag as ShipTemplateEntity;
                String shipCompanyName = currentShipTmpEntity.ShipTemplate.Shipcompanyname;
                lblShipComName.Text = shipCompanyName;
                lblSize.Text = currentShipTmpEntity.ShipTemplate.Width + "*" + currentShipTmpEntity.ShipTemplate.Height;
                LoadTemplate(currentShipTmpEntity);
            }
        }
        /// <summary>
        /// The dialog fills the empty entity. On OK the node is added and selected, which offers to
        /// save the previous template and loads the new one. The flags are then forced so that Save
        /// persists the new template right away.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            ShipTemplateEntity entity = new ShipTemplateEntity();
            entity.listTemplayeLabel = new List<Sys_shipTemplateLable>();
            entity.ShipTemplate = new Sys_shipTemplate();
            AddShipTemplateView view = new AddShipTemplateView(entity);
            view.Presenter = this.Presenter;
            if (view.ShowDialog() == DialogResult.OK)
            {
                TreeNode node = AddTreeNode(entity);
                tvTemplate.SelectedNode = node;
                currentTemplateIsChanged = true;
                currentTemplateIsSaved = false;
                Save();
            }
        }

        /// <summary>
        /// The success message appears even when NeedSave found nothing to save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
            XtraMessageBox.Show("保存成功", "操作提示");
        }
        /// <summary>
        /// After deletion the state is cleared so that selecting a neighbor does not offer to save
        /// the deleted template. The previous node is preferred over the next one, and the node is
        /// removed only after the selection has moved.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("您真的要删除此快递单模板吗?", "操作提示", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                TreeNode node = tvTemplate.SelectedNode;
                if (node == null)
                {
                    XtraMessageBox.Show("请先选中要删除的模板再操作", "操作提示");
                    return;
                }
                ShipTemplateEntity entity = node.Tag as ShipTemplateEntity;
                Presenter.DeleteShipTemplateById(entity.ShipTemplate.Id);
                currentShipTmpEntity = null;
                currentTemplateIsChanged = false;
                currentTemplateIsSaved = false;
                axGRDesigner1.Dirty = false;

                TreeNode prevNode = node.PrevNode;
                TreeNode nextNode = node.NextNode;
                if (prevNode != null)
                {
                    tvTemplate.SelectedNode = prevNode;
                }
                else if (nextNode != null)
                {
                    tvTemplate.SelectedNode = nextNode;
                }
                node.Remove();
                // This path joins the application directory and the stored background name
                // directly, and the file is deleted only if it exists.
                string fileName = AppConfig.CurrentDomainDirectory + entity.ShipTemplate.Backgroundimage;
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
        }
        /// <summary>
        /// All templates are offered in the selection dialog, which works through PriSetPresenter;
        /// on OK the manage presenter is asked to refresh.
        /// </summary>
        private void btnSetUsesTmp_Click(object sender, EventArgs e)
        {
            IList<Sys_shipTemplate> stList = Presenter.GetAllShipTemplate(null);
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = this.PriSetPresenter;
            view.InitalView(stList);
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                Presenter.Refresh();
            }
        }
        private void btnModifyFont_Click(object sender, EventArgs e)
        {
            // At least one designer object must be selected. A single selection must also be a
            // header or footer band control.
            int selcount = axGRDesigner1.GetObjectCount();
            if (selcount == 0)
            {
                XtraMessageBox.Show("未选择页签，请选择要修改的页签", "操作提示");
                return;
            }
            GRSelectionObjectType type = axGRDesigner1.GetObjectType();
            if (type != GRSelectionObjectType.gsoFooterBandControl &&
                type != GRSelectionObjectType.gsoHeaderBandControl &&
                selcount == 1)
            {
                XtraMessageBox.Show("未选择页签，请选择要修改的页签", "操作提示");
                return;
            }
            bool result = true;
            string controlName = string.Empty;
            // The first selected name found in the map seeds the dialog. If no selected name is
            // known, the method ends without a dialog and without a warning.
            for (int i = 0; i < selcount; i++)
            {
                controlName = axGRDesigner1.GetObjectName(i);
                if (name2LabelControl.ContainsKey(controlName))
                {
                    break;
                }
            }
            if (name2LabelControl.ContainsKey(controlName))
            {
                FontDialog fontSet = new FontDialog();
                fontSet.ShowColor = true;
                FontStyle fontstyle = FontStyle.Regular;
                if (name2LabelControl[controlName].Font.Bold)
                {
                    fontstyle = fontstyle | FontStyle.Bold;
                }
                if (name2LabelControl[controlName].Font.Italic)
                {
                    fontstyle = fontstyle | FontStyle.Italic;
                }
                if (name2LabelControl[controlName].Font.Strikethrough)
                {
                    fontstyle = fontstyle | FontStyle.Strikeout;
                }
                if (name2LabelControl[controlName].Font.Underline)
                {
                    fontstyle = fontstyle | FontStyle.Underline;
                }

                // The dialog starts from that control's style flags, point size and color; the
                // color makes a round trip through the "r,g,b" string form.
                Font labelFont = new Font(name2LabelControl[controlName].Font.Name, name2LabelControl[controlName].Font.Point, fontstyle);
                fontSet.Font = labelFont;
                string colorStr = GridReportUtil.GetRGBFromOleColor(name2LabelControl[controlName].ForeColor);
                string[] colorInt = colorStr.Split(',');
                fontSet.Color = Color.FromArgb(DataConvert.ToInt(colorInt[0]), DataConvert.ToInt(colorInt[1]), DataConvert.ToInt(colorInt[2]));
                DialogResult fontDiagResult = fontSet.ShowDialog();
                if (fontDiagResult == DialogResult.OK)
                {
                    // The chosen font is applied to every selected control found in the map; any
                    // unknown selection clears result and triggers the warning below.
                    for (int i = 0; i < selcount; i++)
                    {
                        controlName = axGRDesigner1.GetObjectName(i);
                        if (name2LabelControl.ContainsKey(controlName))
                        {
                            name2LabelControl[controlName].Font.Charset = (short)fontSet.Font.GdiCharSet;
                            name2LabelControl[controlName].Font.Bold = fontSet.Font.Bold;
                            name2LabelControl[controlName].Font.Italic = fontSet.Font.Italic;
                            name2LabelControl[controlName].Font.Name = fontSet.Font.Name;
                            name2LabelControl[controlName].Font.Point = fontSet.Font.Size;
                            name2LabelControl[controlName].Font.Strikethrough = fontSet.Font.Strikeout;
                            name2LabelControl[controlName].Font.Underline = fontSet.Font.Underline;
                            name2LabelControl[controlName].ForeColor = GridReportUtil.ColorToOleColor(fontSet.Color);
                            // The color is also pushed to the designer's current selection so the
                            // change shows immediately.
                            axGRDesigner1.SetObjectForeColor(GridReportUtil.ColorToOleColor(fontSet.Color));
                        }
                        else
                        {
                            //表示选择的控件中包含部分未知控件，给用户做一下提示
                            result = false;
                        }
                    }
                }
            }
            if (!result)
            {
                XtraMessageBox.Show("当前选择的页签中存在部分新添加没有保存的页签或保存之后当前模板没有刷新，请保存页签之后刷新（切换快递单模板节点）模板重试！", "操作提示");
            }
        }
        /// <summary>
        /// The dialog edits the current entity in place; on OK the template is reloaded and marked
        /// changed, so it counts as unsaved.
        /// </summary>
        private void btnSetContent_Click(object sender, EventArgs e)
        {
            SetPrintContentView view = new SetPrintContentView(currentShipTmpEntity);
            view.Presenter = Presenter;
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                LoadTemplate(currentShipTmpEntity);
                currentTemplateIsChanged = true;
                currentTemplateIsSaved = false;
            }
        }
        /// <summary>
        /// Offers to save pending changes, then closes with DialogResult.OK whether or not the user
        /// saved.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (NeedSave())
            {
                DialogResult isSave = XtraMessageBox.Show("模板有修改，是否先保存？", "提示信息", MessageBoxButtons.YesNo);
                if (isSave == DialogResult.Yes)
                {
                    Save();
                }
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// isRecovery is set before the confirmation so that LoadTemplate restores stored
        /// positions, and it is cleared again on every path. A base template is saved first. The
        /// restored entity comes from the template's Id and Prototypeid; it replaces the current
        /// entity and is marked changed, so the next save persists it and updates the node's Tag.
        /// </summary>
        private void btnRecover_Click(object sender, EventArgs e)
        {
            isRecovery = true;
            DialogResult isRec = XtraMessageBox.Show("还原当前模板，会导致当前模板所包含的自定义信息丢失，是否继续还原操作？", "提示信息", MessageBoxButtons.YesNo);
            if (isRec == DialogResult.Yes)
            {
                if (currentShipTmpEntity.ShipTemplate.Isbase)
                {
                    Save();
                }
                ShipTemplateEntity entity = Presenter.GetReducationData(currentShipTmpEntity.ShipTemplate.Id, currentShipTmpEntity.ShipTemplate.Prototypeid);
                if (entity != null)
                {
                    currentShipTmpEntity = entity;
                    LoadTemplate(currentShipTmpEntity);
                    currentTemplateIsChanged = true;
                    currentTemplateIsSaved = false;
                }
                else
                {
                    XtraMessageBox.Show("获取还原数据失败", "提示信息");
                }
            }
            isRecovery = false;
        }

        /// <summary>
        /// Clears the highlight of the node being left and offers to save its pending edits; the
        /// selection change itself is never cancelled.
        /// </summary>
        private void tvTemplate_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode node = tvTemplate.SelectedNode;
            if (node != null)
            {
                node.BackColor = Color.Empty;
            }
            if (NeedSave())
            {
                DialogResult isSave = XtraMessageBox.Show("模板有修改，是否先保存？", "提示信息", MessageBoxButtons.YesNo);
                if (isSave == DialogResult.Yes)
                {
                    Save();
                }

            }
        }

        /// <summary>
        /// Reuses the creation dialog on the current entity; on OK the template is reloaded so new
        /// size or offset values take effect, and it is marked as changed.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            AddShipTemplateView view = new AddShipTemplateView(currentShipTmpEntity);
            view.Presenter = Presenter;
            DialogResult result = view.ShowDialog();
            if (result == DialogResult.OK)
            {
                LoadTemplate(currentShipTmpEntity);
                currentTemplateIsChanged = true;
                currentTemplateIsSaved = false;
            }
        }
        #endregion
    }
}
