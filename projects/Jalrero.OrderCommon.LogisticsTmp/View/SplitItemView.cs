/*
 * Shows an order's products in a grid so the user can split their quantities across numbered
 * packages. The caller sets Presenter, then calls InitItem, which builds the package numbers and
 * loads one row per product. Editing a quantity checks it and may add a new row for the same
 * product, so the rest can go into another package. Confirm adds up the rows into splitItemDic,
 * keyed by package number and then by product id. Cancel split sets that dictionary to null but
 * still returns OK, so the caller must tell the two apart by checking for null.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class SplitItemView : XtraForm
    {
        /// <summary>
        /// key为productId，value：提示是商品还是赠品
        /// </summary>
        private Dictionary<string, string> _splitDic;
        /// <summary>
        /// 包裹数量
        /// </summary>
        private int _packageNum;

        public SplitItemView(Dictionary<string, string> splitDic)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            _splitDic = splitDic;
        }

        /// <summary>
        /// 本窗体的Presenter类
        /// </summary>
        public ILogisticsSplitSinglePrintPresenter Presenter { get; set; }
        /// <summary>
        /// 拆分订单的商品分配情况字典（外层key为包裹序数，内部key为productId，value为商品数量）
        /// </summary>
        public Dictionary<int, Dictionary<string, int>> splitItemDic { get; set; }

        /// <summary>
        /// 界面初始化
        /// </summary>
        /// <param name="orderCode">父订单号，用于获取订单商品</param>
        /// <param name="packageNum">要拆分的包裹数量</param>
        /// <param name="_sysId">当前在用快递公司的值</param>
        public void InitItem(string orderCode, int packageNum, int _sysId)
        {
            // A new dictionary is made on every call, so results from an earlier call never build
            // up. btnConfirm_Click writes into this dictionary, so InitItem must run before the
            // user confirms.
            splitItemDic = new Dictionary<int, Dictionary<string, int>>();
            _packageNum = packageNum;
            IList<string> packageSortList = new List<string>();
            // Package numbers start at 1 and are strings. For example, packageNum 3 gives "1",
            // "2", "3", and a packageNum of zero or less gives an empty combo list.
            for (int i = 0; i < packageNum; i ++)
            {
                packageSortList.Add(DataConvert.ToString(i + 1));
            }
            // Presenter must already be set, because it is called here with no null check.
            IList<Bill_orderProduct> orderProductList = Presenter.GetProductsByCode(orderCode);
            DataGridViewComboBoxColumn dgvCmb = dgvSplitItem.Columns["packageNo"] as DataGridViewComboBoxColumn;
            dgvCmb.DataSource = packageSortList;
            foreach (Bill_orderProduct _product in orderProductList)
            {
                int rowIndex = dgvSplitItem.Rows.Add();
                dgvSplitItem.Rows[rowIndex].Cells["ItemName"].Value = _product.Productname;
                dgvSplitItem.Rows[rowIndex].Cells["ItemNum"].Value = _product.Nums;
                dgvSplitItem.Rows[rowIndex].Cells["orderCode"].Value = _product.Ordercode;
                dgvSplitItem.Rows[rowIndex].Cells["productId"].Value = _product.Id;
                // The Tag keeps the product entity. The edit handler and the confirm handler both
                // read it back and skip any row whose Tag is not a Bill_orderProduct.
                dgvSplitItem.Rows[rowIndex].Tag = _product;
                if (_sysId == 50)
                {    //跨境宝对接的是独立本地店铺商品，故_product.Ordercode应该传子单单号
                    dgvSplitItem.Rows[rowIndex].Cells["orderCode"].Value = _product.ChildOrderCode;
                }
            }
        }

        /// <summary>
        /// 确定拆分，保存拆分情况到全局变量中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dgvSplitItem.Rows)
            {
                // Rows whose quantity converts to zero or less are skipped, so rows left blank add
                // no entry.
                if (DataConvert.ToInt(dr.Cells["packageNum"].Value) > 0)
                {
                    Bill_orderProduct _product = dr.Tag as Bill_orderProduct;
                    if (_product != null)
                    {
                        // Rows for the same product and package are added together. For example,
                        // two rows for product 7 with 2 and 3, both in package "1", give
                        // splitItemDic[1]["7"] == 5. The same product in package "2" goes into a
                        // separate inner dictionary.
                        if (splitItemDic.ContainsKey(DataConvert.ToInt(dr.Cells["packageNo"].Value)))
                        {
                            if (splitItemDic[DataConvert.ToInt(dr.Cells["packageNo"].Value)].ContainsKey(_product.Id.ToString()))
                                splitItemDic[DataConvert.ToInt(dr.Cells["packageNo"].Value)][_product.Id.ToString()]
                                    += DataConvert.ToInt(dr.Cells["packageNum"].Value);
                            else
                                splitItemDic[DataConvert.ToInt(dr.Cells["packageNo"].Value)][_product.Id.ToString()]
                                    = DataConvert.ToInt(dr.Cells["packageNum"].Value);
                        }
                        else
                        {
                            splitItemDic[DataConvert.ToInt(dr.Cells["packageNo"].Value)] = new Dictionary<string, int>();
                            splitItemDic[DataConvert.ToInt(dr.Cells["packageNo"].Value)].Add(_product.Id.ToString(), DataConvert.ToInt(dr.Cells["packageNum"].Value));
                        }
                    }
                }

            }
            // The result is OK even when no row had a quantity; the dictionary is then just empty.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 每修改package_num保存时都要判断输入的值是否正确
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSplitItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only quantity edits are checked here; changing the package combo starts no check.
            if (dgvSplitItem.Columns[e.ColumnIndex].Name == "packageNum")
            {
                if (DataConvert.ToInt(dgvSplitItem.Rows[e.RowIndex].Cells["packageNum"].Value) <= 0)
                {
                    XtraMessageBox.Show("输入的数量不正确！");
                    // An invalid entry is cleared, so Confirm will skip this row.
                    dgvSplitItem.Rows[e.RowIndex].Cells["packageNum"].Value = null;
                }
                else
                {
                    Bill_orderProduct _product = dgvSplitItem.Rows[e.RowIndex].Tag as Bill_orderProduct;
                    if (_product != null)
                    {
                        // The remainder is the product's Nums minus the quantities in every row
                        // with the same productId. For example, with Nums 10, three packages and
                        // one row holding 4, _rowNum is 1 and _itemNum is 6, so a new row is
                        // added. No row is added once the product has one row per package or
                        // nothing is left.
                        int _itemNum = _product.Nums;
                        int _rowNum = 0;
                        foreach (DataGridViewRow dr in dgvSplitItem.Rows)
                        {
                            if (_product.Id == DataConvert.ToInt(dr.Cells["productId"].Value))
                            {
                                _rowNum++;
                                _itemNum = _itemNum - DataConvert.ToInt(dr.Cells["packageNum"].Value);
                            }
                        }
                        if (_rowNum != _packageNum && _itemNum > 0)
                        {
                            DataGridViewRow row = new DataGridViewRow();
                            // The new row goes right below the edited one, with the same product
                            // cells and Tag, and with its quantity and package left empty for the
                            // user to fill.
                            dgvSplitItem.Rows.Insert(e.RowIndex + 1, row);
                            dgvSplitItem.Rows[e.RowIndex + 1].Cells["ItemName"].Value = _product.Productname;
                            dgvSplitItem.Rows[e.RowIndex + 1].Cells["ItemNum"].Value = _product.Nums;
                            dgvSplitItem.Rows[e.RowIndex + 1].Cells["orderCode"].Value = _product.Ordercode;
                            dgvSplitItem.Rows[e.RowIndex + 1].Cells["productId"].Value = _product.Id;
                            dgvSplitItem.Rows[e.RowIndex + 1].Tag = _product;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取消设置单个订单拆单商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // splitItemDic stays as InitItem left it, so the caller should rely on the Cancel
            // result, not on the dictionary.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 取消设置商品拆分，同时告知上级方法进行装取消item的拆分操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelSplit_Click(object sender, EventArgs e)
        {
            // A null dictionary together with OK tells the caller to undo the item split, unlike
            // Confirm, which returns a dictionary.
            splitItemDic = null;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
