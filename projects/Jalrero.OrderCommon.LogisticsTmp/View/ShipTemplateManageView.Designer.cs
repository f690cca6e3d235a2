namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    partial class ShipTemplateManageView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShipTemplateManageView));
            this.tvTemplate = new System.Windows.Forms.TreeView();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetUsesTmp = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetContent = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyFont = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblShipComName = new System.Windows.Forms.Label();
            this.btnRecover = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.axGRDesigner1 = new AxgrdesLib.AxGRDesigner();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvTemplate
            // 
            this.tvTemplate.Location = new System.Drawing.Point(6, 12);
            this.tvTemplate.Name = "tvTemplate";
            this.tvTemplate.Size = new System.Drawing.Size(154, 585);
            this.tvTemplate.TabIndex = 3;
            this.tvTemplate.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplate_AfterSelect);
            this.tvTemplate.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTemplate_BeforeSelect);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(6, 649);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "新建";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(85, 649);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(773, 649);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(562, 649);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(102, 23);
            this.btnUpdate.TabIndex = 7;
            this.btnUpdate.Text = "修改模板属性";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnSetUsesTmp
            // 
            this.btnSetUsesTmp.Location = new System.Drawing.Point(166, 649);
            this.btnSetUsesTmp.Name = "btnSetUsesTmp";
            this.btnSetUsesTmp.Size = new System.Drawing.Size(104, 23);
            this.btnSetUsesTmp.TabIndex = 8;
            this.btnSetUsesTmp.Text = "设置常用模板";
            this.btnSetUsesTmp.Click += new System.EventHandler(this.btnSetUsesTmp_Click);
            // 
            // btnSetContent
            // 
            this.btnSetContent.Location = new System.Drawing.Point(670, 649);
            this.btnSetContent.Name = "btnSetContent";
            this.btnSetContent.Size = new System.Drawing.Size(97, 23);
            this.btnSetContent.TabIndex = 9;
            this.btnSetContent.Text = "设置打印内容";
            this.btnSetContent.Click += new System.EventHandler(this.btnSetContent_Click);
            // 
            // btnModifyFont
            // 
            this.btnModifyFont.Location = new System.Drawing.Point(181, 603);
            this.btnModifyFont.Name = "btnModifyFont";
            this.btnModifyFont.Size = new System.Drawing.Size(75, 23);
            this.btnModifyFont.TabIndex = 10;
            this.btnModifyFont.Text = "修改字体";
            this.btnModifyFont.Click += new System.EventHandler(this.btnModifyFont_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(272, 609);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 14);
            this.label2.TabIndex = 11;
            this.label2.Text = "物理尺寸(毫米):";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSize.Location = new System.Drawing.Point(385, 608);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(56, 14);
            this.lblSize.TabIndex = 12;
            this.lblSize.Text = "230*127";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(457, 609);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "所属物流:";
            // 
            // lblShipComName
            // 
            this.lblShipComName.AutoSize = true;
            this.lblShipComName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblShipComName.Location = new System.Drawing.Point(531, 608);
            this.lblShipComName.Name = "lblShipComName";
            this.lblShipComName.Size = new System.Drawing.Size(28, 14);
            this.lblShipComName.TabIndex = 14;
            this.lblShipComName.Text = "EMS";
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(858, 649);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(75, 23);
            this.btnRecover.TabIndex = 15;
            this.btnRecover.Text = "模板还原";
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(948, 649);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axGRDesigner1);
            this.panel1.Location = new System.Drawing.Point(181, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(886, 585);
            this.panel1.TabIndex = 17;
            // 
            // axGRDesigner1
            // 
            this.axGRDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axGRDesigner1.Enabled = true;
            this.axGRDesigner1.Location = new System.Drawing.Point(0, 0);
            this.axGRDesigner1.Name = "axGRDesigner1";
            this.axGRDesigner1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axGRDesigner1.OcxState")));
            this.axGRDesigner1.Size = new System.Drawing.Size(886, 585);
            this.axGRDesigner1.TabIndex = 3;
            // 
            // ShipTemplateManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1079, 684);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRecover);
            this.Controls.Add(this.lblShipComName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnModifyFont);
            this.Controls.Add(this.btnSetContent);
            this.Controls.Add(this.btnSetUsesTmp);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.tvTemplate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipTemplateManageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快递单模板";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axGRDesigner1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvTemplate;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.SimpleButton btnSetUsesTmp;
        private DevExpress.XtraEditors.SimpleButton btnSetContent;
        private DevExpress.XtraEditors.SimpleButton btnModifyFont;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblShipComName;
        private DevExpress.XtraEditors.SimpleButton btnRecover;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private System.Windows.Forms.Panel panel1;
        private AxgrdesLib.AxGRDesigner axGRDesigner1;
    }
}
