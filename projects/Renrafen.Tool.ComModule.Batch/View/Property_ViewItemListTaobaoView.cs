/*
 * A modal DevExpress dialog that lists item names next to a single category name in a read-only
 * grid. ShowView fills one row per name and then blocks until the dialog is closed.
 */
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View {

    public class Property_ViewItemListTaobaoView : XtraForm, IProperty_ViewItemListTaobaoView {

        public Property_ViewItemListTaobaoView() {
            this.InitializeComponent();
            base.Icon= Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// On a null or empty list, the grid is cleared and the method returns without showing the
        /// dialog.
        /// </summary>
        public void ShowView(string sortName, IList<string> itemNameList) {
            this.dgv_productSort.Rows.Clear();
            if ((itemNameList == null) 
                        || (itemNameList.Count <= 0)) {
                return;
            }
           var index = 0;
           var row = (DataGridViewRow)null;
            foreach (string str in itemNameList) {
                index= this.dgv_productSort.Rows.Add();
                row= this.dgv_productSort.Rows[index];
                // Cells are looked up by the column Name values set in InitializeComponent, so
                // renaming a column there breaks these lookups.
                row.Cells["sortName"].Value = sortName;
                row.Cells["ProductName"].Value = str;
            }
            base.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            this.dgv_productSort.ClearSelection();
            // ShowDialog blocks the caller until the user closes the form.
            base.ShowDialog();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            var style=new System.Windows.Forms.DataGridViewCellStyle();
            var style2=new System.Windows.Forms.DataGridViewCellStyle();
            this.dgv_productSort = new DataGridView();
            this.ProductName = new DataGridViewTextBoxColumn();
            this.sortName = new DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)this.dgv_productSort).BeginInit();
            base.SuspendLayout();
            this.dgv_productSort.AllowUserToAddRows = false;
            this.dgv_productSort.AllowUserToDeleteRows = false;
            this.dgv_productSort.AllowUserToResizeRows = false;
            style.BackColor = System.Drawing.SystemColors.Info;
            this.dgv_productSort.AlternatingRowsDefaultCellStyle = style;
            this.dgv_productSort.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.dgv_productSort.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_productSort.BackgroundColor = System.Drawing.Color.White;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = System.Drawing.SystemColors.Control;
            style2.Font = new System.Drawing.Font("Tahoma", 9f);
            style2.ForeColor = System.Drawing.SystemColors.WindowText;
            style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dgv_productSort.ColumnHeadersDefaultCellStyle = style2;
            this.dgv_productSort.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_productSort.Columns.AddRange(new DataGridViewColumn[] { this.ProductName, this.sortName });
            this.dgv_productSort.EnableHeadersVisualStyles = false;
            this.dgv_productSort.Location = new System.Drawing.Point(8, 9);
            this.dgv_productSort.Name = "dgv_productSort";
            this.dgv_productSort.ReadOnly = true;
            this.dgv_productSort.RowHeadersVisible = false;
            this.dgv_productSort.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_productSort.RowTemplate.Height = 0x17;
            this.dgv_productSort.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_productSort.Size = new System.Drawing.Size(0x265, 0x127);
            this.dgv_productSort.TabIndex = 2;
            this.ProductName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ProductName.HeaderText = "商品名称";
            this.ProductName.Name = "ProductName";
            this.ProductName.ReadOnly = true;
            this.sortName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.sortName.HeaderText = "类目名称";
            this.sortName.Name = "sortName";
            this.sortName.ReadOnly = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x275, 0x13c);
            base.Controls.Add(this.dgv_productSort);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "Property_ViewItemListTaobaoView";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查看商品和类目";
            ((System.ComponentModel.ISupportInitialize)this.dgv_productSort).EndInit();
            base.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgv_productSort;
        private DataGridViewTextBoxColumn ProductName;
        private DataGridViewTextBoxColumn sortName;
    }
}
