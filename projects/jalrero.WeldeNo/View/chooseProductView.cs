/*
 * A modal product picker. The left grid lists products that the presenter returns for a search
 * code. The right grid holds the products chosen so far, and their IDs are tracked in _ids.
 * ShowView fills both grids (the left with an empty code, the right from the ID list passed to the
 * constructor) and then blocks in ShowDialog. The ">>" and "<<" buttons move checked rows between
 * the grids and keep _ids in step, and Confirm hands _ids back through ReturnValue. Edits and
 * deletions in the left grid go to the presenter as they happen, not on Confirm, so Presenter must
 * be assigned before ShowView.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View {
    public class ChooseProductView : DevExpress.XtraEditors.XtraForm {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private System.Windows.Forms.TextBox txtcode;
        private System.Windows.Forms.Button btSelect;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTip;

        /// <summary>
        /// Takes the preselected IDs as an object. Only a List&lt;int&gt; survives the `as` cast,
        /// so any other type leaves productIdList null. A null argument keeps the empty default
        /// list.
        /// </summary>
        public ChooseProductView(object proIdList) {
            // Must run first, because the two Init methods add the grids into flowLayoutPanel1 and
            // flowLayoutPanel2, which are created here.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            if (proIdList != null) {
                productIdList = proIdList as List<int>;
            }
            InitDataGridView();
            // The handlers are attached after the columns exist, since they look cells up by
            // column name.
            dgvProducts.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvProducts_CellBeginEdit);
            dgvProducts.CellMouseDown += new DataGridViewCellMouseEventHandler(dgvProducts_CellMouseDown);
            dgvProducts.CellEndEdit += new DataGridViewCellEventHandler(dgvProducts_CellEndEdit);
            InitSelectDataGridView();
        }
        /// <summary>
        /// 修改之前的原值
        /// </summary>
        string oldValue = string.Empty;
        /// <summary>
        /// Records the trimmed text of the cell before editing, so CellEndEdit can skip saving when
        /// nothing changed. A null value is stored as "".
        /// </summary>
        private void dgvProducts_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            oldValue = dgvProducts.CurrentCell.Value == null ? "" : dgvProducts.CurrentCell.Value.ToString().Trim();
        }
        /// <summary>
        /// 保存单元格修改值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Sends one field change to the presenter, keyed by the row's hidden ID and the
            // column's Name. For example, editing price on the row with ID 7 calls
            // UpdateBillProduct("7", "price", newText). It returns without saving when there is no
            // row or column, no ID, no value, or the text matches oldValue.
            object newValue = dgvProducts.CurrentCell.Value;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dgvProducts.CurrentCell == null || dgvProducts.CurrentRow.Cells["ID"].Value == null || newValue == null || newValue.ToString() == oldValue) return;
            string objId = dgvProducts.CurrentRow.Cells["ID"].Value.ToString().Trim();
            string objField = dgvProducts.Columns[e.ColumnIndex].Name.Trim();
            // The "del" link column is never sent as a field name.
            if (!string.IsNullOrEmpty(objId) && !string.IsNullOrEmpty(objField) && objField != "del") {
                Presenter.UpdateBillProduct(objId, objField, newValue.ToString().Trim());
            }
        }
        /// <summary>
        /// 删除当前行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProducts_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            // A left click on the "del" link column asks for confirmation, then deletes the
            // product through the presenter by the text of its productName cell, not by its ID.
            if (e.Button == MouseButtons.Left && e.RowIndex > -1 && e.ColumnIndex > -1) {
                if (dgvProducts.Columns[e.ColumnIndex].Name == "del") {
                    if (XtraMessageBox.Show("是否删除该商品？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes) {
                        Presenter.DeleteBillProduct(DataConvert.ToString(dgvProducts["productName", e.RowIndex].Value));
                        // Removes the first row of the chosen grid with the same ID, and that ID
                        // from _ids, so a deleted product is no longer returned on Confirm.
                        for (int i = dgvSelectProducts.Rows.Count - 1; i >= 0;i-- ) {
                            if (DataConvert.ToString(dgvSelectProducts.Rows[i].Cells["ID"].Value) == DataConvert.ToString(dgvProducts["ID", e.RowIndex].Value)) {
                                _ids.Remove(DataConvert.ToInt(dgvSelectProducts.Rows[i].Cells["ID"].Value));
                                dgvSelectProducts.Rows.RemoveAt(i);
                                break;
                            }
                        }
                        // This row is removed last, since the lookup above still reads its ID cell
                        // through e.RowIndex.
                        dgvProducts.Rows.RemoveAt(e.RowIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Both grids are created by field initializers, which run before the constructor body, so
        /// InitDataGridView and InitSelectDataGridView can configure them right away.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvProducts = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView dgvSelectProducts = new System.Windows.Forms.DataGridView();
        /// <summary>
        /// The IDs preselected or added with "&gt;&gt;" and not yet removed. It is returned as ReturnValue on
        /// Confirm.
        /// </summary>
        private IList<int> _ids = new List<int>();
        /// <summary>
        /// Builds the editable product grid. The checkbox column is at index 0, which btnAdd reads
        /// as Cells[0]. A hidden read-only ID column is the key for edits and moves. Six editable
        /// data columns have Names that match the DataTable columns bindView reads and the field
        /// names sent to UpdateBillProduct. The "del" link column is what CellMouseDown treats as
        /// the delete button.
        /// </summary>
        private void InitDataGridView() {
            this.dgvProducts.AllowUserToAddRows = false;
            this.dgvProducts.Width = 520;
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.Height = 350;
            this.dgvProducts.ScrollBars = ScrollBars.Vertical;
            this.dgvProducts.BackgroundColor = Color.White;
            this.dgvProducts.Columns.Add(new DataGridViewCheckBoxColumn {
                Name = "check",
                HeaderText = "选择",
                Width = 40,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None//关闭列自适应模式才能设定为指定的列宽
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "ID",
                HeaderText = "ID",
                Width = 50,
                Visible = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "productName",
                HeaderText = "商品名称",
                Width = 80,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "position",
                HeaderText = "库位",
                Width = 40,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "nums",
                HeaderText = "数量",
                Width = 40,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "price",
                HeaderText = "价格",
                Width = 60,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "sellProperty",
                HeaderText = "销售属性",
                Width = 80,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "outerCode",
                HeaderText = "商家编码",
                Width = 80,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvProducts.Columns.Add(new DataGridViewLinkColumn {
                Name = "del",
                HeaderText = "",
                Width = 60,
                Visible = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.flowLayoutPanel1.Controls.Add(this.dgvProducts);
        }

        /// <summary>
        /// Builds the chosen grid with the same "check" at index 0 and hidden "ID" layout as the
        /// product grid, but only the read-only name is shown, and no edit handler is attached to
        /// this grid.
        /// </summary>
        private void InitSelectDataGridView() {
            this.dgvSelectProducts.AllowUserToAddRows = false;
            this.dgvSelectProducts.Width = 210;
            this.dgvSelectProducts.RowHeadersVisible = false;
            this.dgvSelectProducts.Height = 350;
            this.dgvSelectProducts.BackgroundColor = Color.White;
            this.dgvSelectProducts.ScrollBars = ScrollBars.Vertical;
            this.dgvSelectProducts.Columns.Add(new DataGridViewCheckBoxColumn {
                Name = "check",
                HeaderText = "选择",
                Width = 40,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None//关闭列自适应模式才能设定为指定的列宽
            });
            this.dgvSelectProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "ID",
                HeaderText = "ID",
                Width = 50,
                Visible = false,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None
            });
            this.dgvSelectProducts.Columns.Add(new DataGridViewTextBoxColumn {
                Name = "productName",
                HeaderText = "商品名称",
                Width = 80,
                Visible = true,
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            });
            this.flowLayoutPanel2.Controls.Add(this.dgvSelectProducts);

        }
        /// <summary>
        /// Must be set by the caller before ShowView, since both bind methods and the edit and
        /// delete handlers call it.
        /// </summary>
        public IOrderEnterPresenter Presenter { get; set; }
        /// <summary>
        /// Set only by Confirm, to the _ids list itself. After Cancel it keeps its previous value,
        /// which is null on a fresh form.
        /// </summary>
        public IList<int> ReturnValue { get; protected set; }
        /// <summary>
        /// Reloads the product grid for a search code. Each row keeps its source DataRow in Tag.
        /// </summary>
        public void bindView(string code) {
            DataTable dt = Presenter.getDataTableFromProduct(code);
            IList<string> keys = new List<string>();
            dgvProducts.Rows.Clear();
            // Rows are collapsed by a key that joins name, position, quantity, price, sell
            // property and merchant code with commas, e.g. "Cup,A1,2,9.9,Red,C01". ID is not part
            // of the key, so two records that differ only in ID show once, under the first ID.
            foreach (DataRow row in dt.Rows) {
                //拼接每行的组合键
                string comId = DataConvert.ToString(row["productName"]) + "," + DataConvert.ToString(row["position"]) + "," + DataConvert.ToString(row["nums"]) + "," + DataConvert.ToString(row["price"]) + "," + DataConvert.ToString(row["sellProperty"]) + "," + DataConvert.ToString(row["outerCode"]);
                //IList中没有comId的添加进来
                if (!keys.Contains(comId)) {
                    //添加
                    keys.Add(comId);
                    int index = dgvProducts.Rows.Add();
                    dgvProducts.Rows[index].Cells["ID"].Value = DataConvert.ToString(row["ID"]);
                    dgvProducts.Rows[index].Cells["productName"].Value = DataConvert.ToString(row["productName"]);
                    dgvProducts.Rows[index].Cells["position"].Value = DataConvert.ToString(row["position"]);
                    dgvProducts.Rows[index].Cells["nums"].Value = DataConvert.ToString(row["nums"]);
                    dgvProducts.Rows[index].Cells["price"].Value = DataConvert.ToString(row["price"]);
                    dgvProducts.Rows[index].Cells["sellProperty"].Value = DataConvert.ToString(row["sellProperty"]);
                    dgvProducts.Rows[index].Cells["outerCode"].Value = DataConvert.ToString(row["outerCode"]);
                    dgvProducts.Rows[index].Cells["del"].Value = "删除";
                    dgvProducts.Rows[index].Tag = row;
                }
            }
        }
        /// <summary>
        /// IDs preselected by the caller. This is null if the constructor argument was not a
        /// List&lt;int&gt;, which BindSelectDataGridView checks.
        /// </summary>
        private IList<int> productIdList = new List<int>();
        /// <summary>
        /// Rebuilds the chosen grid and _ids from productIdList, and leaves both untouched when
        /// that list is null or empty. _ids gets each ID once, but a grid row is added for every
        /// returned record.
        /// </summary>
        public void BindSelectDataGridView() {
            if (productIdList != null && productIdList.Count > 0) {
                DataTable productList = Presenter.getDataTableFromProductById(productIdList);
                dgvSelectProducts.Rows.Clear();
                _ids.Clear();
                foreach (DataRow p in productList.Rows) {
                    if (!_ids.Contains(DataConvert.ToInt(p["ID"]))) {
                        _ids.Add(DataConvert.ToInt(p["ID"]));
                    }
                    int index = dgvSelectProducts.Rows.Add();
                    dgvSelectProducts.Rows[index].Cells["ID"].Value = DataConvert.ToString(p["ID"]);
                    dgvSelectProducts.Rows[index].Cells["productName"].Value = DataConvert.ToString(p["productName"]);
                }
            }
        }
        /// <summary>
        /// Setting DialogResult closes the modal form and makes ShowView return OK. The caller
        /// reads ReturnValue afterwards.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e) {
            ReturnValue = _ids;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Loads the product list with an empty code, then the chosen list, then shows the form
        /// modally. ShowDialog blocks until Confirm or Cancel.
        /// </summary>
        public DialogResult ShowView() {
            this.bindView("");
            BindSelectDataGridView();
            return this.ShowDialog();
        }

        /// <summary>
        /// Closing a modal form makes ShowDialog return Cancel, and ReturnValue is not set.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Clears the placeholder hint on click so the user types into an empty box. Any other text
        /// is kept.
        /// </summary>
        private void txtcode_MouseDown(object sender, MouseEventArgs e) {
            if (this.txtcode.Text == "商品名称/商家编码") {
                this.txtcode.Text = "";
            }
        }

        /// <summary>
        /// The placeholder text is treated as an empty search, so clicking search without typing
        /// repeats ShowView's initial load.
        /// </summary>
        private void btSelect_Click(object sender, EventArgs e) {
            string name = "";
            if (this.txtcode.Text == "商品名称/商家编码") {
                name = "";
            } else {
                name = this.txtcode.Text;
            }
            this.bindView(name);
        }

        /// <summary>
        /// Copies each checked product row to the chosen grid unless its ID is already in _ids, so
        /// pressing "&gt;&gt;" twice adds nothing new. The checkbox is read at column index 0, the
        /// "check" column.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            for (int i = 0; i < dgvProducts.Rows.Count;i++ ) {
                if (DataConvert.ToBoolean((dgvProducts.Rows[i].Cells[0] as DataGridViewCheckBoxCell).EditingCellFormattedValue)) {
                    if (!_ids.Contains(DataConvert.ToInt(dgvProducts.Rows[i].Cells["ID"].Value))) {
                        _ids.Add(DataConvert.ToInt(dgvProducts.Rows[i].Cells["ID"].Value));
                        int index = dgvSelectProducts.Rows.Add();
                        dgvSelectProducts.Rows[index].Cells["productName"].Value = dgvProducts.Rows[i].Cells["productName"].Value;
                        dgvSelectProducts.Rows[index].Cells["ID"].Value = dgvProducts.Rows[i].Cells["ID"].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift rows not yet visited. With rows 0 to 3 and
        /// rows 1 and 3 checked, row 3 goes first, then row 1 is still at index 1. Checked rows
        /// whose ID is in _ids are removed from both the grid and _ids.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e) {
            for (int i = dgvSelectProducts.Rows.Count - 1; i >= 0; i--) {
                if (DataConvert.ToBoolean((dgvSelectProducts.Rows[i].Cells[0] as DataGridViewCheckBoxCell).EditingCellFormattedValue)) {
                    if (_ids.Contains(DataConvert.ToInt(dgvSelectProducts.Rows[i].Cells["ID"].Value))) {
                        _ids.Remove(DataConvert.ToInt(dgvSelectProducts.Rows[i].Cells["ID"].Value));
                        dgvSelectProducts.Rows.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the container when disposing, then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the search box and button across the top, the product panel on the left,
        /// "&gt;&gt;" and "&lt;&lt;" between the panels, the chosen panel on the right, and Confirm
        /// and Cancel at the bottom right. The search box starts with placeholder text that
        /// txtcode_MouseDown and btSelect_Click compare against literally, so a change here must be
        /// matched there.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.txtcode = new System.Windows.Forms.TextBox();
            this.btSelect = new System.Windows.Forms.Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 39);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(509, 246);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(712, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(614, 304);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 14;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // txtcode
            // 
            this.txtcode.Location = new System.Drawing.Point(75, 12);
            this.txtcode.Name = "txtcode";
            this.txtcode.Size = new System.Drawing.Size(367, 21);
            this.txtcode.TabIndex = 16;
            this.txtcode.Text = "商品名称/商家编码";
            this.txtcode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtcode_MouseDown);
            // 
            // btSelect
            // 
            this.btSelect.Location = new System.Drawing.Point(447, 10);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(75, 23);
            this.btSelect.TabIndex = 17;
            this.btSelect.Text = "查询";
            this.btSelect.UseVisualStyleBackColor = true;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Location = new System.Drawing.Point(599, 39);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(214, 246);
            this.flowLayoutPanel2.TabIndex = 18;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(527, 103);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(66, 23);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = ">>";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(527, 197);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(66, 23);
            this.btnDel.TabIndex = 20;
            this.btnDel.Text = "<<";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "商品列表:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(596, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 14);
            this.label2.TabIndex = 21;
            this.label2.Text = "已选商品：";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.DarkViolet;
            this.lblTip.Location = new System.Drawing.Point(15, 312);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(179, 14);
            this.lblTip.TabIndex = 22;
            this.lblTip.Text = "提示:点击单元格可编辑商品信息";
            // 
            // ChooseProductView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 339);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.btSelect);
            this.Controls.Add(this.txtcode);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseProductView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择商品";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
