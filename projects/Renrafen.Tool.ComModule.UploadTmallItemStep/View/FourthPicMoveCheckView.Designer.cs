namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    partial class FourthPicMoveCheckView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbMovePicState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grdCheckPicNeedMoveList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.btnPicMoveSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicMoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.lkClearSelect = new System.Windows.Forms.LinkLabel();
            this.lkReverseSelect = new System.Windows.Forms.LinkLabel();
            this.lkSelectedAll = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMovePicState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCheckPicNeedMoveList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBeforeStep.Location = new System.Drawing.Point(452, 15);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 12;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(534, 15);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 0;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit2.TabIndex = 11;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1MinSize = 40;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 2;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(950, 1);
            this.pictureEdit1.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(23, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "共8步，当前第6步，图片搬家检测";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.simpleButton1);
            this.splitContainer2.Panel2.Controls.Add(this.lkClearSelect);
            this.splitContainer2.Panel2.Controls.Add(this.lkReverseSelect);
            this.splitContainer2.Panel2.Controls.Add(this.lkSelectedAll);
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(950, 556);
            this.splitContainer2.SplitterDistance = 499;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbMovePicState);
            this.panel1.Controls.Add(this.grdCheckPicNeedMoveList);
            this.panel1.Controls.Add(this.btnPicMoveSelected);
            this.panel1.Controls.Add(this.btnPicMoveAll);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 499);
            this.panel1.TabIndex = 34;
            // 
            // cmbMovePicState
            // 
            this.cmbMovePicState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMovePicState.Location = new System.Drawing.Point(528, 16);
            this.cmbMovePicState.Name = "cmbMovePicState";
            this.cmbMovePicState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMovePicState.Size = new System.Drawing.Size(150, 21);
            this.cmbMovePicState.TabIndex = 32;
            // 
            // grdCheckPicNeedMoveList
            // 
            this.grdCheckPicNeedMoveList.AllowUserToAddRows = false;
            this.grdCheckPicNeedMoveList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.grdCheckPicNeedMoveList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdCheckPicNeedMoveList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCheckPicNeedMoveList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdCheckPicNeedMoveList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdCheckPicNeedMoveList.CheckBoxColumnVisible = true;
            this.grdCheckPicNeedMoveList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdCheckPicNeedMoveList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdCheckPicNeedMoveList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdCheckPicNeedMoveList.DispalyTotalInfo = true;
            this.grdCheckPicNeedMoveList.Location = new System.Drawing.Point(3, 43);
            this.grdCheckPicNeedMoveList.Name = "grdCheckPicNeedMoveList";
            this.grdCheckPicNeedMoveList.ReadOnly = true;
            this.grdCheckPicNeedMoveList.RowHeadersWidth = 65;
            this.grdCheckPicNeedMoveList.RowTemplate.Height = 18;
            this.grdCheckPicNeedMoveList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdCheckPicNeedMoveList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdCheckPicNeedMoveList.Size = new System.Drawing.Size(937, 446);
            this.grdCheckPicNeedMoveList.TabIndex = 30;
            this.grdCheckPicNeedMoveList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdCheckPicNeedMoveList_CellMouseDown);
            this.grdCheckPicNeedMoveList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdCheckPicNeedMoveList_DataError);
            // 
            // btnPicMoveSelected
            // 
            this.btnPicMoveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicMoveSelected.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPicMoveSelected.Appearance.Options.UseFont = true;
            this.btnPicMoveSelected.Location = new System.Drawing.Point(684, 14);
            this.btnPicMoveSelected.Name = "btnPicMoveSelected";
            this.btnPicMoveSelected.Size = new System.Drawing.Size(125, 23);
            this.btnPicMoveSelected.TabIndex = 29;
            this.btnPicMoveSelected.Text = "选中商品图片搬家";
            this.btnPicMoveSelected.Click += new System.EventHandler(this.btnPicMoveSelected_Click);
            // 
            // btnPicMoveAll
            // 
            this.btnPicMoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicMoveAll.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPicMoveAll.Appearance.Options.UseFont = true;
            this.btnPicMoveAll.Location = new System.Drawing.Point(815, 14);
            this.btnPicMoveAll.Name = "btnPicMoveAll";
            this.btnPicMoveAll.Size = new System.Drawing.Size(125, 23);
            this.btnPicMoveAll.TabIndex = 28;
            this.btnPicMoveAll.Text = "所有商品图片搬家";
            this.btnPicMoveAll.Click += new System.EventHandler(this.btnPicMoveAll_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(5, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(245, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "请对这些商品进行图片搬家后再点击(下一步)";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.simpleButton1.Location = new System.Drawing.Point(369, 15);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 16;
            this.simpleButton1.Text = "回到首页";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // lkClearSelect
            // 
            this.lkClearSelect.AutoSize = true;
            this.lkClearSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkClearSelect.Location = new System.Drawing.Point(95, 24);
            this.lkClearSelect.Name = "lkClearSelect";
            this.lkClearSelect.Size = new System.Drawing.Size(43, 14);
            this.lkClearSelect.TabIndex = 15;
            this.lkClearSelect.TabStop = true;
            this.lkClearSelect.Text = "全不选";
            this.lkClearSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkClearSelect_LinkClicked);
            // 
            // lkReverseSelect
            // 
            this.lkReverseSelect.AutoSize = true;
            this.lkReverseSelect.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkReverseSelect.Location = new System.Drawing.Point(55, 24);
            this.lkReverseSelect.Name = "lkReverseSelect";
            this.lkReverseSelect.Size = new System.Drawing.Size(31, 14);
            this.lkReverseSelect.TabIndex = 14;
            this.lkReverseSelect.TabStop = true;
            this.lkReverseSelect.Text = "反选";
            this.lkReverseSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkReverseSelect_LinkClicked);
            // 
            // lkSelectedAll
            // 
            this.lkSelectedAll.AutoSize = true;
            this.lkSelectedAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSelectedAll.Location = new System.Drawing.Point(13, 24);
            this.lkSelectedAll.Name = "lkSelectedAll";
            this.lkSelectedAll.Size = new System.Drawing.Size(31, 14);
            this.lkSelectedAll.TabIndex = 13;
            this.lkSelectedAll.TabStop = true;
            this.lkSelectedAll.Text = "全选";
            this.lkSelectedAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSelectedAll_LinkClicked);
            // 
            // FourthPicMoveCheckView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FourthPicMoveCheckView";
            this.Size = new System.Drawing.Size(950, 600);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMovePicState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCheckPicNeedMoveList)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnPicMoveSelected;
        private DevExpress.XtraEditors.SimpleButton btnPicMoveAll;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox grdCheckPicNeedMoveList;
        private System.Windows.Forms.LinkLabel lkClearSelect;
        private System.Windows.Forms.LinkLabel lkReverseSelect;
        private System.Windows.Forms.LinkLabel lkSelectedAll;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbMovePicState;
    }
}
