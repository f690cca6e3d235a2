/*
 * Lets the user manage invoice and delivery-note print templates. A tree on the left lists the
 * template records returned by the presenter, and selecting a node loads that template's report
 * file into the embedded designer control on the right. The caller sets Presenter and then calls
 * one of the InitalView overloads, which fill the tree and pick the starting node. Changing the
 * selection first offers to save the current template, then loads the new one. Pending edits are
 * judged from the designer's Dirty flag plus two bool fields, and every save path writes the one
 * shared report object to reportFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.IPresenter;
using System.IO;
using Renrafen.ToolBox.Tool;
using jalrero.MTOrderPrint.Common.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Drawing.Design;
using jalrero.MTOrderPrint.View.TopClass;
using Jalrero.Print;

namespace jalrero.MTOrderPrint.View
{
    public class InvoiceTemplateManageView : XtraForm
    {
        public InvoiceTemplateManageView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            // The handler is attached after InitializeComponent because the designer control only
            // exists from that point.
            axGRDesigner1.SaveReport += axGRDesigner1_SaveReport;
        }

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
        private AxgrdesLib.AxGRDesigner axGRDesigner1;

        /// <summary>
        /// Text of the node to preselect. When it is empty, the first node is selected instead.
        /// </summary>
        private string templateName = string.Empty;
        /// <summary>
        /// One report object serves every template. LoadTemplate reloads it and hands it to the
        /// designer, and both save paths write it out.
        /// </summary>
        private grproLib.GridppReport report = new grproLib.GridppReportClass();
        /// <summary>
        /// Always the selected template's own file path, even when the content was loaded from a
        /// fallback file. Saving therefore creates or overwrites the template-specific file.
        /// </summary>
        private string reportFileName = string.Empty;
        /// <summary>
        /// NeedSave treats changed-and-not-yet-saved as a pending save alongside the designer's
        /// Dirty flag.
        /// </summary>
        private bool currentTemplateIsChanged = false;
        private bool currentTemplateIsSaved = false;
        /// <summary>
        /// Record behind the selected node. While it is null, NeedSave reports nothing to save.
        /// </summary>
        private Sys_invoiceTmp currentInvoiceTemplate = null;
        /// <summary>
        /// Must be assigned before InitalView or any button handler runs, because they call it
        /// without a null check.
        /// </summary>
        public IInvoiceTemplateManagePresenter Presenter;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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

        #region 构造函数
        /// <summary>
        /// Presets the node to select. InitalView(string) overwrites the same field if that
        /// overload is used.
        /// </summary>
        public InvoiceTemplateManageView(string templateName)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.templateName = templateName;
            axGRDesigner1.SaveReport += axGRDesigner1_SaveReport;
        }
        #endregion

        #region 事件

        /// <summary>
        /// 新建
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            // The empty record is filled in by the dialog, so after OK it carries the name entered
            // there.
            Sys_invoiceTmp invoiceTemplate = new Sys_invoiceTmp();
            AddInvoiceTmpView addInvoiceTmpView = new AddInvoiceTmpView(invoiceTemplate);
            addInvoiceTmpView.Presenter = Presenter;
            addInvoiceTmpView.InitalView();
            DialogResult dr = addInvoiceTmpView.ShowDialog();
            if (dr == DialogResult.OK)
            {
                TreeNode tn = AddTreeNode(invoiceTemplate);
                // Selecting the node runs AfterSelect, which loads a base or default file and
                // clears both flags. That is why the flags are set only afterwards: Save then sees
                // a pending change and writes the loaded content to the new template's file.
                tvTemplate.SelectedNode = tn;
                currentTemplateIsChanged = true;
                currentTemplateIsSaved = false;
                Save();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            TreeNode tn = tvTemplate.SelectedNode;
            if (tn == null) return;
            string message = "确认要删除模板: [" + tvTemplate.SelectedNode.Text + "] 吗？";
            DialogResult result = XtraMessageBox.Show(message, "提示信息", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // The record is deleted through the presenter before the node leaves the tree.
                Presenter.Delete(tn.Tag as Sys_invoiceTmp);
                // A neighbour is chosen before removal so selection moves to the previous node, or
                // else the next. With no neighbours, the tree is simply left empty.
                TreeNode tnPrev = tn.PrevNode;
                TreeNode tnNext = tn.NextNode;
                if (tnPrev != null)
                {
                    tvTemplate.SelectedNode = tnPrev;
                }
                else if (tnNext != null)
                {
                    tvTemplate.SelectedNode = tnNext;
                }
                tn.Remove();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save writes only when NeedSave is true, yet the confirmation is shown either way.
            Save();
            XtraMessageBox.Show("保存成功");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Declining the prompt still closes the form with DialogResult.OK.
            if (NeedSave())
            {
                DialogResult result = XtraMessageBox.Show("模板有修改，是否先保存？", "提示信息", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Save();
                }
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 配置打印
        /// </summary>
        private void btnPrintSet_Click(object sender, EventArgs e)
        {
            // The settings dialog receives the current template's own file path, which may not
            // exist yet if the template was loaded from a fallback.
            InvoivePrintContentSetView printContentSetView = new InvoivePrintContentSetView(this.reportFileName);
            printContentSetView.Presenter = this.Presenter;
            printContentSetView.InitalView();
            printContentSetView.ShowDialog();
        }

        /// <summary>
        /// 如何设置发/提货单模板
        /// </summary>
        private void lkHelp_Click(object sender, EventArgs e)
        {
            string url = "http://www.quarovo.com/help.aspx?id=2463";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitalView()
        {
            // Flags and Dirty are cleared so the rebuild below never prompts to save. A null list
            // leaves the tree empty.
            currentTemplateIsChanged = false;
            currentTemplateIsSaved = false;
            axGRDesigner1.Dirty = false;
            IList<Sys_invoiceTmp> invoiceTmps = Presenter.GetAllInvoiceTem();
            tvTemplate.Nodes.Clear();
            if (invoiceTmps != null)
            {
                foreach (Sys_invoiceTmp item in invoiceTmps)
                {
                    AddTreeNode(item);
                }
            }
            // Selecting a node here runs AfterSelect, which loads that template into the designer.
            InitializeSelectesNode();
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public void InitalView(string shipTemplateName)
        {
            // Same as the parameterless overload, except that the node to preselect is replaced
            // first.
            this.templateName = shipTemplateName;
            currentTemplateIsChanged = false;
            currentTemplateIsSaved = false;
            axGRDesigner1.Dirty = false;
            IList<Sys_invoiceTmp> invoiceTmps = Presenter.GetAllInvoiceTem();
            tvTemplate.Nodes.Clear();
            if (invoiceTmps != null)
            {
                foreach (Sys_invoiceTmp item in invoiceTmps)
                {
                    AddTreeNode(item);
                }
            }
            InitializeSelectesNode();
        }

        /// <summary>
        /// 增加树节点
        /// </summary>
        private TreeNode AddTreeNode(Sys_invoiceTmp invoiceTmp)
        {
            TreeNode tn = new TreeNode();
            // Both Name and Text carry the template name; InitializeSelectesNode matches on Text.
            tn.Name = invoiceTmp.Tmpname;
            tn.Text = invoiceTmp.Tmpname;
            tn.Tag = invoiceTmp;
            tvTemplate.Nodes.Add(tn);
            return tn;
        }

        /// <summary>
        /// 初始化选择节点
        /// </summary>
        private void InitializeSelectesNode()
        {
            tvTemplate.SelectedNode = null;
            // Example: templateName empty with three nodes selects the first one. A name that
            // matches no node's Text leaves nothing selected.
            if (string.IsNullOrEmpty(templateName) && tvTemplate.Nodes.Count > 0)
            {
                tvTemplate.SelectedNode = tvTemplate.Nodes[0];
            }
            else
            {
                foreach (TreeNode tn in tvTemplate.Nodes)
                {
                    if (tn.Text == templateName)
                    {
                        tvTemplate.SelectedNode = tn;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 模板目录选择之前
        /// 判定当前模板是否需要保存
        /// </summary>        
        private void tvTemplate_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode tn = tvTemplate.SelectedNode;
            if (tn != null)
            {
                // Clears the highlight AfterSelect put on the outgoing node.
                tn.BackColor = Color.Empty;
            }

            // The selection is never cancelled. Answering No lets AfterSelect load the next
            // template over the unsaved edits.
            if (NeedSave())
            {
                DialogResult result = XtraMessageBox.Show("模板有修改，是否先保存？", "提示信息", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// 模板目录选择时
        /// </summary>	
        private void tvTemplate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = tvTemplate.SelectedNode;
            tn.BackColor = SystemColors.Control;
            // Buttons stay disabled for a node without a record. The flags are reset before
            // loading so the fresh template starts clean.
            SetButtonState(false);
            if (e.Node.Tag != null)
            {
                SetButtonState(true);
                currentTemplateIsChanged = false;
                currentTemplateIsSaved = false;
                currentInvoiceTemplate = e.Node.Tag as Sys_invoiceTmp;
                LoadTemplate(currentInvoiceTemplate);
            }
        }

        /// <summary>
        /// 加载模板
        /// </summary>
        /// <param name="invoiceTmp">模板</param>
        private void LoadTemplate(Sys_invoiceTmp invoiceTmp)
        {
            if (invoiceTmp != null)
            {
                // Example: Tmpname "A" gives <app dir>Tool\ORDERCOMMON\Report\A.grf, which is kept
                // as the save target.
                string fileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + invoiceTmp.Tmpname + @".grf"; ;
                this.reportFileName = fileName;
                if (!File.Exists(fileName))
                {
                    // If the template has no file yet, it loads from its base template's file when
                    // Basetmpid is positive, otherwise from a fixed default file.
                    if (invoiceTmp.Basetmpid > 0)
                    {
                        fileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + invoiceTmp.Basetmpname + @".grf";
                    }
                    else
                    {
                        fileName = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + @"发货单.grf";
                    }
                }
                if (!File.Exists(fileName))
                {
                    // If even the fallback is missing, the designer keeps showing the previous
                    // report and the Delete button keeps its earlier state.
                    return;
                }
                report.LoadFromFile(fileName);
                report.PrintAsDesignPaper = true;
                report.PrintToStretch = false;
                this.axGRDesigner1.Report = report;
                // System templates cannot be deleted; this overrides the enabling done by
                // SetButtonState(true).
                if (invoiceTmp.Issystemtmp == true)
                {
                    btnDel.Enabled = false;
                }
                else
                {
                    btnDel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 设置相关按钮的可用状态
        /// </summary>
        private void SetButtonState(bool state)
        {
            btnDel.Enabled = state;
            btnSave.Enabled = state;
            btnPrintSet.Enabled = state;
        }

        /// <summary>
        /// 判定是否需要保存
        /// </summary>
        private bool NeedSave()
        {
            // Order of checks: no template means nothing to save; then designer edits; then a
            // change not yet followed by a save.
            if (currentInvoiceTemplate == null)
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
        /// 保存
        /// </summary>
        private void Save()
        {
            if (NeedSave())
            {
                // Post is called only when the designer reports edits, before the report object is
                // written.
                if (axGRDesigner1.Dirty)
                {
                    axGRDesigner1.Post();
                }
                report.SaveToFile(this.reportFileName);
                currentTemplateIsChanged = false;
                // Marking it saved keeps NeedSave false until the designer or btnNew flags a new
                // change.
                currentTemplateIsSaved = true;
            }
        }

        /// <summary>
        /// Handles the designer's own save command, separate from Save and the btnSave button.
        /// </summary>
        private void axGRDesigner1_SaveReport(object sender, EventArgs e)
        {
            if (axGRDesigner1.Dirty)
            {
                axGRDesigner1.Post();
            }

            if (report == null)
            {
                return;
            }
            // An empty path means no template has been loaded yet, so there is nothing to save to.
            if (string.IsNullOrEmpty(reportFileName))
            {
                return;
            }
            // DefaultAction is set to false before this handler writes the file itself.
            axGRDesigner1.DefaultAction = false;
            if (File.Exists(reportFileName))
            {
                report.SaveToFile(this.reportFileName);
                MessageBox.Show("保存成功");
            }
            else
            {
                // When the template file does not exist, the user picks a .grf location instead.
                // reportFileName and the tracking flags are left unchanged.
                System.Windows.Forms.SaveFileDialog sa = new System.Windows.Forms.SaveFileDialog();
                sa.Filter = "grf|*.grf";
                if (sa.ShowDialog() == DialogResult.OK)
                {
                    report.SaveToFile(sa.FileName);
                }
            }
        }
        #endregion

    }
}
