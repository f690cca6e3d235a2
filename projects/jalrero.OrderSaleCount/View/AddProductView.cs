/*
 * A form for entering new products into a grid and saving them through the presenter. Confirm
 * reads the products already stored, keys each by product name plus merchant code, and inserts
 * only the grid rows whose key is not among them. The Id values of the inserted rows become
 * ReturnValue and the dialog result is set to OK. Editing a cell recomputes that row's amount, and
 * the add-row button grows the grid by one row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;

namespace jalrero.OrderSaleCount.View
{
    /// <summary>
    /// 新增商品窗体
    /// </summary>
    public partial class AddProductView : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AddProductView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
            // Starts with five blank rows because AllowUserToAddRows is off, so the user cannot
            // add rows by typing into the grid.
            for (int i = 0; i < 5; i++)
            {
                dgvNewProduct.Rows.Add();
            }
            // Sizes the grid to fit every row so it never scrolls inside itself; the surrounding
            // flow panel scrolls instead. With 5 rows of height 23 and a 20-pixel header, the
            // height is 5*23+20+3 = 138.
            dgvNewProduct.Height = dgvNewProduct.Rows.Count * dgvNewProduct.RowTemplate.Height + dgvNewProduct.ColumnHeadersHeight + 3;
        }

        /// <summary>
        /// 窗体相应的控制器
        /// </summary>
        public IOrderEnterPresenter Presenter { get; set; }
        /// <summary>
        /// 返回参数
        /// </summary>
        public IList<int> ReturnValue { get; protected set; }

        /// <summary>
        /// 点击确定，保存对应的商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {

            var productList = Presenter.getListFromProduct();//已存储在数据库的数据
            var dic = new List<string>();//已存储在数据库的数据
            IList<Bill_product> fr = new List<Bill_product>();//要保存的数据
            var returnList = new List<int>();//返回到界面上的id
            var returnList_all = new List<int>();//返回到界面上的id

            foreach (var bill_Product in productList)
            {
                // Keys are the product name and merchant code joined with no separator; the list
                // is only used for Contains lookups.
                if (!dic.Contains(bill_Product.Productname + bill_Product.Outercode))
                {
                    dic.Add(bill_Product.Productname + bill_Product.Outercode);
                }
                returnList.Add(bill_Product.Id);
            }


            foreach (DataGridViewRow row in dgvNewProduct.Rows)
            {
                string productName = DataConvert.ToString(row.Cells["productName"].Value);
                string sellProperty = DataConvert.ToString(row.Cells["sellProperty"].Value);
                string position = DataConvert.ToString(row.Cells["position"].Value);
                string outerCode = DataConvert.ToString(row.Cells["outerCode"].Value);
                decimal price = DataConvert.ToDecimal(row.Cells["price"].Value);
                int nums = DataConvert.ToInt(row.Cells["nums"].Value);
                decimal payment = DataConvert.ToDecimal(row.Cells["payment"].Value);
                decimal adjustfee = DataConvert.ToDecimal(row.Cells["adjustfee"].Value);


                // A row with neither name nor code counts as blank and is skipped silently.
                if (string.IsNullOrEmpty(productName) && string.IsNullOrEmpty(outerCode))
                {
                    continue;//跳过此次循环
                }
                // A row with only one of the two is never saved. Cancel aborts the whole confirm,
                // leaving the form open with nothing inserted; OK skips just this row.
                if (string.IsNullOrEmpty(productName) || string.IsNullOrEmpty(outerCode))
                {
                    var dr = XtraMessageBox.Show("商品名称，商家编码中包含空值，确定要继续操作吗？", "操作提示", MessageBoxButtons.OKCancel);
                    if (dr != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        continue;
                    }

                }
                var model = new Bill_product();
                model.Productname = productName;
                model.Sellproperty = sellProperty;
                model.Position = position;
                model.Outercode = outerCode;
                model.Price = price;
                model.Nums = nums;
                model.Payment = payment;
                model.Adjustfee = adjustfee;
                // Rows whose key already exists in the stored products are left out rather than
                // reported to the user.
                if (!dic.Contains(model.Productname+model.Outercode))
                {
                    fr.Add(model);
                }
            }
            // The presenter's returned list replaces fr, and its Id values are read from it, so it
            // must carry the stored Id of each row.
            fr = Presenter.InsertBillProduct(fr);
            foreach (var bill_product in fr)
            {
                if (!returnList_all.Contains(bill_product.Id))
                {
                    returnList_all.Add(bill_product.Id);
                }
            }
            ReturnValue = returnList_all;
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void btnAddRow_Click(object sender, EventArgs e)
        {
            dgvNewProduct.Rows.Add();
            // Applies the same height formula as the constructor, so the grid keeps fitting all
            // rows.
            dgvNewProduct.Height = dgvNewProduct.Rows.Count * dgvNewProduct.RowTemplate.Height + dgvNewProduct.ColumnHeadersHeight + 3;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

            this.Close();
        }

        private void dgvNewProduct_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            var row = dgvNewProduct.CurrentRow;
            // The indexes follow the designer's column order: 4 price, 5 quantity, 6 price
            // adjustment, 7 amount. Reordering the columns breaks this handler.
            if (row.Cells[4].Value == null || row.Cells[5].Value == null)//如果单价或数量为空，则跳过计算
            {
                return;
            }
            decimal price = DataConvert.ToDecimal(row.Cells[4].Value);
            int num = DataConvert.ToInt(row.Cells[5].Value);
            if (row.Cells[6].Value == null)
            {
                // Amount is price times quantity, minus the adjustment when one is entered: price
                // 12.5, quantity 4 and adjustment 5 give 45.
                row.Cells[7].Value = price * num;
            }
            else
            {
                decimal adjustPrice = DataConvert.ToDecimal(row.Cells[6].Value);
                row.Cells[7].Value = price * num - adjustPrice;
            }
        }
    }
}
