/*
 * A user control for choosing a product category and shop categories, and for filling in that
 * category's properties in a grid. LoadProperty seeds the control from a view entity. Picking a
 * category rewrites the Sp_sysSort held in cobSort.Tag, rebuilds the grid through FillView and
 * raises sortIdOnChangeClick. Shared state lives in shopId, cobSort.Tag (the Sp_sysSort) and
 * txtShopCategory.Tag (the selected shop sort ids). NewRefreshView builds grid rows from server
 * property definitions, and GetPropertyViewEntity reads those rows back into PropertyJingDongItem
 * values. LoadProperty must run before a category is picked, because OnChangeSysSort writes into
 * the object in cobSort.Tag.
 */
namespace Renrafen.Tool.ComModule.Item.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Item;
    using Renrafen.Tool.ComModule.Item.IView;
    using Renrafen.Tool.ComModule.Item.ViewEntity;
    using Renrafen.Tool.ComModule.Item.View.UCL; 
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.CommonUtil;
 


    /// <summary>
    /// cobSort.Tag must hold an Sp_sysSort and txtShopCategory.Tag an IList&lt;int&gt;.
    /// GetPropertyViewEntity casts both directly, and OnChangeSysSort dereferences the first
    /// without a null check.
    /// </summary>
    public class PropertyJingDongView : XtraUserControl, IPropertyJingDongView, IViewBase
    {
        /// <summary>
        /// Set from the grid's SelectedCells in dgvProperty_SelectionChanged and read there on the
        /// next call to reset those rows' back colors; it starts null.
        /// </summary>
        private DataGridViewSelectedCellCollection dsc;
        private DataGridView dgvProperty;
        private SimpleButton btnSelectSortJd;
        private SimpleButton btnSelectSortShop;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblJDCategory;
        private TextEdit cobSort;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblShopCategory;
        private TextEdit txtShopCategory;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        /// <summary>
        /// Set only by LoadProperty. It is passed to both pickers and copied into the view entity
        /// that OnChangeSysSort builds.
        /// </summary>
        private int shopId = 0;
        /// <summary>
        /// Backing delegate for sortIdOnChangeClick. OnChangeSysSort invokes it after the grid has
        /// been rebuilt.
        /// </summary>
        private SortIdOnChangeClik cb = null;
        private IContainer components = null;

        /// <summary>
        /// 编辑商品类目属性时发生
        /// </summary>
        /// <param name="sortId"></param>
        public delegate void SortIdOnChangeClik(int sortId);

        /// <summary>
        /// Grid events are hooked in Initialize, which runs on every FillView, so only the two
        /// button handlers are attached here.
        /// </summary>
        public PropertyJingDongView()
        {
            InitializeComponent();
            this.btnSelectSortJd.Click += new EventHandler(btnSelectSortJd_Click);
            this.btnSelectSortShop.Click += new EventHandler(this.btnSelectSortShop_Click);
           
        }

        /// <summary>
        /// Explicit accessors combine handlers into cb. Synchronized on instance accessors makes
        /// add and remove lock on this control.
        /// </summary>
        public event SortIdOnChangeClik sortIdOnChangeClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                cb += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                cb -= value;
            }
        }


        /// <summary>
        /// 初始加载
        /// </summary>
        /// <param name="viewEntity"></param>
        public void LoadProperty(PropertyJingDongViewEntity viewEntity)
        {

            // Required before either picker runs, because both use this id.
            shopId = viewEntity.ShopId;

            this.cobSort.Text = viewEntity.SysSort.Syssortname;
            // Tag keeps the caller's Sp_sysSort object itself. OnChangeSysSort later changes its
            // fields in place, and GetPropertyViewEntity hands that same object back.
            this.cobSort.Tag = viewEntity.SysSort;

            IList<int> shopSortIds = new List<int>();
            // Shop categories are cleared first because SetShopSort is only reached when at least
            // one id is given. Without this, a previous selection would survive a reload with no
            // ids.
            this.txtShopCategory.Text = "";
            this.txtShopCategory.Tag = shopSortIds;
            LoadSysShopSort(viewEntity.SpShopSortIdList);

             
            // Saved values come from viewEntity.PropertyList, while the rows themselves come from
            // the server for SysSort.Syssortid.
            FillView(viewEntity);
        }

        private void FillView(PropertyJingDongViewEntity viewEntity)
        {
            // Initialize must come first: it re-creates the "name", "id" and "value" columns that
            // NewRefreshView addresses by name.
            Initialize();
            NewRefreshView(viewEntity);
        }
 
        /// <summary>
        /// 选择店铺分类
        /// </summary> 
        private void btnSelectSortShop_Click(object sender, EventArgs e)
        {
            // Only a negative id blocks the picker; 0, the value before LoadProperty, still opens
            // it.
            if (shopId < 0)
            {
                return;
            }
            // Passing the current id list preselects the existing choice in the picker.
            OnSelectShopSort(txtShopCategory.Tag as IList<int>, shopId);
        }

        

        /// <summary>
        /// 处理编辑编辑店铺分类菜单
        /// </summary>
        /// <param name="oldShopSortList">已选店铺分类</param>
        private void OnSelectShopSort(IList<int> oldShopSortList, int sysShopId)
        {
            // Anything other than null is treated as a completed selection.
            IList<int> idList = ToolBox.Tool.ToolServer.ShopData.SelectShopSorts(sysShopId, oldShopSortList);

            if (idList == null)
            {
                //用户取消选择
                return;
            }
            IList<Sys_shopSort> list = new List<Sys_shopSort>();
            
                //处理
            if (idList.Count > 0)
            {
                Sys_shopSort ss = null;
                foreach (var id in idList)
                {
                    // Ids that GetShopSortById cannot resolve are skipped, so the list may end up
                    // shorter than idList.
                    ss = ToolBox.Tool.ToolServer.ShopData.GetShopSortById(id);
                    if (ss != null)
                    {
                        list.Add(ss);
                        
                    }
                }

                SetShopSort(list);
            }

        }

        /// <summary>
        /// With a null or empty id list nothing is set, which leaves the empty state LoadProperty
        /// has just applied.
        /// </summary>
        private void LoadSysShopSort(IList<int> sysShopSortIdList)
        {
            IList<Sys_shopSort> list = new List<Sys_shopSort>();
            if (sysShopSortIdList != null && sysShopSortIdList.Count > 0)
            {
                Sys_shopSort ss =null;
                foreach (var sysShopSortId in sysShopSortIdList)
                {
                    ss = ToolBox.Tool.ToolServer.ShopData.GetShopSortById(sysShopSortId);
                    if (ss != null)
                    {
                        list.Add(ss);

                    }
                }

                SetShopSort(list);
            }
        }

        /// <summary>
        /// 设置店铺分类
        /// </summary>
        /// <param name="sysShopSortList"></param>
        private void SetShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            if (sysShopSortList == null)
            {
                return;
            }
            // A fresh id list replaces the Tag, in the same order as the names shown.
            IList<int> shopSortIds = new List<int>();
            string names = string.Empty;
            foreach (Sys_shopSort ss in sysShopSortList)
            {
                shopSortIds.Add(ss.Id); 
                names += "," + ss.Sortname;
            }
            // Sorts named A and B build ",A,B", and trimming commas leaves "A,B". An empty input
            // list gives "" and an empty Tag list.
            this.txtShopCategory.Text = names.Trim(new char[] { ',' });
            //设置选择过的店铺ID 重新编辑时传入到编辑界面
            this.txtShopCategory.Tag = shopSortIds;  
        }


        /// <summary>
        /// 选择京东分类
        /// </summary>
        private void btnSelectSortJd_Click(object sender, EventArgs e)
        {
            OnSelectSort();
        }

        /// <summary>
        /// 处理选择京东分类
        /// </summary>
        private void OnSelectSort()
        {
            // The returned id goes straight to OnChangeSysSort. If GetSortById finds nothing for
            // it, the category, grid and event are all left untouched.
            int sortId = ToolBox.Tool.ToolServer.ProductData.SelectPrdSortNew(9, shopId);//平台区分(添加平台时要修改这里)
            OnChangeSysSort(sortId);
        }

        /// <summary>
        /// 处理移动分类
        /// </summary>
        /// <param name="sortId"></param>
        private void OnChangeSysSort(int sortId)
        {


            Sys_sysSort sss = ToolBox.Tool.ToolServer.ProductData.GetSortById(sortId);
            if (sss != null)
            {
                //设置分类
                this.cobSort.Text = sss.Name;
                // The Sp_sysSort placed here by LoadProperty is updated in place rather than
                // replaced. If LoadProperty never ran, ss is null and the next line throws.
                Sp_sysSort ss = this.cobSort.Tag as Sp_sysSort;
                ss.Syssortid = sss.Id;
                ss.Syssortname = sss.Name;
                ss.Syssortpath = sss.Path;
                this.cobSort.Tag = ss;

                // No PropertyList is given, so the rebuilt grid starts blank: combos at the
                // placeholder, checkboxes unchecked, text cells empty.
                PropertyJingDongViewEntity viewEntity = new PropertyJingDongViewEntity();
                viewEntity.ShopId = shopId;
                viewEntity.SysSort = ss;
                //重新加载商品属性
                this.FillView(viewEntity);

                //绑定属性
                if (null != cb)
                {
                    // Subscribers get the id passed in, which is the id returned by the picker.
                    cb(sortId);
                }

            } 
        }

        /// <summary>
        /// 根据分类获取属性
        /// </summary>
        /// <param name="sortId"></param>
        private PropertyJingDongViewEntity GetPropertyEntityBySortId(int sortId)
        {
            // Sale properties (Issellpro) are skipped. IsWill is the inverse of Allownull from a
            // second lookup by id, and each value list is taken from
            // GetPropertyValuesByPropertyId.
            PropertyJingDongViewEntity viewEntity = new PropertyJingDongViewEntity();

            IList<Sys_sysProperty> sysProperty = ToolBox.Tool.ToolServer.ProductData.GetPropertyBySortId(sortId);
            // When the first lookup is null or empty, the lookup is issued again. Only the result
            // of the last call is used.
            if (sysProperty == null || sysProperty.Count <= 0)
            {
                ToolBox.Tool.ToolServer.ProductData.GetPropertyBySortId(sortId);
                sysProperty = ToolBox.Tool.ToolServer.ProductData.GetPropertyBySortId(sortId);
            }

            if (sysProperty != null && sysProperty.Count > 0)
            {
                List<PropertyJingDongItem> propertyList = new List<PropertyJingDongItem>();
                PropertyJingDongItem pitem = null;
                foreach (Sys_sysProperty item in sysProperty)
                {
                    if (item.Issellpro)
                    {
                        continue;
                    }
                    pitem = new PropertyJingDongItem();
                    pitem.Name = item.Name;
                    pitem.PropertyId = item.Id;
                    pitem.ValueType = item.Valuetype;

                    // The result is dereferenced without a null check, so the property must be
                    // found by its id.
                    Sys_sysProperty property = ToolBox.Tool.ToolServer.ProductData.GetPropertyById(item.Id);
                    pitem.IsWill = !property.Allownull;

                    IList<Sys_sysPropertyValue> sysPropertyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Id);
                    List<ProPerty> listValue = new List<ProPerty>();
                    if (sysPropertyValues != null && sysPropertyValues.Count > 0)
                    {
                        foreach (Sys_sysPropertyValue spv in sysPropertyValues)
                        {
                            ProPerty pro = new ProPerty();
                            // Id receives the owning property's id (Propertyid), not an id of the
                            // value itself.
                            pro.Id = spv.Propertyid;
                            pro.Name = spv.Name;
                            pro.Value = spv.Value;
                            listValue.Add(pro);
                        }
                    }
                    pitem.ListValue = listValue;
                    propertyList.Add(pitem);
                }
                viewEntity.PropertyList = propertyList;
                // SysSort is filled only when properties were found; otherwise the entity has
                // neither list nor sort.
                viewEntity.SysSort = (Sp_sysSort)cobSort.Tag;
            }
            return viewEntity;
        }

        #region 加载属性数据

        /// <summary>
        /// Designer settings such as the background color, grid color and header sizing are
        /// overridden here on every rebuild.
        /// </summary>
        private void Initialize()
        {
            //加载前清除
            this.dgvProperty.Columns.Clear();

            //Initialize dgvProperty
            this.dgvProperty.AllowUserToAddRows = false;
            this.dgvProperty.AllowUserToResizeRows = false;
            this.dgvProperty.RowHeadersVisible = false;
            this.dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgvProperty.BorderStyle = BorderStyle.None;
            this.dgvProperty.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.dgvProperty.GridColor = ColorTranslator.FromHtml("#DCDCDC");
            this.dgvProperty.AutoGenerateColumns = false;
            this.dgvProperty.BackgroundColor = Color.White;
            this.dgvProperty.MultiSelect = false;
            this.dgvProperty.ColumnHeadersHeight = 30;

            this.dgvProperty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvProperty.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvProperty.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
 
            this.dgvProperty.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single; 
            
            //设置dgvProperty属性列表
            this.dgvProperty.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "name",
                    HeaderText = "属性",
                    ReadOnly = true,
                    Width = 90,
                    Visible =true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                });
            // The hidden "id" column carries the property id of every row; GetPropertyViewEntity
            // reads it back.
            this.dgvProperty.Columns.Add(
                new DataGridViewTextBoxColumn()
                {
                    Name = "id",
                    HeaderText = "",
                    Width = 20,
                    Visible = false,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.None
                });
            // Every row's "value" cell starts as a read-only combo. NewRefreshView either makes it
            // editable or replaces it with a text or checkbox cell.
            this.dgvProperty.Columns.Add(
                new DataGridViewComboBoxColumn()
                {
                    Name = "value",
                    HeaderText = "属性值",
                    Width = 80,
                    Visible = true,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    FlatStyle = FlatStyle.Flat,
                    ReadOnly = true,
                    DisplayMember = "Name",
                    ValueMember = "Value"
                });

          
            //改变列表样式
            this.dgvProperty.CellPainting += new DataGridViewCellPaintingEventHandler(dgvProperty_CellPainting);
            this.dgvProperty.SelectionChanged += new EventHandler(dgvProperty_SelectionChanged);
            // Removing the handler before adding it keeps CellClick attached once, however many
            // times Initialize runs.
            this.dgvProperty.CellClick -= new DataGridViewCellEventHandler(dgvProperty_CellClick);
            this.dgvProperty.CellClick += new DataGridViewCellEventHandler(dgvProperty_CellClick);
        }

        /// <summary>
        /// 用于下拉时选中行
        /// </summary>
        void dgvProperty_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Sending F4 to the focused combo editor opens its drop-down list.
            if (dgv.Columns[e.ColumnIndex].Name == "value")
            {
                //通过列索引判断是否是下拉框列
                if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    //通过SendKeys类产生F4键事件来实现单击下拉单元格下拉菜单的自动弹出
                    SendKeys.Send("{F4}");
                }

            }


        }

        /// <summary>
        /// Negative indexes come from header clicks and are ignored. Only cells that are not
        /// read-only are edited, which in practice means the drop-down rows made editable in
        /// NewRefreshView.
        /// </summary>
        void dgvProperty_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            //验证行列
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (dgv[e.ColumnIndex, e.RowIndex] != null && dgv[e.ColumnIndex, e.RowIndex].ReadOnly == false)
              
                {
                    //单击单元格下拉菜单
                    if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                    {
                        // BeginEdit creates the editing control, and opening its list lets a
                        // single click show the choices.
                        DataGridViewComboBoxColumn clm = dgv.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
                        //判断列是否是下拉菜单列
                        if (clm != null)
                        {
                            //将该单元设置为编辑列
                            dgv.BeginEdit(true);
                            //创建控件用于编辑单元格
                            if (dgv.EditingControl is DataGridViewComboBoxEditingControl)
                            {
                                //转化为到下拉菜单
                                DataGridViewComboBoxEditingControl cbo = dgv.EditingControl as DataGridViewComboBoxEditingControl;
                                if (cbo != null)
                                {
                                    //设置状态
                                    cbo.DroppedDown = true;
                                }
                            }
                        }
                    }

                }
            }
        }

        private void dgvProperty_SelectionChanged(object sender, EventArgs e)
        {
            // Any exception thrown in the handler is swallowed, including the empty-row case named
            // below.
            try
            {
                DataGridView dgv1 = (DataGridView)sender;
                //取消上次选中行的样式
                for (int i = 0; i < dsc.Count; i++)
                {
                    if (dsc[i].RowIndex >= 0)
                    {
                        dgv1.Rows[dsc[i].RowIndex].DefaultCellStyle.BackColor = Color.Empty;

                        if (dgv1.Rows[dsc[i].RowIndex].Cells["value"] is DataGridViewComboBoxCell)
                        {
                            DataGridViewComboBoxCell cell = dgv1.Rows[dsc[i].RowIndex].Cells["value"] as DataGridViewComboBoxCell; ;
                        }
                    }
                }
                //save current selected
                dsc = dgv1.SelectedCells;

                for (int i = 0; i < dgv1.SelectedCells.Count; ++i)
                {
                    dgv1.Rows[dgv1.SelectedCells[i].RowIndex].DefaultCellStyle.BackColor = dgv1.Rows[i].DefaultCellStyle.BackColor;
                }

            }
            catch (Exception)
            {
                // 用户选择包括空行！
            }
        }

        private void RefreshView(PropertyJingDongViewEntity viewEntity)
        {
            // RefreshView works only from viewEntity.PropertyList, with each item's ListValue as
            // the choices. Required items get a "*" name prefix, which dgvProperty_CellPainting
            // draws in red.
            dgvProperty.Rows.Clear();

            //重新检索
            List<PropertyJingDongItem> propertyList = viewEntity.PropertyList;

            if (propertyList == null)
            {
                propertyList = new List<PropertyJingDongItem>();
            }

            #region  按IsWill进行排序 
            propertyList.Sort(new System.Comparison<PropertyJingDongItem>((new MyComparer()).Compare));  
            #endregion

            DataGridViewRow dr = null;

            // The placeholder is inserted into the entity's own ListValue, so rendering the same
            // entity twice adds it twice.
            foreach (PropertyJingDongItem item in propertyList)
            {
                //给属性前添加"请选择项"
                item.ListValue.Insert(0, new ProPerty() { Id = 0, Name = "请选择", Value = "" });

                //增加一行
                int index = dgvProperty.Rows.Add();
                dr = dgvProperty.Rows[index];

                if (item.IsWill)
                {
                    dr.Cells["name"].Value = "*" + item.Name;
                    dr.Cells["id"].Value = item.PropertyId;

                    if (dr.Cells["value"] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell cell = dr.Cells["value"] as DataGridViewComboBoxCell;

                        cell.DisplayMember = "Name";
                        cell.ValueMember = "Value";
                        cell.DataSource = item.ListValue;

                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            cell.Value = item.Value;
                        }
 
                    }
                }
                else
                {
                    dr.Cells["name"].Value = item.Name;
                    dr.Cells["id"].Value = item.PropertyId;

                    if (dr.Cells["value"] is DataGridViewComboBoxCell)
                    {
                        DataGridViewComboBoxCell cell = dr.Cells["value"] as DataGridViewComboBoxCell;

                        cell.DisplayMember = "Name";
                        cell.ValueMember = "Value";
                        cell.DataSource = item.ListValue;

                        if (!string.IsNullOrEmpty(item.Value))
                        {
                            cell.Value = item.Value;
                        }

                    }
                }
            }
        }

        private void NewRefreshView(PropertyJingDongViewEntity viewEntity)
        {
            // Rows come from the server's definitions for SysSort.Syssortid. PropertyList is used
            // only to restore saved values, matched by PropertyId.
            dgvProperty.Rows.Clear();

           
            //重新检索
            IList<Sys_sysProperty> sysProperty = ToolBox.Tool.ToolServer.ProductData.GetPropertyBySortId(viewEntity.SysSort.Syssortid);
            List<PropertyJingDongItem> propertyList = viewEntity.PropertyList;

            if (propertyList == null)
            {
                propertyList = new List<PropertyJingDongItem>();
            }

            DataGridViewRow dr = null;

            if (sysProperty != null && sysProperty.Count > 0)
            {
                // Null entries are dropped. The list cannot be null here because sysProperty has
                // at least one element.
                List<Sys_sysProperty> tempSysProperty= ConvertIListToList<Sys_sysProperty>(sysProperty);
                #region  按IsWill进行排序 
                tempSysProperty.Sort(new System.Comparison<ToolBox.DbEntity.Sys_sysProperty>((new NewMyCompar()).Compare));
                #endregion
                
                //添加combo
                IList<Sys_sysPropertyValue> sysPropertyValues = null;
                foreach (Sys_sysProperty item in tempSysProperty)
                {
                    // Sale properties never get a row, so GetPropertyViewEntity never returns
                    // values for them.
                    if (item.Issellpro)
                    {
                        continue;
                    }
                    sysPropertyValues = null;
                    // Value type 0 gives one combo row, 1 gives a header row plus one checkbox row
                    // per value, and 2 gives one text row. Any other value type adds no row.
                    if (item.Valuetype == 0)//下拉 
                    {
                        // Properties whose name contains this text take their choices from the
                        // shop's brand list through GetSysPropertyValue instead of the property's
                        // own values.
                        if (item.Name.Contains("品牌"))
                        {
                            sysPropertyValues = GetSysPropertyValue(viewEntity.ShopId, item.Keys);
                        }
                        else
                        {
                            sysPropertyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Id);
                        }

                        // Only null skips the row. An empty list still yields a row whose only
                        // choice is the placeholder, and the Insert changes the list returned by
                        // the data call.
                        if (sysPropertyValues != null)
                        {

                            //属性值前添加"请选择"项
                            sysPropertyValues.Insert(0, new Sys_sysPropertyValue() { Name = "请选择", Value = ""});

                            //增加一行
                            int index = dgvProperty.Rows.Add();
                            dr = dgvProperty.Rows[index];
                            if (item.Allownull == false)
                            {
                                dr.Cells["name"].Value = "*" + item.Name;
                            }
                            else
                            {
                                dr.Cells["name"].Value = item.Name;
                            }
                            dr.Cells["id"].Value = item.Id;

                            if (dr.Cells["value"] is DataGridViewComboBoxCell)
                            {
                                DataGridViewComboBoxCell cell = dr.Cells["value"] as DataGridViewComboBoxCell;
                                // Making the cell editable is what lets dgvProperty_CellClick open
                                // its drop-down.
                                cell.ReadOnly = false;

                                cell.DisplayMember = "Name";
                                cell.ValueMember = "Value";
                                cell.DataSource = sysPropertyValues;

                                #region 给属性值赋值

                                // When several saved items match, the last one wins. A saved value
                                // missing from the list raises the grid's DataError, which
                                // dgvProperty_DataError swallows.
                                foreach (var v in propertyList)
                                {
                                    PropertyJingDongItem pitem = v;
                                    if (item.Id == pitem.PropertyId && pitem.PropertyId != null && !string.IsNullOrEmpty(pitem.Value))
                                    {
                                        cell.Value = pitem.Value;
                                    }
                                }
                                #endregion


                            }
                        }
                    }
                    else if (item.Valuetype == 1)//单选
                    {
                        if (item.Name.Contains("品牌"))
                        {
                            sysPropertyValues = GetSysPropertyValue(viewEntity.ShopId, item.Keys);
                        }
                        else
                        {
                            sysPropertyValues = ToolBox.Tool.ToolServer.ProductData.GetPropertyValuesByPropertyId(item.Id);
                        }

                        // Unlike the drop-down branch, an empty value list adds no rows at all.
                        if (sysPropertyValues != null && sysPropertyValues.Count > 0)
                        {

                            //增加一行
                            int index = dgvProperty.Rows.Add();
                            dr = dgvProperty.Rows[index];
                            if (item.Allownull == false)
                            {
                                dr.Cells["name"].Value = "*" + item.Name;
                            }
                            else
                            {
                                dr.Cells["name"].Value = item.Name;
                            }
                            dr.Cells["id"].Value = item.Id;

                            // The header row's value cell is a read-only empty text cell.
                            // GetPropertyViewEntity therefore skips it, even though its id column
                            // is set.
                            DataGridViewTextBoxCell cello = new DataGridViewTextBoxCell();
                            dr.Cells["value"] = cello;
                            cello.ReadOnly = true;
                            cello.Value = "";

                            // Each choice gets its own row with a blank name and the property's
                            // id. The cell's Tag holds the value string and its Value holds the
                            // checked flag.
                            foreach (Sys_sysPropertyValue spv in sysPropertyValues)
                            {
                                index = dgvProperty.Rows.Add();
                                dr = dgvProperty.Rows[index];
                                dr.Cells["name"].Value = "";
                                dr.Cells["id"].Value = item.Id;

                                Renrafen.Tool.ComModule.Item.View.UCL.DataGridViewCheckBoxTextCell cell = new Renrafen.Tool.ComModule.Item.View.UCL.DataGridViewCheckBoxTextCell();
                                dr.Cells["value"] = cell;
                                cell.ReadOnly = true;
                                cell.Text = spv.Name;
                                cell.Tag = spv.Value;
                                cell.Value = false;

                                #region 给属性值赋值

                                foreach (var v in propertyList)
                                {
                                    PropertyJingDongItem pitem = v;
                                    // Every saved item is compared, so several saved entries with
                                    // the same PropertyId restore several checks. For example,
                                    // saved "b" against choices "a" and "b" checks only the second
                                    // row.
                                    if (item.Id == pitem.PropertyId && pitem.PropertyId != null && !string.IsNullOrEmpty(pitem.Value) && spv.Value==pitem.Value)
                                    {
                                        cell.Value = true;
                                    }
                                }
                                #endregion 
                            }
                        }
                    }
                    else if (item.Valuetype == 2)//文本
                    {
                        //增加一行
                        int index = dgvProperty.Rows.Add();
                        dr = dgvProperty.Rows[index];
                        if (item.Allownull == false)
                        {
                            dr.Cells["name"].Value = "*" + item.Name;
                        }
                        else
                        {
                            dr.Cells["name"].Value = item.Name;
                        }
                        dr.Cells["id"].Value = item.Id;

                        // Unlike the other value cells, this one is editable, so the user can type
                        // the value directly.
                        DataGridViewTextBoxCell cello = new DataGridViewTextBoxCell();
                        dr.Cells["value"] = cello;
                        cello.Tag = item.Id;
                        cello.ReadOnly = false;
                        cello.Value = "";


                        #region 给属性值赋值

                        foreach (var v in propertyList)
                        {
                            PropertyJingDongItem pitem = v;
                            // When several saved items match, the last one wins.
                            if (item.Id == pitem.PropertyId && pitem.PropertyId != null && !string.IsNullOrEmpty(pitem.Value))
                            {
                                cello.Value = pitem.Value;
                            }
                        }
                        #endregion 
                    }
                }

            }
        }

        #endregion

        #region help 方法
        /// <summary>
        /// 获取店内品牌属性
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="keys"></param>
        /// <returns></returns>
        private IList<Sys_sysPropertyValue> GetSysPropertyValue(int shopId, string keys)
        {
            // The result is never null: without brands it is empty. A drop-down brand row then
            // shows only the placeholder, and a checkbox brand property adds no rows.
            List<Sys_sysPropertyValue> sysPropertyValues = new List<Sys_sysPropertyValue>();

            IList<Cp_Brand> brands = ToolBox.Tool.ToolServer.ShopData.GetBrandList(shopId);
            if (brands != null && brands.Count > 0)
            {
                Sys_sysPropertyValue sysPropertyValue = null;
                foreach (var brand in brands)
                {
                    sysPropertyValue = new Sys_sysPropertyValue();
                    sysPropertyValue.Name = brand.Vname;
                    // Each value joins keys and the brand's Vid with ':'. For example, keys "100"
                    // and Vid 5 give "100:5", and that is the string restored and read back.
                    sysPropertyValue.Value = keys + ":" + Renrafen.CommonUtil.DataConvert.ToString(brand.Vid);
                    sysPropertyValues.Add(sysPropertyValue);
                }
            }
            return sysPropertyValues;
        }
 
        /// <summary>
        /// 改变必填的样式
        /// </summary>
        private void dgvProperty_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only column 0 (the name column) outside the header is custom-painted.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.ColumnIndex < 1)
            {
                // A "*" anywhere triggers the red painting, but Substring(1) drops only the first
                // character. For example, "*Size" paints "*" in red followed by "Size".
                if (e.Value.ToString().IndexOf('*') > -1)
                {
                    string strKey = e.Value.ToString().Substring(1);
                    string strCell = "*";
                    DrawDataGridViewCellFont(e, strCell, strKey);
                }

            }
        }

        /// <summary>
        /// e:Paint事件参数
        /// keyWord:工作簿特殊标记
        /// cellWord:工作簿内容
        /// </summary>
        /// <returns></returns>
        private void DrawDataGridViewCellFont(DataGridViewCellPaintingEventArgs e, string keyWord, string cellWord)
        {
            #region ///The bounds for the whole cell, including the message    
            Rectangle bounds = e.CellBounds;
            //The bounds for the message  
            Rectangle cellBounds = e.CellBounds;

            #region //calculate the width of the font   
            // Converts the font's point size to pixels at 96 DPI. A 9 pt font gives 72/9 = 8, then
            // 96/8 = 12.
            float widthFont = ((96 / (72 / e.CellStyle.Font.Size)));
            float heightFont = ((96 / (72 / e.CellStyle.Font.Size)));
            #endregion

            #region //calculate new bounds little than default   
            // With 12 px and a 23 px row, the "*" starts 6+5 = 11 px in, and both strings move
            // down (23-12)/2 = 5 px. The name starts 25 px in.
            cellBounds.X = cellBounds.X + ((int)(widthFont / 2)) + 5;
            cellBounds.Y = cellBounds.Y + ((int)(e.CellBounds.Height - (int)heightFont) / 2);

            bounds.Y = cellBounds.Y;
            bounds.X = bounds.X + (25);
            #endregion
            #endregion

            //get the style   
            Brush style = new System.Drawing.SolidBrush(e.CellStyle.ForeColor);

            // The caller passes "*" as keyWord, so that is the string drawn with this red brush;
            // cellWord is drawn in the cell's fore color.
            using (Brush keyWordStyle = new System.Drawing.SolidBrush(Color.Red))
            {
                //paint the default back ground.  
                e.PaintBackground(e.ClipBounds, false);

                // The selected background is painted only when the state equals exactly these
                // three flags; any further flag falls back to the unselected background.
                if (e.State == (DataGridViewElementStates.Displayed | DataGridViewElementStates.Selected | DataGridViewElementStates.Visible))
                {
                    e.PaintBackground(e.ClipBounds, true);
                }
     

                #region//draw the text.DrawString默认使用GenericDefault           
                e.Graphics.DrawString(cellWord, this.Font, style, bounds, StringFormat.GenericDefault);
                e.Graphics.DrawString(keyWord, this.Font, keyWordStyle, cellBounds, StringFormat.GenericDefault);
                // Marking the event handled stops the grid from painting the default text over the
                // custom drawing.
                e.Handled = true;
                #endregion //draw the text.DrawString默认使用GenericDefault   
            }

            #region //Release the resource   
            // This brush is not inside the using block, so it is released here by hand.
            style.Dispose();
            #endregion 
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        public PropertyJingDongViewEntity GetPropertyViewEntity()
        {
            PropertyJingDongViewEntity viewEntity = new PropertyJingDongViewEntity();

            // PropertyList is only set when the grid has rows; SpShopSortIdList and SysSort are
            // set with an empty grid too.
            if (dgvProperty.Rows != null && dgvProperty.Rows.Count > 0)
            {
                DataGridViewRow dr = null;
                List<PropertyJingDongItem> propertyList = new List<PropertyJingDongItem>();
                for (int i = 0; i < dgvProperty.Rows.Count; i++)
                {
                    dr = dgvProperty.Rows[i];
                    PropertyJingDongItem pitem = new PropertyJingDongItem();

                    // The id is read for every row, including checkbox header rows that carry no
                    // value.
                    pitem.PropertyId = Renrafen.CommonUtil.DataConvert.ToInt(dr.Cells["id"].Value);
                    // For combos the stored value is the ValueMember string. The placeholder gives
                    // "", which is dropped below.
                    if (dr.Cells["value"] is DataGridViewComboBoxCell)
                    {
                        pitem.Value = Renrafen.CommonUtil.DataConvert.ToString(dr.Cells["value"].Value);
                    }
                    else if (dr.Cells["value"] is Renrafen.Tool.ComModule.Item.View.UCL.DataGridViewCheckBoxTextCell && Renrafen.CommonUtil.DataConvert.ToBoolean(dr.Cells["value"].Value))//处理checkbox
                    {
                        // A checked box yields its Tag (the value string); an unchecked box leaves
                        // Value unset.
                        pitem.Value = Renrafen.CommonUtil.DataConvert.ToString(dr.Cells["value"].Tag);
                    }
                    else if (dr.Cells["value"] is DataGridViewTextBoxCell && !string.IsNullOrEmpty(Renrafen.CommonUtil.DataConvert.ToString(dr.Cells["value"].Value)))
                    {
                        //获取值
                        pitem.Value = Renrafen.CommonUtil.DataConvert.ToString(dr.Cells["value"].Value);
                    }
                    // Only rows with a non-empty value are kept. A checkbox property with two
                    // boxes checked yields two items with the same PropertyId.
                    if (!string.IsNullOrEmpty(pitem.Value))
                    {
                        propertyList.Add(pitem);
                    }
                }
                viewEntity.PropertyList = propertyList;
            }
            // The Tag list itself is returned, not a copy.
            viewEntity.SpShopSortIdList = (IList<int>)txtShopCategory.Tag;
            viewEntity.SysSort = (Sp_sysSort)cobSort.Tag;
            return viewEntity;
        }

        /// <summary>
        /// IList转化为List
        /// </summary>
        /// <typeparam name="T">泛型参数</typeparam>
        /// <param name="gbList">泛型类列表</param>
        /// <returns>List</returns>
        public static List<T> ConvertIListToList<T>(IList<T> gbList) where T : class
        {
            // Returns null, not an empty list, for null or empty input, and filters out null
            // elements.
            if ((null == gbList) || (gbList.Count < 1))
            {
                return null;
            }
            List<T> vl = new List<T>();

            for (int i = 0; i < gbList.Count; i++)
            {
                T vg = gbList[i];
 

                if (null != vg)                                    //过滤为空值类
                    vl.Add(vg);
            }

            return vl;
        }
 
        #endregion


        /// <summary>
        /// Having any handler here keeps the grid from showing its default error dialog, for
        /// example when a saved combo value is not among the choices.
        /// </summary>
        private void dgvProperty_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Releases designer components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Initialize later overrides several grid settings set here, such as
        /// colors and header sizing.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvProperty = new DataGridView();
            this.btnSelectSortJd = new SimpleButton();
            this.btnSelectSortShop = new SimpleButton();
            this.lblJDCategory = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cobSort = new TextEdit();
            this.lblShopCategory = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtShopCategory = new TextEdit();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            ((ISupportInitialize)(this.dgvProperty)).BeginInit();
            ((ISupportInitialize)(this.cobSort.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtShopCategory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProperty
            // 
            this.dgvProperty.AllowUserToAddRows = false;
            this.dgvProperty.AllowUserToDeleteRows = false;
            this.dgvProperty.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvProperty.BackgroundColor = SystemColors.Control;
            this.dgvProperty.BorderStyle = BorderStyle.None;
            this.dgvProperty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProperty.GridColor = Color.White;
            this.dgvProperty.Location = new Point(3, 86);
            this.dgvProperty.Name = "dgvProperty";
            this.dgvProperty.RowTemplate.Height = 23;
            this.dgvProperty.Size = new Size(226, 241);
            this.dgvProperty.TabIndex = 0;
            this.dgvProperty.DataError += new DataGridViewDataErrorEventHandler(this.dgvProperty_DataError);
            // 
            // btnSelectSortJd
            // 
            this.btnSelectSortJd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSelectSortJd.Location = new Point(173, 35);
            this.btnSelectSortJd.Name = "btnSelectSortJd";
            this.btnSelectSortJd.Size = new Size(57, 23);
            this.btnSelectSortJd.TabIndex = 144;
            this.btnSelectSortJd.Text = "选择";
            // 
            // btnSelectSortShop
            // 
            this.btnSelectSortShop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSelectSortShop.Location = new Point(173, 1);
            this.btnSelectSortShop.Name = "btnSelectSortShop";
            this.btnSelectSortShop.Size = new Size(57, 23);
            this.btnSelectSortShop.TabIndex = 143;
            this.btnSelectSortShop.Text = "选择";
            // 
            // lblJDCategory
            // 
            this.lblJDCategory.AutoSize = true;
            this.lblJDCategory.Location = new Point(1, 37);
            this.lblJDCategory.Name = "lblJDCategory";
            this.lblJDCategory.ShowSuffix = true;
            this.lblJDCategory.Size = new Size(62, 14);
            this.lblJDCategory.SuffixColor = Color.Red;
            this.lblJDCategory.SuffixText = "*";
            this.lblJDCategory.TabIndex = 142;
            this.lblJDCategory.Text = "京东分类*";
            // 
            // cobSort
            // 
            this.cobSort.Location = new Point(69, 34);
            this.cobSort.Name = "cobSort";
            this.cobSort.Properties.MaxLength = 14;
            this.cobSort.Properties.ReadOnly = true;
            this.cobSort.Size = new Size(93, 21);
            this.cobSort.TabIndex = 141;
            // 
            // lblShopCategory
            // 
            this.lblShopCategory.AutoSize = true;
            this.lblShopCategory.Location = new Point(8, 6);
            this.lblShopCategory.Name = "lblShopCategory";
            this.lblShopCategory.ShowSuffix = true;
            this.lblShopCategory.Size = new Size(55, 14);
            this.lblShopCategory.SuffixColor = Color.Red;
            this.lblShopCategory.SuffixText = "";
            this.lblShopCategory.TabIndex = 140;
            this.lblShopCategory.Text = "店内分类";
            // 
            // txtShopCategory
            // 
            this.txtShopCategory.Location = new Point(69, 3);
            this.txtShopCategory.Name = "txtShopCategory";
            this.txtShopCategory.Properties.MaxLength = 14;
            this.txtShopCategory.Properties.ReadOnly = true;
            this.txtShopCategory.Size = new Size(93, 21);
            this.txtShopCategory.TabIndex = 139;
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new Point(0, 62);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new Size(67, 14);
            this.renrafenLabel1.SuffixColor = Color.Red;
            this.renrafenLabel1.SuffixText = "";
            this.renrafenLabel1.TabIndex = 145;
            this.renrafenLabel1.Text = "商品属性：";
            // 
            // PropertyJingDongView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.renrafenLabel1);
            this.Controls.Add(this.btnSelectSortJd);
            this.Controls.Add(this.btnSelectSortShop);
            this.Controls.Add(this.lblJDCategory);
            this.Controls.Add(this.cobSort);
            this.Controls.Add(this.lblShopCategory);
            this.Controls.Add(this.txtShopCategory);
            this.Controls.Add(this.dgvProperty);
            this.Name = "PropertyJingDongView";
            this.Size = new Size(232, 330);
            ((ISupportInitialize)(this.dgvProperty)).EndInit();
            ((ISupportInitialize)(this.cobSort.Properties)).EndInit();
            ((ISupportInitialize)(this.txtShopCategory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
