/*
 * Shows a paged list of orders in a DevExpress user control and hands the data work to an
 * IOrderListPresenter assigned through OrderListPresenter. The presenter fills the filter and sort
 * combo boxes through the Initcmb methods. Those methods that subscribe a SelectedIndexChanged
 * handler do so as their last step, after the items are drawn and any default value is set, so
 * filling the combo does not reach the handler. Selecting a row in dgvOrderList records that
 * order's ids in fields and asks the presenter to load its details. When the express query tab is
 * open, the selection also shows the parcel's tracking steps, which are fetched once per logistics
 * number and then read from a cache. The Enter key in the search box and the search button both
 * run SearchData, and the city button acts on the sys id kept from the last selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Renrafen.CommonUtil;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.View.Properties;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;

using DevExpress.XtraBars;
using System.IO.Ports;
using jalrero.DbEntity;
using jalrero.Tool;
using jalrero.Common;
using System.Collections.Concurrent;
using Microsoft.Win32;
using DevExpress.Utils;
using System.Net.Sockets;
using System.Security.Cryptography;

using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Id of the order in the row last selected in dgvOrderList. The selection handler resets
        /// it to 0 first and leaves it at 0 when no row is selected.
        /// </summary>
        Int32 _orderId = 0;
        /// <summary>
        /// Static, so one value is shared by every OrderListView instance in the process rather
        /// than held per view.
        /// </summary>
        public static WeldeNo.DbEntity.ViewEntity.OrderAndProductDetailEntity preOrderEntity = null;
        IList<Renrafen.ToolBox.DbEntity.Sys_shop> _shopList = null;
        /// <summary>
        /// Sys id read from the colSysId cell of the selected row. Unlike _orderId, it is not reset
        /// when the selection becomes empty, so btnSettingCity_Click then passes the last row's
        /// value.
        /// </summary>
        int _sysId = 0;
        /// <summary>
        /// Express company id that LoadPackageOpreationInfo passes with the logistics number
        /// whenever a tracking query is not already cached.
        /// </summary>
        int _expressCompanyId;
        bool _isUnite = false;

        int _pageCount = 0;  //总页数
        int _pageNum = 0;  //当前页码
        bool _isTurnPage = false;   //是否正在翻页

        int _orderCount = 0;

        int _pageSize; //每页数量
        /// <summary>
        /// LoadPackageOpreationInfo copies this value into the company text box on every call,
        /// whether the tracking data is cached or not.
        /// </summary>
        string _expressCompany = string.Empty;   //快递公司 
        string _sendGoodsTime = string.Empty;//发货时间

        private readonly List<string> _allColumns = new List<string>();

        /// <summary>
        /// Static like preOrderEntity, so the list is shared across instances instead of belonging
        /// to one view.
        /// </summary>
        public static IList<WeldeNo.DbEntity.Bill_order> sortingBillOrderList;

        private System.Drawing.Color defaultColorForFirst = System.Drawing.Color.White;
        private System.Drawing.Color defaultColorForSecond = System.Drawing.Color.White;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private System.Windows.Forms.SplitContainer splitContainerForAll;
        private System.Windows.Forms.SplitContainer splitContainerForBaseInfo;
        private DevExpress.XtraEditors.LabelControl lblSellerRemark;
        private DevExpress.XtraEditors.LabelControl lblBuyerMessage;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtBuyerMessage;
        private DevExpress.XtraEditors.TextEdit txtTotalPrice;
        private DevExpress.XtraEditors.TextEdit txtBuyerNick;
        private DevExpress.XtraEditors.LabelControl lblBuyerNick;
        private DevExpress.XtraEditors.TextEdit txtPostFee;
        private DevExpress.XtraEditors.TextEdit txtOrderCode;
        private DevExpress.XtraEditors.LabelControl lblPostFee;
        private DevExpress.XtraEditors.LabelControl lblOrderCode;
        private DevExpress.XtraEditors.TextEdit txtPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblPayTotalPrice;
        private DevExpress.XtraEditors.LabelControl lblOrderTime;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrder;
        private System.Windows.Forms.ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private System.Windows.Forms.ToolStripMenuItem tsbExport;
        private System.Windows.Forms.ToolStripMenuItem txMenuCopyOrderCode;
        private System.Windows.Forms.ToolStripMenuItem tsCopylogisticsNo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsReverseSelect;
        private System.Windows.Forms.ToolStripMenuItem tsClearSelect;
        private System.Windows.Forms.ToolStripMenuItem tsPruIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurOut;
        private System.Windows.Forms.ToolStripMenuItem tsSOut;
        private System.Windows.Forms.ToolStripMenuItem tsSIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsNewDownloadTask1;
        private System.Windows.Forms.ToolStripMenuItem tsNewUploadTask1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tsStockSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseIn;
        private System.Windows.Forms.ToolStripMenuItem tsPurchaseOut;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tsSaleOut;
        private System.Windows.Forms.ToolStripMenuItem tsSaleIn;
        private System.Windows.Forms.ToolStripMenuItem tsbLogisticsTmp;
        private System.Windows.Forms.ToolStripMenuItem tsmStockDeliveryTmpSet;
        private System.Windows.Forms.ToolStripMenuItem tsbStocksSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem tsbSysSetting;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripDropDownButton tsdSysSetting;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSetting;
        private System.Windows.Forms.ToolStripMenuItem tsManageLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsManagerDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsManagerSender;
        private System.Windows.Forms.ToolStripMenuItem tsProductShortName;
        private System.Windows.Forms.ToolStripMenuItem tsColumnVisableSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ComboBox cmbExpressCompany;
        private DevExpress.XtraEditors.TextEdit txtCustomer_3;
        private DevExpress.XtraEditors.LabelControl lblCustomer_3;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.TextEdit txtCellPhone;
        private DevExpress.XtraEditors.LabelControl lblCellPhone;
        private DevExpress.XtraEditors.TextEdit txtInvoiceHead;
        private DevExpress.XtraEditors.LabelControl lblInvoiceHead;
        private DevExpress.XtraEditors.TextEdit txtReceiver;
        private DevExpress.XtraEditors.LabelControl lblReceiver;
        private DevExpress.XtraEditors.TextEdit txtlogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtCustomer_2;
        private DevExpress.XtraEditors.TextEdit txtStreetAddress;
        private DevExpress.XtraEditors.LabelControl lblCustomer_2;
        private DevExpress.XtraEditors.LabelControl lblStreeAddress;
        private DevExpress.XtraEditors.LabelControl lblLogisticsNo;
        private DevExpress.XtraEditors.TextEdit txtCustomer_1;
        private DevExpress.XtraEditors.TextEdit txtZipCode;
        private DevExpress.XtraEditors.SimpleButton btnSettingCity;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCustomer_1;
        private DevExpress.XtraEditors.LabelControl lblZipCode;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblExpressCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.TextEdit txtSearchCondition;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.MemoEdit txtSellerRemark;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsdPrintTogher;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage tabBaseInfo;
        private DevExpress.XtraTab.XtraTabPage tabExpressInfo;
        public Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox dgvOrderList;
        private System.Windows.Forms.ContextMenuStrip contextMenuOrderProduct;
        private System.Windows.Forms.ToolStripMenuItem tsCopyProductName;
        private System.Windows.Forms.Button btnFollowLogistic;
        private DevExpress.XtraTab.XtraTabPage tabExpressQuery;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtExpressCompanyName;
        private DevExpress.XtraEditors.TextEdit txtSendGoodsTime;
        private System.Windows.Forms.Label lblSendGoodsTime;
        private System.Windows.Forms.DataGridView dgvPackageFollowing;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperationAddress;
        private System.Windows.Forms.Button btnSearchOutlets;
        private System.Windows.Forms.Label lblLogisticNumber;
        private DevExpress.XtraEditors.TextEdit txtLogististNumber;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnGotoPageSearch;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteOrder;
        private System.Windows.Forms.ToolStripMenuItem tsAbandonOrder;
        private System.Windows.Forms.ToolStripMenuItem tsRecoveryOrder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 批量修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsBatchEditSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsBatchSenderInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintTogher;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsDeliveryNotPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private DevExpress.XtraEditors.TextEdit txtOrderTime;
        private System.Windows.Forms.ToolStripMenuItem tsCanDzmdManage;
        private System.Windows.Forms.ToolStripButton tsdPrintLogistics;
        private System.Windows.Forms.ToolStripMenuItem tsCancelWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsDefaultProvince;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem tsGetNewWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsSetDzmdAccount;
        private System.Windows.Forms.ToolStripMenuItem tsCancelMailNo;
        private DevExpress.XtraEditors.LabelControl lblTotalPrice;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private System.Windows.Forms.ToolStripDropDownButton tsdBatchEdit;
        private System.Windows.Forms.ToolStripMenuItem tsPrintInfo;
        private System.Windows.Forms.ToolStripMenuItem tsSellerRemark;
        private System.Windows.Forms.ToolStripMenuItem tsSellerInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private System.Windows.Forms.ToolStripMenuItem tsBatchDelete;
        private System.Windows.Forms.ToolStripButton tspExport;
        private System.Windows.Forms.DateTimePicker staTime;
        private DevExpress.XtraEditors.SimpleButton btnHighSearch;
        private System.Windows.Forms.DateTimePicker endTime;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPayTime;
        private System.Windows.Forms.DataGridView dgvOrderProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn childOrderCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShopId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOnlineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn bill_orderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductShortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellProp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProductCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreferential;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefoundState;
        private System.Windows.Forms.ToolStripMenuItem tsSetDGVBackColor;
        private System.Windows.Forms.ToolStripMenuItem tsCopyOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintedLogisticsNo;
        private DevExpress.XtraEditors.SimpleButton btnSearchMissedOrder;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSplitLogistics;
        private DevExpress.XtraEditors.TextEdit txtSplitCode;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ToolStripMenuItem tsExpressTransferSet;
        private System.Windows.Forms.ToolStripMenuItem tsSetSFAccount;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillCount;
        private System.Windows.Forms.ToolStripMenuItem tsCreateGYLOrder;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem tsdPrintDelivery;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBillOfLoading;
        private System.Windows.Forms.ToolStripMenuItem tsTMSInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsPrintBottomSheet;
        private System.Windows.Forms.ToolStripMenuItem tsSetJDCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintSuperZoneOrder;
        private System.Windows.Forms.ToolStripMenuItem tsSetAlphaInfo;
        private System.Windows.Forms.ToolStripMenuItem tsKdnServiceSet;
        private System.Windows.Forms.ToolStripMenuItem tsCancelPddWaybillCode;
        private System.Windows.Forms.ToolStripButton tsbScan;
        private DevExpress.XtraEditors.SimpleButton btnScanSearch;
        private System.Windows.Forms.Label lblSelectCount;
        private DevExpress.XtraEditors.SimpleButton btnResetPageSize;
        private DevExpress.XtraEditors.TextEdit txtPage;
        private DevExpress.XtraEditors.LabelControl lblPageMessage;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnturn;
        private DevExpress.XtraEditors.SimpleButton btnPrev;
        private System.Windows.Forms.ToolStripMenuItem 订单数据迁移ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsDeleteHistoryOrder;
        private System.Windows.Forms.ToolStripMenuItem tsNotPddInfoSet;
        private System.Windows.Forms.ToolStripMenuItem tsResetDistrict;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem tsWaybillShare;
        private System.Windows.Forms.ToolStripMenuItem tsCancelDYWaybillCode;
        private System.Windows.Forms.ToolStripMenuItem tsPrintLog;
        /// <summary>
        /// These custom combo boxes are filled through DrawPanel with Bean items and are read and
        /// set by a string SelectedValue, as the Initcmb methods below do.
        /// </summary>
        private jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox cmbOrderState;
        private jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox cmbSorting;
        private jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox cmbOrderTime;
        private jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox cmbSearchCondition;
        private jalrero.OrderCommon.Common.PublicControl.UcCustomizeComboBox cmbUnite;

        public OrderListView()
        {
            // Must run before the next two calls, which work on controls such as
            // splitContainerForAll and btnSave that InitializeComponent sets up.
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
        }

        /// <summary>
        /// The selection handler, the tracking query and the city button all call this without a
        /// null check, so it has to be set before any of them runs.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        bool ShopHasChange(IList<Renrafen.CommonUtil.BeanWithImg> shopListImg)
        {
            return false;
        }

        Dictionary<string, string> _dicUnite = new Dictionary<string, string>();

        public void InitcmbShop(IList<Renrafen.CommonUtil.BeanWithImg> shopListImg)
        {
            //判断店铺和缓存中的店铺是否一致，不一致的情况下，才重新绘制控件，避免没有必要的重绘控件
            bool isChange = ShopHasChange(shopListImg);
            if (!isChange) return;
        }

        public void InitcmbOrderState(IList<Renrafen.CommonUtil.Bean> orderStateList)
        {
            // A null list leaves the existing items and selection in place.
            if (orderStateList != null)
            {
                cmbOrderState.DrawPanel(orderStateList);
                // Picks the item whose Value is "0" as the starting state. The handler is not
                // attached yet, so this choice does not trigger it.
                cmbOrderState.SelectedValue = "0";
            }
            // Subscribes even when orderStateList is null. Each call adds one more subscription,
            // so calling this method twice would run the handler twice per change.
            this.cmbOrderState.SelectedIndexChanged += new System.EventHandler(this.cmbOrderState_SelectedIndexChanged);
        }

        public void InitcmbSorting()
        {
            // Clears any earlier binding before the items are rebuilt. The sort options are fixed
            // here rather than supplied by the presenter.
            cmbSorting.DataSource = null;
            IList<Bean> dataList = new List<Bean>();
            // Each Bean pairs display text with a value string, and the value, not the position,
            // identifies the sort. The seven options run from "0" to "6" in display order, so
            // relabeling an item is harmless but renumbering one changes which sort it stands for.
            dataList.Add(new Bean("按下单时间排序", "0"));
            dataList.Add(new Bean("按付款时间排序", "1"));
            dataList.Add(new Bean("按交易类型排序", "2"));
            dataList.Add(new Bean("按收货人所在地区排序", "3"));
            dataList.Add(new Bean("按配送方式排序", "4"));
            dataList.Add(new Bean("按快递单打印状态排序", "5"));
            dataList.Add(new Bean("按发货单打印状态排序", "6"));

            cmbSorting.DrawPanel(dataList);
            // Attached after DrawPanel so drawing the items cannot reach
            // cmbSorting_SelectedIndexChanged. As with the other Initcmb methods, a second call
            // would attach a second handler.
            this.cmbSorting.SelectedIndexChanged += new System.EventHandler(this.cmbSorting_SelectedIndexChanged);
        }

        public void InitcmbSearchCondition()
        {
            cmbSearchCondition.DataSource = null;
            IList<Bean> dataList = new List<Bean>();
            // Blank first item carrying "-1", which gives the list an entry with no text.
            dataList.Add(new Bean("", "-1"));
            dataList.Add(new Bean("可合并订单排在一起", "1"));
            dataList.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DrawPanel(dataList);
            this.cmbSearchCondition.SelectedIndexChanged += new System.EventHandler(this.cmbSearchCondition_SelectedIndexChanged);
        }

        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            IList<Bean> dataList = new List<Bean>();
            // The blank entry "0" comes first, but the remaining values are not in display order
            // (1, 4, 5, 6, 2, 3). For example, choosing the third row, 仅显示不可合并订单, yields "4", so
            // code reacting to this combo has to go by SelectedValue, not by index.
            dataList.Add(new Bean("", "0"));
            dataList.Add(new Bean("仅显示可合并订单", "1"));
            dataList.Add(new Bean("仅显示不可合并订单", "4"));
            dataList.Add(new Bean("仅显示有卖家备注订单", "5"));
            dataList.Add(new Bean("仅显示无卖家备注订单", "6"));
            // The two quantity filters carry "2" and "3" even though they are listed last, after
            // the remark filters "5" and "6".
            dataList.Add(new Bean("仅显示数量大于1的订单", "2"));
            dataList.Add(new Bean("仅显示数量等于1订单", "3"));
            cmbUnite.DrawPanel(dataList);
            this.cmbUnite.SelectedIndexChanged += new System.EventHandler(this.cmbUnite_SelectedIndexChanged);
        }

        public void InitcmbPrintState(IList<Renrafen.CommonUtil.Bean> printStateList)
        {
        }
        public void InitcmbOrderTime(IList<Renrafen.CommonUtil.Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DrawPanel(allOrderTimeList);
                // Starts on the item whose Value is "-1". It is set before the handler is attached
                // below, so it does not trigger it.
                cmbOrderTime.SelectedValue = "-1";
            }
            // AddDays keeps the time of day, so a call at 14:00 sets the start to 14:00 three days
            // back. This runs even when the list is null, and endTime is not touched here.
            staTime.Value = System.DateTime.Now.AddDays(-3);//起始时间默认为当前时间前3天
            this.cmbOrderTime.SelectedIndexChanged += new System.EventHandler(this.cmbOrderTime_SelectedIndexChanged);
        }

        public void InitcmbEvolateImage()
        {
            List<Renrafen.CommonUtil.BeanWithImg> lst = new List<BeanWithImg>();
            BeanWithImg noNoteItem = new BeanWithImg
            {
                Img = Resources.备注_0,
                Value = "0",
            };
            lst.Add(noNoteItem);

            BeanWithImg normalItem = new BeanWithImg
            {
                Img = Resources.备注_1,
                Value = "1",
            };
            lst.Add(normalItem);

            BeanWithImg lowItem = new BeanWithImg()
            {
                Img = Resources.备注_4,
                Value = "2",
            };
            lst.Add(lowItem);

            BeanWithImg highItem = new BeanWithImg()
            {
                Img = Resources.备注_3,
                Value = "3",
            };
            lst.Add(highItem);

            BeanWithImg mediumItem = new BeanWithImg()
            {
                Img = Resources.备注_2,
                Value = "4",
            };
            lst.Add(mediumItem);

            BeanWithImg redItem = new BeanWithImg()
            {
                Img = Resources.备注_5,
                Value = "5",
            };
            lst.Add(redItem);
        }

        public void InitcmbExpressCompany(IList<Renrafen.CommonUtil.Bean> expressCompanyList)
        {
            // A null list leaves the combo bound to whatever it had before.
            if (expressCompanyList != null)
            {
                // Binding a fresh empty list first makes the next assignment a real change of
                // DataSource, so the items are rebuilt even if the same list object as before is
                // passed in.
                this.cmbExpressCompany.DataSource = new List<Renrafen.CommonUtil.Bean>();
                this.cmbExpressCompany.DataSource = expressCompanyList;
                // Bean exposes Name and Value, which become the shown text and the SelectedValue.
                this.cmbExpressCompany.DisplayMember = "Name";
                this.cmbExpressCompany.ValueMember = "Value";
                // Setting SelectedIndex to 0 on an empty list would throw, hence the count check.
                // An empty list leaves nothing selected.
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }

      

        /// <summary>
        /// 选择订单触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // The count label is refreshed before the NotCauseSelectionChanged check, so it stays
            // current even when a selection change skips the detail reload.
            int selectCount = dgvOrderList.SelectedRows.Count;
            lblSelectCount.Text = "当前选中 " + selectCount + " 条订单";
            // Right-aligns the label with the grid's right edge and keeps its Y. With the grid at
            // X 10 and 800 wide and the label 150 wide, the label moves to X 660. Text is set
            // first, so an auto-sized label is placed by the width of its new text.
            int locationX = dgvOrderList.Location.X + dgvOrderList.Width;
            lblSelectCount.Location = new Point(locationX - lblSelectCount.Width, lblSelectCount.Location.Y);
            //如果导致改变单行选中的状态不为真时，直接返回。
            if (dgvOrderList.NotCauseSelectionChanged) return;

            // Cleared first so that an empty selection leaves no order id behind. _sysId, the
            // detail fields and btnSave keep their last state.
            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                // Only the first entry of SelectedRows is read, even when several rows are
                // selected. Its colOrderId and colSysId cells give the two ids.
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                // The presenter loads the details for this id. This method itself fills none of
                // the base info text boxes.
                OrderListPresenter.LoadOrderDetails(_orderId);
                // Tracking is only looked up while the express query tab is showing, so browsing
                // rows on other tabs makes no tracking queries.
                if (TabControl.SelectedTabPage == tabExpressQuery)
                {
                    string logisticsNo = DataConvert.ToString(dgvOrderList.SelectedRows[0].Cells["collogisticsNo"].Value);
                    // The send time is turned into year-month-day hour:minute:second text before
                    // it is shown.
                    string sendGoodsTime = DataConvert.ToDateTime(dgvOrderList.SelectedRows[0].Cells["colSendGoodsTime"].Value).ToString("yyyy-MM-dd HH:mm:ss");
                    if (!string.IsNullOrEmpty(logisticsNo)) //根据物流单号查询物流信息
                    {
                        LoadPackageOpreationInfo(logisticsNo, sendGoodsTime);
                    }
                    else //清空物流信息
                    {
                        ClearPackageOperationInfo();
                    }
                }
                // btnSave is only enabled here; this handler never disables it.
                this.btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// 清空物流信息
        /// </summary>
        private void ClearPackageOperationInfo()
        {
            txtExpressCompanyName.Text = string.Empty;
            txtSendGoodsTime.Text = string.Empty;
            txtLogististNumber.Text = string.Empty;
            // Restores the default heading, which also replaces a failure message left by an
            // earlier query.
            lblMessage.Text = "物流信息";
            dgvPackageFollowing.Rows.Clear();
        }

        /// <summary>
        /// Tracking cache keyed by logistics number. Each value holds one entry whose key is the
        /// heading text shown with the result and whose value is the detail list, so a cache hit
        /// restores both. Entries are never removed, so each number is queried at most once for the
        /// life of this control, including numbers whose query failed.
        /// </summary>
        Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();


        /// <summary>
        /// 根据物流单号查询物流单的物流信息
        /// </summary>
        /// <param name="logististNo"></param>
        private void LoadPackageOpreationInfo(string logististNo, string sendGoodsTime)
        {
            // The company name comes from _expressCompany, not from the selected row, and is set
            // before the cache lookup.
            txtExpressCompanyName.Text = _expressCompany;
            txtSendGoodsTime.Text = sendGoodsTime;
            txtLogististNumber.Text = logististNo;
            IList<DeliveryDetails> packageInfo = null;
            Dictionary<string, IList<DeliveryDetails>> dic = new Dictionary<string, IList<DeliveryDetails>>();
            var errorMsg = ""; //快递查询接口返回的错误信息
            // Only a number not yet in the cache goes to the presenter.
            if (!expressInfoDic.ContainsKey(logististNo))
            {
                // errorMsg is filled through ref. The literal "ok" marks success; any other text,
                // including the initial empty string if the presenter leaves it unchanged, shows
                // the failure heading.
                packageInfo = OrderListPresenter.GetPackageDeliveryInfo(logististNo, _expressCompanyId, ref errorMsg);
                if (errorMsg != "ok")
                {
                    lblMessage.Text = "查询物流信息失败，建议点击官网查询按钮到官网查询";
                }
                else
                {
                    lblMessage.Text = "物流信息";
                }
                // The heading just chosen becomes the key, so a later cache hit shows the same
                // success or failure text without a new query.
                dic.Add(lblMessage.Text, packageInfo);
                expressInfoDic.Add(logististNo, dic);
            }
            else
            {
                dic = expressInfoDic[logististNo];

                // The inner dictionary holds a single entry, so the loop reads that entry and
                // stops.
                foreach (KeyValuePair<string, IList<DeliveryDetails>> item in dic)
                {
                    packageInfo = item.Value;
                    lblMessage.Text = item.Key;
                    break;
                }
            }
            DataGridViewRow row;
            int index = 0;
            // Rows from the previous order are removed before refilling. One row is added per
            // detail, so three details give three rows, each with ftime under colOperation and
            // context under colOperationAddress.
            dgvPackageFollowing.Rows.Clear();
            for (int i = 0; i < packageInfo.Count; i++)
            {
                index = dgvPackageFollowing.Rows.Add();
                row = dgvPackageFollowing.Rows[index];
                row.Cells["colOperation"].Value = packageInfo[i].ftime;
                row.Cells["colOperationAddress"].Value = packageInfo[i].context;
            }
        }

        /// <summary>
        /// 点击查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The button and the Enter key in txtSearchCondition share SearchData, so both run the
            // same search.
            SearchData();
        }

        /// <summary>
        /// 搜索框回车，直接搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return is the same value as Keys.Enter, so either Enter key triggers the
            // search. Other keys pass through untouched.
            if (e.KeyCode == Keys.Return)
            {
                SearchData();
            }
        }

        
        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Uses _sysId from the last selected row. Before any row has been selected, it is 0.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
    }
}
