/*
 * Dialog for naming an invoice template and choosing its base template, then passing the filled
 * entity to the presenter to be saved. The caller builds it with a template entity and sets
 * Presenter. The caller must then call InitalView before showing it, because that method reads
 * both the entity and Presenter to fill the name box and the base-template combo. On confirm, the
 * form checks both inputs and writes them back into that same entity instance. It sets defaults
 * only for records with Id <= 0, stamps Modifytime, calls Presenter.Save and closes with
 * DialogResult.OK.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

#endregion

namespace jalrero.AliC2MOrderPrint.View
{
    public class AddInvoiceTmpView : DevExpress.XtraEditors.XtraForm
    {
        #region 初始化变量

        /// <summary>
        /// Must be assigned before InitalView or confirm runs, since both call into it: it supplies
        /// the base-template list and performs the save.
        /// </summary>
        public IInvoiceTemplateManagePresenter Presenter;
        /// <summary>
        /// The instance passed to the constructor is changed in place and saved, so the caller's
        /// reference reflects the edits.
        /// </summary>
        private Sys_invoiceTmp invoiceTmp;

        #endregion

        #region 控件

        private IContainer components;
        private Label lbl1;
        private Label lbl;
        private TextBox txtTemplate;
        private ComboBox cmbBase;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        #endregion

        #region 构造函数

        public AddInvoiceTmpView(Sys_invoiceTmp invoiceTmp)
        {
            InitializeComponent();
            this.invoiceTmp = invoiceTmp;
            Icon = ToolServer.ToolBoxIcon;
        }

        #endregion

        #region 数据加载方法

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public void InitalView()
        {
            cmbBase.Enabled = true;
            // The title changes only for records that already have an id; new records keep the
            // designer title.
            if (invoiceTmp.Id > 0)
            {
                Text = "增加发货单模板";
            }
            // System templates keep their name fixed by making the name box read-only.
            if (invoiceTmp.Issystemtmp)
            {
                txtTemplate.ReadOnly = true;
            }

            IList<Sys_invoiceTmp> list = Presenter.GetBaseTemplate();
            if (list != null)
            {
                // DisplayMember and ValueMember are set before DataSource, so binding shows each
                // Tmpname and SelectedValue yields the Id.
                cmbBase.DisplayMember = "Tmpname";
                cmbBase.ValueMember = "Id";
                cmbBase.DataSource = list;
                // A Basetmpid of 0 means no base was recorded, so the first list entry is selected
                // instead.
                if (invoiceTmp.Basetmpid != 0)
                {
                    cmbBase.SelectedValue = invoiceTmp.Basetmpid;
                }
                else
                {
                    cmbBase.SelectedIndex = 0;
                }
            }
            txtTemplate.Text = invoiceTmp.Tmpname;
        }

        #endregion

        #region 界面事件

        /// <summary>
        /// 确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty because the text is trimmed first.
            if (txtTemplate.Text.Trim() == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请填写模板名称");
                return;
            }
            // SelectedIndex is -1 when nothing is selected, for example when no list was bound.
            if (cmbBase.SelectedIndex <= -1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择基础模板");
                return;
            }

            if (invoiceTmp == null)
            {
                invoiceTmp = new Sys_invoiceTmp();
            }

            invoiceTmp.Tmpname = txtTemplate.Text.Trim();
            // SelectedValue is the Id of the chosen base template, and Text is its displayed
            // Tmpname.
            invoiceTmp.Basetmpid = DataConvert.ToInt(cmbBase.SelectedValue);
            invoiceTmp.Basetmpname = cmbBase.Text;
            // Only new records (Id <= 0) get the defaults: not system, shown, Del 0; existing
            // records keep their stored values.
            if (invoiceTmp.Id <= 0)
            {
                invoiceTmp.Issystemtmp = false;
                invoiceTmp.Show = true;
                invoiceTmp.Del = 0;
            }

            invoiceTmp.Modifytime = DateTime.Now;
            Presenter.Save(invoiceTmp);
            // The ShowDialog caller sees OK only on this path; Cancel closes without setting it.
            DialogResult = DialogResult.OK;
            Close();
           
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region 窗体设计

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbBase uses DropDownList, so the user can only pick bound entries and cannot type a
        /// base template name.
        /// </summary>
        private void InitializeComponent()
        {
            lbl1 = new Label();
            lbl = new Label();
            txtTemplate = new TextBox();
            cmbBase = new ComboBox();
            btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            // 
            // lbl1
            // 
            lbl1.AutoSize = true;
            lbl1.Location = new System.Drawing.Point(13, 13);
            lbl1.Name = "lbl1";
            lbl1.Size = new System.Drawing.Size(55, 14);
            lbl1.TabIndex = 0;
            lbl1.Text = "模板名称";
            // 
            // lbl
            // 
            lbl.AutoSize = true;
            lbl.Location = new System.Drawing.Point(12, 63);
            lbl.Name = "lbl";
            lbl.Size = new System.Drawing.Size(55, 14);
            lbl.TabIndex = 1;
            lbl.Text = "基础模板";
            // 
            // txtTemplate
            // 
            txtTemplate.Location = new System.Drawing.Point(73, 13);
            txtTemplate.Name = "txtTemplate";
            txtTemplate.Size = new System.Drawing.Size(191, 21);
            txtTemplate.TabIndex = 2;
            // 
            // cmbBase
            // 
            cmbBase.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBase.FormattingEnabled = true;
            cmbBase.Location = new System.Drawing.Point(73, 60);
            cmbBase.Name = "cmbBase";
            cmbBase.Size = new System.Drawing.Size(191, 20);
            cmbBase.TabIndex = 3;
            // 
            // btnConfirm
            // 
            btnConfirm.Location = new System.Drawing.Point(94, 125);
            btnConfirm.Name = "btnConfirm";
            btnConfirm.Size = new System.Drawing.Size(75, 23);
            btnConfirm.TabIndex = 4;
            btnConfirm.Text = "确定";
            btnConfirm.Click += new EventHandler(btnConfirm_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(189, 125);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // AddInvoiceTmpView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(291, 177);
            Controls.Add(btnCancel);
            Controls.Add(btnConfirm);
            Controls.Add(cmbBase);
            Controls.Add(txtTemplate);
            Controls.Add(lbl);
            Controls.Add(lbl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddInvoiceTmpView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "新建发货单模板";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
