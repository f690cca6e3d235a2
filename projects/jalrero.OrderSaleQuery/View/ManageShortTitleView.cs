/*
 * Shows order products with their short titles, lets the user search them, edit a short title in
 * place, clear it through the delete link column, and copy a product name from a right-click menu.
 * A search, whether from BindShop, the button or Enter, goes through SearchOrder to
 * Present.GetBillOrderProducts, and BindView then refills the grid and numbers its rows. Inline
 * edits and clears build a Bill_orderProduct from the row's cells and pass it to Present.Update.
 * Present must be assigned before any of these run, since each calls it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleQuery.View
{
    /// <summary>  
    /// 商品简称管理界面  
    /// </summary>  
    public partial class ManageShortTitleView : XtraForm
    {
        /// <summary>
        /// Gates cmbShop_SelectedIndexChanged, which reloads only while this is true.
        /// </summary>
        private bool flag;

        /// <summary>  
        ///  构造函数  
        /// </summary>  
        public ManageShortTitleView()
        {
            // The icon is set before InitializeComponent builds the controls.
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        /// <summary>  
        /// 表现层  
        /// </summary>  
        public IManageShortTitlePresenter Present
        {
            get;
            set;
        }

        /// <summary>
        /// 重置查询条件并查询
        /// </summary>
        /// <param name="shopList">店铺</param>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            // Restores the placeholder text, then loads with shop id 0 and an empty code, so the
            // search is not filtered by text.
            this.txtSearch.Text = "名称/简称/商家编码";
            SearchOrder(0, "");
        }

        private void SearchOrder(int shopId, string code)
        {
            Dictionary<string, string> dicShop;
            // The presenter returns both the product list and, through the out parameter, a
            // dictionary, and both are handed to BindView.
            var billOrderProducts = Present.GetBillOrderProducts(shopId, code,out dicShop);
            BindView(billOrderProducts, dicShop);
        }

        /// <summary>  
        ///  绑定界面
        /// </summary>
        /// <param name="billOrderProducts">billOrderProducts</param>
        /// <param name="dicShop">dicShop</param>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            // A null result leaves the current rows on screen, while an empty list clears the
            // grid.
            if (billOrderProducts == null) return;
            dgvShortTitle.Rows.Clear();
            foreach (Bill_orderProduct item in billOrderProducts)
            {
                int index = dgvShortTitle.Rows.Add();
                DataGridViewRow row = dgvShortTitle.Rows[index];
                row.Cells["id"].Value = item.Id;
                row.Cells["sort"].Value = "";
                row.Cells["productName"].Value = item.Productname;
                row.Cells["shortTitle"].Value = item.Shorttitle;
                row.Cells["outerCode"].Value = item.Outercode;
                row.Cells["productOnlinekey"].Value = item.Productonlinekey;
                // This link text is the target that dgvShortTitle_CellMouseDown treats as a clear
                // request.
                row.Cells["delete"].Value = "删除";
            }

            SortGridRowHeaderIndex(dgvShortTitle);
        }

        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting from 1. For example, if rows 0, 1 and 2 exist
            // and row 1 is hidden, rows 0 and 2 get "1" and "2", and row 1 keeps its blank value.
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible == true)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                    index++;
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string code = this.txtSearch.Text.Trim();
            // The placeholder counts as an empty query, so it is never sent as search text.
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }
            SearchOrder(0, code);
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flag == true)
            {
                string code = this.txtSearch.Text.Trim();
                if (code == "名称/简称/商家编码")
                {
                    code = "";
                }
                SearchOrder(0, code);
            }
        }

        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            //只有鼠标左键按下时处理  
            if (e.Button != MouseButtons.Left) return;

            // Header cells report negative indexes, so clicks on headers are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                string sn = "";

                // Convert.ToString turns a null key into an empty string, so a row with no key
                // skips the update below.
                string Productonlinekey = Convert.ToString(dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value);
                string productName = dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
                string outerCode = dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();

                if (!string.IsNullOrEmpty(Productonlinekey))
                {
                    Bill_orderProduct product = new Bill_orderProduct
                    {
                        Productname = productName,
                        Outercode = outerCode,
                        Productonlinekey = Productonlinekey,
                        Shorttitle = sn
                    };

                    // Saves an empty short title with the extra true argument, then blanks the
                    // cell so the grid matches what was stored.
                    Present.Update(product, true);
                    dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value = "";
                }
            }
        }

        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the edited cell's value as the short title, and a null value becomes an empty
            // string. shortTitle is the only visible column that is not read-only.
            string sn = dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            string Productonlinekey = dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
            string productName = dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
            string outerCode = dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();

            Bill_orderProduct product = new Bill_orderProduct
            {
                Productname = productName,
                Outercode = outerCode,
                Productonlinekey = Productonlinekey,
                Shorttitle = sn
            };

            // Unlike the clear path, this update is called without the second argument.
            Present.Update(product);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            string code = this.txtSearch.Text.Trim();
            // Clears the box only while it still shows the placeholder, so text the user typed is
            // kept.
            if (code == "名称/简称/商家编码")
            {
                this.txtSearch.Text = "";
            }
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!e.Handled)
            {
                // Enter arrives as '\r' and runs the same search as the button.
                if (e.KeyChar == '\r')
                {
                    btnSearch_Click(this, EventArgs.Empty);
                }
            }
        }

        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, so nothing is copied.
            if (this.dgvShortTitle.CurrentRow != null)
            {
                string productname = this.dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString();
                Clipboard.SetText(productname);
            }
        }


        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            //只有在单击右键的时侯控件才出现菜单     
            if (e.Button == MouseButtons.Right)
            {
                // The menu is attached on the first right-click and stays attached after that.
                this.dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }
    }
}
