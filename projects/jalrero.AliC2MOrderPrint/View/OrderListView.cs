/*
 * Order-list screen built as a DevExpress user control: an order grid with a product grid, detail
 * tabs, toolbars, context menus and a row of filter combos. The public Init methods fill those
 * combos from Bean lists or fixed option lists. Most of them attach the SelectedIndexChanged
 * handler only after filling, so filling the combo does not itself trigger a reload. The shop and
 * district combos detach their handler while rebinding for the same reason. A district choice
 * either reruns SearchData or hands off to OrderListPresenter, so that property must be set before
 * the combos are used.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.Presenter.DataLogic;
using jalrero.AliC2MOrderPrint.View.Helper;
using jalrero.AliC2MOrderPrint.View.ImgeHandle;
using jalrero.AliC2MOrderPrint.View.Properties;
using jalrero.Common.HelperConfig;
using jalrero.Common.utlConvert;
using jalrero.Controls.Logistics;
using jalrero.OrderCommon.Common;
using jalrero.OrderCommon.Common.Common.Logistic;
using jalrero.OrderCommon.Common.PublicControl;
using jalrero.OrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbAccess;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.ProTable;
using Renrafen.ToolBox.DBUtility;
using Renrafen.ToolBox.GlobalUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Taobao.Top.Api.Domain;

namespace jalrero.AliC2MOrderPrint.View
{
  public partial class OrderListView : XtraUserControl
  {
    private int _orderId;
    private IList<Sys_shop> _shopList;
    private int _sysId;
    private int _expressCompanyId;
    private int _pageCount;
    private int _pageNum;
    private bool _isTurnPage;
    private int _orderCount;
    private int _pageSize;
    private int _totalCount;
    private int _monthCount;
    /// <summary>
    /// A WinForms timer, so its Tick runs on the UI thread, the same thread as the combo handlers
    /// in this class.
    /// </summary>
    private System.Windows.Forms.Timer _timerStartPreferential;
    private bool _isUnite;
    private bool _isPringCantSend;
    /// <summary>
    /// Static, so one value is shared by every OrderListView instance in the process rather than
    /// held per control.
    /// </summary>
    public static OrderAndProductDetailEntity preOrderEntity;
    private IContainer components;
    private BarAndDockingController barAndDockingController1;
    private SplitContainer splitContainerForAll;
    private SplitContainer splitContainerForBaseInfo;
    private LabelControl lblSellerRemark;
    private LabelControl lblBuyerMessage;
    private SimpleButton btnRedownloadOrder;
    private SimpleButton btnSave;
    private LabelControl lblEmail;
    private TextEdit txtEmail;
    private TextEdit txtBuyerMessage;
    private TextEdit txtTotalPrice;
    private TextEdit txtPayType;
    private TextEdit txtBuyerNick;
    private LabelControl lblTotalPrice;
    private LabelControl lblPayType;
    private LabelControl lblBuyerNick;
    private TextEdit txtPostFee;
    private TextEdit txtPaypal;
    private TextEdit txtOrderCode;
    private LabelControl lblPostFee;
    private LabelControl lblPaypal;
    private LabelControl lblOrderCode;
    private TextEdit txtPayTotalPrice;
    private TextEdit txtPaypalAccount;
    private LabelControl lblPayTotalPrice;
    private LabelControl lblPaypalTadeAccount;
    private LabelControl lblOrderTime;
    private DataGridView dgvOrderProduct;
    private RenrafenComboBoxWithImg cmbEvolateImage;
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
    private ToolStripButton tsbBatchEovalute;
    private ToolStripDropDownButton tsdSysSetting;
    private ToolStripMenuItem tsPrintSetting;
    private ToolStripMenuItem tsManageLogistics;
    private ToolStripMenuItem tsManagerDelivery;
    private ToolStripMenuItem tsManagerSender;
    private ToolStripMenuItem tsProductShortName;
    private ToolStripMenuItem tsColumnVisableSetting;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripSeparator toolStripSeparator5;
    private ComboBox cmbExpressCompany;
    private TextEdit txtCustomer_3;
    private LabelControl lblCustomer_3;
    private TextEdit txtPhone;
    private LabelControl lblPhone;
    private TextEdit txtCellPhone;
    private LabelControl lblCellPhone;
    private TextEdit txtInvoiceHead;
    private LabelControl lblInvoiceHead;
    private TextEdit txtReceiver;
    private LabelControl lblReceiver;
    private TextEdit txtlogisticsNo;
    private TextEdit txtCustomer_2;
    private TextEdit txtStreetAddress;
    private LabelControl lblCustomer_2;
    private LabelControl lblStreeAddress;
    private LabelControl lblLogisticsNo;
    private TextEdit txtCustomer_1;
    private TextEdit txtZipCode;
    private SimpleButton btnSettingCity;
    private TextEdit txtCity;
    private LabelControl lblCustomer_1;
    private LabelControl lblZipCode;
    private LabelControl lblCity;
    private TableLayoutPanel tableLayoutPanel1;
    private LabelControl lblExpressCompany;
    private TableLayoutPanel tableLayoutPanel2;
    private SimpleButton btnHighSearch;
    private TextEdit txtSearchCondition;
    private SimpleButton btnSearch;
    private RenrafenComboBoxWithImg cmbShop;
    private TableLayoutPanel tableLayoutPanel3;
    private MemoEdit txtSellerRemark;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton tsdPrintTogher;
    private ToolStripSeparator toolStripSeparator8;
    private XtraTabControl TabControl;
    private XtraTabPage tabBaseInfo;
    private XtraTabPage tabExpressInfo;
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
    private ToolStripMenuItem tsbSetDeliveryNotPrinted;
    private ToolStripSeparator toolStripSeparator11;
    private PictureBox pbIM;
    private TextEdit txtOrderTime;
    private ToolStripMenuItem tsCanDzmdManage;
    private ToolStripButton tsdPrintLogistics;
    private ToolStripMenuItem tsCancelWaybillCode;
    private ToolStripMenuItem tsDefaultProvince;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem tsGetNewWaybillCode;
    private ToolStripMenuItem tsSetDzmdAccount;
    private ToolStripMenuItem tsCancelMailNo;
    private ToolStripMenuItem tsSetDGVBackColor;
    private ToolStripMenuItem tsPrintedLogisticsNo;
    private ToolStripMenuItem tsManageSpDeliveryInfo;
    private ToolStripMenuItem ToolsStripSmsSend;
    private ToolStripMenuItem toolStripTradeRate;
    private SimpleButton btnSearchMissedOrder;
    private ToolStripDropDownButton toolStripSplitBtDelete;
    private ToolStripMenuItem ToolStripMenuItemDeleteOrders;
    private SimpleButton btSortSetting;
    private SimpleButton btnResetPageSize;
    private TextEdit txtPage;
    private LabelControl lblPageMessage;
    private SimpleButton btnNext;
    private SimpleButton btnturn;
    private SimpleButton btnPrev;
    private ToolStripMenuItem 删除订单ToolStripMenuItem;
    private ToolTip toolTip1;
    private ToolStripMenuItem tsPrintSplitLogistics;
    private ToolStripMenuItem 合并ToolStripMenuItem;
    private TextEdit txtSplitCode;
    private LabelControl labelControl1;
    private ToolStripMenuItem tsExpressTransferSet;
    private ToolStripMenuItem tsSetSFAccount;
    private ToolStripMenuItem tsWaybillCount;
    private ToolStripMenuItem tsCreateGYLOrder;
    private ToolStripDropDownButton toolStripDropDownButton1;
    private ToolStripMenuItem tsdPrintDelivery;
    private ToolStripMenuItem tsPrintBillOfLoading;
    private ToolStripMenuItem tsTMSInfoSet;
    private ToolStripMenuItem tsShipSorting;
    private ToolStripMenuItem tsSetJDCode;
    private ToolStripMenuItem tsPrintBottomSheet;
    private ToolStripMenuItem tsKdnServiceSet;
    private Label lblSelectCount;
    private ToolStripMenuItem tsPrintCantSendLogistics;
    private ToolStripMenuItem ToolsDeleteAndExPort;
    private ToolStripMenuItem 订单数据迁移ToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator15;
    private ToolStripMenuItem tsSearchExpress;
    private ToolStripMenuItem tsExpressCheck;
    private ToolStripMenuItem tsBatchProductSendGoods;
    private DataGridViewImageColumn lblImage;
    private DataGridViewTextBoxColumn childOrderCode;
    private DataGridViewTextBoxColumn colId;
    private DataGridViewTextBoxColumn colShopId;
    private DataGridViewTextBoxColumn colOnlineKey;
    private DataGridViewTextBoxColumn bill_orderId;
    private DataGridViewLinkColumn colProductName;
    private DataGridViewTextBoxColumn colProductShortName;
    private DataGridViewTextBoxColumn colSellProp;
    private DataGridViewTextBoxColumn colProductCode;
    private DataGridViewTextBoxColumn colPrice;
    private DataGridViewTextBoxColumn colNums;
    private DataGridViewTextBoxColumn colTotalPrice;
    private DataGridViewTextBoxColumn colRefoundState;
    private DataGridViewTextBoxColumn colCanSendGoods;
    private ToolStripDropDownButton tsbBatchSendGoods;
    private ToolStripMenuItem tsPageBatchSendGoods;
    private ToolStripSeparator toolStripSeparator16;
    private ToolStripMenuItem tsPageScanCodeSendGoods;
    private UcCustomizeComboBox cmbDistrictScreening;
    private UcCustomizeComboBox cmbOrderState;
    private UcCustomizeComboBox cmbship;
    private UcCustomizeComboBox cmbPrintState;
    private UcCustomizeComboBox cmbSorting;
    private UcCustomizeComboBox cmbOrderTime;
    private UcCustomizeComboBox cmbUnite;
    private UcCustomizeComboBox cmbSearchCondition;
    private SimpleButton btnShowName;
    private SimpleButton btnShowPhone;
    private SimpleButton btnShowCellPhone;
    private SimpleButton btnShowAddress;
    private SimpleButton btnFollowLogistic;
    private SimpleButton btnSearchOutlets;
    private ToolStripMenuItem tsprintlog;
    private ToolStripMenuItem tsWaybillShare;
    /// <summary>
    /// Readonly only fixes the reference: the list starts empty and can be filled or cleared, but
    /// never replaced by another list.
    /// </summary>
    private readonly List<string> _allColumns = new List<string>();
    private string _expressCompany = string.Empty;
    private string _sendGoodsTime = string.Empty;
    /// <summary>
    /// Two levels of string keys lead to lists of DeliveryDetails; each control instance starts
    /// with its own empty dictionary.
    /// </summary>
    private Dictionary<string, Dictionary<string, IList<DeliveryDetails>>> expressInfoDic = new Dictionary<string, Dictionary<string, IList<DeliveryDetails>>>();
    /// <summary>
    /// Both default colours start as white, so until one of them is changed the two are identical.
    /// </summary>
    private Color defaultColorForFirst = Color.White;
    private Color defaultColorForSecond = Color.White;
    private Dictionary<string, string> _dicUnite = new Dictionary<string, string>();
    /// <summary>
    /// Starts true, unlike the other bool flags in this class, which default to false.
    /// </summary>
    private bool _isCheckRefund = true;
    /// <summary>
    /// Keyed by bool, so it can hold at most two entries, one for true and one for false.
    /// </summary>
    public Dictionary<bool, string> _dicProvinceId = new Dictionary<bool, string>();

    public OrderListView()
    {
      // InitializeComponent must run first because it creates the grids and split containers that
      // InitFrozenColumn and the Pin call below work on.
      this.InitializeComponent();
      this.InitFrozenColumn();
      // the detail pane is pinned at its contents' height (down to 保存 and 重新下载该订单), which the font scaling (AutoScaleMode.Font)
      // makes taller than the 250 px that splitContainerForAll_Paint pins it at
      Jalrero.OrderCommon.Common.DetailPane.Pin(this.splitContainerForAll, this.splitContainerForAll_Paint, this.btnSave);
    }

    /// <summary>
    /// cmbDistrictScreening_SelectedIndexChanged calls this without a null check, so it must be
    /// assigned before the district combo can change.
    /// </summary>
    public IOrderListPresenter OrderListPresenter { get; set; }

    /// <summary>
    /// Reports whether the shop list differs from what cmbShop is bound to. It compares by count
    /// and by Value membership only, ignoring order and names. A null list against a null data
    /// source counts as no change.
    /// </summary>
    private bool ShopHasChange(IList<BeanWithImg> shopListImg)
    {
      // Checked before the cast below, so a combo that has never been bound reports a change as
      // soon as any non-null list arrives.
      if (this.cmbShop.DataSource == null && shopListImg != null)
        return true;
      // The cast assumes whatever is bound is an IList<BeanWithImg>, which is what InitcmbShop
      // binds.
      IList<BeanWithImg> dataSource = (IList<BeanWithImg>) this.cmbShop.DataSource;
      if (shopListImg == null && dataSource == null)
        return false;
      if (shopListImg == null && dataSource != null || shopListImg != null && dataSource == null)
        return true;
      // Different counts settle it at once: for example, 3 bound shops against 4 new ones returns
      // true without looking at values.
      if (dataSource.Count != shopListImg.Count)
        return true;
      // Each bound Value must be found somewhere in the new list; only that direction is checked.
      // With equal counts, bound values "1","1" against new "1","2" both find a match, so no
      // change is reported.
      for (int index1 = 0; index1 < dataSource.Count; ++index1)
      {
        bool flag = false;
        for (int index2 = 0; index2 < shopListImg.Count; ++index2)
        {
          if (dataSource[index1].Value == shopListImg[index2].Value)
          {
            flag = true;
            break;
          }
        }
        if (!flag)
          return true;
      }
      // Reaching this point means the counts matched and every bound value was found.
      return false;
    }

    public void InitcmbShop(IList<BeanWithImg> shopListImg)
    {
      // Returning early keeps the current binding and selection untouched when nothing differs.
      if (!this.ShopHasChange(shopListImg))
        return;
      string str = string.Empty;
      // Detaching first stops the rebinding below from firing cmbShop_SelectedIndexChanged for the
      // empty list or the newly selected item.
      try
      {
        ((ComboBox) this.cmbShop).SelectedIndexChanged -= new EventHandler(this.cmbShop_SelectedIndexChanged);
      }
      catch
      {
      }
      // The previous choice is read before rebinding so it can be restored by value rather than by
      // position. For example, if shop "5" was selected and the new list orders shops differently,
      // "5" is selected again.
      if (((ListControl) this.cmbShop).SelectedIndex != -1)
        str = DataConvert.ToString(((ListControl) this.cmbShop).SelectedValue);
      // A null list leaves the old binding in place, but the handler is still reattached after
      // this block.
      if (shopListImg != null)
      {
        // Binding an empty list first clears the old items before the new list is bound.
        this.cmbShop.DataSource = (IList<BeanWithImg>) new List<BeanWithImg>();
        this.cmbShop.DataSource = shopListImg;
        // With no earlier selection the first entry is picked. An empty shopListImg leaves
        // nothing selected.
        if (string.IsNullOrEmpty(str))
          ((ListControl) this.cmbShop).SelectedIndex = shopListImg.Count > 0 ? 0 : -1;
        else
          ((ListControl) this.cmbShop).SelectedValue = (object) str;
      }
      ((ComboBox) this.cmbShop).SelectedIndexChanged += new EventHandler(this.cmbShop_SelectedIndexChanged);
    }

    public void InitcmbDistrictScreening(IList<Bean> districtScreeningList)
    {
      // Returning here happens before the handler is detached, so its subscription is left exactly
      // as it was.
      if (districtScreeningList == null)
        return;
      ((ComboBox) this.cmbDistrictScreening).SelectedIndexChanged -= new EventHandler(this.cmbDistrictScreening_SelectedIndexChanged);
      Bean bean = new Bean();
      bean.Name = "设置筛选条件";
      bean.Value = "-2";
      // Entries are added to the caller's own list: value "-2" goes last and "-1" first. A list of
      // three provinces therefore becomes five items, and passing the same list again would add
      // both entries a second time.
      districtScreeningList.Add(bean);
      bean = new Bean();
      bean.Name = "所有省份";
      bean.Value = "-1";
      districtScreeningList.Insert(0, bean);
      // Drawn while the handler is detached, so redrawing does not start a search.
      this.cmbDistrictScreening.DrawPanel((object) districtScreeningList);
      ((ComboBox) this.cmbDistrictScreening).SelectedIndexChanged += new EventHandler(this.cmbDistrictScreening_SelectedIndexChanged);
    }

    public void InitcmbOrderState(IList<Bean> orderStateList)
    {
      // The handler is attached only after the default "0" is chosen, so that default does not
      // trigger it. It is attached even when the list is null.
      if (orderStateList != null)
      {
        this.cmbOrderState.DrawPanel((object) orderStateList);
        ((ListControl) this.cmbOrderState).SelectedValue = (object) "0";
      }
      ((ComboBox) this.cmbOrderState).SelectedIndexChanged += new EventHandler(this.cmbOrderState_SelectedIndexChanged);
    }

    public void InitcmbShipCompany(IList<Bean> shipCompanyList)
    {
      // Same order as InitcmbOrderState: the default "-1" is chosen before the handler is
      // attached.
      if (shipCompanyList != null)
      {
        this.cmbship.DrawPanel((object) shipCompanyList);
        ((ListControl) this.cmbship).SelectedValue = (object) "-1";
      }
      ((ComboBox) this.cmbship).SelectedIndexChanged += new EventHandler(this.cmbship_SelectedIndexChanged);
    }

    public void InitcmbSorting()
    {
      ((ListControl) this.cmbSorting).DataSource = (object) null;
      IList<Bean> data = (IList<Bean>) new List<Bean>();
      data.Add(new Bean("按下单时间排序", "0"));
      data.Add(new Bean("按付款时间排序", "1"));
      data.Add(new Bean("按交易类型排序", "2"));
      data.Add(new Bean("按收货人所在地区排序", "3"));
      data.Add(new Bean("按配送方式排序", "4"));
      data.Add(new Bean("按快递单打印状态排序", "5"));
      data.Add(new Bean("按发货单打印状态排序", "6"));
      this.cmbSorting.DrawPanel((object) data);
      ((ComboBox) this.cmbSorting).SelectedIndexChanged += new EventHandler(this.cmbSorting_SelectedIndexChanged);
    }

    public void InitcmbSearchCondition()
    {
      ((ListControl) this.cmbSearchCondition).DataSource = (object) null;
      IList<Bean> data = (IList<Bean>) new List<Bean>();
      // Only the values "0" and "2" are offered; there is no "1" entry.
      data.Add(new Bean("", "0"));
      data.Add(new Bean("相同销售属性订单排在一起", "2"));
      this.cmbSearchCondition.DrawPanel((object) data);
      ((ComboBox) this.cmbSearchCondition).SelectedIndexChanged += new EventHandler(this.cmbSearchCondition_SelectedIndexChanged);
    }

    public void InitcmbUnite()
    {
      ((ListControl) this.cmbUnite).DataSource = (object) null;
      IList<Bean> data = (IList<Bean>) new List<Bean>();
      // Seven options valued "0" to "6"; the first one has an empty display name.
      data.Add(new Bean("", "0"));
      data.Add(new Bean("仅显示可合并订单", "1"));
      data.Add(new Bean("仅显示不可合并订单", "2"));
      data.Add(new Bean("仅显示有卖家备注订单", "3"));
      data.Add(new Bean("仅显示无卖家备注订单", "4"));
      data.Add(new Bean("仅显示数量大于1的订单", "5"));
      data.Add(new Bean("仅显示数量等于1订单", "6"));
      this.cmbUnite.DrawPanel((object) data);
      ((ComboBox) this.cmbUnite).SelectedIndexChanged += new EventHandler(this.cmbUnite_SelectedIndexChanged);
    }

    public void InitcmbPrintState(IList<Bean> printStateList)
    {
      // The default "-1" is set before the handler is attached, so setting it does not fire the
      // handler.
      if (printStateList != null)
      {
        this.cmbPrintState.DrawPanel((object) printStateList);
        ((ListControl) this.cmbPrintState).SelectedValue = (object) "-1";
      }
      ((ComboBox) this.cmbPrintState).SelectedIndexChanged += new EventHandler(this.cmbPrintState_SelectedIndexChanged);
    }

    public void InitcmbOrderTime(IList<Bean> allOrderTimeList)
    {
      // As with the print-state combo, the default "-1" is set before the handler is attached.
      if (allOrderTimeList != null)
      {
        this.cmbOrderTime.DrawPanel((object) allOrderTimeList);
        ((ListControl) this.cmbOrderTime).SelectedValue = (object) "-1";
      }
      ((ComboBox) this.cmbOrderTime).SelectedIndexChanged += new EventHandler(this.cmbOrderTime_SelectedIndexChanged);
    }

    public void InitcmbEvolateImage()
    {
      // Six image-only entries valued "0" to "5". The resource suffix does not follow the value
      // for values "2" to "4" (value "2" shows 备注_4), so the image for each value is set by these
      // lines, not by the resource names.
      IList<BeanWithImg> data = (IList<BeanWithImg>) new List<BeanWithImg>();
      BeanWithImg beanWithImg1 = new BeanWithImg();
      beanWithImg1.Img = (Image) Resources.备注_0;
      beanWithImg1.Value = "0";
      data.Add(beanWithImg1);
      BeanWithImg beanWithImg2 = new BeanWithImg();
      beanWithImg2.Img = (Image) Resources.备注_1;
      beanWithImg2.Value = "1";
      data.Add(beanWithImg2);
      BeanWithImg beanWithImg3 = new BeanWithImg();
      beanWithImg3.Img = (Image) Resources.备注_4;
      beanWithImg3.Value = "2";
      data.Add(beanWithImg3);
      BeanWithImg beanWithImg4 = new BeanWithImg();
      beanWithImg4.Img = (Image) Resources.备注_3;
      beanWithImg4.Value = "3";
      data.Add(beanWithImg4);
      BeanWithImg beanWithImg5 = new BeanWithImg();
      beanWithImg5.Img = (Image) Resources.备注_2;
      beanWithImg5.Value = "4";
      data.Add(beanWithImg5);
      BeanWithImg beanWithImg6 = new BeanWithImg();
      beanWithImg6.Img = (Image) Resources.备注_5;
      beanWithImg6.Value = "5";
      data.Add(beanWithImg6);
      // Empty list first, then the real one, as in InitcmbShop. Index 0 then selects value "0". No
      // change handler is attached to this combo here.
      this.cmbEvolateImage.DataSource = (IList<BeanWithImg>) new List<BeanWithImg>();
      this.cmbEvolateImage.DataSource = data;
      ((ListControl) this.cmbEvolateImage).SelectedIndex = 0;
    }

    public void InitcmbExpressCompany(IList<Bean> expressCompanyList)
    {
      // A null list keeps whatever list is already bound.
      if (expressCompanyList == null)
        return;
      this.cmbExpressCompany.DataSource = (object) new List<Bean>();
      this.cmbExpressCompany.DataSource = (object) expressCompanyList;
      // Set after the data source; they name the Name and Value properties of each Bean.
      this.cmbExpressCompany.DisplayMember = "Name";
      this.cmbExpressCompany.ValueMember = "Value";
      // An empty list is still bound, but nothing is selected.
      if (expressCompanyList.Count > 0)
      {
        this.cmbExpressCompany.SelectedIndex = 0;
      }
    }

    public void cmbDistrictScreening_SelectedIndexChanged(object sender, EventArgs e)
    {
      // If no item is selected, or the item is not a Bean, nothing happens.
      Bean selectedItem = ((ComboBox) this.cmbDistrictScreening).SelectedItem as Bean;
      if (selectedItem == null)
        return;
      // Value "-2" is the entry appended by InitcmbDistrictScreening. Choosing it opens the
      // screening setup through the presenter instead of searching. Every other value, including
      // "-1", reruns SearchData.
      if (selectedItem.Value != "-2")
      {
        this.SearchData();
      }
      else
      {
        // OrderListPresenter is dereferenced directly here, so a null presenter would throw at
        // this point.
        this.OrderListPresenter.ShowDistrictScreeningView();
      }
    }
  }
}
