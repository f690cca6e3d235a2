/*
 * A statistics page: the user picks a report kind on the toolbar and a date range and shop, and
 * the page queries an IOrderListPresenter, draws a chart into picScales and fills dgvOrderList
 * with the same rows. The integer _searchType selects the report. Each toolbar handler sets it,
 * adjusts the search bar with InitSearchType, asks the presenter to rebuild the grid through
 * SearchData, and then calls StartSearch, which dispatches to one Search method. Every search
 * method checks the range with CheckTime and keeps its result list in _currDt for ExportData.
 * Chart reports also keep the hit-test data that picScales_MouseMove reads to show a hover label.
 * Profit rows can be edited in place: CellDoubleClick records the old cost or price, and
 * CellEndEdit saves the new value and patches the row, the totals row and _currDt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jalrero.Controls;
using System.IO;
using System.Net;
using jalrero.Common;
using jalrero.OrderSaleCount.IPresenter;
using System.Text.RegularExpressions;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleCount.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Column codes of the grid layout most recently loaded, in the order
        /// LoadOrderListGridColumns received them. The list is emptied before each reload.
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();
        /// <summary>
        /// Shop list fetched from the presenter each time the grid columns are rebuilt.
        /// </summary>
        private IList<Sys_shop> _shopList;
        private string _expressCompany = string.Empty;
        private string _sendGoodsTime = string.Empty;
        private Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();
        private Color defaultColorForFirst = Color.White;
        private Color defaultColorForSecond = Color.White;
        /// <summary>
        /// Last mouse X, in the chart's adjusted coordinates, for which the line-chart hover lookup
        /// ran. Together with _pointY it lets picScales_MouseMove skip work when the pointer has
        /// not moved.
        /// </summary>
        private int _pointX;
        private int _pointY;
        /// <summary>
        /// Hit-test points of the line chart. The drawing helper fills this through its ref
        /// parameter when the bitmap is created, and picScales_MouseMove searches it for points
        /// near the cursor.
        /// </summary>
        private IList<CurvePoint> _pointList;
        /// <summary>
        /// Slices of the last pie chart, each with its fill colour and message. The hover code
        /// finds a slice by comparing the pixel colour under the cursor with these colours.
        /// </summary>
        private IList<CurvePieMessage> _pieMessageList;
        /// <summary>
        /// Pie bitmap kept apart from picScales.Image so that pixel colours can be read back with
        /// GetPixel during hover.
        /// </summary>
        private Bitmap _mybitmap;
        /// <summary>
        /// Width, set by the pie drawer, of the area that holds the pie. Hover lookups run only
        /// when the cursor X is left of this value.
        /// </summary>
        private int _currWidth;
        /// <summary>
        /// Result list of the last successful query, typed per report. ExportData refuses to export
        /// while it is null, and the profit edit handlers cast it back to a list of
        /// ProductProfitData.
        /// </summary>
        private object _currDt;
        /// <summary>
        /// Stays true until the first StartSearch call. This keeps picScales_SizeChanged from
        /// querying while the control is still being laid out.
        /// </summary>
        private bool _isFirst = true;

        /// <summary>
        /// Must be assigned before any Init or search method runs, because those methods call it
        /// without a null check.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        public OrderListView()
        {
            InitializeComponent();
        }

        #region OSC方法
        /// <summary>
        /// Codes 5 (profit) and 6 (product ranking) are also used by StartSearch. Any value above 4
        /// makes LoadOrderListGridColumns add a hidden productOuterCode column.
        /// </summary>
        private int _searchType; //0 销量统计 1 快递费统计  2 快递统计 3 下单数统计 4 区域统计
        /// <summary>
        /// Cost cell value captured on double-click, before editing. CellEndEdit compares the new
        /// input with it and uses it to adjust the totals row.
        /// </summary>
        private decimal _oldcost;
        /// <summary>
        /// Price cell value captured on double-click, with the same role as _oldcost for the
        /// productPrice column.
        /// </summary>
        private decimal _oldPrice;
        /// <summary>
        /// Set by each toolbar handler just before it rebinds cmbShop, so that the selection change
        /// caused by the rebinding does not start a second search. The combo handler clears it
        /// after skipping once.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// True when the query-mode picker of the express report is on its first entry.
        /// SearchLogisticsData passes it to the presenter and picks the chart title from it.
        /// </summary>
        private bool _isExpressStatistics;
        /// <summary>
        /// 记录网店是否发生变化
        /// </summary>
        /// <param name="shopListImg"></param>
        /// <returns></returns>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // Reports no change for any input.
            return false;
        }

        /// <summary>
        /// 初始化下单时段下拉框
        /// </summary>
        public void InitcmbOrderTime()
        {
            // Both pickers stay disabled until the custom-range entry is chosen in the period
            // combo.
            starTime.Enabled = false;
            endTime.Enabled = false;
            // Unbinding first lets the list be replaced cleanly when the method is called again.
            cmborderTime.DataSource = null;
            IList<Bean> orderTimeList = new List<Bean>();
            orderTimeList.Add(new Bean("最近3天", "0"));
            orderTimeList.Add(new Bean("最近7天", "1"));
            orderTimeList.Add(new Bean("最近15天", "2"));
            orderTimeList.Add(new Bean("最近30天", "3"));
            orderTimeList.Add(new Bean("前一个月", "4"));
            orderTimeList.Add(new Bean("自定义时间", "5"));
            // The data source is bound before the handlers are attached, so this binding does not
            // trigger a search.
            cmborderTime.DataSource = orderTimeList;

            // Each call subscribes these handlers again, so calling this method twice would run
            // each handler twice per selection change.
            cmborderTime.SelectedIndexChanged += new EventHandler(cmborderTime_SelectedIndexChanged);
            cmbShop.SelectedIndexChanged += new EventHandler(cmbShop_SelectedIndexChanged);

            // Today minus two days makes a three-day range that includes today, matching the first
            // entry of the list.
            starTime.Value = DateTime.Now.AddDays(-2);
        }

        /// <summary>
        /// 初始化ERP下拉框
        /// </summary>
        /// <param name="sysListImg"></param>
        public void InitcmbSysName(IList<BeanWithImg> sysListImg)
        {
            // The variable is left empty here, so the branch below always selects the first entry.
            string selectSysId = string.Empty;

            // Clear works on the list object that is currently bound, so the collection a caller
            // passed in earlier is emptied as well.
            if (cmbShop.DataSource != null)
            {
                ((System.Collections.IList)cmbShop.DataSource).Clear();
            }

            if (sysListImg != null)
            {
                // A fresh empty list is bound first, so the next assignment counts as a change of
                // DataSource even when the same list object is passed again.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = sysListImg;
                if (string.IsNullOrEmpty(selectSysId))
                {
                    // Changing the selection raises cmbShop_SelectedIndexChanged once the handler
                    // is attached; the toolbar handlers set _flag beforehand so this does not
                    // start a search.
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    cmbShop.SelectedValue = selectSysId; //主要针对进销存双向互联
                }
            }
        }

        /// <summary>
        /// 初始化网店下拉框
        /// </summary>
        /// <param name="shopListImg"></param>
        public void InitcmbShopName(IList<BeanWithImg> shopListImg)
        {
            // Same binding steps as InitcmbSysName, with the shop list as the source; the first
            // entry is always selected.
            string selectSysId = string.Empty;

            // Empties the list that was bound before, which may belong to the caller.
            if (cmbShop.DataSource != null)
            {
                ((System.Collections.IList)cmbShop.DataSource).Clear();
            }

            if (shopListImg != null)
            {
                // Binding an empty list first forces the combo to rebind to shopListImg.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                if (string.IsNullOrEmpty(selectSysId))
                {
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    cmbShop.SelectedValue = selectSysId; //主要针对进销存双向互联
                }
            }
        }

        /// <summary>
        /// Loads the query-mode choices of the express report into the shop combo and selects the
        /// entry whose value is "0", because cmbShop uses "Value" as its ValueMember.
        /// </summary>
        public void InitcmbSearchType(IList<BeanWithImg> searchType)
        {
            if (cmbShop.DataSource != null)
            {
                ((System.Collections.IList)cmbShop.DataSource).Clear();
            }
            // Unlike the other combo loaders, this one binds even when searchType is null.
            cmbShop.DataSource = new List<BeanWithImg>();
            cmbShop.DataSource = searchType;
            cmbShop.SelectedValue = "0";
        }

        /// <summary>
        /// Switches the layout between chart mode (isScales true: chart on top, grid below) and
        /// grid-only mode, and decides whether the shop combo and its label are shown for the
        /// current _searchType.
        /// </summary>
        public void InitSearchType(bool isScales)
        {
            // The express report may have renamed this label to a print period, so it is reset on
            // every switch.
            label3.Text = "下单时段";
            label2.Visible = !isScales;
            picScales.Visible = isScales;
            txtSearchCondition.Visible = false;
            if (isScales)
            {
                // In chart mode the grid is undocked and sized into the space left under the
                // chart. For example, a chart 280 high in a panel 479 high puts the grid at Y 283
                // with a height of 479 - 280 - 3 = 196.
                dgvOrderList.Dock = DockStyle.None;
                dgvOrderList.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
                dgvOrderList.Location = new Point(0, picScales.Height + 3);
                dgvOrderList.Size = new Size(picScales.Width, panel2.Height - picScales.Height - 3);
            }
            else
            {
                dgvOrderList.Dock = DockStyle.Fill;
            }
            // Types 0 and 2 show the combo only in chart mode. Every other type shows it only in
            // grid mode, so type 1 in chart mode hides it, while type 5 in grid mode shows it.
            if (_searchType == 0)
            {
                label2.Visible = isScales;
                label2.Text = "网店名称";
                cmbShop.Visible = isScales;
            }
            else if (_searchType == 2)
            {
                label2.Text = "查询方式";
                label2.Visible = isScales;
                cmbShop.Visible = isScales;
            }
            else
            {
                label2.Text = "网店平台";
                label2.Visible = !isScales;
                cmbShop.Visible = !isScales;
            }
        }

        /// <summary>
        /// Keeps the splitter 250 pixels above the bottom edge, but only while that still leaves
        /// the first panel at least its minimum size.
        /// </summary>
        private void splitContainerForAll_Paint(object sender, PaintEventArgs e)
        {
            if (splitContainerForAll.Height - 250 >= splitContainerForAll.Panel1MinSize)
            {
                splitContainerForAll.SplitterDistance = splitContainerForAll.Height - 250;
            }
        }

        /// <summary>
        /// Rebuilds every grid column from the layout rows (billGridColumnList) and the stored
        /// widths (billColumnList). The search methods later fill cells by the column codes created
        /// here.
        /// </summary>
        public void LoadOrderListGridColumns(IList<Bill_gridColumn> billGridColumnList, IList<Bill_column> billColumnList)
        {

            // Refreshed on every rebuild, so a shop added since the last switch is picked up.
            _shopList = OrderListPresenter.GetAllShop();

            #region 
            if (dgvOrderList.Rows.Count > 0)
            {
                // Rows go first, since the columns they refer to are removed next.
                dgvOrderList.Rows.Clear();
            }

            _allColumns.Clear();
            // Columns are removed from the last index down, so each removal leaves the indexes
            // still to be visited unchanged.
            int dgvCloCount = dgvOrderList.Columns.Count - 1;
            for (int i = dgvCloCount; i > -1; i--)
            {
                dgvOrderList.Columns.RemoveAt(i);
            }


            _allColumns.Clear();

            // billColumnList must be a List<Bill_column> at run time, because Find is called on
            // the result of this cast without a null check.
            List<Bill_column> billColumns = billColumnList as List<Bill_column>;
            Bill_column billColumn = null;

            // Profit and ranking reports (5 and 6) get a hidden first column that holds the
            // product outer code. The edit handlers read it when saving cost or price.
            if (_searchType > 4)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = "productOuterCode";
                column.HeaderText = "productOuterCode";
                column.Visible = false;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Frozen = false;
                dgvOrderList.Columns.Add(column);
            }

            // An empty layout list leaves the grid with no columns at all, apart from the hidden
            // code column for types 5 and 6.
            if (billGridColumnList.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumnList)
                {
                    _allColumns.Add(column.Columncode);
                    // A stored width is found by matching the column code; when none is found, or
                    // its width is 0 or less, the else branch adds the column with the default
                    // width.
                    billColumn = billColumns.Find(p => p.Columncode == column.Columncode);
                    // A column fills the remaining width when it is first in the sort order,
                    // unless it is the rank or photo column. The product name column always fills.
                    bool isAutoFill = false;
                    if (column.Sortindex == 1)
                    {
                        if (column.Columncode == "productRank" || column.Columncode == "productPhoto")
                        {
                            isAutoFill = false;
                        }
                        else
                        {
                            isAutoFill = true;
                        }
                    }
                    else if (column.Columncode == "productName")
                    {
                        isAutoFill = true;
                    }

                    // This branch applies the stored width; the branch after it builds the same
                    // kinds of columns without setting Width.
                    if (billColumn != null && billColumn.Width > 0)
                    {
                        if (isAutoFill)
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productPhoto")
                        {
                            DataGridViewImageColumn dgvImg = new DataGridViewImageColumn();
                            dgvImg.Name = column.Columncode;
                            dgvImg.HeaderText = column.Columnname;
                            dgvImg.Visible = true;
                            dgvImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvImg.Width = billColumn.Width;
                            dgvImg.ImageLayout = DataGridViewImageCellLayout.Zoom;
                            dgvImg.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvImg.Frozen = false;
                            dgvImg.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvImg);
                        }
                        else if (column.Columncode == "productCost")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.ReadOnly = false;
                            dgvc.Width = billColumn.Width;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { BackColor = Color.DarkOrange };
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvc.Frozen = false;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productRank")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.Width = billColumn.Width;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.Red };
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productPrice")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.ReadOnly = false;
                            dgvc.Width = billColumn.Width;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { BackColor = Color.DarkOrange };
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvc.Frozen = false;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.Width = billColumn.Width;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                    }
                    else
                    {
                        // Same column kinds as above, without a stored width.
                        if (isAutoFill)
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productPhoto")
                        {
                            DataGridViewImageColumn dgvImg = new DataGridViewImageColumn();
                            dgvImg.Name = column.Columncode;
                            dgvImg.HeaderText = column.Columnname;
                            dgvImg.Visible = true;
                            dgvImg.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvImg.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvImg.Frozen = false;
                            dgvImg.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvImg);
                        }
                        else if (column.Columncode == "productCost")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.ReadOnly = false;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { BackColor = Color.DarkOrange };
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvc.Frozen = false;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productRank")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { ForeColor = Color.Red };
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else if (column.Columncode == "productPrice")
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.ReadOnly = false;
                            dgvc.DefaultCellStyle = new DataGridViewCellStyle() { BackColor = Color.DarkOrange };
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgvc.Frozen = false;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                        else
                        {
                            DataGridViewTextBoxColumn dgvc = new DataGridViewTextBoxColumn();
                            dgvc.Name = column.Columncode;
                            dgvc.HeaderText = column.Columnname;
                            dgvc.Visible = true;
                            dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            dgvc.SortMode = DataGridViewColumnSortMode.Automatic;
                            dgvc.Frozen = false;
                            dgvc.ReadOnly = true;
                            dgvOrderList.Columns.Add(dgvc);
                        }
                    }

                }
                #endregion
            }
        }

        /// <summary>
        /// 选择订单时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmborderTime_SelectedIndexChanged(object sender, EventArgs e)//订单时间下拉框
        {
            // Each range below ends today. The start is today minus (days - 1), so "last 7 days"
            // sets the start to today minus 6 and covers seven calendar days including today.
            string index = cmborderTime.SelectedValue.ToString();
            starTime.Enabled = false;
            endTime.Enabled = false;
            endTime.Value = DateTime.Now;
            if (index == "最近3天")
            {
                starTime.Value = DateTime.Now.AddDays(-2);
            }
            if (index == "最近7天")
            {
                starTime.Value = DateTime.Now.AddDays(-6);
            }
            if (index == "最近15天")
            {
                starTime.Value = DateTime.Now.AddDays(-14);
            }
            if (index == "最近30天")
            {
                starTime.Value = DateTime.Now.AddDays(-29);
            }
            if (index == "前一个月")
            {
                // Previous calendar month: the first day of the month before now, and the day
                // before the first of the current month. In January, AddMonths(-1) rolls back to
                // December of the previous year.
                DateTime dt = DateTime.Now.AddMonths(-1);
                DateTime begintime = new DateTime(dt.Year, dt.Month, 1);//上个月的第一天
                DateTime addFirtime = begintime.AddMonths(1);
                DateTime lastTime = addFirtime.AddDays(-1);//上个月的最后一天
                starTime.Value = begintime;
                endTime.Value = lastTime;
            }
            // Only the custom entry enables the pickers. The range starts at the same three-day
            // default, and the user can change it and press Search.
            if (index == "自定义时间")
            {
                starTime.Enabled = true;
                endTime.Enabled = true;
                starTime.Value = DateTime.Now.AddDays(-2);
            }
            // Every period change starts a query right away, including the custom entry.
            StartSearch();
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region  erp统计与网店统计变化
            // For the express report the combo holds query modes rather than shops. Entry 0 counts
            // by print time and changes the period label to match.
            if (_searchType == 2)
            {
                if (cmbShop.SelectedIndex == 0)//快递统计
                {
                    _isExpressStatistics = true;
                    label3.Text = "打印时段";
                }
                else
                {
                    _isExpressStatistics = false;
                    label3.Text = "下单时段";
                }
            }
            #endregion
            // Set by the toolbar handlers just before they rebind this combo; the search is
            // skipped once and the flag is cleared.
            if (!_flag)
            {
                //主要解决init toolstripbutton时，触发此方法，开始查询
                StartSearch();
            }
            _flag = false;
        }

        #region 画图
        /// <summary>
        /// 查询网店销售统计数据
        /// </summary>
        private void SearchScalesData()
        {
            //判断时间是否合法
            if (!CheckTime())
            {
                // An invalid range leaves the chart, the grid and _currDt as they were, so the
                // previous result can still be exported.
                return;
            }
            // Cleared before the query, so an empty result leaves nothing to export.
            if (_currDt != null)
                _currDt = null;
            _pointList = new List<CurvePoint>();
            DrawingCurve drawingCurve = new DrawingCurve();
            drawingCurve.Width = picScales.Width;
            drawingCurve.Heigth = picScales.Height;
            // The selected shop value is converted to an int and sent as the shop filter.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            IList<ScalesStatisticsData> result = OrderListPresenter.SearchScalesData(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.ToString("yyyy-MM-dd"), shopId);
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                // One x-axis label per result row. Amounts feed the first series and order counts
                // the second.
                string[] strXAxis = new string[result.Count];
                float[] numScale = new float[result.Count];
                float[] numData = new float[result.Count];
                int num = 0;
                decimal totoal = 0;
                for (int i = 0; i < result.Count; i++)
                {
                    strXAxis[i] = result[i].SearchTime;
                    numScale[i] = result[i].OrderCount;
                    numData[i] = (float)result[i].OrderAmount;
                    // Running totals for the title. For example, rows of 3 orders / 120.5 and 5
                    // orders / 80 give 8 orders and an amount of 200.5.
                    totoal += result[i].OrderAmount;
                    num += DataConvert.ToInt(result[i].OrderCount);
                }
                drawingCurve.fltYSlice = 25;
                drawingCurve.DataNum1 = numData;
                drawingCurve.DataNum2 = numScale;
                drawingCurve.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "销售量曲线统计图(当前时段总共生成" + num + "单，总共销售额约为" + totoal + "元(仅统计已发货和已完成的订单))";
                drawingCurve.Datastr1 = "销售额";
                drawingCurve.Datastr2 = "订单数";
                drawingCurve.XSlice = strXAxis;
                drawingCurve.Yname1 = "销售额(元)";
                drawingCurve.Yname2 = "订单数(单)";
                drawingCurve.BackColor = Color.White;
                drawingCurve.LineColor1 = Color.FromArgb(56, 146, 227);
                drawingCurve.LineColor2 = Color.FromArgb(250, 120, 150);
                // Mode 0 draws the two-series curve and fills _pointList, which the line-chart
                // hover lookup uses.
                picScales.Image = drawingCurve.CreatBitmap(0, ref _pointList);
                int rowindex = 0;
                // Cells are looked up by column code, so the grid must already carry searchTime,
                // orderCount and orderAmount from the layout loaded for this report.
                dgvOrderList.Rows.Clear();
                foreach (ScalesStatisticsData data in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    row.Cells["searchTime"].Value = data.SearchTime;
                    row.Cells["orderCount"].Value = data.OrderCount;
                    row.Cells["orderAmount"].Value = data.OrderAmount;
                    rowindex++;
                }
            }
            else
            {
                drawingCurve.Title = "当前时段无数据";
                picScales.Image = drawingCurve.NoDataBitmap();
                dgvOrderList.Rows.Clear();
            }
        }
        /// <summary>
        /// 运费统计
        /// </summary>
        private void SearchExpressData()
        {
            if (!CheckTime())
            {
                return;
            }
            if (_currDt != null)
                _currDt = null;
            _pointList = new List<CurvePoint>();
            DrawingCurve drawingCurve = new DrawingCurve();
            drawingCurve.Width = picScales.Width;
            drawingCurve.Heigth = picScales.Height;
            // The express-fee query takes no shop filter, only the two dates.
            IList<ExpressStatisticsData> result = OrderListPresenter.OnSearchExpressFee(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.ToString("yyyy-MM-dd"));
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                string[] strXAxis = new string[result.Count];
                float[] numData = new float[result.Count];
                int num = 0;
                decimal totoal = 0;
                decimal totoalprofit = 0;
                // Only the amount is charted. Order count, total fee and profit are summed for the
                // title.
                for (int i = 0; i < result.Count; i++)
                {
                    strXAxis[i] = result[i].SearchTime;
                    numData[i] = (float)result[i].ExpressAmount;
                    num += DataConvert.ToInt(result[i].OrderCount);
                    totoal += result[i].ExpressAmount;
                    totoalprofit += result[i].ExpressProfit;
                }
                drawingCurve.fltYSlice = 25;
                drawingCurve.DataNum1 = numData;
                drawingCurve.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "运费柱形统计图(当前时段总共生成" + num + "单，总共运费约为" + totoal + "元，其中利润约为" + totoalprofit + "元(仅统计已发货和已完成的订单))";
                drawingCurve.Datastr1 = "运费金额";
                drawingCurve.XSlice = strXAxis;
                drawingCurve.BackColor = Color.White;
                drawingCurve.LineColor1 = Color.FromArgb(56, 146, 227);
                drawingCurve.LineColor2 = Color.FromArgb(250, 120, 150);
                // Mode 1 draws bars with a single series; it also receives _pointList, though only
                // the type-0 hover reads it.
                picScales.Image = drawingCurve.CreatBitmap(1, ref _pointList);
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                foreach (ExpressStatisticsData data in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    row.Cells["searchTime"].Value = data.SearchTime;
                    row.Cells["orderCount"].Value = data.OrderCount;
                    row.Cells["expressPrice"].Value = data.ExpressFee;
                    row.Cells["expressTotoalfee"].Value = data.ExpressAmount;
                    row.Cells["expressProfit"].Value = data.ExpressProfit;
                    rowindex++;
                }
            }
            else
            {
                drawingCurve.Title = "当前时段无数据";
                picScales.Image = drawingCurve.NoDataBitmap();
                dgvOrderList.Rows.Clear();
            }
        }

        private void SearchLogisticsData()
        {
            if (!CheckTime())
            {
                return;
            }
            if (_currDt != null)
                _currDt = null;
            _pointList = new List<CurvePoint>();
            DrawingCurve drawingCurve = new DrawingCurve();
            drawingCurve.Width = picScales.Width;
            drawingCurve.Heigth = picScales.Height;
            int prointCount = 0;
            // Unlike the two reports above, this one sends the day after the end date as the upper
            // bound. The out parameter returns the overall order count shown in the title.
            IList<ExpressCountData> result = OrderListPresenter.OnSearchExpressCount(out prointCount, starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.AddDays(1).ToString("yyyy-MM-dd"), _isExpressStatistics);
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                string[] strXAxis = new string[result.Count];
                int[] iOrder = new int[result.Count];
                float[] numData = new float[result.Count];
                int iallorder = 0;
                int iallexpressCount = 0;
                for (int i = 0; i < result.Count; i++)
                {
                    // Bars are labelled by express company, and their heights are the express
                    // counts.
                    strXAxis[i] = result[i].ExpressCompany;
                    iOrder[i] = result[i].OrderCount;
                    numData[i] = result[i].ExpressCount;
                    iallexpressCount += result[i].ExpressCount;
                }
                // The order total in the title comes from the presenter's separate count, not from
                // summing the rows.
                iallorder = prointCount;
                drawingCurve.fltYSlice = 25;
                drawingCurve.DataNum1 = numData;
                // The title text depends on the query mode chosen in the combo.
                if (!_isExpressStatistics)
                {
                    drawingCurve.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "快递统计柱形统计图(当前时段总共生成" + iallorder + "单,快递总数量为" + iallexpressCount + "单(仅统计已发货和已完成订单))";
                }
                else
                {
                    drawingCurve.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "快递统计柱形统计图(当前时段的快递总数量为" + iallexpressCount + "单(仅统计已打印订单(待发货、已发货、已完成)))";
                }

                drawingCurve.Datastr1 = "快递单数";
                drawingCurve.XSlice = strXAxis;
                drawingCurve.BackColor = Color.White;
                drawingCurve.LineColor1 = Color.FromArgb(56, 146, 227);
                drawingCurve.LineColor2 = Color.FromArgb(250, 120, 150);
                picScales.Image = drawingCurve.CreatBitmap(1, ref _pointList);
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                foreach (ExpressCountData data in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    row.Cells["expressCompany"].Value = data.ExpressCompany;
                    row.Cells["orderCount"].Value = data.OrderCount;
                    row.Cells["expressCount"].Value = data.ExpressCount;
                    rowindex++;
                }
            }
            else
            {
                drawingCurve.Title = "当前时段无数据";
                picScales.Image = drawingCurve.NoDataBitmap();
                dgvOrderList.Rows.Clear();
            }
        }

        /// <summary>
        /// 统计订单付款状态比例
        /// </summary>
        private void SearchOrderPayData()
        {
            if (!CheckTime())
            {
                return;
            }
            if (_currDt != null)
                _currDt = null;
            // Pie state is reset before the query, so hover finds nothing if the result turns out
            // empty.
            _pieMessageList = new List<CurvePieMessage>();
            _currWidth = 0;
            IList<orderPayData> result = OrderListPresenter.OnSearchOrderPayCount(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.AddDays(1).ToString("yyyy-MM-dd"));
            DrawCurePie drawingCurePie = new DrawCurePie();
            drawingCurePie.Width = picScales.Width;
            drawingCurePie.Height = picScales.Height;
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                // Only the paid, unpaid and status-2 rows are charted, and only these are added to
                // the title total. The grid below still lists every returned row. Two rows with
                // the same status would make Add throw.
                Dictionary<string, long> data = new Dictionary<string, long>();
                long orderAmount = 0;
                foreach (orderPayData item in result)
                {
                    if (item.PayStatus == (int)OrderPayStatus.pay)
                    {
                        data.Add(GetorderPayStatus.GetorderpayStatus(item.PayStatus), item.orderCount);
                        orderAmount += item.orderCount;
                    }
                    else if (item.PayStatus == (int)OrderPayStatus.noPay)
                    {
                        data.Add(GetorderPayStatus.GetorderpayStatus(item.PayStatus), item.orderCount);
                        orderAmount += item.orderCount;
                    }
                    else if (item.PayStatus == 2)//处理进销存订单的待审核状态
                    {
                        data.Add(GetorderPayStatus.GetorderpayStatus(item.PayStatus), item.orderCount);
                        orderAmount += item.orderCount;
                    }
                }

                drawingCurePie.BackColor = Color.AliceBlue;
                drawingCurePie.CircleWidth = 100;
                drawingCurePie.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "下单数饼图(当前时段总共生成" + orderAmount + "单(仅统计除取消状态之外的所有的订单))";
                drawingCurePie.CircleData = data;
                drawingCurePie.Totoal = orderAmount;
                // The pie is kept in _mybitmap as well, because hover reads its pixels. The drawer
                // fills the slice list and the pie area width.
                picScales.Image = _mybitmap = drawingCurePie.CreatBitMap(ref _pieMessageList, ref _currWidth);
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                foreach (orderPayData item in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    // The status code is turned into display text by the same helper that names
                    // the pie slices.
                    row.Cells["PayStatus"].Value = GetorderPayStatus.GetorderpayStatus(item.PayStatus);
                    row.Cells["orderCount"].Value = item.orderCount;
                    row.Cells["orderProportion"].Value = item.OrderProportion;
                    rowindex++;
                }
            }
            else
            {
                drawingCurePie.Title = "当前时段无数据";
                picScales.Image = drawingCurePie.NoDataBitmap();
                dgvOrderList.Rows.Clear();
            }
        }
        /// <summary>
        /// 统计订单区域比例
        /// </summary>
        private void SearchDistrictData()
        {
            if (!CheckTime())
            {
                return;
            }
            if (_currDt != null)
                _currDt = null;
            _pieMessageList = new List<CurvePieMessage>();
            _currWidth = 0;
            IList<DistrictStatisticsData> result = OrderListPresenter.OnSearchDistrictData(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.AddDays(1).ToString("yyyy-MM-dd"));
            DrawCurePie drawingCurePie = new DrawCurePie();
            drawingCurePie.Width = picScales.Width;
            drawingCurePie.Height = picScales.Height;
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                Dictionary<string, long> districtData = new Dictionary<string, long>();
                long sumOrder = 0;
                foreach (DistrictStatisticsData item in result)
                {
                    // When a district name repeats, only its first row is charted and counted in
                    // the total; the grid still shows every row.
                    if (!districtData.ContainsKey(item.DistrictName))
                    {
                        districtData.Add(item.DistrictName, item.BuyerCount);
                        sumOrder += item.BuyerCount;
                    }
                }

                drawingCurePie.BackColor = Color.AliceBlue;
                drawingCurePie.CircleWidth = 100;
                drawingCurePie.Title = starTime.Value.ToString("yyyy-MM-dd") + "到" + endTime.Value.ToString("yyyy-MM-dd") + "下单数饼图(当前时段总共生成" + sumOrder + "单(仅统计待付款、待发货、已发货、已完成的订单))";
                drawingCurePie.CircleData = districtData;
                drawingCurePie.Totoal = sumOrder;
                picScales.Image = _mybitmap = drawingCurePie.CreatBitMap(ref _pieMessageList, ref _currWidth);
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                foreach (DistrictStatisticsData item in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    row.Cells["districtName"].Value = item.DistrictName;
                    row.Cells["orderCount"].Value = item.BuyerCount;
                    row.Cells["orderProportion"].Value = item.DistrictProportion;
                    rowindex++;
                }
            }
            else
            {
                drawingCurePie.Title = "当前时段无数据";
                picScales.Image = drawingCurePie.NoDataBitmap();
                dgvOrderList.Rows.Clear();
            }
        }
        /// <summary>
        /// 统计商品利润
        /// </summary>
        private void SearchProductProfitData()
        {
            if (!CheckTime())
            {
                return;
            }
            // The box's placeholder text is treated as an empty search, so a search with it
            // matches all products.
            string searchName = string.Empty;
            if (txtSearchCondition.Text.Trim() == "商品名称/商品编码")
            {
                searchName = string.Empty;
            }
            else
            {
                searchName = txtSearchCondition.Text.Trim();
            }
            if (_currDt != null)
                _currDt = null;
            // Here the combo holds the list from GetAllSysList, and its selected value is sent as
            // the filter.
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            // The day after the end date is sent as the upper bound, as in the other order-based
            // reports.
            IList<ProductProfitData> result = OrderListPresenter.OnSearchProductProfitData(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.AddDays(1).ToString("yyyy-MM-dd"), shopId, searchName);
            if (result != null && result.Count > 0)
            {
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                ProductProfitData totalData = new ProductProfitData();
                foreach (ProductProfitData data in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    // The hidden code column is filled first. CellEndEdit reads it when saving
                    // this row's cost or price.
                    row.Cells["productOuterCode"].Value = data.ProductOuter;
                    if (!string.IsNullOrEmpty(data.ProductPhoto))
                    {
                        if (IsWebImage(data.ProductPhoto))
                        {

                            // Photo values that contain an http, https or ftp address are
                            // downloaded in the background; the cell is filled in
                            // wc_DownloadDataCompleted.
                            WebClient wc = new WebClient();
                            try
                            {
                                wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                // The row is passed as user state, so the completion handler
                                // knows which row gets the image.
                                wc.DownloadDataAsync(new Uri(data.ProductPhoto), row);
                            }
                            finally
                            {
                                if (wc != null)
                                {
                                    ((IDisposable)wc).Dispose();
                                }
                            }
                        }
                        else
                        {
                            // Any other photo value is taken as a '|'-separated list. Its first
                            // part is a path relative to the application directory, and the file
                            // bytes are shown when that file exists.
                            string[] temp = data.ProductPhoto.Split('|');
                            if (temp.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(temp[0]))
                                {
                                    string path = AppConfig.CurrentDomainDirectory + temp[0];
                                    if (File.Exists(path))
                                    {
                                        row.Cells["productPhoto"].Value = File.ReadAllBytes(path);
                                    }
                                }
                            }
                        }
                    }

                    row.Cells["productName"].Value = data.ProductName;
                    row.Cells["productCode"].Value = data.ProductOuter;
                    row.Cells["shopName"].Value = data.ShopName;
                    row.Cells["productCount"].Value = data.ProductCount;
                    row.Cells["productPrice"].Value = data.ProductPrice;
                    row.Cells["productCost"].Value = data.ProductCost;
                    row.Cells["productFee"].Value = data.ProductAmount;
                    // Profit is the sales amount minus cost times quantity. For amount 300, cost
                    // 20 and quantity 10, the cost amount is 200 and the profit 100. Both are
                    // written back into the data object, so the exported list carries them.
                    data.ProductProfit = data.ProductAmount - data.ProductCost * data.ProductCount;
                    data.ProductCostAmount = data.ProductCost * data.ProductCount;
                    row.Cells["productProfit"].Value = data.ProductProfit;
                    row.Cells["productCostAmount"].Value = data.ProductCostAmount;
                    // Running sums for the totals row; price, quantity and cost per unit are not
                    // summed.
                    totalData.ProductCostAmount += data.ProductCostAmount;
                    totalData.ProductProfit += data.ProductProfit;
                    totalData.ProductAmount += data.ProductAmount;
                    rowindex++;
                }
                // The totals row is always the last grid row. CellEndEdit finds it there by its
                // product name text.
                rowindex = dgvOrderList.Rows.Add();
                DataGridViewRow rowTotle = dgvOrderList.Rows[rowindex];
                rowTotle.Height = 40;
                rowTotle.Cells["productPhoto"].Value = null;
                rowTotle.Cells["productName"].Value = "合计";
                rowTotle.Cells["productFee"].Value = totalData.ProductAmount;
                rowTotle.Cells["productProfit"].Value = totalData.ProductProfit;
                rowTotle.Cells["productCostAmount"].Value = totalData.ProductCostAmount;
                totalData.ProductName = "合计";
                // The totals are appended to the result list as well, and _currDt is set only
                // here, so an export of this report includes the totals as its last item.
                result.Add(totalData);
                _currDt = result;
            }
            else
            {
                dgvOrderList.Rows.Clear();
            }
        }
        /// <summary>
        /// 商品销售排行
        /// </summary>
        private void SearchProductScalesSortData()
        {
            if (!CheckTime())
            {
                return;
            }
            IList<ProductScalesSortData> result = null;
            if (_currDt != null)
                _currDt = null;
            int shopId = DataConvert.ToInt(cmbShop.SelectedValue);
            // The upper bound is the day after the end date, as in the profit report.
            result = OrderListPresenter.OnSearchProductScalesSortData(starTime.Value.ToString("yyyy-MM-dd"), endTime.Value.AddDays(1).ToString("yyyy-MM-dd"), shopId);
            if (result != null && result.Count > 0)
            {
                _currDt = result;
                int rowindex = 0;
                dgvOrderList.Rows.Clear();
                foreach (ProductScalesSortData data in result)
                {
                    rowindex = dgvOrderList.Rows.Add();
                    DataGridViewRow row = dgvOrderList.Rows[rowindex];
                    row.Height = 40;
                    // The hidden code column is filled as in the profit report. Photos are loaded
                    // by the same two routes: background download or a local file.
                    row.Cells["productOuterCode"].Value = data.ProductOuterCode;
                    if (!string.IsNullOrEmpty(data.ProductPhoto))
                    {
                        if (IsWebImage(data.ProductPhoto))
                        {

                            WebClient wc = new WebClient();
                            try
                            {
                                wc.DownloadDataCompleted += new DownloadDataCompletedEventHandler(wc_DownloadDataCompleted);
                                wc.DownloadDataAsync(new Uri(data.ProductPhoto), row);
                            }
                            finally
                            {
                                if (wc != null)
                                {
                                    ((IDisposable)wc).Dispose();
                                }
                            }
                        }
                        else
                        {
                            string[] temp = data.ProductPhoto.Split('|');
                            if (temp.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(temp[0]))
                                {
                                    string path = AppConfig.CurrentDomainDirectory + temp[0];
                                    if (File.Exists(path))
                                    {
                                        row.Cells["productPhoto"].Value = File.ReadAllBytes(path);
                                    }
                                }
                            }
                        }
                    }
                    row.Cells["productName"].Value = data.ProductName;
                    row.Cells["productCount"].Value = data.ProductCount;
                    // Proportion and rank are shown as the presenter returns them, without any
                    // calculation here.
                    row.Cells["productProportion"].Value = data.ProductProportion;
                    row.Cells["productRank"].Value = data.ProductRank;
                    rowindex++;
                }
            }
            else
            {
                dgvOrderList.Rows.Clear();
            }
        }

        /// <summary>
        /// 导出统计数据
        /// </summary>
        private void ExportData()
        {
            // _currDt is null until a query returns rows, and it is cleared at the start of each
            // query, so an empty last search reports that there is nothing to export.
            if (_currDt == null)
            {
                XtraMessageBox.Show("当前没有需要导出的数据", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The export view receives the current report type to pick its format, the typed
            // result list and the shown date range as text.
            OrderListPresenter.ShowExportView(_searchType, _currDt, starTime.Value.ToString("yyyy-MM-dd") + "至" + endTime.Value.ToString("yyyy-MM-dd"));
        }
        /// <summary>
        /// 判断当前图片是否为http形式
        /// </summary>
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                // The match is case-insensitive and accepts the scheme anywhere in the string, not
                // only at the start. Null or empty input gives false.
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 导入图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Any exception while setting the cell is caught and ignored, so a download problem
            // never reaches the user.
            try
            {
                // UserState holds the row given when the download began; errors, cancellations
                // and a row the list no longer shows leave the cell empty.
                DataGridViewRow row = e.UserState as DataGridViewRow;
                if (e.Error == null && !e.Cancelled && row != null && row.DataGridView == dgvOrderList)
                {
                    row.Cells["productPhoto"].Value = e.Result;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Both checks always run, so a range that breaks both rules shows two messages before
        /// false is returned.
        /// </summary>
        private bool CheckTime()
        {
            bool result = true;
            if (starTime.Value > endTime.Value)
            {
                XtraMessageBox.Show("查询的开始时间不能大于结束时间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            // The start may lie at most 31 days before the end. An end 40 days after the start
            // fails, while an end exactly 31 days after it passes, since the comparison is strict.
            if (starTime.Value < endTime.Value.AddDays(-31))
            {
                XtraMessageBox.Show("最多只能查询31天以内的数据!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                result = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 开始查询
        /// </summary>
        public void StartSearch()
        {
            // After the first call, resizing the chart starts a new query for the current report.
            _isFirst = false;
            // Any other value of _searchType does nothing.
            switch (_searchType)
            {
                case 0: //销量统计
                    SearchScalesData();
                    break;
                case 1: //快递费统计
                    SearchExpressData();
                    break;
                case 2: //快递统计列表
                    SearchLogisticsData();
                    break;
                case 3: //下单数统计
                    SearchOrderPayData();
                    break;
                case 4: //区域统计
                    SearchDistrictData();
                    break;
                case 5://利润统计
                    SearchProductProfitData();
                    break;
                case 6: //商品排行
                    SearchProductScalesSortData();
                    break;
                default:
                    break;
            }
        }

        public void SearchData()
        {
            // The old chart is removed before the presenter rebuilds columns and data for the new
            // report, so no picture from the previous report remains while it loads.
            picScales.Image = null;
            OrderListPresenter.SearchColumnsAndData(_searchType);
        }

        #region 事件
        /// <summary>
        /// The same switching steps as the other toolbar handlers. Each one runs only when the
        /// report actually changes, so clicking the active button again does nothing.
        /// </summary>
        private void toolStripbtScaleStatistics_Click(object sender, EventArgs e)
        {
            if (_searchType != 0)
            {
                // _flag is set before the shop combo is rebound below, so the search is started
                // once, by the explicit StartSearch call.
                _flag = true;
                _searchType = 0;
                // Here the grid is rebuilt before InitSearchType positions it; the other chart
                // handlers do these two steps in the reverse order.
                SearchData();
                InitSearchType(true);
                InitcmbShopName(OrderListPresenter.GetAllShopWithImage());
                StartSearch();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            StartSearch();
        }

        //网店名称画图 
        private void picScales_SizeChanged(object sender, EventArgs e)
        {
            // Skipped until the first search has run, so layout changes during start-up do not
            // query the presenter.
            if (!_isFirst)
                StartSearch();

        }

        private void toolStripbtExpressFee_Click(object sender, EventArgs e)
        {
            // This report does not rebind the shop combo, so the flag set here is cleared only by
            // a later selection change of that combo.
            if (_searchType != 1)
            {
                _flag = true;
                _searchType = 1;
                InitSearchType(true);
                SearchData();
                StartSearch();
            }
        }

        /// <summary>
        /// 快递统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripbtLogistics_Click(object sender, EventArgs e)
        {
            if (_searchType != 2)
            {
                _searchType = 2;
                _flag = true;
                InitSearchType(true);
                // The combo is loaded with query modes instead of shops. Selecting value "0"
                // raises the combo handler, which sets _isExpressStatistics and then skips the
                // search because _flag is set.
                InitcmbSearchType(OrderListPresenter.GetSearchType());
                SearchData();
                StartSearch();
            }
        }

        /// <summary>
        /// 运费成本设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 运费成本设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnBatchEditExpressPrice();
        }
        /// <summary>
        /// 付款统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (_searchType != 3)
            {
                _flag = true;
                _searchType = 3;
                InitSearchType(true);
                SearchData();
                StartSearch();
            }
        }
        /// <summary>
        /// 区域统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripbtAreaStatistics_Click_1(object sender, EventArgs e)
        {
            if (_searchType != 4)
            {
                _flag = true;
                _searchType = 4;
                InitSearchType(true);
                SearchData();
                StartSearch();
            }
        }

        private void toolbtUpdate_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 利润统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripbtProfit_Click(object sender, EventArgs e)
        {
            // The profit report is shown as a grid only, with the product search box visible.
            if (_searchType != 5)
            {
                _flag = true;
                _searchType = 5;
                // The column lookups by name below depend on SearchData having rebuilt the grid
                // with the profit layout. For a missing name the indexer returns null, and setting
                // SortMode on it throws.
                SearchData();
                InitSearchType(false);
                txtSearchCondition.Visible = true;
                // Sorting is turned off on all visible columns so the totals row stays last and
                // the row indexes used by the edit handlers keep matching _currDt.
                dgvOrderList.Columns["productName"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productCode"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["shopName"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productPhoto"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productCount"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productPrice"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productCost"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productFee"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productProfit"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productCostAmount"].SortMode = DataGridViewColumnSortMode.NotSortable;
                // Unlike the sales report, the combo here is filled from GetAllSysList.
                InitcmbShopName(OrderListPresenter.GetAllSysList());
                StartSearch();
            }
        }


        /// <summary>
        /// Validates and saves an edited cost or price. On success it recomputes the row's profit
        /// and amounts, adjusts the totals row by the difference from the old value, and mirrors
        /// the change into _currDt so that an export matches the grid.
        /// </summary>
        private void dgvOrderList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView dgv = sender as DataGridView;
            #region 商品利润成本直接编辑
            if (dgv.Columns[e.ColumnIndex].Name == "productCost")
            {

                decimal cost = 0;
                decimal totalFee = 0;
                decimal totalrpofit = 0;
                // An empty cell counts as a cost of 0.
                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    cost = 0;
                }
                else
                {
                    // The pattern accepts digits with at most two decimals: "12" and "12.5" pass,
                    // while "12.345", "-1" and ".5" fail. A failed input falls back to the value
                    // captured on double-click.
                    Regex r = new Regex(@"^\d+(\.\d{1,2})?$");
                    if (!r.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {

                        cost = _oldcost;
                        XtraMessageBox.Show("填写数字规则不对,请重新填写", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        cost = DataConvert.ToDecimal(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    }
                }

                Bill_itemShortName billitem = new Bill_itemShortName();
                billitem.Itemname = DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["productName"].Value);
                // Product name, hidden outer code and current price are sent with the new cost, so
                // the presenter receives both values for the item.
                billitem.Code = DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["productOuterCode"].Value);
                billitem.ProductCost = cost;
                billitem.ProductPrice = DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productPrice"].Value);
                // When the value equals the one captured on double-click, nothing is saved and the
                // old value is written back into the cell.
                if (cost != _oldcost)
                {
                    if (OrderListPresenter.SaveProductCost(billitem))
                    {
                        XtraMessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dgv[e.ColumnIndex, e.RowIndex].Value = cost;
                        // The row profit is recomputed as (price - cost) × quantity, and the cost
                        // amount as cost × quantity.
                        dgv.Rows[e.RowIndex].Cells["productProfit"].Value = (DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productPrice"].Value) - cost) * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                        dgv.Rows[e.RowIndex].Cells["productCostAmount"].Value = cost * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                        if (dgv.Rows[dgv.Rows.Count - 1].Cells["productName"].Value.ToString() == "合计")
                        {
                            // The totals row is adjusted by the difference instead of being summed
                            // again. With quantity 10 and cost going from 20 to 25, a cost total
                            // of 200 becomes 200 - 200 + 250 = 250, and a profit total of 100
                            // becomes 100 + (20 - 25) × 10 = 50.
                            totalFee = DataConvert.ToDecimal(dgv.Rows[dgv.Rows.Count - 1].Cells["productCostAmount"].Value) - _oldcost * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value) + DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCostAmount"].Value);
                            totalrpofit = DataConvert.ToDecimal(dgv.Rows[dgv.Rows.Count - 1].Cells["productProfit"].Value) + (_oldcost - cost) * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                            // A new total is written only when it is above zero; otherwise the
                            // totals row keeps its previous figure.
                            if (totalFee > 0)
                            {
                                dgv.Rows[dgv.Rows.Count - 1].Cells["productCostAmount"].Value = totalFee;
                            }
                            if (totalrpofit > 0)
                            {
                                dgv.Rows[dgv.Rows.Count - 1].Cells["productProfit"].Value = totalrpofit;
                            }

                        }
                        if (_currDt != null)
                        {
                            // The edited item is found by product name, so when several rows share
                            // a name only the first entry in the list is updated.
                            IList<ProductProfitData> productlist = _currDt as IList<ProductProfitData>;
                            ProductProfitData data = (productlist as List<ProductProfitData>).Find(p => p.ProductName == billitem.Itemname);
                            if (data != null)
                            {
                                data.ProductCost = cost;
                                data.ProductProfit = DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productProfit"].Value);
                                data.ProductCostAmount = DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCostAmount"].Value);
                            }
                            // The totals entry appended by SearchProductProfitData is found by its
                            // name text and updated with the same guarded totals as the grid row.
                            data = (productlist as List<ProductProfitData>).Find(p => p.ProductName == "合计");
                            if (data != null)
                            {
                                if (totalFee > 0)
                                {
                                    data.ProductCostAmount = totalFee;
                                }
                                if (totalrpofit > 0)
                                {
                                    data.ProductProfit = totalrpofit;
                                }
                            }
                            _currDt = productlist;
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("保存失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dgv[e.ColumnIndex, e.RowIndex].Value = cost;
                    }
                }
                else
                {
                    dgv[e.ColumnIndex, e.RowIndex].Value = _oldcost;
                }
                #endregion
            }
            // Price editing follows the same steps as cost editing, with the sales amount in place
            // of the cost amount.
            if (dgv.Columns[e.ColumnIndex].Name == "productPrice")
            {
                #region 商品应收金额价格直接编辑
                decimal price = 0;
                decimal totalFee = 0;
                decimal totalrpofit = 0;
                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    price = 0;
                }
                else
                {
                    Regex r = new Regex(@"^\d+(\.\d{1,2})?$");
                    if (!r.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                    {

                        price = _oldPrice;
                        // An invalid price falls back to the value captured on double-click, so no
                        // save follows.
                        XtraMessageBox.Show("填写数字规则不对,请重新填写", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        price = DataConvert.ToDecimal(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    }
                }
                if (price != _oldPrice)
                {
                    Bill_itemShortName billitem = new Bill_itemShortName();
                    billitem.Itemname = DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["productName"].Value);
                    billitem.Code = DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["productOuterCode"].Value);
                    billitem.ProductPrice = price;
                    // The current cost is sent with the new price, so the presenter receives both
                    // values for the item.
                    billitem.ProductCost = DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCost"].Value);
                    if (OrderListPresenter.SaveProductCost(billitem))
                    {
                        XtraMessageBox.Show("保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dgv[e.ColumnIndex, e.RowIndex].Value = price;
                        // Row profit is (price - cost) × quantity, and the row amount is price ×
                        // quantity.
                        dgv.Rows[e.RowIndex].Cells["productProfit"].Value = (price - DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCost"].Value)) * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                        dgv.Rows[e.RowIndex].Cells["productFee"].Value = price * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                        if (dgv.Rows[dgv.Rows.Count - 1].Cells["productName"].Value.ToString() == "合计")
                        {
                            // The totals change by the amount difference. With quantity 4 and
                            // price going from 10 to 12, an amount total of 500 becomes 500 - 40 +
                            // 48 = 508, and the profit total rises by (12 - 10) × 4 = 8.
                            totalFee = DataConvert.ToDecimal(dgv.Rows[dgv.Rows.Count - 1].Cells["productFee"].Value) - _oldPrice * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value) + DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productFee"].Value);
                            totalrpofit = DataConvert.ToDecimal(dgv.Rows[dgv.Rows.Count - 1].Cells["productProfit"].Value) + (price - _oldPrice) * DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productCount"].Value);
                            if (totalFee > 0)
                            {
                                dgv.Rows[dgv.Rows.Count - 1].Cells["productFee"].Value = totalFee;
                            }
                            if (totalrpofit > 0)
                            {
                                dgv.Rows[dgv.Rows.Count - 1].Cells["productProfit"].Value = totalrpofit;
                            }
                        }
                        if (_currDt != null)
                        {
                            IList<ProductProfitData> productlist = _currDt as IList<ProductProfitData>;
                            // Only the price and profit of the matching entry are mirrored; its
                            // amount keeps the value from the query.
                            ProductProfitData data = (productlist as List<ProductProfitData>).Find(p => p.ProductName == billitem.Itemname);
                            if (data != null)
                            {
                                data.ProductPrice = price;
                                data.ProductProfit = DataConvert.ToDecimal(dgv.Rows[e.RowIndex].Cells["productProfit"].Value);
                            }
                            data = (productlist as List<ProductProfitData>).Find(p => p.ProductName == "合计");
                            if (data != null)
                            {
                                if (totalFee > 0)
                                {
                                    data.ProductAmount = totalFee;
                                }
                                if (totalrpofit > 0)
                                {
                                    data.ProductProfit = totalrpofit;
                                }
                            }
                            _currDt = productlist;
                        }

                    }
                    else
                    {
                        XtraMessageBox.Show("保存失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dgv[e.ColumnIndex, e.RowIndex].Value = price;
                    }
                }
                else
                {
                    // An unchanged price is written back as entered and nothing is saved.
                    dgv[e.ColumnIndex, e.RowIndex].Value = price;
                }
                #endregion
            }
        }
        /// <summary>
        /// 商品排行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripbtScalesSort_Click(object sender, EventArgs e)
        {
            // The ranking report is also grid-only. Its columns are set to non-sortable after
            // SearchData has rebuilt them, and then the shop combo is rebound under _flag.
            if (_searchType != 6)
            {
                _flag = true;
                _searchType = 6;
                InitSearchType(false);
                SearchData();
                dgvOrderList.Columns["productName"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productCount"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productProportion"].SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvOrderList.Columns["productPhoto"].SortMode = DataGridViewColumnSortMode.NotSortable;
                InitcmbShopName(OrderListPresenter.GetAllSysList());
                StartSearch();
            }
        }
        /// <summary>
        /// 记录修改前的商品成本和价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give -1 indexes and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView dgv = sender as DataGridView;
            // The value before editing is captured here because CellEndEdit sees only the edited
            // value. Editing without a double-click leaves the last captured value in place.
            if (dgv.Columns[e.ColumnIndex].Name == "productCost")
            {
                _oldcost = DataConvert.ToDecimal(dgv[e.ColumnIndex, e.RowIndex].Value);
            }
            if (dgv.Columns[e.ColumnIndex].Name == "productPrice")
            {
                _oldPrice = DataConvert.ToDecimal(dgv[e.ColumnIndex, e.RowIndex].Value);
            }
        }

        private void txtSearchCondition_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the product search box starts the current report's query.
            if (e.KeyChar == '\r')
            {
                StartSearch();
            }
        }

        private void toolProductcorrelAtion_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnManageShortTitle();
        }
        /// <summary>
        /// 滑过图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picScales_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The screen position is converted into this control's coordinates and moved up by
                // the chart's top offset, so it lines up with the coordinates stored by the chart
                // drawers.
                Point point = Control.MousePosition;
                point = this.PointToClient(point);
                point.Y = point.Y - 76;//图表距离上面的76
                // Line-chart hover runs only for the sales report, which is the only one whose
                // points are looked up here.
                if (_searchType == 0 && _pointList != null && _pointList.Count > 0)
                {
                    // When the pointer has not moved since the last lookup, the label is left as
                    // it is.
                    if (_pointX != point.X || _pointY != point.Y)
                    {
                        // The hit box is strict on both axes: a point at X 100 matches cursor X 98
                        // to 102, which is within 3 pixels but not exactly 3 away.
                        List<CurvePoint> curvePointXlist = (_pointList as List<CurvePoint>).FindAll(item => item.X - 3 < point.X && item.X + 3 > point.X);
                        if (curvePointXlist != null && curvePointXlist.Count > 0)
                        {
                            List<CurvePoint> curvePointlist = curvePointXlist.FindAll(item => item.Y - 3 < point.Y && item.Y + 3 > point.Y);
                            if (curvePointlist != null && curvePointlist.Count > 0)
                            {
                                string strMessage = string.Empty;
                                // When a point from each series lies under the cursor, both
                                // messages are joined with the full-width comma, and any trailing
                                // comma is trimmed below.
                                if (curvePointlist.Count > 1)
                                {
                                    strMessage = curvePointlist[0].Message + "，" + curvePointlist[1].Message;
                                }
                                else
                                {
                                    strMessage = curvePointlist[0].Message;
                                }
                                label4.Visible = true;
                                label4.BackColor = Color.FromArgb(176, 196, 222);
                                label4.Text = strMessage.TrimEnd('，');
                                // The label normally sits 15 pixels right of and below the cursor,
                                // centred on it. When half its width would cross the control's
                                // right edge, it is shifted left by its whole width.
                                if (point.X + 15 + label4.Size.Width / 2 > this.Size.Width)
                                {
                                    label4.Location = new Point(point.X + 15 - label4.Size.Width, point.Y + 15);
                                }
                                else
                                {
                                    label4.Location = new Point(point.X + 15 - label4.Size.Width / 2, point.Y + 15);
                                }
                            }
                            else
                            {
                                label4.Visible = false;
                            }

                        }
                        else
                        {
                            label4.Visible = false;
                        }
                        _pointX = point.X;
                        _pointY = point.Y;
                    }
                }
                // Pie hover for the order-status and district reports: the pixel colour under the
                // cursor is read from the kept bitmap and matched with a slice colour.
                if (_searchType == 3 || _searchType == 4)
                {
                    // Only the pie area to the left of _currWidth is checked, so legends or titles
                    // to its right never match a slice.
                    if (point.X < _currWidth)
                    {
                        if (_mybitmap != null)
                        {
                            if (_pieMessageList != null && _pieMessageList.Count > 0)
                            {
                                // A position outside the bitmap makes GetPixel throw; the empty
                                // catch below ignores it, and the label keeps its last state.
                                Color pixelColor = _mybitmap.GetPixel(point.X, point.Y);
                                // The slice is found by exact colour match, so anti-aliased edge
                                // pixels that mix two colours match no slice and hide the label.
                                CurvePieMessage item = (_pieMessageList as List<CurvePieMessage>).Find(i => i.currColor == pixelColor);
                                if (item != null)
                                {
                                    label4.Visible = true;
                                    label4.Text = item.Message;
                                    label4.BackColor = Color.FromArgb(247, 245, 241);
                                    label4.Location = new Point(point.X + 10 - label4.Size.Width / 2, point.Y + 10);
                                }
                                else
                                {
                                    label4.Visible = false;
                                }
                            }
                            else
                            {
                                label4.Visible = false;
                            }
                        }
                        else
                        {
                            label4.Visible = false;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        private void txtSearchCondition_MouseEnter(object sender, EventArgs e)
        {
            if (this.txtSearchCondition.Text == "商品名称/商品编码")
            {
                this.txtSearchCondition.Text = string.Empty;
            }
        }

        
        private void TSMItemUpdateData_Click(object sender, EventArgs e)
        {
            DialogResult updateResult = OrderListPresenter.UpdateSysData();

            // The current report is refreshed after the update dialog closes with OK or Cancel;
            // any other result leaves the page unchanged.
            if (updateResult == DialogResult.OK || updateResult == DialogResult.Cancel)
            {
                StartSearch();
            }
        }
        /// <summary>
        /// 删除历史数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TSMItemDeleteHistoryData_Click(object sender, EventArgs e)
        {
            OrderListPresenter.OnDeleteHistoryOrder();
        }
        #endregion
        #endregion

    }
}
