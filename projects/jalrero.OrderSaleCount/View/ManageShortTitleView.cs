/*
 * Lets the user review order products for a shop and edit their merchant codes, so products from
 * different shops can be linked by sharing one code. BindShop fills the shop list and runs the
 * first search. SearchOrder loads products through the presenter behind a progress bar, and
 * BindView fills the grid. Edits are not saved at once: the start of an edit records the cell's
 * old code or the product name, and CellEndEdit files the new code into one of two pending
 * dictionaries and sets _edit. SaveData sends both dictionaries to Present.Update and stores the
 * product-linking option in user config; it runs on Save, or when the user confirms the prompt on
 * closing while _edit is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleCount.View
{
    public partial class ManageShortTitleView : XtraForm
    {
        public ManageShortTitleView()
        {
            Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
            // Every edit start, not only a double-click, goes through the double-click handler.
            // This captures the old code or product name before CellEndEdit needs it.
            dgvShortTitle.CellBeginEdit += (s, e) => dgvShortTitle_CellDoubleClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
        }

        /// <summary>
        /// 关联商品Presenter
        /// </summary>
        public IManageShortTitlePresenter Present
        {
            get; set;
        }
        /// <summary>
        /// This holds the code read when editing starts. CellEndEdit uses it as the key of
        /// _dicProductCode.
        /// </summary>
        string _oldOuterCode = string.Empty;
        /// <summary>
        /// This is the key for _dicproductName. It is set only when the edited cell had no code and
        /// keeps its earlier value otherwise.
        /// </summary>
        string _productName = string.Empty;//清除商家编码之前的商品名称

        //需要替换的商品编码字典
        Dictionary<string, Bill_itemShortName> _dicProductCode = new Dictionary<string,Bill_itemShortName>();

        //商家编码为空的商品
        Dictionary<string, string> _dicproductName = new Dictionary<string, string>();

        /// <summary>
        /// 绑定店铺列表
        /// </summary>
        /// <param name="shopList">店铺列表</param>
        public void BindShop(IList<BeanWithImg> shopList)
        {
            txtSearch.Text = "名称/商家编码";
            // Only a concrete List is accepted; any other IList implementation leaves the combo
            // box and grid untouched. The "全部" entry is inserted into the caller's own list.
            List<BeanWithImg> newShopList = shopList as List<BeanWithImg>;
            if (newShopList!=null)
            {
                cmbShop.DataSource = new List<BeanWithImg>();
                newShopList.Insert(0, new BeanWithImg { Name = "全部",Value = "0" });
                cmbShop.DataSource = newShopList;

                // flag is set only after binding, so cmbShop_SelectedIndexChanged does nothing
                // until the shop list is in place.
                flag = true;
                int i = DataConvert.ToInt(cmbShop.SelectedValue);
                // A negative shop value stops here, before the linking option is read or any
                // search runs.
                if (i < 0)
                {
                    return;
                }
                var uesProductCode = ToolServer.ConfigData.GetUserConfig( "AppConfig", "UseProductCode", "Scales", "");
                // An empty stored value leaves the linking option checked. Otherwise the stored
                // text is converted to a bool.
                if (string.IsNullOrEmpty(uesProductCode))
                {
                    chkProductcorrelAtion.Checked = true;
                }
                else
                {
                    chkProductcorrelAtion.Checked = DataConvert.ToBoolean(uesProductCode);
                }
                // The first load uses the selected shop and no search text.
                SearchOrder(i, "");
            }
           
        }

        void SearchOrder(int shopId, string code)
        {
            Dictionary<string, string> dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> listOrderProduct = new List<Bill_orderProduct>();

            // The worker returns a single object, so the shop dictionary and the product list come
            // back packed as the one key and value of a dictionary. A null or differently typed
            // result leaves the grid as it was.
            var obj = ExcuteUseProgessBar.Excute("加载数据", SearchOrderProduct, shopId, code) as Dictionary<Dictionary<string, string>, IList<Bill_orderProduct>>;

            if (obj != null)
            {
                // The dictionary SearchOrderProduct builds holds exactly one entry, so this loop
                // only unpacks it.
                foreach (KeyValuePair<Dictionary<string, string>, IList<Bill_orderProduct>> page in obj)
                {
                    listOrderProduct = page.Value;
                    dicShop = page.Key;
                }
                BindView(listOrderProduct, dicShop);
            }
        }

        object SearchOrderProduct(params object[] parms)
        {
            Dictionary<string, string> dicShop;
            // parms[0] is the shop id and parms[1] the search text, in the order SearchOrder
            // passes them.
            IList<Bill_orderProduct> listOrderProduct = Present.GetBillOrderProducts(DataConvert.ToInt(parms[0]), DataConvert.ToString(parms[1]), out dicShop);

            return new Dictionary<Dictionary<string, string>, IList<Bill_orderProduct>> { { dicShop, listOrderProduct } };
        }

        /// <summary>
        /// 绑定商品列表
        /// </summary>
        /// <param name="billOrderProducts">商品列表</param>
        public void BindView(IList<Bill_orderProduct> billOrderProducts, Dictionary<string, string> dicShop)
        {
            if (billOrderProducts == null)
                return;
            // Rows are rebuilt from scratch on every search. The sort cells are blanked here and
            // numbered afterwards.
            dgvShortTitle.Rows.Clear();
            foreach (Bill_orderProduct billOrder in billOrderProducts)
            {
                int index = dgvShortTitle.Rows.Add();
                var row = dgvShortTitle.Rows[index];
                row.Cells["sort"].Value = "";
                row.Cells["productName"].Value = billOrder.Productname;
                row.Cells["outerCode"].Value = billOrder.Outercode;
            }
            SortGridRowHeaderIndex(dgvShortTitle);
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="dgvGrid">需要排序的datagridview</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbering counts only visible rows, starting from 1. For example, rows that are
            // visible, hidden and visible get "1", an unchanged value, and "2".
            int i = 1;
            for (int rowIndex = 0; rowIndex < dgvGrid.Rows.Count; rowIndex++)
            {
                if (dgvGrid.Rows[rowIndex].Visible)
                {
                    dgvGrid.Rows[rowIndex].Cells["sort"].Value = i.ToString();
                    i++;
                }
            }
        }

        /// <summary>
        /// 搜索订单商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            var outercode = txtSearch.Text.Trim();
            // The placeholder text counts as an empty search, so "名称/商家编码" is never sent as a
            // filter.
            if (outercode == "名称/商家编码")
            {
                outercode = "";
            }
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            if (shopId < 0)
            {
                return;
            }

            SearchOrder(shopId, outercode);
        }

        /// <summary>
        /// 切换店铺
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same search as the button runs, but only once BindShop has set flag.
            if (flag)
            {
                var outercode = txtSearch.Text.Trim();
                if (outercode == "名称/商家编码")
                {
                    outercode = "";
                }
                int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
                if (shopId < 0)
                {
                    return;
                }
                SearchOrder(shopId, outercode);
            }
        }

        /// <summary>
        /// 单元格编辑结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortTitle_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex<0)
                return;
            if (e.ColumnIndex < 0)
                return;
            var dgView = sender as DataGridView;
            // This relies on _oldOuterCode and _productName captured when editing of the
            // cell began.
            if (dgView.Columns[e.ColumnIndex].Name == "outerCode")
            {
                string newOuterCode = string.Empty;
                // There are three cases. With an old code and a non-empty new one, the change is
                // queued under the old code: "A01" edited to "B02" stores _dicProductCode["A01"] =
                // {Code "B02", Itemname = the row's product name}, and a later edit from "A01"
                // overwrites that entry. Clearing an existing code is undone. A product that had
                // no code and now gets one is queued by product name. If both the old and new
                // codes are empty, nothing happens.
                if (!string.IsNullOrEmpty(_oldOuterCode))
                {
                    // EditedFormattedValue holds the text as typed in the editor. Any non-empty
                    // value, even one equal to the old code, is queued and sets _edit.
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                        Bill_itemShortName billItem = new Bill_itemShortName();
                        _edit = true;
                        newOuterCode = DataConvert.ToString(dgView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                        billItem.Code = newOuterCode;

                        billItem.Itemname = DataConvert.ToString( dgView.Rows[e.RowIndex].Cells["productName"].Value);
                        _dicProductCode[_oldOuterCode] = billItem;
                        return;
                    }
                    else if(!string.IsNullOrEmpty(_oldOuterCode))
                    {
                        // The old code is written back, so an existing code cannot be cleared
                        // here. Nothing is queued and _edit is not changed.
                        dgView[e.ColumnIndex, e.RowIndex].Value = _oldOuterCode;
                        return;
                    }
                }
                else
                {
                    //商家编码为空时
                    if (!string.IsNullOrEmpty(DataConvert.ToString(dgView[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {
                         _edit = true;
                         newOuterCode =  DataConvert.ToString(dgView[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                        // Entries are keyed by product name, so rows with the same name share one
                        // entry and the last edit wins.
                        _dicproductName[_productName] = newOuterCode;
                        return;
                    }

                }
                
            }
            
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 搜索框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_MouseClick(object sender, MouseEventArgs e)
        {
            var outercode = txtSearch.Text.Trim();
            if (outercode == "名称/商家编码")
            {
                // Clicking the box clears the placeholder, so typing starts from empty text.
                txtSearch.Text = "";
            }
        }

        /// <summary>
        /// 搜索框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter runs the same search as the Search button.
            if (!(e.Handled) && (e.KeyChar == '\r'))
            {
                btnSearch_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 复制商品名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsCopyProductName_Click(object sender, EventArgs e)
        {
            if (this.dgvShortTitle.CurrentRow != null)
            {
                string productName = this.dgvShortTitle.CurrentRow.Cells["productName"].Value.ToString();
                Clipboard.SetText(productName);
            }
        }

        /// <summary>
        ///鼠标按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu is attached on the first right-click and stays attached afterwards.
                this.dgvShortTitle.ContextMenuStrip = this.contextMenuOrderProduct;
            }
        }

        /// <summary>
        ///保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSave_Click(object sender, EventArgs e)
        {
            // _edit is cleared before saving so that the Close which follows does not prompt a
            // second time.
            _edit = false;
            SaveData();
            this.Close();
        }

        private void dgvShortTitle_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// 栏目获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortTitle_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex < 0)
                return;
            var dgView = sender as DataGridView;
            if (dgView.Columns[e.ColumnIndex].Name == "outerCode" )
            {
                if (!string.IsNullOrEmpty(Convert.ToString(dgView[e.ColumnIndex, e.RowIndex].Value)))
                {
                    // When the cell has a code, that code becomes the key CellEndEdit will use,
                    // and _productName keeps its earlier value.
                    _oldOuterCode = dgView[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
                else
                {
                    //记录没有商家编码的商品
                    _oldOuterCode = string.Empty;
                    // With no code, _oldOuterCode is blanked, which sends CellEndEdit to the
                    // by-name dictionary.
                    _productName = dgView.Rows[e.RowIndex].Cells["productName"].Value.ToString();
                }
            }
        }

        /// <summary>
        ///在窗体关闭的时候触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManageShortTitleView_FormClosing(object sender, FormClosingEventArgs e)
        {
            //弹出是否保存窗体
            if (_edit)
            {
                 var dilog = XtraMessageBox.Show("您的数据已修改，是否保存数据?", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                 // Only OK saves. With Cancel the form still closes because e.Cancel is never set,
                 // and the queued edits are dropped.
                 if (dilog.Equals(System.Windows.Forms.DialogResult.OK))
                 {
                     SaveData();
                 }
                 
            }
           
        }
        #region 私有变量
        /// <summary>
        /// flag stays false until BindShop has bound the shop list.
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// _edit becomes true once CellEndEdit queues a code change; FormClosing reads it to decide
        /// whether to prompt.
        /// </summary>
        private bool _edit = false;

        #endregion

        #region 保存数据
        private void SaveData()
        {
            // Present.Update receives both dictionaries together and is skipped when neither has
            // entries. The linking option is written and the success message shown in every case.
            if (_dicProductCode.Count>0 || _dicproductName.Count>0)
            {
                Present.Update( _dicProductCode, _dicproductName);
            }
            
            if (chkProductcorrelAtion.Checked)
            {
                // The option is stored as the text "true" or "false", which BindShop reads back
                // with DataConvert.ToBoolean.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "UseProductCode", "Scales", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "UseProductCode", "Scales", "false");
            }
            MessageBox.Show("保存成功!", "提示", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
    }
}
