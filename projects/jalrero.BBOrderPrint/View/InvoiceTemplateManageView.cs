/*
 * Runs a WinForms dialog for managing invoice print templates: a tree lists the templates the
 * presenter returns, and selecting one loads its .grf report file into an embedded report
 * designer. A single report object and its target file path are shared by loading, saving, the
 * designer's own save event and the print settings dialog. Two flags plus the designer's Dirty
 * state decide whether switching nodes or closing asks the user to save first. Presenter must be
 * assigned before InitalView is called, because loading the list and creating or deleting
 * templates all go through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.BBOrderPrint.View
{
    public class InvoiceTemplateManageView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Name of the template to preselect; when null or empty, InitializeSelectesNode selects
        /// the first node instead.
        /// </summary>
        private string templateName;
        /// <summary>
        /// Set with currentTemplateIsSaved to force a save of a template that has no designer edits
        /// yet, as after creating one.
        /// </summary>
        private bool currentTemplateIsChanged;
        private bool currentTemplateIsSaved;
        /// <summary>
        /// Entity behind the selected node; while it is null, NeedSave reports false, so nothing is
        /// saved or prompted.
        /// </summary>
        private Sys_invoiceTmp currentInvoiceTemplate;
        /// <summary>
        /// One report instance, reused for every template loaded and bound to the designer, so
        /// whatever it holds is what gets saved.
        /// </summary>
        private grproLib.GridppReport report = new grproLib.GridppReportClass();
        /// <summary>
        /// File that saves write to; LoadTemplate sets it to the template's own path even when the
        /// content came from a fallback file.
        /// </summary>
        private string reportFileName = string.Empty;

        public InvoiceTemplateManageView()
        {
            InitializeComponent();  

            this.Icon = ToolServer.ToolBoxIcon;

            axGRDesigner1.SaveReport += new EventHandler(axGRDesigner1_SaveReport);
        }

        /// <summary>
        /// Stores the name so that InitializeSelectesNode can select the matching node after
        /// InitalView builds the tree.
        /// </summary>
        public InvoiceTemplateManageView(string templateName)
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;

            this.templateName = templateName;

            axGRDesigner1.SaveReport += new EventHandler(axGRDesigner1_SaveReport);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Sys_invoiceTmp invoiceTemplate = new Sys_invoiceTmp();

            AddInvoiceTmpView view = new AddInvoiceTmpView(invoiceTemplate);

            view.Presenter = this.Presenter;

            view.InitalView();

            DialogResult result = view.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Selecting the node triggers AfterSelect, which resets both flags and loads the
                // template, so the flags must be set after this line or the reset would clear
                // them.
                TreeNode node =  AddTreeNode(invoiceTemplate);

                this.tvTemplate.SelectedNode = node;

                // Marking it changed but unsaved makes NeedSave true even with a clean designer,
                // so Save writes the new template's file at once.
                this.currentTemplateIsChanged = true;

                this.currentTemplateIsSaved = false;

                this.Save();
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            TreeNode currentNode = this.tvTemplate.SelectedNode;

            if (currentNode == null)
            {
                return;
            }

            string message = "确认要删除模板: [" + tvTemplate.SelectedNode.Text + "] 吗？";

            DialogResult result = XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                this.Presenter.Delete(currentNode.Tag as Sys_invoiceTmp);

                // A neighbour is selected before removal, preferring the previous one; if neither
                // exists, the removed node stays selected until it is removed.
                TreeNode prevNode = currentNode.PrevNode;

                TreeNode nextNode = currentNode.NextNode;

                if (prevNode != null)
                {
                    this.tvTemplate.SelectedNode = prevNode;
                }
                else if (nextNode != null)
                {
                    this.tvTemplate.SelectedNode = nextNode;
                }              

                currentNode.Remove();
            }
        }

        /// <summary>
        /// Save only writes when NeedSave is true, but the confirmation box is shown either way.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save();

            XtraMessageBox.Show("保存成功");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.NeedSave())
            {
                string message = "模板有修改，是否先保存？";

                DialogResult result = XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    this.Save();
                }
            }

            // The dialog result is OK whether or not the user chose to save.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnPrintSet_Click(object sender, EventArgs e)
        {
            InvoivePrintContentSetView view = new InvoivePrintContentSetView(reportFileName);

            view.Presenter = this.Presenter;

            view.InitalView();

            view.ShowDialog();
        }

        private void lkHelp_Click(object sender, EventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser("http://www.help-site.example/help.aspx?id=2463");
        }

        /// <summary>
        /// Resets the change flags and designer state, rebuilds the tree from the presenter's list
        /// in its order, then picks the selected node; a null list gives an empty tree.
        /// </summary>
        public void InitalView()
        {
            this.currentTemplateIsChanged = false;

            this.currentTemplateIsSaved = false;

            this.axGRDesigner1.Dirty = false;

            IList<Sys_invoiceTmp> templates = this.Presenter.GetAllInvoiceTem();

            this.tvTemplate.Nodes.Clear();

            if (templates != null)
            {
                foreach (Sys_invoiceTmp template in templates)
                {
                    AddTreeNode(template);
                }
            }           

            InitializeSelectesNode();

        }

        /// <summary>
        /// Same rebuild as InitalView, but first replaces the name used to pick the selected node.
        /// </summary>
        public void InitalView(string shipTemplateName)
        {
            this.templateName = shipTemplateName;

            this.currentTemplateIsChanged = false;

            this.currentTemplateIsSaved = false;

            this.axGRDesigner1.Dirty = false;

            IList<Sys_invoiceTmp> templates = this.Presenter.GetAllInvoiceTem();

            this.tvTemplate.Nodes.Clear();

            if (templates != null)
            {
                foreach (Sys_invoiceTmp template in templates)
                {
                    AddTreeNode(template);
                }
            }

            InitializeSelectesNode();
        }

        /// <summary>
        /// 创建一个新的树节点添加到目录树中
        /// </summary>
        /// <param name="invoiceTmp"></param>
        private TreeNode AddTreeNode(Sys_invoiceTmp invoiceTmp)
        {
            // Name and Text both take Tmpname, and Tag keeps the entity that selection and
            // deletion read back.
            TreeNode node = new TreeNode();

            node.Name = invoiceTmp.Tmpname;

            node.Text = invoiceTmp.Tmpname;

            node.Tag = invoiceTmp;

            tvTemplate.Nodes.Add(node);

            return node;
        }

        /// <summary>
        /// 默认选中第一个
        /// </summary>
        private void InitializeSelectesNode()
        {
            // If a name is given but no node text matches, nothing stays selected; with duplicate
            // names the first match wins.
            tvTemplate.SelectedNode = null;

            if (string.IsNullOrEmpty(templateName) && tvTemplate.Nodes.Count > 0)
            {
                tvTemplate.SelectedNode = tvTemplate.Nodes[0];

                return;
            }

            foreach (TreeNode node in tvTemplate.Nodes)
            {
                if (node.Text == templateName)
                {
                    tvTemplate.SelectedNode = node;

                    break;
                }
            }
        }

        private void tvTemplate_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode prioNode = this.tvTemplate.SelectedNode;

            if (prioNode != null)
            {
                prioNode.BackColor = Color.Empty;
            }

            // Runs before the selection moves, so the prompt still applies to the template that is
            // being left.
            if (this.NeedSave())
            {
                string message = "模板有修改，是否先保存？";

                DialogResult result = XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    this.Save();
                }
            }
        }

        private void tvTemplate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode currentNode = this.tvTemplate.SelectedNode;

            currentNode.BackColor = System.Drawing.SystemColors.Control;

            // Buttons are disabled first and re-enabled only for nodes that carry an entity;
            // LoadTemplate may disable delete again for system templates.
            SetButtonState(false);

            if (e.Node.Tag != null)
            {
                SetButtonState(true);

                this.currentTemplateIsChanged = false;

                this.currentTemplateIsSaved = false;

                this.currentInvoiceTemplate = e.Node.Tag as Sys_invoiceTmp;

                this.LoadTemplate(this.currentInvoiceTemplate);               
            }
        }

        /// <summary>
        /// Looks for the template's own file first, then falls back; for example, template A with
        /// Basetmpid 3 and Basetmpname B and no A.grf loads B.grf, but reportFileName stays A.grf,
        /// so the next save creates A's own copy.
        /// </summary>
        private void LoadTemplate(Sys_invoiceTmp invoiceTmp)
        {
            if (invoiceTmp != null)
            {
                string filePath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + invoiceTmp.Tmpname + ".grf";

                this.reportFileName = filePath;
                    
                if (!File.Exists(filePath))
                {
                    if (invoiceTmp.Basetmpid > 0)
                    {
                        filePath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + invoiceTmp.Basetmpname + ".grf";
                    }
                    else
                    {
                        // A template without a base falls back to a fixed default file in the same
                        // folder.
                        filePath = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + "发货单" + ".grf";
                    }
                }

                if (!File.Exists(filePath))
                {
                    // When no file exists, the method returns before the designer is rebound, so
                    // the previous report stays shown and the delete button keeps its state.
                    return;
                }

                this.report.LoadFromFile(filePath);

                this.report.PrintAsDesignPaper = true;

                this.report.PrintToStretch = false;

                this.axGRDesigner1.Report = report;

                // System templates get delete disabled; all other templates get it enabled.
                if (invoiceTmp.Issystemtmp)
                {
                    this.btnDel.Enabled = false;
                }
                else
                {
                    this.btnDel.Enabled = true;
                }                
            }           
        }

        private void SetButtonState(bool state)
        {
            this.btnDel.Enabled = state;
            this.btnSave.Enabled = state;
            this.btnPrintSet.Enabled = state;
        }

        /// <summary>
        /// Pending designer edits take priority; otherwise only a change that was not yet saved
        /// counts.
        /// </summary>
        private bool NeedSave()
        {
            if (this.currentInvoiceTemplate == null)
            {
                return false;
            }

            if (this.axGRDesigner1.Dirty)
            {
                return true;
            }

            if (this.currentTemplateIsChanged && !this.currentTemplateIsSaved)
            {
                return true;
            }

            return false;
        }

        private void Save()
        {
            if (this.NeedSave())
            {
                // Post runs first so that the designer's pending edits reach the shared report
                // before it is written.
                if (this.axGRDesigner1.Dirty)
                {
                    this.axGRDesigner1.Post();
                }

                this.report.SaveToFile(reportFileName);

                // The flags are cleared so that NeedSave stays false until a new edit or a new
                // template.
                this.currentTemplateIsChanged = false;

                this.currentTemplateIsSaved = true;
            }
        }

        /// <summary>
        /// Handles the designer's own save event, writing to reportFileName when that file already
        /// exists and otherwise asking for a path.
        /// </summary>
        private void axGRDesigner1_SaveReport(object sender, EventArgs e)
        {
            if (this.axGRDesigner1.Dirty)
            {
                this.axGRDesigner1.Post();
            }

            // Both checks return before DefaultAction is cleared, so with no file name the
            // designer's default handling is left as it is.
            if (this.report == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(reportFileName))
            {
                return;
            }

            this.axGRDesigner1.DefaultAction = false;

            if (File.Exists(reportFileName))
            {
                this.report.SaveToFile(reportFileName);

                MessageBox.Show("保存成功");

                return;
            }

            // A path chosen here is written once but does not replace reportFileName, so later
            // saves still target the original path.
            SaveFileDialog saveDlg = new SaveFileDialog();

            saveDlg.Filter = "grf|*.grf";

            DialogResult result = saveDlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                report.SaveToFile(saveDlg.FileName);
            }           
        }

        #region 自动生成代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal is explicit.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceTemplateManageView));
            this.tvTemplate = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lkHelp = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axGRDesigner1 = new AxgrdesLib.AxGRDesigner();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvTemplate
            // 
            this.tvTemplate.Location = new System.Drawing.Point(7, 4);
            this.tvTemplate.Name = "tvTemplate";
            this.tvTemplate.Size = new System.Drawing.Size(154, 572);
            this.tvTemplate.TabIndex = 6;
            this.tvTemplate.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplate_AfterSelect);
            this.tvTemplate.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTemplate_BeforeSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(-106, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "常用模板";
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(7, 599);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(70, 23);
            this.btnNew.TabIndex = 7;
            this.btnNew.Text = "新建";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(95, 599);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(66, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(819, 599);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrintSet
            // 
            this.btnPrintSet.Location = new System.Drawing.Point(707, 599);
            this.btnPrintSet.Name = "btnPrintSet";
            this.btnPrintSet.Size = new System.Drawing.Size(99, 23);
            this.btnPrintSet.TabIndex = 10;
            this.btnPrintSet.Text = "打印效果设置";
            this.btnPrintSet.Click += new System.EventHandler(this.btnPrintSet_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(906, 599);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lkHelp
            // 
            this.lkHelp.AutoSize = true;
            this.lkHelp.Location = new System.Drawing.Point(561, 604);
            this.lkHelp.Name = "lkHelp";
            this.lkHelp.Size = new System.Drawing.Size(138, 14);
            this.lkHelp.TabIndex = 12;
            this.lkHelp.TabStop = true;
            this.lkHelp.Text = "如何设置发/提货单模板?";
            this.lkHelp.Click += new System.EventHandler(this.lkHelp_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axGRDesigner1);
            this.panel1.Location = new System.Drawing.Point(168, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 573);
            this.panel1.TabIndex = 13;
            // 
            // axGRDesigner1
            // 
            this.axGRDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axGRDesigner1.Enabled = true;
            this.axGRDesigner1.Location = new System.Drawing.Point(0, 0);
            this.axGRDesigner1.Name = "axGRDesigner1";
            this.axGRDesigner1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGRDesigner1.OcxState")));
            this.axGRDesigner1.Size = new System.Drawing.Size(858, 573);
            this.axGRDesigner1.TabIndex = 5;
            // 
            // InvoiceTemplateManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1038, 633);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lkHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrintSet);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.tvTemplate);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvoiceTemplateManageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "发/提货单模板管理";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvTemplate;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnPrintSet;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.LinkLabel lkHelp;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Designer control whose Report is the shared report object and whose Dirty flag feeds
        /// NeedSave.
        /// </summary>
        private AxgrdesLib.AxGRDesigner axGRDesigner1;

        #endregion


        /// <summary>
        /// Passed on to the add and print settings dialogs, which use the same presenter instance.
        /// </summary>
        public IInvoiceTemplateManagePresenter Presenter;
    }
}
