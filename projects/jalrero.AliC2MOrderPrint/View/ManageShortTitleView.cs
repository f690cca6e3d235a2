// ManageShortTitleView: no part of this tool holds it; written after the Beibei order tool's ManageShortTitleView (projects/jalrero.BBOrderPrint/View/ManageShortTitleView.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.Common;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;


namespace jalrero.AliC2MOrderPrint.View
{
    public class Info
    {

        public string Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// 商品简称管理窗口
    /// </summary>
    public partial class ManageShortTitleView : XtraForm
    {
        private bool flag;

        /// <summary>
        /// ManageShortTitleView
        /// </summary>
        public ManageShortTitleView()
        {
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            InitializeComponent();

        }

        /// <summary>
        /// Present
        /// </summary>
        public IManageShortTitlePresenter Present { get; set; }

        /// <summary>
        /// 绑定网店
        /// </summary>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            // This placeholder must match the literal compared in btnSearch_Click,
            // cmbShop_SelectedIndexChanged and txtSearch_MouseClick.
            txtSearch.Text = "名称/简称/商家编码";
            List<BeanWithImg> list2 = shopList as List<BeanWithImg>;
            if (list2 != null)
            {
                // Binding a fresh empty list first makes the combo rebind even when list2 is the
                // list it already shows.
                cmbShop.DataSource = new List<BeanWithImg>();
                // This inserts into the caller's own list. Value "0" is the "全部" (all shops)
                // entry, passed to the presenter as shop id 0.
                list2.Insert(0, new BeanWithImg { Name = "全部", Value = "0" });
                cmbShop.DataSource = list2;
                // Set only after the shop list is bound, so SelectedIndexChanged raised while
                // DataSource is assigned does not run a search; the search for the first selection
                // happens just below instead.
                flag = true;
                int shopID = DataConvert.ToInt(cmbShop.SelectedValue);
                if (shopID < 0) { return; }
                SearchOrder(shopID, "");
            }
        }

        private void SearchOrder(int shopId, string code)
        {
            Dictionary<string, string> dic;
            IList<Bill_orderProduct> list = Present.GetBillOrderProducts(shopId, code, out dic);
            BindView(list, dic);
        }

        /// <summary>
        /// 绑定视图
        /// </summary>
        /// <param name="billOrderProducts"></param>
        /// <param name="dicShop"></param>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            // A null list or dictionary leaves the rows from the previous search in place.
            if (billOrderProducts == null) { return; }
            if (dicShop == null) { return; }

            dgvShortTitle.Rows.Clear();
            #region 设定网格属性
            foreach (Bill_orderProduct info in billOrderProducts)
            {
                int rowIndex = dgvShortTitle.Rows.Add();
                DataGridViewRow dgvRow = dgvShortTitle.Rows[rowIndex];
                dgvRow.Cells["id"].Value = info.Id;
                dgvRow.Cells["sort"].Value = "";
                // Every product's Productonlinekey must be a key of dicShop, or the indexer throws
                // KeyNotFoundException partway through filling the grid.
                dgvRow.Cells["shop"].Value = dicShop[info.Productonlinekey];
                dgvRow.Cells["productName"].Value = info.Productname;
                dgvRow.Cells["shortTitle"].Value = info.Shorttitle;
                dgvRow.Cells["outerCode"].Value = info.Outercode;
                dgvRow.Cells["productOnlinekey"].Value = info.Productonlinekey;
                dgvRow.Cells["delete"].Value = "删除";
            }
            #endregion
            // Numbers are written after all rows exist. Hidden rows keep the blank value set when
            // they were added, e.g. visible, hidden, visible gives "1", "", "2".
            SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// 排序datagridview
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int rowIndex = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                DataGridViewRow dgvRow = dgvGrid.Rows[i];
                if (dgvRow.Visible)
                {
                    dgvRow.Cells["sort"].Value = rowIndex.ToString();
                    rowIndex++;
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            int shopID = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopID < 0) { XtraMessageBox.Show("请选择网店!", "操作提示"); return; }
            string code = txtSearch.Text.Trim();
            // The placeholder means no filter.
            if (code == "名称/简称/商家编码") code = "";
            SearchOrder(shopID, code);
        }

        /// <summary>
        /// 网店下拉框改变值事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes raised before BindShop has finished binding.
            if (flag)
            {
                int shopID = DataConvert.ToInt(cmbShop.SelectedValue);
                string code = txtSearch.Text.Trim();
                if (code == "名称/简称/商家编码") code = "";
                SearchOrder(shopID, code);
            }
        }

        /// <summary>
        /// CellMouseDown事件(更新数据)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row or column index of -1 means a header was clicked.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0) { return; }

            if (dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                string shortTitle = "";
                string onlineKey = dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
                string productName = dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
                string outerCode = dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();
                if (!string.IsNullOrEmpty(onlineKey))
                {
                    Bill_orderProduct orderProduct = new Bill_orderProduct
                    {
                        Productonlinekey = onlineKey,
                        Productname = productName,
                        Shorttitle = shortTitle,
                        Outercode = outerCode

                    };
                    // Sends an empty short title. The grid cell is cleared only after Update
                    // returns.
                    Present.Update(orderProduct, true);
                    dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value = "";
                }
            }
        }

        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every other visible column is read-only, so the edited cell is the short title. A
            // null value is sent as "".
            string shortTitle = dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            string onlineKey = dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
            string productName = dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
            string outerCode = dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();
            Bill_orderProduct orderProduct = new Bill_orderProduct
            {
                Productonlinekey = onlineKey,
                Productname = productName,
                Shorttitle = shortTitle,
                Outercode = outerCode

            };
            // Runs on every end of edit, even when the text is unchanged.
            Present.Update(orderProduct);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            string code = txtSearch.Text.Trim();
            if (code == "名称/简称/商家编码") txtSearch.Text = "";
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.Handled)
            {
                // Enter runs the same search as the button.
                if (e.KeyChar == '\r')
                {
                    this.btnSearch_Click(this, EventArgs.Empty);
                }
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dgvShortTitle.CurrentRow != null)
            {
                string productName = dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString();
                Clipboard.SetText(productName);
            }
        }

        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is attached on the first right-click and stays attached afterwards.
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }            
        }
    }

}
