/*
 * Lists a shop's order products with their short titles and lets the user search, edit and clear
 * those short titles. A caller sets Present and then calls BindShop, which fills the shop combo
 * box and runs the first search. SearchOrder asks the presenter for products and a shop-name
 * lookup, and BindView redraws the grid from them. Changing the shop, clicking Search or pressing
 * Enter all reach SearchOrder, and each treats the placeholder text as an empty search. Edited
 * short titles go to Present.Update, and the clear link saves an empty name through
 * Present.SaveProductShortName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.SoldaFen.View
{
    public partial class ManageShortTitleView : XtraForm
    {
        public ManageShortTitleView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
        }

        #region presenter
        /// <summary>
        /// Must be assigned before BindShop or any search runs, because every search and save
        /// dereferences it.
        /// </summary>
        public IManageShortTitlePresenter Present { get; set; }
        #endregion

        public void BindShop(IList<BeanWithImg> shopList)
        {
            txtSearch.Text = "名称/简称/商家编码";
            // Only a List<BeanWithImg> is used; any other IList leaves the combo box and grid
            // unchanged.
            List<BeanWithImg> list = shopList as List<BeanWithImg>;
            if (list != null)
            {

                // Binding a different list first means the next assignment counts as a change, so
                // the combo box rebinds even when the same list instance is passed again.
                this.cmbShop.DataSource = new List<BeanWithImg>() { };
                // The caller's list is modified in place, so it keeps this extra first entry after
                // the call.
                list.Insert(0, new BeanWithImg
                {
                    Name = "全部",
                    Value = "0"
                });

                this.cmbShop.DataSource = list;
                // Set only after binding, so SelectedIndexChanged raised during the first binding
                // does not search; this method runs its own search just below.
                shopsBound = true;
                // With the inserted first entry selected, the value "0" gives shopId 0, which
                // passes the negative check and searches with no text.
                int shopId = this.cmbShop.SelectedValue.ToInt();
                if (shopId < 0)
                {
                    return;
                }
                SearchOrder(shopId, "");
            }
        }

        /// <summary>
        ///  通过编码或者店铺查询
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="code"></param>
        private void SearchOrder(int shopId, string code)
        {
            Dictionary<string, string> dicShop;
            // dicShop maps each product's online key to the shop name shown in the grid.
            var billOrderProducts = Present.GetBillOrderProducts(shopId, code,out dicShop);
            BindView(billOrderProducts, dicShop);
        }


        public void BindView(IList<Bill_orderProduct> billOrderProducts,Dictionary<string,string> dicShop)
        {
            // If either result is null, the grid keeps its previous rows instead of being cleared.
            if (billOrderProducts == null)
            {
                return;
            }
            if (dicShop == null)
            {
                return;
            }
            this.dgvShortTitle.Rows.Clear();
            foreach (var billOrderProduct in billOrderProducts)
            {
                int index = this.dgvShortTitle.Rows.Add();
                DataGridViewRow row = this.dgvShortTitle.Rows[index];

                row.Cells["id"].Value = billOrderProduct.Id;
                row.Cells["sort"].Value = "";
                // Every product's Productonlinekey must be a key in dicShop, or the dictionary
                // indexer throws KeyNotFoundException.
                row.Cells["shop"].Value = dicShop[billOrderProduct.Productonlinekey];
                row.Cells["productName"].Value = billOrderProduct.Productname;
                row.Cells["shortTitle"].Value = billOrderProduct.Shorttitle;
                row.Cells["outerCode"].Value = billOrderProduct.Outercode;
                row.Cells["productOnlinekey"].Value = billOrderProduct.Productonlinekey;
                row.Cells["skuId"].Value = billOrderProduct.Skuonlinekey;
                // Link text for the clear action, which dgvShortTitle_CellMouseDown handles.
                row.Cells["delete"].Value = "清空";
            }
            SortGridRowHeaderIndex(this.dgvShortTitle);

        }
        /// <summary>
        /// 显示在表头内的序号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting at 1. Example: with three rows and the middle
            // one hidden, the rows read "1", "", "2", because the hidden row keeps the empty value
            // BindView gave it.
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].Cells["sort"].Value = (index).ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            int shopId = this.cmbShop.SelectedValue.ToInt();
            if (shopId < 0)
            {
                XtraMessageBox.Show("请选择网店!", "操作提示");
                return;
            }
            string code = txtSearch.Text.Trim();
            // The placeholder is not real search text, so it is sent as an empty string.
            if (code == "名称/简称/商家编码")
            {
                code = "";
            }
            SearchOrder(shopId, code);
        }

        private bool shopsBound = false;


        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Prevents searches while BindShop is still binding the shop list.
            if (shopsBound)
            {
                int shopId = this.cmbShop.SelectedValue.ToInt();
                string code = txtSearch.Text.Trim();
                if (code == "名称/简称/商家编码")
                {
                    code = "";
                }
                SearchOrder(shopId, code);
            }
        }


        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells have index -1, so only left clicks on data cells get past this check.
            if (e.Button != MouseButtons.Left || e.RowIndex<0 || e.ColumnIndex<0)
            {
                return;
            }
            if (this.dgvShortTitle.Columns[e.ColumnIndex].Name == "delete")
            {
                DialogResult result = XtraMessageBox.Show("确认要清空这条商品的商品简称吗?", "操作提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    Bill_itemShortName itemShortName = new Bill_itemShortName();
                    itemShortName.Itemshortname = "";
                    // Each of these cells must hold a non-null value, or ToString throws before
                    // anything is saved.
                    itemShortName.Onlinekey = this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
                    itemShortName.Code = this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value.ToString();
                    itemShortName.SkuId = this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value.ToString();
                    Present.SaveProductShortName(itemShortName);
                    // The grid cell is blanked only after the save call returns.
                    this.dgvShortTitle.Rows[e.RowIndex].Cells["shortTitle"].Value = "";
                }
            }
        }

        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only the shortTitle column is both visible and editable, so this cell holds the new
            // short title; a null value becomes "".
            string shortTitle = dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null?"":dgvShortTitle.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            string productOnlinekey = this.dgvShortTitle.Rows[e.RowIndex].Cells["productOnlinekey"].Value.ToString();
            string productName = this.dgvShortTitle.Rows[e.RowIndex].Cells["productName"].Value.ToString();
            string outerCode = Convert.ToString(this.dgvShortTitle.Rows[e.RowIndex].Cells["outerCode"].Value);
            string skuId = this.dgvShortTitle.Rows[e.RowIndex].Cells["skuId"].Value.ToString();
            // Convert.ToString turns a null outer code into "", so rows with no outer code are not
            // saved, although the grid still shows the edit.
            if (!string.IsNullOrEmpty(outerCode))
            {
                var billOrderProduct = new Bill_orderProduct
                {
                    Productname = productName,
                    Outercode = outerCode,
                    Productonlinekey = productOnlinekey,
                    Shorttitle = shortTitle,
                    Skuonlinekey = skuId
                };
                Present.Update(billOrderProduct);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            string plutoRblBarcodeText = txtSearch.Text.Trim();
            // The box is cleared only while it still shows the placeholder, so text the user has
            // typed is kept.
            if (plutoRblBarcodeText == "名称/简称/商家编码")
            {
                txtSearch.Text = "";
            }
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\x0d' is the Enter key, and it runs the same checks and search as the Search
            // button.
            if (!e.Handled && e.KeyChar == '\x0d')
            {
                this.btnSearch_Click(this, EventArgs.Empty);
            }
        }

        //复制商品名称
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            // The text comes from the grid's current row, not from the row under the mouse
            // pointer.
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
                // The menu is attached on the first right button press over the grid and stays
                // attached after that.
                dgvShortTitle.ContextMenuStrip = contextMenuOrderProduct;
            }
        }
    }
}
