/*
 * Hosts the order list screen: a grid of orders, filter and sort combo boxes, and a detail pane
 * for the selected order, with the presenter in OrderListPresenter doing the loading and
 * searching. The Init* methods are called from outside with lists to fill the combo boxes, and
 * each one attaches its SelectedIndexChanged handler after filling, so that filling does not start
 * a search. When the selected grid row changes, the order id is read from the row, the presenter
 * is asked for that order's details, and the detail controls are enabled or disabled from the
 * row's state and delete flag. Search requests from the button, the Enter key and the district
 * filter all go to SearchData.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.OrderCommon.Common.PublicControl;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.KSOrderPrint.View
{
    public partial class OrderListView : XtraUserControl
    {
        /// <summary>
        /// Id of the order in the first selected grid row; reset to 0 on every handled selection
        /// change and stays 0 when no row is selected.
        /// </summary>
        private int _orderId;
        private IList<Sys_shop> _shopList;
        /// <summary>
        /// Readonly fixes only the reference; the list's contents can still be added to or cleared.
        /// </summary>
        private readonly List<string> _allColumns = new List<string>();
        /// <summary>
        /// Read from the selected row's colSysId cell and passed to the presenter by
        /// btnSettingCity_Click; unlike _orderId it is not reset when the selection becomes empty,
        /// so it keeps the last selected row's value.
        /// </summary>
        private int _sysId;
        private string _expressCompany = string.Empty;
        private string _sendGoodsTime = string.Empty;
        private bool _isUnite;
        /// <summary>
        /// Two levels of string keys, each pair leading to a list of DeliveryDetails.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();
        private Color defaultColorForFirst = Color.White;
        private Color defaultColorForSecond = Color.White;

        Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
        private int _pageCount;
        /// <summary>
        /// Keyed by bool, so it holds at most two entries, one for true and one for false.
        /// </summary>
        public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();
        private int _pageNum;
        private bool _isTurnPage = false;

        private int _orderCount;

        private int _pageSize;

        /// <summary>
        /// Static, so one value is shared by every OrderListView instance and kept after an
        /// instance is disposed.
        /// </summary>
        public static OrderAndProductDetailEntity preOrderEntity;
        /// <summary>
        /// Static like preOrderEntity: every instance reads and writes the same list.
        /// </summary>
        public static IList<Bill_order> sortingBillOrderList;

        private System.ComponentModel.IContainer components;
        private BarAndDockingController barAndDockingController1;
        private SplitContainer splitContainerForAll;
        private SimpleButton btnRedownloadOrder;
        private SimpleButton btnSave;
        private ContextMenuStrip contextMenuOrder;
        private ToolStripMenuItem tsMenuSelectOrderForOnePerson;
        private ToolStripMenuItem tsbExport;
        private ToolStripMenuItem txMenuCopyOrderCode;
        private ToolStripMenuItem tsCopylogisticsNo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsSelectAll;
        private ToolStripMenuItem tsReverseSelect;
        private ToolStripMenuItem tsClearSelect;
        private ToolStripMenuItem tsReDownloadOrder;
        private ToolStripMenuItem tsPruIn;
        private ToolStripMenuItem tsPurOut;
        private ToolStripMenuItem tsSOut;
        private ToolStripMenuItem tsSIn;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem tsNewDownloadTask1;
        private ToolStripMenuItem tsNewUploadTask1;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem tsStockSearch;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsPurchaseIn;
        private ToolStripMenuItem tsPurchaseOut;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem tsSaleOut;
        private ToolStripMenuItem tsSaleIn;
        private ToolStripMenuItem tsbLogisticsTmp;
        private ToolStripMenuItem tsmStockDeliveryTmpSet;
        private ToolStripMenuItem tsbStocksSetting;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsbSysSetting;
        private Panel panelSearch;
        private Panel panel1;
        private ToolStrip tsMain;
        private ToolStripButton tsbDownload;
        private ToolStripDropDownButton tsdBatchEdit;
        private ToolStripMenuItem tsPrintInfo;
        private ToolStripMenuItem tsSellerRemark;
        private ToolStripMenuItem tsSellerInfo;
        private ToolStripMenuItem tsBatchDelete;
        private ToolStripButton tsbBatchSendGoods;
        private ToolStripDropDownButton tsdSysSetting;
        private ToolStripMenuItem tsPrintSetting;
        private ToolStripMenuItem tsManageLogistics;
        private ToolStripMenuItem tsManagerDelivery;
        private ToolStripMenuItem tsManagerSender;
        private ToolStripMenuItem tsProductShortName;
        private ToolStripMenuItem tsColumnVisableSetting;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private SimpleButton btnHighSearch;
        private TextEdit txtSearchCondition;
        private SimpleButton btnSearch;
        private RenrafenComboBoxWithImg cmbShop;
        private TableLayoutPanel tableLayoutPanel3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsdPrintTogher;
        private ToolStripSeparator toolStripSeparator8;
        public RenrafenDataGridViewWithCheckBox dgvOrderList;
        private ContextMenuStrip contextMenuOrderProduct;
        private ToolStripMenuItem tsCopyProductName;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem tsDeleteOrder;
        private ToolStripMenuItem tsAbandonOrder;
        private ToolStripMenuItem tsRecoveryOrder;
        private ToolStripMenuItem tsBatchSendGoods;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem 批量修改ToolStripMenuItem;
        private ToolStripMenuItem tsBatchEditPrintInfo;
        private ToolStripMenuItem tsBatchEditSellerRemark;
        private ToolStripMenuItem tsBatchSenderInfo;
        private ToolStripMenuItem tsBatchEovalute;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsPrintLogistics;
        private ToolStripMenuItem tsPrintDelivery;
        private ToolStripMenuItem tsPrintTogher;
        private ToolStripMenuItem tsSetLogisticsPrinted;
        private ToolStripMenuItem tsSetLogisticsNotPrinted;
        private ToolStripMenuItem tsSetDeliveryPrinted;
        private ToolStripMenuItem tsDeliveryNotPrint;
        private ToolStripMenuItem tsbSetLogisticsPrinted;
        private ToolStripMenuItem tsbSetLogisticsNotPrinted;
        private ToolStripMenuItem tsbSetDeliveryPrinted;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tsCanDzmdManage;
        private ToolStripButton tsdPrintLogistics;
        private ToolStripMenuItem tsCancelWaybillCode;
        private ToolStripMenuItem tsDefaultProvince;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem tsGetNewWaybillCode;
        private ToolStripMenuItem tsSetDzmdAccount;
        private ToolStripMenuItem tsCancelMailNo;
        private ToolStripMenuItem tsSetDGVBackColor;
        private XtraTabControl TabControl;
        private XtraTabPage tabBaseInfo;
        private SplitContainer splitContainerForBaseInfo;
        private TableLayoutPanel tableLayoutPanel2;
        private LabelControl lblStreeAddress;
        private SimpleButton btnSettingCity;
        private TextEdit txtCity;
        private LabelControl lblCity;
        private TextEdit txtlogisticsNo;
        private LabelControl lblLogisticsNo;
        private TextEdit txtCellPhone;
        private LabelControl lblCellPhone;
        private LabelControl lblReceiver;
        private TextEdit txtOrderCode;
        private LabelControl lblOrderCode;
        private TextEdit txtPayTotalPrice;
        private LabelControl lblPayTotalPrice;
        private LabelControl lblExpressCompany;
        private ComboBox cmbExpressCompany;
        private TextEdit txtReceiver;
        private TextEdit txtStreetAddress;
        private DataGridView dgvOrderProduct;
        private LabelControl labelControl2;
        private TextEdit txtCreatTime;
        private LabelControl labelControl3;
        private TextEdit txtPreferential;
        private LabelControl labelControl1;
        private TextEdit txtPostFee;
        private LabelControl labelControl4;
        private TextEdit txtTotalPrice;
        private LabelControl lblSellerRemark;
        private MemoEdit txtSellerRemark;
        private ToolStripMenuItem tsPrintedLogisticsNo;
        private ToolStripMenuItem toolStripSmsSend;
        private TextEdit txtBuyerMessage;
        private LabelControl labelControl5;
        private SimpleButton btnSearchMissedOrder;
        private ToolStripMenuItem tsPrintSplitLogistics;
        private ToolStripDropDownButton toolStripSplitBtDelete;
        private ToolStripMenuItem ToolStripMenuItemDeleteOrders;
        private ToolStripMenuItem 删除订单ToolStripMenuItem;
        private SimpleButton btSortSetting;
        private ToolStripMenuItem ToolStripMenuItemUinteSetting;
        private Label lblSelectCount;
        private SimpleButton btnResetPageSize;
        private TextEdit txtPage;
        private LabelControl lblPageMessage;
        private LabelControl labelControl6;
        private SimpleButton btnNext;
        private SimpleButton btnturn;
        private SimpleButton btnPrev;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colOnlineKey;
        private DataGridViewTextBoxColumn colShopId;
        private DataGridViewTextBoxColumn bill_orderId;
        private DataGridViewImageColumn lblImage;
        private DataGridViewTextBoxColumn colProductName;
        private DataGridViewTextBoxColumn colProductShortName;
        private DataGridViewTextBoxColumn colSellProp;
        private DataGridViewTextBoxColumn colProductCode;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colNums;
        private DataGridViewTextBoxColumn colPreferential;
        private DataGridViewTextBoxColumn colTotalPrice;
        private DataGridViewTextBoxColumn RefundState;
        private ToolStripMenuItem tsExpressTransferSet;
        private ToolStripMenuItem tsSetSFAccount;
        private ToolStripMenuItem tsWaybillCount;
        private ToolStripMenuItem tsCreateGYLOrder;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem tsdPrintDelivery;
        private ToolStripMenuItem tsPrintBillOfLoading;
        private ToolStripMenuItem tsTMSInfoSet;
        private ToolStripMenuItem tsKdnServiceSet;
        private ToolStripMenuItem tsNotPddInfoSet;
        private ToolStripMenuItem tsCancelPddWaybillCode;
        private ToolStripMenuItem ToolSearchExpress;
        private ToolStripMenuItem tsSetJDCode;
        private ToolStripMenuItem tsExpressCheck;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem tsWaybillShare;
        private ToolStripMenuItem 设置订单已发货ToolStripMenuItem;
        private ToolStripMenuItem tsbSetDeliveryNotPrinted;
        private ToolStripMenuItem tsbSetOrderGoods;
        private ToolStripMenuItem tsRefPrintLogistics;
        private UcCustomizeComboBox cmbDistrictScreening;
        private UcCustomizeComboBox cmbOrderState;
        private UcCustomizeComboBox cmbPrintState;
        private UcCustomizeComboBox cmbSorting;
        private UcCustomizeComboBox cmbOrderTime;
        private UcCustomizeComboBox cmbUnite;
        private UcCustomizeComboBox cmbSearchCondition;
        private SimpleButton btnShowPhone;
        private SimpleButton btnShowName;
        private SimpleButton btnShowAddress;
        private ToolStripMenuItem tsProductSellPropertys;

        public OrderListView()
        {
            // Designer-created controls exist only after this call, so every following line that
            // touches a control must stay below it.
            InitializeComponent();
            InitFrozenColumn();
            // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
            // makes taller than the 250 px that splitContainerForAll_Paint pins it at
            Jalrero.OrderCommon.Common.DetailPane.Pin(splitContainerForAll, splitContainerForAll_Paint, btnSave);
            // Starts the view with _isPringRefund set to false.
            _isPringRefund = false;
        }

        /// <summary>
        /// Set from outside after construction; the event handlers call it without a null check, so
        /// it must be assigned before the user can change a selection or press a button.
        /// </summary>
        public IOrderListPresenter OrderListPresenter { get; set; }

        private Timer _timerStartPreferential;
        private bool _isPringRefund;

        /// <summary>
        /// Compares the new shop list with the combo box's current DataSource by Value only: counts
        /// must match and each current Value must appear in the new list. Order and images are
        /// ignored, so [A,B] against [B,A] returns false; with duplicates, [A,A] against [A,B] also
        /// returns false, since both A entries are found.
        /// </summary>
        private bool ShopHasChange(IList<BeanWithImg> shopListImg)
        {
            // If both sides are null, this check fails and the method returns false at the
            // both-null check further down.
            if (cmbShop.DataSource == null && shopListImg != null)
            {
                return true;
            }
            // A DataSource of any other type gives null here and counts as "no current list".
            IList<BeanWithImg> srcList = cmbShop.DataSource as IList<BeanWithImg>;
            if ((shopListImg == null && srcList != null) || (shopListImg != null && srcList == null))
            {
                return true;
            }
            if (shopListImg == null && srcList == null)
            {
                return false;
            }
            if (srcList.Count != shopListImg.Count)
            {
                return true;
            }
            for (int i = 0; i < srcList.Count; i++)
            {
                bool isExist = false;
                for (int j = 0; j < shopListImg.Count; j++)
                {
                    if (srcList[i].Value == shopListImg[j].Value)
                    {
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rebinds the shop combo only when ShopHasChange reports a difference, keeping the
        /// previously selected shop when there was one.
        /// </summary>
        public void InitcmbShop(IList<BeanWithImg> shopListImg)
        {
            if (!ShopHasChange(shopListImg))
            {
                return;
            }
            string selectShopId = string.Empty;
            try
            {
                //重新加载时解除绑定，防止绑定触发事件造成重复加载order list
                cmbShop.SelectedIndexChanged -= cmbShop_SelectedIndexChanged;
            }
            catch
            {
            }
            // The selected value is captured before DataSource is replaced, because rebinding
            // changes the selection.
            if (cmbShop.SelectedIndex != -1)
            {
                selectShopId = DataConvert.ToString(cmbShop.SelectedValue);
            }
            if (shopListImg != null)
            {
                // Binding an empty list first makes the control rebind even if shopListImg is the
                // same object as the current source.
                cmbShop.DataSource = new List<BeanWithImg>();
                cmbShop.DataSource = shopListImg;
                // With no earlier selection the first shop is picked; this assumes the new list
                // has at least one entry, otherwise index 0 is out of range.
                if (String.IsNullOrEmpty(selectShopId))
                {
                    cmbShop.SelectedIndex = 0;
                }
                else
                {
                    cmbShop.SelectedValue = selectShopId;
                }
            }
            // Re-attached even when shopListImg is null; the -= above and this += together keep
            // one subscription per call.
            cmbShop.SelectedIndexChanged += cmbShop_SelectedIndexChanged;
        }

        /// <summary>
        /// Adds two sentinel entries to the caller's list itself: "-2" at the end and "-1" at the
        /// front. Calling again with the same list adds them again. Example: [P1,P2] becomes
        /// [all(-1),P1,P2,settings(-2)].
        /// </summary>
        public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
        {
            if (districtScreeningList != null)
            {
                // Detached while drawing so that a change fired by DrawPanel does not start a
                // search.
                cmbDistrictScreening.SelectedIndexChanged -= cmbDistrictScreening_SelectedIndexChanged;
                var temp = new Bean();
                temp.Name = "设置筛选条件";
                temp.Value = "-2";
                districtScreeningList.Add(temp);
                temp = new Bean();
                temp.Name = "所有省份";
                temp.Value = "-1";
                districtScreeningList.Insert(0, temp);
                cmbDistrictScreening.DrawPanel(districtScreeningList);
                cmbDistrictScreening.SelectedIndexChanged += cmbDistrictScreening_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Value "-2" opens the district-screening setup instead of searching; "-1" and real
        /// province values all run SearchData.
        /// </summary>
        public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
        {
            Bean objSelected = cmbDistrictScreening.SelectedItem as Bean;
            if (objSelected != null)
            {
                if (objSelected.Value != "-2")
                {
                    SearchData();
                }
                else
                {
                    OrderListPresenter.ShowDistrictScreeningView();
                }
            }
        }

        /// <summary>
        /// The default "3" is chosen before the handler is attached, so setting it does not start a
        /// search. Each call adds another subscription, even when the list is null, so the method
        /// is meant to run once.
        /// </summary>
        public void InitcmbOrderState(IList<Bean> orderStateList)
        {
            if (orderStateList != null)
            {
                cmbOrderState.DrawPanel(orderStateList);
                cmbOrderState.SelectedValue = "3";
            }
            cmbOrderState.SelectedIndexChanged += cmbOrderState_SelectedIndexChanged;
        }

        /// <summary>
        /// The sort codes run "0" to "6" in the order shown, so the item position and its code are
        /// the same; inserting an item in the middle would shift that match.
        /// </summary>
        public void InitcmbSorting()
        {
            // The old source is cleared before DrawPanel draws the new items.
            cmbSorting.DataSource = null;
            IList<Bean> sortingList = new List<Bean>();
            sortingList.Add(new Bean("按下单时间排序", "0"));
            sortingList.Add(new Bean("按付款时间排序", "1"));
            sortingList.Add(new Bean("按交易类型排序", "2"));
            sortingList.Add(new Bean("按收货人所在地区排序", "3"));
            sortingList.Add(new Bean("按配送方式排序", "4"));
            sortingList.Add(new Bean("按快递单打印状态排序", "5"));
            sortingList.Add(new Bean("按发货单打印状态排序", "6"));
            cmbSorting.DrawPanel(sortingList);
            // As with the other combos, this += has no matching -=, so a second call adds a second
            // handler.
            cmbSorting.SelectedIndexChanged += cmbSorting_SelectedIndexChanged;
        }

        /// <summary>
        /// 搜索条件: 相同销售属性订单排在一起
        /// </summary>
        public void InitcmbSearchCondition()
        {
            cmbSearchCondition.DataSource = null;
            IList<Bean> uniteList = new List<Bean>();
            uniteList.Add(new Bean("", "0"));
            uniteList.Add(new Bean("相同销售属性订单排在一起", "2"));
            cmbSearchCondition.DrawPanel(uniteList);
            cmbSearchCondition.SelectedIndexChanged += cmbSearchCondition_SelectedIndexChanged;
        }

        /// <summary>
        /// Codes here are not in display order: 1, 4, 5, 6, 2, 3. The meaning of each code is
        /// decided by whatever reads the selected value, not by the item's position.
        /// </summary>
        public void InitcmbUnite()
        {
            cmbUnite.DataSource = null;
            IList<Bean> uniteList = new List<Bean>();
            uniteList.Add(new Bean("", "0"));
            uniteList.Add(new Bean("仅显示可合并订单", "1"));
            uniteList.Add(new Bean("仅显示不可合并订单", "4"));
            uniteList.Add(new Bean("仅显示有卖家备注订单", "5"));
            uniteList.Add(new Bean("仅显示无卖家备注订单", "6"));
            uniteList.Add(new Bean("仅显示数量大于1的订单", "2"));
            uniteList.Add(new Bean("仅显示数量等于1的订单", "3"));
            cmbUnite.DrawPanel(uniteList);
            cmbUnite.SelectedIndexChanged += cmbUnite_SelectedIndexChanged;
        }

        /// <summary>
        /// Defaults to "-1" before the handler is attached, so setting the default does not trigger
        /// a reload.
        /// </summary>
        public void InitcmbPrintState(IList<Bean> printStateList)
        {
            if (printStateList != null)
            {
                cmbPrintState.DrawPanel(printStateList);
                cmbPrintState.SelectedValue = "-1";
            }
            cmbPrintState.SelectedIndexChanged += cmbPrintState_SelectedIndexChanged;
        }

        /// <summary>
        /// Defaults to "-1" before the handler is attached, for the same reason as the print-state
        /// combo.
        /// </summary>
        public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
        {
            if (allOrderTimeList != null)
            {
                cmbOrderTime.DrawPanel(allOrderTimeList);
                cmbOrderTime.SelectedValue = "-1";
            }
            cmbOrderTime.SelectedIndexChanged += cmbOrderTime_SelectedIndexChanged;
        }

        /// <summary>
        /// Pairs each value "0"–"5" with a resource image; the list is local to the method.
        /// </summary>
        public void InitcmbEvolateImage()
        {
            var list = new List<BeanWithImg>();
            var image0 = new BeanWithImg();
            image0.Img = Properties.Resources.备注_0;
            image0.Value = "0";
            list.Add(image0);
            var image1 = new BeanWithImg();
            image1.Img = Properties.Resources.备注_1;
            image1.Value = "1";
            list.Add(image1);
            // Value "2" uses the resource with suffix 4, and value "4" (below) uses suffix 2; the
            // other values match their suffixes.
            var image2 = new BeanWithImg();
            image2.Img = Properties.Resources.备注_4;
            image2.Value = "2";
            list.Add(image2);
            var image3 = new BeanWithImg();
            image3.Img = Properties.Resources.备注_3;
            image3.Value = "3";
            list.Add(image3);
            var image4 = new BeanWithImg();
            image4.Img = Properties.Resources.备注_2;
            image4.Value = "4";
            list.Add(image4);
            var image5 = new BeanWithImg();
            image5.Img = Properties.Resources.备注_5;
            image5.Value = "5";
            list.Add(image5);

        }

        /// <summary>
        /// An empty list clears the selection; a null list leaves the current binding as it is.
        /// </summary>
        public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
        {
            if (expressCompanyList != null)
            {
                // Binding an empty list first forces a rebind when the same list object is passed
                // again.
                cmbExpressCompany.DataSource = new List<Bean>();
                cmbExpressCompany.DataSource = expressCompanyList;
                cmbExpressCompany.DisplayMember = "Name";
                cmbExpressCompany.ValueMember = "Value";
                // Index 0 is set only when there is at least one entry, since setting it on an
                // empty source would fail.
                if (expressCompanyList.Count > 0)
                {
                    cmbExpressCompany.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// Turns a grid selection into a detail load for the first selected row. Row cells are read
        /// by column name, so renaming colOrderId, colSysId, colSate or isDelete breaks this
        /// handler.
        /// </summary>
        private void dgvOrderList_SelectionChanged(object sender, EventArgs e)
        {
            // Skips all work while the grid marks its selection change as not meant to be handled
            // here.
            if (dgvOrderList.NotCauseSelectionChanged)
            {
                return;
            }
            // The selected-count display is updated before the early exit for an empty selection,
            // so it still shows 0 when nothing is selected.
            SetDataGridViewSelectedCount();

            _orderId = 0;
            if (dgvOrderList.SelectedRows.Count > 0)
            {
                _orderId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colOrderId"].Value);
                _sysId = DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSysId"].Value);
                // Details are requested before the editable state is set, so the enable/disable
                // below applies to the controls the load has just filled.
                OrderListPresenter.LoadOrderDetails(_orderId);
                // Editing is allowed only for state 30 or 40 with isDelete not equal to 1.
                // Example: state 40 and isDelete 0 enables the controls; state 30 and isDelete 1
                // disables them; state 20 disables them whatever isDelete is.
                if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 30 || DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["colSate"].Value) == 40)
                {
                    if (DataConvert.ToInt(dgvOrderList.SelectedRows[0].Cells["isDelete"].Value) != 1)
                    {
                        DisableOrEnableDetailControls(true);
                    }
                    else
                    {
                        DisableOrEnableDetailControls(false);
                    }
                }
                else
                {
                    DisableOrEnableDetailControls(false);
                }
                // Save and redownload are enabled for any selected row, including read-only ones;
                // this handler does not disable them when the selection becomes empty.
                btnSave.Enabled = true;
                btnRedownloadOrder.Enabled = true;
            }

        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchData();
        }

        private void txtSearchCondition_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return starts a search; other keys pass through to the text box unchanged.
            if (e.KeyCode == Keys.Return)
            {
                SearchData();
            }
        }

        private void btnHighSearch_Click(object sender, EventArgs e)
        {
            // The detail pane is cleared after the presenter call returns, and only when the grid
            // has no selected row.
            OrderListPresenter.ShowHighSearchView();
            if (dgvOrderList.SelectedRows.Count <= 0)
            {
                ClearOrderProductDetail();
            }
        }

        private void btnSettingCity_Click(object sender, EventArgs e)
        {
            // Sends the last remembered _sysId, which can come from an earlier row if the
            // selection has since been cleared.
            OrderListPresenter.SettingLocationCity(_sysId);
        }
    }
}
