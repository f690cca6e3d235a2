/*
 * Shows an advanced product search dialog for one system id and one shop, and turns the user's
 * choices into a ProductListQuery. The constructor stores the ids and the presenter, then fills
 * every combo box and the custom-category tree from presenter lookups, so the presenter must be
 * supplied before any filling runs. On Search, each filter is copied into the query only when the
 * user left its "不限" (first) entry or empty value. The query is handed back through Tag with
 * DialogResult OK. Cancel clears Tag and closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    public partial class ProductQuerySetForm : XtraForm
    {
        #region  Fields
        /// <summary>
        /// System id passed to every enum lookup and to the category picker; the values 1 and 2
        /// also decide what the discount box offers.
        /// </summary>
        private int _sysId = 0;
        private int _shopId = 0;
       
        /// <summary>
        /// Used by all the fill methods and the category lookup, so it must be set before Initial
        /// or InitializeTreeView runs.
        /// </summary>
        private IShowItemListPresenter _showItemListPresenter = null;
        #endregion
        #region Props
        public IShowItemListPresenter ShowItemListPresenter
        {
            get { return this._showItemListPresenter; }
            set { this._showItemListPresenter = value; }
        }
        #endregion   
        #region Ctor
        /// <summary>
        /// The order matters: InitializeComponent creates the controls, and the presenter and both
        /// ids are assigned before Initial and InitializeTreeView read them. State picks the entry
        /// first selected in the status box.
        /// </summary>
        public ProductQuerySetForm(NodeProductStateEnum State,int sysId, int shopId,IShowItemListPresenter showItemListPresenter)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowItemListPresenter = showItemListPresenter;
            _sysId = sysId;
            _shopId = shopId;
            Initial(State);
            InitializeTreeView();
        }
        #endregion

        /// <summary>
        /// Builds the category source as a DataTable whose row 0 is an empty name with sortId 0.
        /// Search treats index 0 as "no category", and btnSysSort_Click inserts chosen categories
        /// from index 1, so the blank row stays first.
        /// </summary>
        private void InitializeSortCombBox()
        {
            DataTable myDataTable = new DataTable();
            DataColumn myDataColumn1 = new DataColumn();
            myDataColumn1.ColumnName = "sortId";
            myDataColumn1.DataType = typeof(int);
            DataColumn myDataColumn2 = new DataColumn();
            myDataColumn2.ColumnName = "name";
            myDataTable.Columns.Add(myDataColumn1);
            myDataTable.Columns.Add(myDataColumn2);
            DataRow myDataRow = myDataTable.NewRow();
            myDataRow["sortId"] = 0;
            myDataRow["name"] = string.Empty;
            myDataTable.Rows.InsertAt(myDataRow, 0);
            myDataTable.AcceptChanges();
            cobSort.DisplayMember = "name";
            cobSort.ValueMember = "sortId";
            cobSort.DataSource = myDataTable;  
        }
        /// <summary>
        /// Fills the enum-backed combo boxes by type code, the discount box, and the status box.
        /// The enable flags are set to true here whatever the system id.
        /// </summary>
        private void Initial(NodeProductStateEnum state)
        {
            InitializeSortCombBox();
            InitComboBox(this.cobNewOrOld, "xjcd");
            InitComboBox(this.cobSellType, "cslx");
            InitIsRmd(this.cobIsRmd, "cctj");
            InitComboBox(this.cobIsTicket, "ywfp");
            InitComboBox(this.cobIsRepair, "ywbx");
            InitDiscount(this.cobDiscount);
            //是否有发票，是否有保修

            this.cobIsTicket.Enabled = true;
            this.cobIsRepair.Enabled = true;
            this.cobIsRmd.Enabled = true;
            this.label5.Enabled = true;
            this.label6.Enabled = true;
            this.label7.Enabled = true;
            
            // The status values are the strings "0" to "6", in the same order as the designer's
            // item list. Entry 0 ("不限") means no status filter.
            IList<Bean> stateDt = new List<Bean>();
            stateDt.Add(new Bean("不限",((int)0).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.OnSell),((int)1).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.InStore),((int)2).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.HasSell), ((int)3).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.HasQuestion), ((int)4).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.WaitUpload), ((int)5).ToString()));
            stateDt.Add(new Bean(NodeProductStateGetter.GetNodeProductStateName(NodeProductStateEnum.HasDelete), ((int)6).ToString()));
            cobState.DataSource = stateDt;
            cobState.DisplayMember = "Name";
            cobState.ValueMember = "Value";
            // Selects by string value. For example, a state whose int value is 2 selects the third
            // entry; a value outside 0 to 6 matches no entry.
            cobState.SelectedValue = ((int)state).ToString();
        }

        /// <summary>
        /// Puts a "不限" entry with value "-1" first, then one entry per enum item from the
        /// presenter, using its name and value. A null list leaves only the "不限" entry. Search
        /// skips index 0, so "-1" never reaches the query.
        /// </summary>
        private void InitComboBox(ComboBox box, string typeCode)
        {
            IList<Sys_sysEnumItem> newOrOldEnum = ShowItemListPresenter.GetEnumDt(typeCode, _sysId);
            IList<Bean> dt = new List<Bean>();
            dt.Add(new Bean("不限", "-1"));
            if (newOrOldEnum != null)
            {
                foreach (Sys_sysEnumItem item in newOrOldEnum)
                {
                    dt.Add(new Bean(item.Enumitemname,item.Value));
                }
            }
            box.DataSource = dt;
            box.DisplayMember = "Name";
            box.ValueMember = "Value";
        }
        /// <summary>
        /// Like InitComboBox, but each enum item whose trimmed name equals "橱窗推荐的商品" becomes
        /// "是"/"True", and any other item becomes "否"/"False". So the query gets the strings "True"
        /// or "False", not the enum values.
        /// </summary>
        private void InitIsRmd(ComboBox box, string typeCode)
        {
            IList<Sys_sysEnumItem> newOrOldEnum = ShowItemListPresenter.GetEnumDt(typeCode, _sysId);
            IList<Bean> dt = new List<Bean>();
            dt.Add(new Bean("不限", "-1"));
            if (newOrOldEnum != null)
            {
                foreach (Sys_sysEnumItem item in newOrOldEnum)
                {
                    if (item.Enumitemname.Trim() == "橱窗推荐的商品")
                    {
                        dt.Add(new Bean("是", "True"));
                    }
                    else
                    {
                        dt.Add(new Bean("否", "False"));
                    }
                }
            }
            box.DataSource = dt;
            box.DisplayMember = "Name";
            box.ValueMember = "Value";
        }
        /// <summary>
        /// System id 1 offers member-discount choices and system id 2 offers cash-on-delivery
        /// choices, both with the values "-1", "true" and "false". For any other id the box gets no
        /// data source and the label keeps its designer text.
        /// </summary>
        private void InitDiscount(ComboBox box)
        { 
            if(_sysId ==1)
            {
                this.lb_text.Text="会员打折";
                IList<Bean> dt = new List<Bean>();
                dt.Add(new Bean("不限", "-1"));
                dt.Add(new Bean("打折", "true"));
                dt.Add(new Bean("不打折", "false"));
                box.DataSource = dt;
                box.DisplayMember = "Name";
                box.ValueMember = "Value";
            }
            if(_sysId==2)
            {
                this.lb_text.Text = "货到付款";
                IList<Bean> dt = new List<Bean>();
                dt.Add(new Bean("不限", "-1"));
                dt.Add(new Bean("支持", "true"));
                dt.Add(new Bean("不支持", "false"));
                box.DataSource = dt;
                box.DisplayMember = "Name";
                box.ValueMember = "Value";
            }
        }
        
        /// <summary>
        /// 初始化树形视图
        /// </summary>
        public void InitializeTreeView()
        {
            // Clears the tree first, so calling this again rebuilds it rather than adding
            // duplicate nodes.
            tvShopSorts.Nodes.Clear();
            IList<Sys_shopSort> shopSortDt = ShowItemListPresenter.GetShopSortDt(_shopId);
            // Parent id 0 marks the top-level categories.
            AddChildNode(null, shopSortDt, 0);
        }
        /// <summary>
        /// 递归数据为树形
        /// </summary>
        /// <param name="node"></param>
        /// <param name="shopSortList"></param>
        /// <param name="parentId"></param>
        public void AddChildNode(TreeNode node, IList<Sys_shopSort> shopSortList, int parentId)
        {
            // Each call scans the whole list for items whose Parentid equals parentId and makes a
            // node for each, tagged with the item's Id. It recurses with that Id to fill the
            // node's children before attaching it. Items with Parentid 0 go straight into the
            // tree; for example, an item with Id 5 and Parentid 0 becomes a root, and items with
            // Parentid 5 become its children.
            int id = 0;
            string text = string.Empty;

            TreeNode newNode = null;
            foreach (Sys_shopSort item in shopSortList)
            {
                if (item.Parentid == parentId)
                {
                    newNode = new TreeNode();
                    id = item.Id;
                    text = item.Sortname;
                    newNode.Text = text;
                    newNode.Tag = id;
                    AddChildNode(newNode, shopSortList, id);
                    if (node == null)
                    {
                        tvShopSorts.Nodes.Add(newNode);
                    }
                    else
                    {
                        node.Nodes.Add(newNode);
                    }
                }
            }
        }
       
        private void ProductQuerySetForm_Load(object sender, EventArgs e)
        {
            InitialForm();          
        }

        /// <summary>
        /// Runs on Load and resets the filters to their first entry and the price and date fields
        /// to empty or off. The status, discount and category boxes keep the values set in the
        /// constructor.
        /// </summary>
        private void InitialForm()
        { 
            cobIsRepair.SelectedIndex = 0;
            cobIsRmd.SelectedIndex = 0;
            cobIsTicket.SelectedIndex = 0;
            cobNewOrOld.SelectedIndex = 0;
            cobSellType.SelectedIndex = 0;
            txtPriceMax.Text = "";
            txtPriceMin.Text = "";
            chkModifyDateMin.Checked = false;
            chkModifyDateMax.Checked = false;
            dtStart.Enabled = false;
            dtEnd.Enabled = false;
        }  

        /// <summary>
        /// Builds the query in filter order. A price that fails to parse shows a message and
        /// returns before Tag or DialogResult is set, so the dialog stays open. Any other exception
        /// is shown as a failed query.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            ProductListQuery queryParam = new ProductListQuery();
            queryParam.SysId = _sysId;
            queryParam.ShopId = _shopId;
            try
            {
                string itemName = txtItemName.Text.Trim();
                if (itemName.Length > 0) queryParam.Name = itemName;
                #region 宝贝编码
                string sellcode = txt_sellCode.Text.Trim();
                // Text still holding the grey hint string is treated as no code filter.
                if (!string.IsNullOrEmpty(sellcode) && !sellcode.Contains("不区分字母大小写，若输入多个编码请用(,)隔开")) queryParam.code = sellcode;
                #endregion
                #region 宝贝类目
                // Index 0 is the blank row with sortId 0, so only a real category adds a filter.
                if (cobSort.SelectedIndex > 0)
                {
                    queryParam.ItemSort = cobSort.SelectedValue.ToString();
                }
                #endregion
                #region 是否保修
                if (cobIsRepair.SelectedIndex > 0) queryParam.IsRepair = GetCobSelectedItemValue(cobIsRepair);
                #endregion

                #region 是否橱窗推荐
                if (cobIsRmd.SelectedIndex > 0) queryParam.IsRmd = GetCobSelectedItemValue(cobIsRmd);
                #endregion
                #region 是否有发票
                if (cobIsTicket.SelectedIndex > 0) queryParam.IsTicket = GetCobSelectedItemValue(cobIsTicket);
                #endregion
                #region 新旧度
                if (cobNewOrOld.SelectedIndex > 0) queryParam.NewOrOld = GetCobSelectedItemValue(cobNewOrOld);
                #endregion
                #region 出售方式
                if (cobSellType.SelectedIndex > 0) queryParam.SellType = GetCobSelectedItemValue(cobSellType);
                #endregion
                #region 宝贝状态
                // The status value is converted to an int, so "4" becomes 4.
                if (cobState.SelectedIndex > 0) queryParam.ItemState = Convert.ToInt32(GetCobSelectedItemValue(cobState));
                // Set on every search, whether or not a status was chosen.
                queryParam.ItemStateSerch = "QuerySet";
                #endregion
                #region 是否支持货到付款/打折
                if (cobDiscount.SelectedIndex > 0) queryParam.Discount=GetCobSelectedItemValue(cobDiscount);
                #endregion
                #region 起始价格及最大价格
                decimal price;
                // The maximum price is parsed and stored as the decimal's string form. The minimum
                // is also parsed to check it, but it is stored as the trimmed text the user typed.
                if (txtPriceMax.Text.Trim().Length > 0)
                {
                    price = 0;
                    try
                    {
                        price = Convert.ToDecimal(txtPriceMax.Text.Trim());
                    }
                    catch
                    {
                        MessageBox.Show("请正确填写价格", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    queryParam.MaxPrice = price.ToString();
                }

                if (txtPriceMin.Text.Trim().Length > 0)
                {
                    price = 0;
                    try
                    {
                        price = Convert.ToDecimal(txtPriceMin.Text.Trim());
                    }
                    catch
                    {
                        MessageBox.Show("请正确填写价格", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    queryParam.MinPrice = txtPriceMin.Text.Trim();
                }
                #endregion
                #region 修改时间
                // Dates are sent only when their box is ticked, formatted as year-month-day with
                // no time part.
                if (chkModifyDateMax.Checked) queryParam.EndTime = dtEnd.Value.ToString("yyyy-MM-dd");
                if (chkModifyDateMin.Checked) queryParam.StartTime = dtStart.Value.ToString("yyyy-MM-dd");
                #endregion
                #region 自定义分类
                IList<int> shopSortList = new List<int>();
                // Collects the Tags of checked leaf categories; the list is attached only when it
                // has at least one entry.
                GetSelectedShopSortsInfo(null, ref shopSortList);
                if (shopSortList.Count > 0)
                {
                    queryParam.ShopSort = shopSortList;
                }
                #endregion

                // The caller reads the query from Tag. In a dialog opened with ShowDialog, setting
                // DialogResult to OK also closes the form.
                this.Tag = queryParam;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show("查询失败，" + ex.Message);
            }
        }
        /// <summary>
        /// 累积获取选中的自定义分类
        /// </summary>
        /// <param name="node"></param>
        /// <param name="shopSortList"></param>
        public void GetSelectedShopSortsInfo(TreeNode node, ref IList<int> shopSortList)
        {
            // Called with null, it walks the tree's root nodes. For any other node it adds the
            // node's Tag only if the node has no children and is checked; otherwise it recurses
            // into the children. So a checked parent adds nothing by itself. For example, a
            // checked root with checked children 7 and 9 yields [7, 9].
            TreeNodeCollection childNodes = null;
            if (node == null)
            {
                childNodes = tvShopSorts.Nodes;
            }
            else
            {
                childNodes = node.Nodes;
                if (childNodes.Count == 0 && node.Checked)
                {
                    shopSortList.Add(DataConvert.ToInt(node.Tag));
                    return;
                }
            }
            foreach (TreeNode item in childNodes)
            {
                GetSelectedShopSortsInfo(item, ref shopSortList);
            }         
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Tag = null;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSysSort_Click(object sender, EventArgs e)
        {
            try
            {
                // A sortId of 0 or less is treated as no selection and changes nothing.
                int sortId= ToolServer.ProductData.SelectPrdSort(_sysId);
                if (sortId > 0)
                {
                    Sys_sysSort sortItem = ShowItemListPresenter.GetSortById(sortId);
                    DataTable dtSort = cobSort.DataSource as DataTable;
                    if (dtSort != null)
                    {
                        // The filter checks whether this id is already a row, so choosing the same
                        // category twice adds no duplicate row.
                        if (dtSort.Select("sortId=" + sortItem.Id).Length <= 0)
                        {
                            DataRow myDataRow = dtSort.NewRow();
                            myDataRow["sortId"] = sortItem.Id;
                            myDataRow["name"] = sortItem.Name;
                            // Inserting at index 1 keeps the blank "no category" row at index 0.
                            dtSort.Rows.InsertAt(myDataRow, 1);
                            dtSort.AcceptChanges();
                        }
                    }
                    SelectCobItem(cobSort, sortId.ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex, "选择类目失败,");
                MessageBox.Show("选择类目失败," + ex.Message);
            }
        }
        /// <summary>
        /// 控制设置combox控件显示哪个选项
        /// </summary>
        /// <param name="cob">控件</param>
        /// <param name="itemValue">值</param>
        private void SelectCobItem(ComboBox cob, string itemValue)
        {
            // Compares each item's value, read by ValueMember from a DataRowView or through a
            // property getter, as a string against itemValue. The first match is selected. With no
            // match the selection is cleared to -1.
            if (cob == null) return;
            for (int i = 0; i < cob.Items.Count; i++)
            {
                object item = cob.Items[i];
                object itemValue2 = null;
                // The category box is bound to a DataTable, so its items are DataRowView; the
                // list-bound boxes use Bean objects, whose property is read through reflection.
                if (item is DataRowView) itemValue2 = ((DataRowView)item)[cob.ValueMember];
                else itemValue2 = item.GetType().InvokeMember(cob.ValueMember, System.Reflection.BindingFlags.GetProperty, null, item, null);
                if (itemValue2 == null && itemValue == null)
                {
                    cob.SelectedIndex = i;
                    return;
                }
                if (itemValue2 == null && itemValue != null) continue;
                if (itemValue2.ToString() == itemValue)
                {
                    cob.SelectedIndex = i;
                    return;
                }
            }
            cob.SelectedIndex = -1;
        }

        private void chkModifyDateMax_CheckedChanged(object sender, EventArgs e)
        {
            // An unticked box disables its picker, and Search then ignores that date.
            if (chkModifyDateMax.Checked) dtEnd.Enabled = true;
            else dtEnd.Enabled = false; 
        }

        private void chkModifyDateMin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkModifyDateMin.Checked) dtStart.Enabled = true;
            else dtStart.Enabled = false;
        }

   
        private void txt_sellCode_KeyDown(object sender, KeyEventArgs e)
        {
            // On the first key press the grey hint string is cleared and the text colour set to
            // black, so the typed code replaces the hint.
            if (this.txt_sellCode.Text.Contains("不区分字母大小写，若输入多个编码请用(,)隔开"))
            {
                this.txt_sellCode.Text = "";
                this.txt_sellCode.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void txt_sellCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txt_sellCode.Text))
            {
                // When the box is empty after a key is released, the hint string and grey colour
                // are put back, which is why Search checks for the hint text.
                this.txt_sellCode.Text = "不区分字母大小写，若输入多个编码请用(,)隔开";
                this.txt_sellCode.ForeColor = System.Drawing.Color.Gray;
            }
        }
        /// <summary>
        /// 控制获取combox控件被选择项对应Item的值
        /// </summary>
        /// <param name="cob">控件</param>
        /// <returns></returns>
        private string GetCobSelectedItemValue(ComboBox cob)
        {
            // Returns null when there is no box, no selected item, no ValueMember, or a null
            // value. Otherwise it returns the value as a string, read from a DataRowView column or
            // a property the same way SelectCobItem does.
            if (cob == null) return null;
            object item = cob.SelectedItem;
            if (item == null) return null;
            object itemValue2 = null;
            if (cob.ValueMember == null || cob.ValueMember.Trim().Length <= 0) return null;
            if (item is DataRowView) itemValue2 = ((DataRowView)item)[cob.ValueMember];
            else itemValue2 = item.GetType().InvokeMember(cob.ValueMember, System.Reflection.BindingFlags.GetProperty, null, item, null);
            if (itemValue2 == null) return null;
            return itemValue2.ToString();
        }
    }
}
