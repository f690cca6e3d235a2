/*
 * Shows a product's sale properties as editable panels and builds a grid with one row per
 * combination of the chosen values. NewShowView clears the outer panel and adds one inner
 * FlowLayoutPanel per property, tagged with its Sys_sysProperty and holding BaseSellJingDongUCL
 * value controls tagged with ProNameValue. Stored rows are then reordered to match, and the grid,
 * which is added last, is rebuilt from the Cartesian product of the checked values. A checkbox
 * click or text change in a value control first copies the grid's price, quantity and SKU cells
 * back into the row-tag objects, then rebuilds the grid, so typed values carry over to the same
 * combination.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.View.UCL;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors;


namespace Renrafen.Tool.ComModule.Item.View
{
    public partial class SellPropertyJingDongView : DevExpress.XtraEditors.XtraUserControl, ISellPropertyJingDongView, IViewBase
    {
        #region===构造函数=========================================
        /// <summary>
        /// Sets up the view. Panels and grid content are built only when ShowView is called.
        /// </summary>
        public SellPropertyJingDongView()
        {
            // Creates flpSellPro. dgvSell is already created by its field initializer, but it is
            // only placed into flpSellPro by NewShowView.
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for the presenter property below. The code shown only stores it and
        /// returns it.
        /// </summary>
        private ISellPropertyJingDongPresenter ct;

        public ISellPropertyJingDongPresenter SellPropertyJingDongPresenter
        {
            get { return ct; }
            set { ct = value; }
        }

        #region****************销售属性*************
        /// <summary>
        /// Default color names. The name at index i belongs to the value id i + 1, so "1" to "24"
        /// are the color value ids that ColorPropertyView builds.
        /// </summary>
        private string[] attrColor = new string[24] { "红色", "深红色", "橙色", "黄色", "浅黄色", "草绿色", "绿色", "浅蓝色", "蓝色", "深蓝色", 
            "浅紫色", "紫色", "玫瑰红色", "粉红色", "卡其色",  "茶色", "褐色", "军绿色", "天蓝色", "荧光色","白色","浅灰色","灰色","黑色"};
        /// <summary>
        /// Grid created in code and reused for every refresh. NewShowView re-adds it as the last
        /// child of flpSellPro so it sits below the property panels, and its columns and rows are
        /// rebuilt on each refresh.
        /// </summary>
        DataGridView dgvSell = new DataGridView();
        #endregion
        #endregion===构造函数===================================


        #region ---公用事件---

        /// <summary>
        /// Clears the selection every time it changes, so rows and cells are never shown as
        /// highlighted. Editing still starts from dgvSell_CellClick.
        /// </summary>
        private void dgvSell_SelectionChanged(object sender, EventArgs e)
        {
            // The handler is wired only to dgvSell, so the sender is that grid.
            DataGridView DGV = sender as DataGridView;
            DGV.ClearSelection();
        }

        /// <summary>
        /// The grid reuses its editing text box across cells. Removing the handler before adding it
        /// keeps one subscription, so tx_KeyPress does not run several times per key.
        /// </summary>
        private void dgvSell_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast assumes every editable column uses a text box. Price, Num and SkuCode are
            // all text box columns; the key filter checks the current column to decide what passes.
            TextBox tx = e.Control as TextBox;
            tx.KeyPress -= new KeyPressEventHandler(tx_KeyPress);
            tx.KeyPress += new KeyPressEventHandler(tx_KeyPress);
        }

        /// <summary>
        /// Filters keys typed into the grid's editing text box. It reads dgvSell.CurrentCell
        /// instead of the sender, because the same text box serves every editable column.
        /// </summary>
        private void tx_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The SKU code cell accepts any key. Elsewhere only digits and backspace (char 8)
            // pass, plus a decimal point in the price cell.
            string colName = dgvSell.CurrentCell != null ? dgvSell.CurrentCell.OwningColumn.Name : string.Empty;
            if (colName == "SkuCode")
                return;
            // Char.IsNumber is true for any Unicode numeric character, not only 0-9. Setting
            // Handled drops the key, and a price may hold more than one point.
            if (!(Char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || (colName == "Price" && e.KeyChar == '.')))
                e.Handled = true;
        }

        /// <summary>
        /// Puts a clicked editable cell straight into edit mode with one click.
        /// </summary>
        private void dgvSell_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView DGV = (DataGridView)(sender);
            // Header clicks report -1 for the row or column and are ignored. Property columns are
            // read-only, so only Price, Num and SkuCode go on.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && DGV[e.ColumnIndex, e.RowIndex] != null && DGV[e.ColumnIndex, e.RowIndex].ReadOnly == false)
            {
                DataGridViewTextBoxColumn dgvCell = DGV.Columns[e.ColumnIndex] as DataGridViewTextBoxColumn;

                if (dgvCell != null)
                {
                    // BeginEdit(true) selects the cell's whole text, so typing replaces the old
                    // value.
                    DGV.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Fires when a value's text is edited. Cell values are read back into the row tags first,
        /// so the rebuild keeps prices and quantities for combinations that still exist.
        /// </summary>
        private void baseUCL_ChangedText()
        {
            // Returns null when the grid has no rows. NewRefreshSellProperty then treats every
            // combination as new.
            IList<Sp_sellProperty> spSellList = GetDataGridViewSellProList();
            // Rebuilds the product and the grid so the renamed value shows in its column.
            NewRefreshSellProperty(spSellList);
        }
        #endregion

        #region ---属性及其获得属性方法---

        /// <summary>
        /// 获取颜色属性
        /// </summary>
        /// <returns></returns>
        public IList<ProNameValue> GetColorProList()
        {
            // Searches all levels for the panel that NewLoadPropertyFlowLayoutPanel names
            // "colorName". Only the first match is read.
            Control[] controls = flpSellPro.Controls.Find("colorName", true);
            // Stays empty when there is no color panel or no color is checked.
            IList<ProNameValue> razzleDazzleColorPros = new List<ProNameValue>();
            if (controls != null && controls.Length > 0)
            {
                if (controls[0] is FlowLayoutPanel)
                {
                    if (controls[0].Controls != null && controls[0].Controls.Count > 0)
                    {
                        foreach (Control control in controls[0].Controls)
                        {
                            // Skips the panel's label and button.
                            if (control is BaseSellJingDongUCL)
                            {
                                // Every value control is given a ProNameValue tag when it is
                                // created.
                                ProNameValue propertyType = (ProNameValue)control.Tag;
                                if (propertyType != null)
                                {
                                    // A checked color is returned even if its name has been
                                    // cleared. GetSellPropertyJingDongViewEntity also requires a
                                    // name.
                                    if (propertyType.Checked)
                                    {
                                        razzleDazzleColorPros.Add(propertyType);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Holds the checked colors in panel order, which is value id 1 to 24.
            return razzleDazzleColorPros;
        }

        #endregion

        #region=========================类别二销售属性======================
        #region====事件==============
        /// <summary>
        /// 单击销售属性的除(颜色)的checkBox,实现类似CheckBoxList功能
        /// </summary>
        /// <param name="sender"></param>
        private void baseUCL_ClickCheckBox(object sender)
        {
            // Same path as baseUCL_ChangedText: save the grid cells into the row tags, then
            // rebuild the combinations and the grid from the current checkboxes.
            IList<Sp_sellProperty> spSellList = GetDataGridViewSellProList();
            NewRefreshSellProperty(spSellList);
        }

        /// <summary>
        /// “添加销售属性”事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_Click(object sender, EventArgs e)
        {
            // Each button is created inside its property's panel with the property id in its Tag.
            // The parent panel is where the new value goes.
            Button but = sender as Button;
            FlowLayoutPanel flp = but.Parent as FlowLayoutPanel;
            BaseSellJingDongUCL baseUCL = new BaseSellJingDongUCL();
            ProNameValue proNameValue = new ProNameValue();
            proNameValue.PropertyId = DataConvert.ToInt(but.Tag);
            // An empty name and an unchecked box keep the new value out of the combinations until
            // the user names and checks it.
            proNameValue.Name = "";
            // The new value id is one more than the larger of the highest existing value id and
            // the number of values in the panel, so it never repeats an id already shown.
            int maxValue = 0;
            // Only value controls carry a ProNameValue tag. The label and button have no tag, or
            // an int, and are skipped.
            foreach (Control c in flp.Controls)
            {
                ProNameValue existing = c.Tag as ProNameValue;
                if (existing != null && DataConvert.ToInt(existing.Value) > maxValue)
                    maxValue = DataConvert.ToInt(existing.Value);
            }
            // The two controls subtracted are the panel's label and button. Example: values 1, 2
            // and 5 give maxValue 5 and Count - 2 = 3, so the new value is "6".
            proNameValue.Value = (Math.Max(maxValue, flp.Controls.Count - 2) + 1).ToString();
            proNameValue.Checked = false;
            baseUCL.Tag = proNameValue;
            // Wires the same refresh handlers as the loaded values, so checking or renaming the
            // new value rebuilds the grid.
            baseUCL.ClickCheckBox += baseUCL_ClickCheckBox;
            baseUCL.ChangedText += baseUCL_ChangedText;
            baseUCL.ShowView(proNameValue);
            flp.Controls.Add(baseUCL);

        }
        #endregion---事件结束----

        #region===主要方法==============
        #region===方法==========
        /// <summary>
        /// 显示属性
        /// </summary>
        /// <param name="viewEntity">绑定控件的实体</param>
        /// <param name="sys_SysProList">类目属性集合</param>
        public void ShowView(SellPropertyJingDongViewEntity viewEntity, IList<Sys_sysProperty> sys_SysProList)
        {
            // Entry point for showing an entity. It delegates to NewShowView, which rebuilds
            // everything from scratch.
            NewShowView(viewEntity, sys_SysProList);
        }

        /// <summary>
        /// 绘制颜色属性
        /// </summary>
        /// <param name="keyColorProperty">颜色属性实体</param>
        /// <param name="flp">颜色属性控件</param>
        private void ColorPropertyView(KeyValuePair<Sys_sysProperty, IList<ProNameValue>> keyColorProperty, FlowLayoutPanel flp)
        {
            // Always adds the 24 preset colors. Stored values only decide which ones are checked
            // and what they are called.
            if (keyColorProperty.Key != null)
            {
                int propertyId = keyColorProperty.Key.Id;
                // Keyed by value id. A duplicate stored id overwrites the earlier one, and stored
                // ids outside "1" to "24" have no matching row, so they are not shown.
                Dictionary<string, ProNameValue> dictionaryKeyColorProperty = new Dictionary<string, ProNameValue>();
                if (keyColorProperty.Value != null && keyColorProperty.Value.Count > 0)
                {
                    foreach (ProNameValue proColorNameValue in keyColorProperty.Value)
                    {
                        dictionaryKeyColorProperty[proColorNameValue.Value] = proColorNameValue;
                    }
                }
                for (int i = 0; i < attrColor.Length; i++)
                {
                    ProNameValue pro = new ProNameValue();
                    pro.PropertyId = propertyId;
                    // Value ids follow attrColor positions, for example index 0, "红色", gets value
                    // "1".
                    pro.Value = (i + 1).ToString();
                    BaseSellJingDongUCL baseUCL = new BaseSellJingDongUCL();
                    // Color names stay editable, so a stored color can show its saved name instead
                    // of the preset one.
                    baseUCL.TextReadOnly(false);
                    if (dictionaryKeyColorProperty.ContainsKey((i + 1).ToString()))
                    {
                        // A stored color keeps its saved name rather than the preset one.
                        pro.Name = dictionaryKeyColorProperty[(i + 1).ToString()].Name;
                        pro.Checked = true;
                        baseUCL.CheckBoxChecked(true);
                    }
                    else
                    {
                        pro.Name = attrColor[i];
                        pro.Checked = false;
                        baseUCL.CheckBoxChecked(false);
                    }

                    baseUCL.ShowView(pro);
                    // GetColorProList, GetSpPropertyLayoutPanelData and the other readers take
                    // this ProNameValue from the Tag. Later edits in the control change the values
                    // they see.
                    baseUCL.Tag = pro;
                    baseUCL.ClickCheckBox += baseUCL_ClickCheckBox;
                    baseUCL.ChangedText += baseUCL_ChangedText;
                    flp.Controls.Add(baseUCL);
                }
            }
        }

        /// <summary>
        /// 获取销售属性jd实体
        /// </summary>
        /// <returns></returns>
        public SellPropertyJingDongViewEntity GetSellPropertyJingDongViewEntity()
        {
            // Collects the result for saving: checked, named property values as Sp_property
            // records, plus one Sp_sellProperty per grid row.
            SellPropertyJingDongViewEntity spJingDongViewEntity = new SellPropertyJingDongViewEntity();

            IList<Sp_property> sp_PropertyList = new List<Sp_property>();
            IList<Sp_sellProperty> sp_SellPropertyList = new List<Sp_sellProperty>();
            if (flpSellPro.Controls != null && flpSellPro.Controls.Count > 0)
            {
                foreach (Control control in flpSellPro.Controls)
                {
                    // Only the property panels are walked. The grid inside flpSellPro is not a
                    // FlowLayoutPanel and is skipped.
                    if (control is FlowLayoutPanel)
                    {
                        if (control.Controls != null && control.Controls.Count > 0)
                        {
                            foreach (Control childCtl in control.Controls)
                            {
                                if (childCtl is BaseSellJingDongUCL)
                                {
                                    // Every value control has a ProNameValue tag, so this cast
                                    // assumes no other control type sits in a panel under this
                                    // class.
                                    ProNameValue proNameValue = (ProNameValue)childCtl.Tag;
                                    // Values with an empty name are left out, matching the rule
                                    // used to build the grid's combinations.
                                    if (proNameValue.Checked && !string.IsNullOrEmpty(proNameValue.Name))
                                    {
                                        Sp_property spPro = new Sp_property();
                                        spPro.Propertyid = proNameValue.PropertyId;
                                        spPro.Name = proNameValue.Name;
                                        spPro.Value = proNameValue.Value;
                                        // The current name is stored as both the name and the
                                        // alias.
                                        spPro.Aliasname = proNameValue.Name;
                                        // Marks each record as a sale property.
                                        spPro.Issellpro = 1;
                                        sp_PropertyList.Add(spPro);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Copies the current cell values into the row-tag objects and returns them. It is null
            // when the grid has no rows. Their Sellproinfos hold "propertyId:valueId" pairs joined
            // by '|', without names.
            sp_SellPropertyList = GetDataGridViewSellProList();


            //获取实体
            spJingDongViewEntity.SellPropertyList = sp_PropertyList;
            // Same list objects that sit in the grid's row tags, so later edits followed by
            // another read will update them.
            spJingDongViewEntity.SellPropertyValueList = sp_SellPropertyList;


            return spJingDongViewEntity;
        }
        #endregion




        #region===当用户通过点击按钮修改价格，数量，别名都应走这个方法，效果刷新dataGridView,当然
        /// <summary>
        /// 显示属性
        /// </summary>
        /// <param name="viewEntity">绑定控件的实体</param>
        /// <param name="sys_SysProList">类目属性集合</param>
        public void NewShowView(SellPropertyJingDongViewEntity viewEntity, IList<Sys_sysProperty> sys_SysProList)
        {
            // Clears the old panels and takes the grid out as well, since dgvSell is a child of
            // flpSellPro. The grid is added back at the end.
            this.flpSellPro.Controls.Clear();//清理面板

            // Must run before the reorder step, which reads the property order from the panels'
            // tags.
            NewLoadPropertyFlowLayoutPanel(sys_SysProList, viewEntity.SellPropertyList);//将展示销售属性的面板加载

            // Reorders each stored row's property segments to the panel order, so they match the
            // keys built from the Cartesian strings.
            IList<Sp_sellProperty> spSellList = GetCombinationDataBaseToStoreData(viewEntity.SellPropertyValueList);//结合数据库存储sku(价格，数量)

            // Builds the product, grid columns and rows, while the grid is still outside
            // flpSellPro.
            NewRefreshSellProperty(spSellList);
            // Added after the property panels, so the flow layout places the grid below them.
            this.flpSellPro.Controls.Add(dgvSell);
        }

        /// <summary>
        /// 获取销售属性，替换数据库中的存储结果
        /// </summary>
        /// <param name="spSellProList"></param>
        private void NewRefreshSellProperty(IList<Sp_sellProperty> spSellProList)
        {
            //获取排列后的list
            IList<string> spSellProInfList = GetSpPropertyLayoutPanelData();
            //在取排列结果，替换数据库中的存储结果
            IList<Sp_sellProperty> againSpSellProList = GetAgainCombinationCartesian(spSellProInfList, spSellProList);
            //将获得的销售属性tag
            IList<Sys_sysProperty> sys_SysProList = GetSellProSelectedFlowLayoutPanlsTag();
            //加载datagridview结构
            LoadSellProDataGridViewStruct(sys_SysProList);//加载结构
            // Also strips names from each row tag's Sellproinfos, leaving the form
            // GetAgainCombinationCartesian uses as its key on the next refresh.
            LoadSellProDataGridViewData(againSpSellProList);//加载数据
        }


        /// <summary>
        /// 获取销售属性预览的每条的数据关键是价格和数量，注意数量
        /// </summary>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetDataGridViewSellProList()
        {
            IList<Sp_sellProperty> spSellProList = null;
            if (dgvSell != null && dgvSell.Rows.Count > 0)
            {
                spSellProList = new List<Sp_sellProperty>();
                for (int i = 0; i < dgvSell.Rows.Count; i++)
                {
                    DataGridViewRow dgvRow = dgvSell.Rows[i];
                    if (dgvRow.Tag is Sp_sellProperty)
                    {
                        Sp_sellProperty spSell = dgvRow.Tag as Sp_sellProperty;
                        // DataConvert turns empty or unparsable cells into whatever it returns for
                        // bad input. The tx_KeyPress filter keeps most input numeric.
                        spSell.Price = DataConvert.ToDecimal(dgvRow.Cells["Price"].Value);
                        spSell.Nums = DataConvert.ToInt(dgvRow.Cells["Num"].Value);
                        spSell.Code = DataConvert.ToString(dgvRow.Cells["SkuCode"].Value);
                        spSellProList.Add(spSell);
                    }
                }
            }
            // Null rather than an empty list when the grid has no rows. Callers in this class all
            // allow null.
            return spSellProList;
        }
        /// <summary>
        /// 获取结合数据库存储数据,系统合成
        /// </summary>
        /// <param name="spSellList">包括编号，价格，数量（可能为空）</param>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetCombinationDataBaseToStoreData(IList<Sp_sellProperty> spSellList)
        {
            // Property ids in panel order. This is the order the Cartesian strings use.
            IList<int> sysPropertyList = new List<int>();//存储系统属性id
            ControlCollection cc = flpSellPro.Controls;
            if (cc != null && cc.Count > 0)
            {
                for (int i = 0; i < cc.Count; i++)
                {
                    if (cc[i] is FlowLayoutPanel)
                    {
                        Sys_sysProperty sysDataBasePro = cc[i].Tag as Sys_sysProperty;
                        if (sysDataBasePro != null)
                        {
                            sysPropertyList.Add(sysDataBasePro.Id);
                        }
                    }
                }
            }
            // With no rows or no panels, the rows are returned unchanged.
            if (spSellList != null && spSellList.Count > 0 && sysPropertyList.Count > 0)
            {
                Dictionary<int, string> dictAttrIdAtrrName = null;
                string items;
                string[] nameId;
                string saveResult;
                string[] iNameId;
                foreach (Sp_sellProperty spSellPro in spSellList)
                {
                    dictAttrIdAtrrName = new Dictionary<int, string>();

                    items = spSellPro.Sellproinfos;//属性名串（．：attrId:valueid:valueAlies,attrId:valueid:valueAlies
                    if (!string.IsNullOrEmpty(items))
                    {
                        // Each segment is split on ':'. The first part is the property id, and the
                        // whole segment is kept.
                        nameId = items.Split('|');
                        if (nameId != null && nameId.Length > 0)
                        {
                            saveResult = string.Empty;
                            for (int i = 0; i < nameId.Length; i++)
                            {
                                iNameId = nameId[i].Split(':');
                                if (iNameId != null && iNameId.Length > 1)
                                {
                                    // A repeated property id overwrites its earlier segment.
                                    // Segments without a ':' are ignored.
                                    dictAttrIdAtrrName[DataConvert.ToInt(iNameId[0])] = nameId[i];
                                }
                            }
                            // Example: panels 1010 then 1009, stored "1009:2|1010:3" gives
                            // "1010:3|1009:2".
                            for (int i = 0; i < sysPropertyList.Count; i++)
                            {
                                if (dictAttrIdAtrrName.ContainsKey(sysPropertyList[i]))
                                {
                                    saveResult = saveResult + dictAttrIdAtrrName[sysPropertyList[i]] + "|";
                                }
                            }
                            // If no segment matches a panel, the original string is kept instead
                            // of being emptied.
                            if (!string.IsNullOrEmpty(saveResult))
                            {
                                spSellPro.Sellproinfos = (saveResult.TrimEnd('|'));
                            }
                        }
                    }
                }
            }
            return spSellList;
        }
        /// <summary>
        /// 加载FlowLayoutPanel，也许还在颜色属性需要处理
        /// </summary>
        /// <param name="sys_SysProList">系统配置属性信息</param>
        /// <param name="spPropertyList">特殊属性信息</param>
        private void NewLoadPropertyFlowLayoutPanel(IList<Sys_sysProperty> sys_SysProList, IList<Sp_property> spPropertyList)
        {
            // Keyed by the Sys_sysProperty object. It holds that property's stored values, or an
            // empty list when none are stored.
            Dictionary<Sys_sysProperty, IList<ProNameValue>> sysPropertyListDictionary = new Dictionary<Sys_sysProperty, IList<ProNameValue>>();
            IList<ProNameValue> proNameValueList = null;
            ProNameValue pro = null;
            if (sys_SysProList != null && sys_SysProList.Count > 0)
            {
                foreach (var sysPro in sys_SysProList)
                {
                    proNameValueList = new List<ProNameValue>();
                    if (spPropertyList != null && spPropertyList.Count > 0)
                    {
                        foreach (var spPro in spPropertyList)
                        {
                            // Stored values are matched to properties by id. Values whose property
                            // id is not in the system list are not shown.
                            if (sysPro.Id == spPro.Propertyid)
                            {
                                pro = new ProNameValue();
                                pro.PropertyId = sysPro.Id;
                                pro.Name = spPro.Name;
                                pro.Value = spPro.Value;
                                proNameValueList.Add(pro);
                            }
                        }
                    }
                    sysPropertyListDictionary[sysPro] = proNameValueList;
                }
            }

            if (sysPropertyListDictionary != null && sysPropertyListDictionary.Count > 0)
            {
                FlowLayoutPanel flp;
                Label lbl;
                Button but;
                BaseSellJingDongUCL baseUCL;
                foreach (var x in sysPropertyListDictionary)
                {
                    flp = new FlowLayoutPanel();
                    flp.BorderStyle = BorderStyle.FixedSingle;
                    flp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    flp.AutoSize = true;
                    flp.Tag = x.Key;
                    // Sized to the outer panel's width, so each property panel takes a row of its
                    // own in flpSellPro.
                    flp.Width = flpSellPro.Width - 5;
                    lbl = new Label();
                    lbl.Text = x.Key.Name;
                    // Keeps room on the label's row for the 90-wide button. The value controls
                    // that follow wrap below them.
                    lbl.Width = flp.Width - 120;
                    but = new Button();
                    // but_Click reads this id back as the PropertyId for a new value.
                    but.Tag = x.Key.Id;
                    but.Width = 90;
                    but.Text = "添加销售属性";
                    but.Click += but_Click;
                    flp.Controls.Add(lbl);
                    flp.Controls.Add(but);
                    // A property whose name contains "颜" is treated as color. It gets the fixed
                    // 24-color list, its add button is disabled, and the panel is named
                    // "colorName" for GetColorProList.
                    if (x.Key.Name.IndexOf("颜") > -1)
                    {
                        flp.Name = "colorName";
                        but.Enabled = false;
                        ColorPropertyView(x, flp);
                    }
                    else
                    {
                        if (x.Value != null && x.Value.Count > 0)
                        {
                            foreach (ProNameValue va in x.Value)
                            {
                                baseUCL = new BaseSellJingDongUCL();
                                // Other properties show only their stored values, all checked.
                                // This sets Checked on the stored ProNameValue objects themselves.
                                va.Checked = true;
                                baseUCL.Tag = va;
                                baseUCL.ClickCheckBox += baseUCL_ClickCheckBox;
                                baseUCL.ChangedText += baseUCL_ChangedText;
                                baseUCL.ShowView(va);
                                baseUCL.CheckBoxChecked(true);
                                flp.Controls.Add(baseUCL);
                            }
                        }
                    }

                    flpSellPro.Controls.Add(flp);
                }
            }
        }
        /// <summary>
        /// 获取销售属性tag
        ///   //.先取tag，希望有如下顺序一组1010(颜色).1008(配置),1009(尺码)找出属性对应的系统属性
        /// </summary>
        /// <returns></returns>
        private IList<Sys_sysProperty> GetSellProSelectedFlowLayoutPanlsTag()
        {
            ControlCollection cc = flpSellPro.Controls;
            IList<Sys_sysProperty> SysSelPros = null;
            if (cc != null && cc.Count > 0)
            {
                SysSelPros = new List<Sys_sysProperty>();
                foreach (Control con in cc)
                {
                    if (con is FlowLayoutPanel)
                    {
                        ControlCollection Childcc = con.Controls;
                        if (Childcc != null && Childcc.Count > 0)
                        {
                            foreach (Control Childcon in Childcc)
                            {
                                if (Childcon is BaseSellJingDongUCL)
                                {
                                    ProNameValue proNameValue = (ProNameValue)Childcon.Tag;
                                    // Uses the same test as GetSpPropertyLayoutPanelData. The grid
                                    // columns therefore line up with the panels that add segments
                                    // to each combination.
                                    if (proNameValue.Checked && !string.IsNullOrEmpty(proNameValue.Name))
                                    {
                                        if (con.Tag is Sys_sysProperty)
                                        {
                                            Sys_sysProperty syncSelectedPro = con.Tag as Sys_sysProperty;
                                            SysSelPros.Add(syncSelectedPro);
                                        }
                                        // Stops at the first qualifying value, so each panel adds
                                        // its property once.
                                        break;
                                    }
                                }

                            }
                        }
                    }
                }

            }
            return SysSelPros;
        }
        /// <summary>
        /// 加载销售属性datagridview（结构）
        /// </summary>
        /// <param name="sys_SysProList"></param>
        private void LoadSellProDataGridViewStruct(IList<Sys_sysProperty> sys_SysProList)
        {
            // Any earlier columns and their header cells are thrown away.
            dgvSell.Columns.Clear();
            dgvSell.Width = flpSellPro.Width - 20;
            dgvSell.AllowUserToAddRows = false;
            dgvSell.AllowUserToResizeRows = false;
            dgvSell.RowHeadersVisible = false;//第一列前空白列
            dgvSell.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dgvSell.BorderStyle = BorderStyle.None;
            dgvSell.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dgvSell.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            dgvSell.AutoGenerateColumns = false;//若该属性设置为TRUE，需将control的DataSource属性绑定某个数据源
            dgvSell.BackgroundColor = Color.White;//dataGridview背景色
            dgvSell.MultiSelect = false;//不允许多行选中
            dgvSell.ColumnHeadersHeight = 30;//表头高度
            dgvSell.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//表头居中
            dgvSell.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//每行居中

            dgvSell.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;//表头不能拖动
            dgvSell.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;//首列不能拖动
            dgvSell.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;//数据格式化内容后，不影响格式大小
            dgvSell.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;//表头样式
            if (sys_SysProList != null && sys_SysProList.Count > 0)
            {
                foreach (Sys_sysProperty sysPro in sys_SysProList)
                {
                    // Named by property id, so LoadSellProDataGridViewData can take the first part
                    // of a segment as the column name.
                    dgvSell.Columns.Add(new DataGridViewTextBoxColumn()
                    {
                        Name = DataConvert.ToString(sysPro.Id),
                        HeaderText = sysPro.Name,
                        ReadOnly = true,
                        Width = 120,
                        Visible = true,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
                    });
                }
            }

            dgvSell.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "Price",
                HeaderText = "价格",
                Width = 100,
                Visible = true,
                ReadOnly = false,
                SortMode = DataGridViewColumnSortMode.Programmatic,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
            });
            dgvSell.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "Num",
                HeaderText = "数量",
                Width = 100,
                Visible = true,
                ReadOnly = false,
                SortMode = DataGridViewColumnSortMode.Programmatic,
            });
            dgvSell.Columns.Add(new DataGridViewTextBoxColumn()
            {
                Name = "SkuCode",
                HeaderText = "商家sku",
                Width = 100,
                Visible = true,
                ReadOnly = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            });

            // This method runs on every refresh, so each handler is removed before it is added to
            // avoid stacking duplicates on the same grid.
            dgvSell.CellClick -= new DataGridViewCellEventHandler(dgvSell_CellClick);
            dgvSell.CellClick += new DataGridViewCellEventHandler(dgvSell_CellClick);

            dgvSell.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(dgvSell_EditingControlShowing);
            dgvSell.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvSell_EditingControlShowing);

            dgvSell.SelectionChanged -= new EventHandler(dgvSell_SelectionChanged);
            dgvSell.SelectionChanged += new EventHandler(dgvSell_SelectionChanged);


            // Replaces the Price header with a checkbox header cell whose click runs
            // checkBoxHeaderCell_checkboxClick. A new cell is made each time because the columns
            // were just recreated.
            DataGridViewColumnCheckBoxHeaderCell checkBoxHeaderCell = new DataGridViewColumnCheckBoxHeaderCell();
            checkBoxHeaderCell.HeadrText = dgvSell.Columns["Price"].HeaderText;
            checkBoxHeaderCell.Name = dgvSell.Columns["Price"].Name;
            checkBoxHeaderCell.Value = false;
            checkBoxHeaderCell.checkboxClick -= new DataGridViewColumnCheckBoxHeaderCell.CheckBoxClick(checkBoxHeaderCell_checkboxClick);
            checkBoxHeaderCell.checkboxClick += new DataGridViewColumnCheckBoxHeaderCell.CheckBoxClick(checkBoxHeaderCell_checkboxClick);
            dgvSell.Columns["Price"].HeaderCell = checkBoxHeaderCell;

            // Does the same for the Num column, wired to checkBoxNumHeaderCell_checkboxClick.
            DataGridViewColumnCheckBoxHeaderCell checkBoxNumHeaderCell = new DataGridViewColumnCheckBoxHeaderCell();
            checkBoxNumHeaderCell.HeadrText = dgvSell.Columns["Num"].HeaderText;
            checkBoxNumHeaderCell.Name = dgvSell.Columns["Num"].Name;
            checkBoxNumHeaderCell.Value = false;
            checkBoxNumHeaderCell.checkboxClick -= new DataGridViewColumnCheckBoxHeaderCell.CheckBoxClick(checkBoxNumHeaderCell_checkboxClick);
            checkBoxNumHeaderCell.checkboxClick += new DataGridViewColumnCheckBoxHeaderCell.CheckBoxClick(checkBoxNumHeaderCell_checkboxClick);
            dgvSell.Columns["Num"].HeaderCell = checkBoxNumHeaderCell;
        }

        /// <summary>
        /// 将数量此列的数据(按创建的一列为标准)
        /// </summary>
        /// <param name="dataGridViewColumnCheckBoxHeaderCell"></param>
        private void checkBoxNumHeaderCell_checkboxClick(DataGridViewColumnCheckBoxHeaderCell dataGridViewColumnCheckBoxHeaderCell)
        {
            bool isCheck = dataGridViewColumnCheckBoxHeaderCell.Value;


            if (isCheck)
            {
                if (XtraMessageBox.Show("默认全部修改为第一行数量", "提示消息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Commits a cell still being edited, so a quantity just typed into row 0 is
                    // used and is not overwritten.
                    dgvSell.EndEdit();
                    if (dgvSell.Rows != null && dgvSell.Rows.Count > 0)
                    {
                        // Copied as text. GetDataGridViewSellProList converts it back to an int
                        // when rows are read.
                        string firstRowNumValue = DataConvert.ToString(dgvSell.Rows[0].Cells["Num"].Value);
                        foreach (DataGridViewRow item in dgvSell.Rows)
                        {
                            item.Cells["Num"].Value = firstRowNumValue;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// （开始勾选价格列）将价格此列的数据(按创建的一列为标准)
        /// </summary>
        /// <param name="dataGridViewColumnCheckBoxHeaderCell"></param>
        void checkBoxHeaderCell_checkboxClick(DataGridViewColumnCheckBoxHeaderCell dataGridViewColumnCheckBoxHeaderCell)
        {
            bool isCheck = dataGridViewColumnCheckBoxHeaderCell.Value;
            if (isCheck)
            {
                if (XtraMessageBox.Show("默认全部修改为第一行价格", "提示消息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Commits a pending edit first, so a price still being typed in row 0 is the
                    // one copied.
                    dgvSell.EndEdit();
                    if (dgvSell.Rows != null && dgvSell.Rows.Count > 0)
                    {
                        string firstRowPriceValue = DataConvert.ToString(dgvSell.Rows[0].Cells["Price"].Value);
                        foreach (DataGridViewRow item in dgvSell.Rows)
                        {
                            item.Cells["Price"].Value = firstRowPriceValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取销售属性 (颜色,尺码，配置等三个面板拼接)   //拼接后包含所有的属性串list【（属性id:属性值:属性打别名）|（属性id:属性id:属性别名）两种
        /// </summary>
        /// <returns></returns>
        private IList<string> GetSpPropertyLayoutPanelData()
        {
            IList<IList<string>> spProStrList = new List<IList<string>>();//小集合类似  [（属性id:属性值:属性打别名）|（属性id:属性id:属性别名）（属性id:属性值:属性打别名）|（属性id:属性id:属性别名）]



            //(系统属性id由低到高，属性值由低到高)
            IList<string> sellProInfosList = null;
            string sellproInfos;
            if (flpSellPro.Controls != null && flpSellPro.Controls.Count > 0)
            {
                foreach (Control con in flpSellPro.Controls)
                {
                    if (con is FlowLayoutPanel)
                    {
                        // Panels with no checked, named value add no list, so they do not empty
                        // the product.
                        if (con.Controls != null && con.Controls.Count > 0)
                        {
                            sellProInfosList = new List<string>();
                            foreach (Control childCtl in con.Controls)
                            {
                                if (childCtl is BaseSellJingDongUCL)
                                {
                                    ProNameValue proNameValue = (ProNameValue)childCtl.Tag;
                                    if (proNameValue.Checked && !string.IsNullOrEmpty(proNameValue.Name))
                                    {
                                        // Example segment: property 1009, value "2", name "M"
                                        // gives "1009:2:M".
                                        sellproInfos = DataConvert.ToString(proNameValue.PropertyId) + ":" + proNameValue.Value + ":" + proNameValue.Name;
                                        sellProInfosList.Add(sellproInfos);
                                    }
                                }
                            }
                            if (sellProInfosList.Count > 0)
                            {
                                spProStrList.Add(sellProInfosList);
                            }
                        }
                    }
                }
            }
            //销售属性笛卡儿串
            IList<string> sellProInfs = new List<string>();
            if (spProStrList != null && spProStrList.Count > 0)
            {
                // Folds the panel lists together two at a time. Example: 2 colors, 3 sizes and 2
                // configs give 2 × 3 × 2 = 12 strings.
                if (spProStrList != null && spProStrList.Count > 1)
                {
                    sellProInfs = spProStrList[0];
                    for (int i = 1; i < spProStrList.Count; i++)
                    {
                        sellProInfs = GetSellProInfosCartesian(sellProInfs, spProStrList[i]);
                    }
                }
                else
                {
                    // With a single panel, its list is used as is and each string has one segment.
                    sellProInfs = spProStrList[0];
                }
            }
            // Empty when nothing is checked. GetAgainCombinationCartesian then returns null and
            // the rows are left unchanged.
            return sellProInfs;
        }
        /// <summary>
        /// 颜色，尺码等两两结合
        /// </summary>
        /// <param name="sellProStr1">最总销售属性里属性值对对列表</param>
        /// <param name="sellProStr2">颜色属性值对列表</param>
        /// <returns>两两结合笛卡尔乘积的结果</returns>
        private IList<string> GetSellProInfosCartesian(IList<string> sellProStr1, IList<string> sellProStr2)
        {
            string properValueArr = string.Empty;
            IList<string> sellProInfs = new List<string>();
            // Returns an empty list if either side is null or empty.
            if (sellProStr1 != null && sellProStr1.Count > 0 && sellProStr2 != null && sellProStr2.Count > 0)
            {
                foreach (string popStr1 in sellProStr1)
                {
                    foreach (string popStr2 in sellProStr2)
                    {
                        properValueArr = popStr1 + "|" + popStr2;
                        sellProInfs.Add(properValueArr);
                    }
                }
            }
            return sellProInfs;
        }

        /// <summary>
        /// 点击“颜色” “尺码” “配置”等后，待笛卡尔外积后的结合素材
        /// </summary>
        /// <param name="sellproinfsList">笛卡尔积外积后的字符串集合</param>
        /// <param name="spSellProList">数据库中取出来的集合</param>
        /// <returns></returns>
        private IList<Sp_sellProperty> GetAgainCombinationCartesian(IList<string> sellproinfsList, IList<Sp_sellProperty> spSellProList)
        {
            Dictionary<string, Sp_sellProperty> spSellPropertyDictionary = new Dictionary<string, Sp_sellProperty>();
            //数据库的某些字段，可能包含的属性名.属性值=价格，sellnums=数量


            IList<Sp_sellProperty> sp_SellPropertyList = null;
            if (spSellProList != null && spSellProList.Count > 0)
            {
                foreach (Sp_sellProperty sp in spSellProList)
                {
                    // Rows are keyed by their current Sellproinfos. If two rows share a key, the
                    // later one wins.
                    spSellPropertyDictionary[sp.Sellproinfos] = sp;
                }
            }
            if (sellproinfsList != null && sellproinfsList.Count > 0)
            {

                sp_SellPropertyList = new List<Sp_sellProperty>();
                Sp_sellProperty spSellPro = null;
                foreach (string sellprois in sellproinfsList)
                {
                    string atrStrId = string.Empty;
                    if (!string.IsNullOrEmpty(sellprois))
                    {
                        string[] sellproisArr = sellprois.Split('|');
                        if (sellproisArr != null && sellproisArr.Length > 0)
                        {
                            for (int i = 0; i < sellproisArr.Length; i++)
                            {
                                // Cuts the name after the last ':' of each segment. Example:
                                // "1010:3:黄色|1009:2:M" gives the key "1010:3|1009:2".
                                int lastIndex = sellproisArr[i].LastIndexOf(':');
                                if (lastIndex > 0)
                                {
                                    atrStrId = atrStrId + sellproisArr[i].Substring(0, lastIndex) + "|";
                                }
                            }
                            atrStrId = atrStrId.TrimEnd('|');
                        }
                    }

                    // Matching goes by ids only, so renaming a value keeps its row's price and
                    // quantity.
                    if (spSellPropertyDictionary.ContainsKey(atrStrId))
                    {
                        spSellPro = spSellPropertyDictionary[atrStrId];
                        // The full string with names is stored again. LoadSellProDataGridViewData
                        // needs the names and strips them afterwards.
                        spSellPro.Sellproinfos = sellprois;
                    }
                    else
                    {
                        spSellPro = new Sp_sellProperty();
                        spSellPro.Sellproinfos = sellprois;
                        // A new combination starts with only its property string and the JDG
                        // source type. Price, quantity and code keep their defaults.
                        spSellPro.Sysid = (int)SourceSysTypeEnum.JDG;
                    }

                    sp_SellPropertyList.Add(spSellPro);
                }

            }

            // Null when there are no combinations.
            return sp_SellPropertyList;
        }



        /// <summary>
        /// 加载销售属性datagridview（数据）
        /// </summary>
        /// <param name="againSpSellProList"></param>
        private void LoadSellProDataGridViewData(IList<Sp_sellProperty> againSpSellProList)
        {
            // Rows are cleared only when there is something to load.
            if (againSpSellProList != null && againSpSellProList.Count > 0)
            {
                dgvSell.Rows.Clear();
                int rowindex;
                DataGridViewRow dgvRow;
                foreach (Sp_sellProperty sp in againSpSellProList)
                {
                    rowindex = dgvSell.Rows.Add();
                    dgvRow = dgvSell.Rows[rowindex];
                    if (!string.IsNullOrEmpty(sp.Sellproinfos))
                    {
                        string[] sellproInfoArr = sp.Sellproinfos.Split('|');
                        if (sellproInfoArr != null && sellproInfoArr.Length > 0)
                        {
                            for (int i = 0; i < sellproInfoArr.Length; i++)
                            {
                                string strTemp = sellproInfoArr[i];
                                if (!string.IsNullOrEmpty(strTemp))
                                {
                                    string[] sellproInfoArrTemp = strTemp.Split(':');
                                    // A segment needs three parts to show a name. Its first part
                                    // must match a column that LoadSellProDataGridViewStruct
                                    // created.
                                    if (sellproInfoArrTemp != null && sellproInfoArrTemp.Length > 2)
                                    {
                                        string colName = sellproInfoArrTemp[0];
                                        string valueName = sellproInfoArrTemp[2];
                                        dgvRow.Cells[colName].Value = valueName;
                                    }
                                }
                            }
                        }
                    }
                    // Stored as typed values. Later edits and the header copy handlers put text in
                    // these cells, which GetDataGridViewSellProList converts.
                    dgvRow.Cells["Price"].Value = sp.Price;
                    dgvRow.Cells["Num"].Value = sp.Nums;
                    dgvRow.Cells["SkuCode"].Value = sp.Code;
                    string resultStr = string.Empty;
                    if (!string.IsNullOrEmpty(sp.Sellproinfos))
                    {
                        string[] keyValStrTemp = sp.Sellproinfos.Split('|');
                        if (keyValStrTemp != null && keyValStrTemp.Length > 0)
                        {
                            for (int i = 0; i < keyValStrTemp.Length; i++)
                            {
                                // Strips the names again, for example "1010:3:黄色" becomes
                                // "1010:3". The tag then matches the key
                                // GetAgainCombinationCartesian builds on the next refresh and the
                                // form GetSellPropertyJingDongViewEntity returns.
                                int lastIndex = keyValStrTemp[i].LastIndexOf(':');
                                if (lastIndex > 0)
                                {
                                    resultStr = resultStr + keyValStrTemp[i].Substring(0, lastIndex) + "|";
                                }
                            }
                            resultStr = resultStr.TrimEnd('|');
                        }
                        sp.Sellproinfos = resultStr;
                    }
                    // GetDataGridViewSellProList later writes the edited cells back into this same
                    // object.
                    dgvRow.Tag = sp;
                }
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
