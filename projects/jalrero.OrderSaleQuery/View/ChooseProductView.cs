/*
 * Modal product picker: ShowView fills a grid from the presenter's product DataTable and shows the
 * form as a dialog. On confirm, the IDs of the ticked rows are gathered into ReturnValue and the
 * dialog returns OK. Presenter must be set before ShowView, because bindView calls it. Cancel
 * closes the form without assigning ReturnValue, so it stays null.
 */
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace jalrero.OrderSaleQuery.View
{
    public partial class ChooseProductView : Form
    {
        public IOrderEnterPresenter Presenter { get; set; }

        /// <summary>
        /// Assigned only by btnConfirm_Click, so callers should read it only after ShowView returns
        /// OK.
        /// </summary>
        public IList<Int32> ReturnValue { get; protected set; }

        /// <summary>
        /// Built in code rather than in the designer, and placed into flowLayoutPanel1 by bindView.
        /// </summary>
        private DataGridView dgvProducts = new DataGridView();

        public ChooseProductView()
        {
            InitializeComponent();

            this.Icon = ToolServer.ToolBoxIcon;
        }

        public void bindView()
        {
            DataTable dtProduct = Presenter.getDataTableFromProduct();

            dgvProducts.AllowUserToAddRows = false;
            dgvProducts.Width = 520;
            dgvProducts.RowHeadersVisible = false;
            dgvProducts.Height = 350;
            dgvProducts.BackgroundColor = System.Drawing.Color.White;

            // The checkbox column is added first and is the only editable one, because
            // btnConfirm_Click reads the tick state by cell index 0.
            dgvProducts.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "check", HeaderText = "选择", Width = 40, Visible = true, ReadOnly = false, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            // This hidden column carries the product key that confirm reads back. Every cell value
            // is stored as a string, so confirm converts it back with DataConvert.ToInt.
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ID", HeaderText = "ID", Width = 50, Visible = false, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "productName", HeaderText = "商品名称", Width = 80, Visible = true, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "position", HeaderText = "库位", Width = 80, Visible = true, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "price", HeaderText = "价格", Width = 60, Visible = true, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "sellProperty", HeaderText = "销售属性", Width = 80, Visible = true, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });
            dgvProducts.Columns.Add(new DataGridViewTextBoxColumn() { Name = "outerCode", HeaderText = "商家编码", Width = 80, Visible = true, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.None });

            flowLayoutPanel1.Controls.Add(dgvProducts);

            Int32 rowIndex;
            foreach (DataRow dr in dtProduct.Rows)
            {
                // Rows.Add() returns the index of the new empty row, and its cells are then filled
                // by column name.
                rowIndex = dgvProducts.Rows.Add();
                dgvProducts.Rows[rowIndex].Cells["ID"].Value = DataConvert.ToString(dr["ID"]);
                dgvProducts.Rows[rowIndex].Cells["productName"].Value = DataConvert.ToString(dr["productName"]);
                dgvProducts.Rows[rowIndex].Cells["position"].Value = DataConvert.ToString(dr["position"]);
                dgvProducts.Rows[rowIndex].Cells["price"].Value = DataConvert.ToString(dr["price"]);
                dgvProducts.Rows[rowIndex].Cells["sellProperty"].Value = DataConvert.ToString(dr["sellProperty"]);
                dgvProducts.Rows[rowIndex].Cells["outerCode"].Value = DataConvert.ToString(dr["outerCode"]);
            }
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            IList<Int32> lID = new List<Int32>();
            for (Int32 rowIndex = 0; rowIndex < dgvProducts.Rows.Count; rowIndex++)
            {
                var cell = (dgvProducts.Rows[rowIndex].Cells[0]) as DataGridViewCheckBoxCell;
                // EditingCellFormattedValue is read rather than Value so that a box ticked while
                // its cell is still being edited also counts as selected.
                if (DataConvert.ToBoolean(cell.EditingCellFormattedValue))
                {
                    lID.Add(DataConvert.ToInt(dgvProducts.Rows[rowIndex].Cells["ID"].Value));
                }
            }
            ReturnValue = lID;
            // Setting DialogResult on a modal form closes it, and ShowDialog then returns OK.
            this.DialogResult = DialogResult.OK;
        }

        public System.Windows.Forms.DialogResult ShowView()
        {
            this.bindView();
            return this.ShowDialog();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult makes ShowDialog return Cancel.
            this.Close();
        }
    }
}
