/*
 * Drives a DevExpress dialog for printing split electronic waybills. It lists the given orders in
 * a grid, loads ship templates and printers, and chooses which print-channel radio buttons and
 * print-tool entries are shown and selected. These choices come from the first order's platform id
 * (_sysId) and from user and system config. Call InitOrder before InitalPrintView, because
 * InitOrder sets _sysId and InitalPrintView reads it. Presenter must be assigned before either
 * runs. Opening the view can rewrite stored settings such as the print type and the pddTool value.
 * Check then validates the selections and builds a tag string plus a courier code. The file also
 * declares kernel32 and PrinterManager.dll entry points.
 */
using DevExpress.XtraPrinting;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PDD_Lib.Request;
using PDD_Lib.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using DalreTro.Request;
using DalreTro.Response;
using Renrafen.ToolBox.Definition;
using Renrafen.ToolBox.QueryEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalreTro.Response.CaiNiaoCloudprint;
using TopSdk.Response;
using TopSdk.Request;
using BeltaRel2.Request;
using BeltaRel2.Response;
using KSSDK.Api.Response;
using KSSDK.Api.Request;
using TaoBao.Response;
using ToolBox.Definition;
using Renrafen.ApiUtil;
using DalreTro.Request.CaiNiaoCloudprint;
using Jalrero.OrderCommon.LogisticsTmp.Definition.Internal;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class LogisticsSplitSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        private Bill_logisticsNo bill_logisticsNo;
        /// <summary>
        /// Stored by InitalChoosePeopleView. btnChooseDiffPeople_Click iterates it without a null
        /// check, so InitalChoosePeopleView has to have stored a list before that button is used.
        /// </summary>
        private IList<int> shopIdList;
        /// <summary>
        /// The orders last passed to InitOrder with at least one entry. Only its first order's shop
        /// decides _sysId.
        /// </summary>
        private IList<Bill_orders> _billOrderList;
        /// <summary>
        /// Starts as an empty list so it is never null before InitalPrintView replaces it with the
        /// presenter's template list.
        /// </summary>
        private IList<Sys_shipTemplate> listShipTemplate = new List<Sys_shipTemplate>();
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Backing field for the lazily created PrintCommonPresenter.
        /// </summary>
        private IPrintCommonPresenter _printCommonPresenter;

        private System.ComponentModel.IContainer components;
        private DataGridView dgvPrintInfo;
        private GroupBox groupBox1;
        private ComboBox cmbDzmdID;
        private SimpleButton btnSendGoodsAddressManage;
        private SimpleButton btnCanDzmdManage;
        private SimpleButton btnSetShipTemplate;
        private Label label5;
        private Label lblTip;
        private Panel panelLoation;
        private Label label4;
        private ComboBox cmbTBLocation;
        private ComboBox cmbLRLocation;
        private Label label9;
        private Label label10;
        private TextBox txtTB;
        private TextBox txtLR;
        private ComboBox cmbShipTemplate;
        private Label lblShipTmp;
        private ComboBox cmbPrinter;
        private Label lblPrinter;
        private SimpleButton btnChooseDiffPeople;
        private MemoEdit txtInfo;
        private Label label2;
        private SimpleButton btnPrintView;
        private SimpleButton btnCancle;
        private SimpleButton btnPrint;
        /// <summary>
        /// InitOrder and SortGridRowHeaderIndex look cells up by the strings "Id", "sort",
        /// "SplitNums", "Shopid", "shop", "orderCode" and others. The grid's columns must keep
        /// those names or the lookups fail.
        /// </summary>
        private DataGridViewTextBoxColumn sort;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn SplitNums;
        private DataGridViewButtonColumn splitItem;
        private DataGridViewTextBoxColumn nums;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewTextBoxColumn productName;
        private DataGridViewTextBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private DataGridViewCheckBoxColumn isPrinted;
        private DataGridViewTextBoxColumn logisticsCompanyId;
        private DataGridViewTextBoxColumn buyerNick;
        private DataGridViewTextBoxColumn Shopid;
        private Label lblTip1;
        private Label label1;
        private TextBox txbBachEdit;
        private SimpleButton btnBachedit;
        private SimpleButton btnSetSplitNum;
        private Label label3;
        private Panel panel1;
        /// <summary>
        /// InitalPrintView sets these print-channel radios' Visible and Checked state from the
        /// stored print type, _sysId and the current template's company name.
        /// </summary>
        private RadioButton rdbPrintByShop;
        private RadioButton rdbPrintByCNAccount;
        private RadioButton rdbPrintByJdAlpha;
        private RadioButton rdbPrintByKdn;
        private ComboBox cmbPrintTool;
        private RadioButton rdbPrintByPDD;
        private RadioButton rdbPrintByNotPDD;
        private Label label6;
        private CheckBox chkSfzm;
        private RadioButton rdbPrintByDY;

        #region 非菜鸟打印服务方法
        /// <summary>
        /// Standard Win32 calls for loading a DLL by name, finding an exported function in it and
        /// releasing the module handle. Strings are marshalled as ANSI (LPStr).
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public extern static IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, SetLastError = true)]
        public extern static IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi)]
        public extern static bool FreeLibrary(IntPtr hModule);
        //初始化客户端连接状态
        [DllImport("PrinterManager.dll")]
        public extern static int initPrinterManager(char[] url);

        //设置接收回调 callback 连接状态回调
        [DllImport("PrinterManager.dll")]
        public extern static void setRecvDataCallback(WriteToConsoleCallback callback);
        //发送网店的打印指令 str 发送json字符串
        [DllImport("PrinterManager.dll")]
        public extern static int sendMessage(byte[] str);
        //关闭客户端连接
        [DllImport("PrinterManager.dll")]
        public extern static int closePrinterManager();
        //释放连接
        [DllImport("PrinterManager.dll")]
        public extern static int disposePrinterManager();

        #endregion


        /// <summary>
        /// Platform id of the first order's shop. It stays -1 until InitOrder finds that shop, and
        /// keeps its previous value if the lookup returns null. InitalPrintView treats -1 and 0
        /// like several listed platform ids, and treats any value &lt;= 0 as able to use the DY
        /// radio.
        /// </summary>
        private int _sysId = -1;
        Dictionary<string, string> splitDic = new Dictionary<string, string>();
        private Dictionary<int, Bill_deliveryAddress> dict = new Dictionary<int, Bill_deliveryAddress>();
        Dictionary<string, IList<Bill_orders>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_orders>>();
        /// <summary>
        /// 当前界面处理器
        /// </summary>
        public ILogisticsSplitSinglePrintPresenter Presenter { get; set; }

        /// <summary>
        /// Created on first read and cached, so later calls reuse the same presenter instance.
        /// </summary>
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }
        /// <summary>
        /// Reads the combo's typed or displayed text, not the selected item. Check separately
        /// requires SelectedIndex to be set.
        /// </summary>
        public string Printer
        {
            get
            {
                return this.cmbPrinter.Text;
            }
        }
        /// <summary>
        /// Assigned by InitalPrintView only when the stored template id is found in the loaded
        /// list. Check, chkSfzm and the Kdn radio depend on it, and Check returns early when it is
        /// null.
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate { get; set; }

        /// <summary>
        /// Only builds the designer controls and sets the icon. Orders, templates and sender
        /// details are loaded by the Init methods afterwards.
        /// </summary>
        public LogisticsSplitSinglePrintView(IList<int> shopIdList)
            : base()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化订单
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitOrder(IList<Bill_orders> billOrderList)
        {
            // The grid is cleared before the input is checked, so a null or empty list leaves an
            // empty grid while _billOrderList keeps its previous value.
            this.dgvPrintInfo.Rows.Clear();
            if ((null != billOrderList) && (billOrderList.Count > 0))
            {
                _billOrderList = billOrderList;
                if (billOrderList == null)
                {
                    return;
                }
                {
                    // Only the first order's shop sets the platform, so a mixed list is treated as
                    // that one platform. If the shop isn't found, _sysId is left unchanged.
                    int sysId = 0;
                    var _shop = ToolServer.ShopData.GetShopById(_billOrderList[0].Shopid);
                    if (_shop != null)
                    {
                        sysId = _shop.Sysid;
                        _sysId = sysId;
                    }
                }
                // For platform id 26, showPdd becomes true when any comma-separated name in the
                // PDDTaoBaoSelected config matches, after trimming, the user name of a shop on the
                // ShopSysEnm.PDD platform. For example, config "a, b" and a shop user "b" give
                // true.
                if (_sysId == 26)
                {
                    bool showPdd = false;
                    string pddShopUsers = ToolServer.ConfigData.GetSysConfig("AppConfig", "pddCheck", "PDDTaoBaoSelected", "");
                    foreach (Sys_shop shop in ToolServer.ShopData.GetShopsBySys(new int[] { (int)ShopSysEnm.PDD }))
                    {
                        foreach (string item in pddShopUsers.Split(','))
                        {
                            if (item.Trim() == shop.Username.Trim())
                            {
                                showPdd = true;
                                break;
                            }
                        }
                        // The inner break only leaves the name loop; this check stops the shop
                        // loop as well once a match is found.
                        if (showPdd)
                        {
                            break;
                        }
                    }
                    string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                    // For a stored ByShop or ByAccount type, the notice is shown on every call.
                    // Without a match, the shop, account and alpha radios are hidden and the
                    // stored type is rewritten to ByPDD, then read back.
                    if (printType == "ByShop" || printType == "ByAccount")
                    {
                        XtraMessageBox.Show("根据平台要求，后续只能打印拼多多电子面单或者网点电子面单，其他电子面单不再支持。", "提示");
                        if (showPdd)
                        {
                            rdbPrintByShop.Visible = true;
                            rdbPrintByCNAccount.Visible = true;
                            rdbPrintByJdAlpha.Visible = true;
                        }
                        else
                        {
                            rdbPrintByShop.Visible = false;
                            rdbPrintByCNAccount.Visible = false;
                            rdbPrintByJdAlpha.Visible = false;
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByPDD");
                            printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        }
                    }
                    else if (!showPdd)
                    {
                        rdbPrintByShop.Visible = false;
                        rdbPrintByCNAccount.Visible = false;
                        rdbPrintByJdAlpha.Visible = false;
                    }
                }
                foreach (var bill in billOrderList)
                {
                    // One row per order in input order. "sort" and "SplitNums" start blank, and
                    // "sort" is filled by SortGridRowHeaderIndex once all rows exist.
                    int i = this.dgvPrintInfo.Rows.Add();
                    DataGridViewRow row = this.dgvPrintInfo.Rows[i];
                    row.Cells["Id"].Value = bill.Id;
                    row.Cells["sort"].Value = "";
                    row.Cells["SplitNums"].Value = "";
                    row.Cells["Shopid"].Value = bill.Shopid;
                    // The shop cell stays empty when the presenter finds no shop for the id.
                    Sys_shop shop = Presenter.GetShopById(bill.Shopid);
                    if (shop != null)
                    {
                        row.Cells["shop"].Value = shop.Name;
                    }
                    row.Cells["orderCode"].Value = bill.Ordercode;
                    row.Cells["productName"].Value = bill.Productname;
                    row.Cells["buyerNick"].Value = bill.Buyernick;
                    row.Cells["logisticsCompany"].Value = bill.Logisticscompany;
                    row.Cells["logisticsNo"].Value = bill.Logisticsno;
                    // Only Islogisticsprinted == 1 shows as printed; any other value, including 0
                    // or 2, shows as not printed.
                    row.Cells["isLogisticsPrinted"].Value = bill.Islogisticsprinted == 1 ? "已打印" : "未打印";
                    row.Cells["nums"].Value = bill.Nums;
                    // The isPrinted box is driven by whether a logistics number exists, not by
                    // Islogisticsprinted. So an order with a number but flag 0 shows ticked and
                    // "未打印".
                    if (string.IsNullOrEmpty(bill.Logisticsno))
                    {
                        row.Cells["isPrinted"].Value = false;
                    }
                    else
                    {
                        row.Cells["isPrinted"].Value = true;
                    }
                }
                SortGridRowHeaderIndex(dgvPrintInfo);
            }
        }
        public void InitalPrintView()
        {
            // DisplayMember and ValueMember are set before DataSource, so the combo binds with the
            // template name as text and Id as value from the start.
            listShipTemplate = this.Presenter.GetDZMDShipTemplate(true);
            cmbShipTemplate.DisplayMember = "ShipTemplateName";
            cmbShipTemplate.ValueMember = "Id";
            cmbShipTemplate.DataSource = listShipTemplate;
            cmbPrinter.Items.Clear();
            IList<string> printers = new List<string>();
            printers = this.Presenter.GetPrinters();
            foreach (string printer in printers)
            {
                cmbPrinter.Items.Add(printer);
            }

            int tempId = 0;
            // The last template id and printer are restored from the SplitDZMD user config
            // section. Only a stored id above zero restores a template and its offsets.
            tempId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "SplitDZMD", "LastTemplate", ""));
            string printName = "";
            printName = ToolServer.ConfigData.GetUserConfig("AppConfig", "SplitDZMD", "LastPrinter", "");
            if (!string.IsNullOrEmpty(printName))
            {
                cmbPrinter.Text = printName;
            }
            if (tempId > 0)
            {
                // A negative TopOffSet is shown as "上偏移" with its magnitude; zero or positive is
                // shown as "下偏移". TopOffSet -5 becomes "上偏移" and "5", and 0 becomes "下偏移" and "0".
                // Left offsets follow the same rule.
                cmbShipTemplate.SelectedValue = tempId;
                foreach (Sys_shipTemplate item in listShipTemplate)
                {
                    if (item.Id == tempId)
                    {
                        if (item.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-item.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = (item.TopOffSet).ToString();
                        }
                        if (item.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-item.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = (item.LeftOffSet).ToString();
                        }
                        CurrentShipTemplate = item;
                        break;
                    }
                }
            }
            else
            {
                // Without a stored id the first template is selected by index. CurrentShipTemplate
                // is not assigned in this branch.
                if (listShipTemplate != null && listShipTemplate.Count > 0)
                {
                    cmbShipTemplate.SelectedIndex = 0;
                }
            }

            string eartype = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "");
            bool showPdd = false;
            // showPdd comes from GetPddShow only for these listed ids, including the unresolved -1
            // and 0. Otherwise it comes from GetPddShow when the system flag isTBusedPDDDZMD is
            // "true", and in every other case it stays false.
            if (_sysId == 26 || _sysId == 57 || _sysId == -1 || _sysId == 0 || _sysId == 12 || _sysId == 49 || _sysId == 39 || _sysId == 50 || _sysId == 59 || _sysId == 22 || _sysId == 61 || _sysId == 42 || _sysId == 18 || _sysId == 63)
            {
                showPdd = DzmdInfo.Common.GetDzmdApiInfo.GetPddShow();
            }
            else if (ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "isTBusedPDDDZMD", "") == "true")
            {
                showPdd = DzmdInfo.Common.GetDzmdApiInfo.GetPddShow();
            }
            string printType = string.Empty;
            string useold = string.Empty;
            // The JD platform uses its own print-type key and skips the PDD radio handling and
            // config rewriting below. useold therefore stays empty for JD.
            if (_sysId == (int)ShopSysEnm.JD)
            {
                printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            }
            else
            {
                printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                useold = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "");
                // On the first opening with PDD available (flag empty or "true"), the flag is set
                // to "false" and the print type is forced to ByPDD once. Later openings keep
                // whatever type the user chose.
                if (showPdd)
                {
                    this.rdbPrintByPDD.Visible = true;
                    this.rdbPrintByNotPDD.Visible = true;
                    string pddWaybillFirst = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddWaybillFirst", "pddWaybillFirstValue", "");
                    if (string.IsNullOrEmpty(pddWaybillFirst) || pddWaybillFirst == "true")
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "pddWaybillFirst", "pddWaybillFirstValue", "false");
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByPDD");
                        string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pddtool");
                    }
                }
                else
                {
                    // When PDD is not available, its radios are hidden and a stored ByPDD falls
                    // back to ByShop.
                    this.rdbPrintByPDD.Visible = false;
                    this.rdbPrintByNotPDD.Visible = false;
                    if (printType == "ByPDD")
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                        if (useold == "true")
                        {
                            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
                        }
                        else
                        {
                            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
                        }
                    }
                }
                // Read again so the radio cascade below sees the type after any rewrite above.
                printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            }
            chkSfzm.Visible = false;
            // This check box is shown for 顺丰 templates in every print type except ByAccount and
            // ByJdAlpha. It stays hidden when no template is set.
            if (printType != "ByAccount" && printType != "ByJdAlpha" && this.CurrentShipTemplate != null && this.CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                chkSfzm.Visible = true;
            }
            // Each branch checks one radio and clears the others it names. Only the ByPDD and
            // ByNotPDD branches touch rdbPrintByPDD. A stored type matching no branch leaves every
            // radio's Checked state unchanged. The stored value "ByMELLEDOR" maps to rdbPrintByDY.
            if (printType == "ByShop")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (printType == "ByAccount")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (printType == "ByJdAlpha")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (printType == "ByKdn")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (printType == "ByPDD")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            else if (printType == "ByNotPDD")
            {
                rdbPrintByDY.Checked = false;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
            }
            else if (printType == "ByMELLEDOR")
            {
                rdbPrintByDY.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByNotPDD.Checked = false;
            }
            // The Kdn radio is offered only when the template's company name contains one of the
            // two courier names tested here.
            if (CurrentShipTemplate != null && (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通")))
            {
                this.rdbPrintByKdn.Visible = true;
            }
            else
            {
                this.rdbPrintByKdn.Visible = false;
            }
            // The DY radio is shown for MELLEDOR and for an unresolved platform (_sysId <= 0), and
            // hidden otherwise.
            if (_sysId ==((int)ShopSysEnm.MELLEDOR) || _sysId <= 0)
            {
                this.rdbPrintByDY.Visible = true;
            }
            else
            {
                this.rdbPrintByDY.Visible = false;
            }
            // SIIF overrides all visibility set above and leaves only the DY radio, so this block
            // has to stay after the others.
            if (_sysId == (int)ShopSysEnm.SIIF)
            {
                this.rdbPrintByPDD.Visible = false;
                this.rdbPrintByNotPDD.Visible = false;
                this.rdbPrintByShop.Visible = false;
                this.rdbPrintByCNAccount.Visible = false;
                this.rdbPrintByJdAlpha.Visible = false;
                this.rdbPrintByKdn.Visible = false;
                this.rdbPrintByDY.Visible = true;
            }
            // The handler is detached while DataSource and SelectedValue change. Otherwise binding
            // the list and restoring the saved tool would fire cmbPrintTool_SelectedIndexChanged
            // as if the user had picked a tool. It is reattached at the end.
            this.cmbPrintTool.SelectedIndexChanged -= new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            if (showPdd)
            {
                this.cmbPrintTool.DataSource = GetPrintTool();
            }
            else
            {
                this.cmbPrintTool.DataSource = GetPrintTool2();
            }
            // SIIF replaces either list with the one-entry dytool list.
            if (_sysId == (int)ShopSysEnm.SIIF)
            {
                this.cmbPrintTool.DataSource = GetPrintTool3();
            }
            this.cmbPrintTool.DisplayMember = "Name";
            this.cmbPrintTool.ValueMember = "Value";
            // With no stored tool, pddtool is selected when PDD is available but not saved.
            // Otherwise sszgtool is chosen when useold is "true", else pttool, and that choice is
            // saved. A non-JD shop whose useold is "false" gets pttool.
            string pddTool2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            if (string.IsNullOrEmpty(pddTool2))
            {
                if (showPdd)
                {
                    this.cmbPrintTool.SelectedValue = "pddtool";
                }
                else if (useold == "true")
                {
                    this.cmbPrintTool.SelectedValue = "sszgtool";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
                }
                else
                {
                    this.cmbPrintTool.SelectedValue = "pttool";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
                }
            }
            else
            {
                // A stored pddtool is not kept when PDD is unavailable; it becomes sszgtool or
                // pttool by the same useold rule. The resulting value is written back on every
                // call.
                if (!showPdd && pddTool2 == "pddtool")
                {
                    if (useold == "true")
                    {
                        pddTool2 = "sszgtool";
                    }
                    else
                    {
                        pddTool2 = "pttool";
                    }
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", pddTool2);
                this.cmbPrintTool.SelectedValue = pddTool2;
            }
            this.cmbPrintTool.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
        }

        public void InitalChoosePeopleView(IList<int> shopIdList)
        {
            // The sender summary is rebuilt from scratch. Each shop contributes one line from the
            // first row of its default table, and shops without a row are skipped. addDict only
            // runs when a list was given.
            this.shopIdList = shopIdList;
            this.txtInfo.Text = "";
            if (shopIdList != null)
            {
                DataTable dtSendGoods = new DataTable();
                for (int i = 0; i < shopIdList.Count; i++)
                {
                    dtSendGoods = this.Presenter.GetShopDefault(shopIdList[i]);
                    if (dtSendGoods != null && dtSendGoods.Rows.Count != 0)
                    {
                        this.txtInfo.Text += "网店名：" + dtSendGoods.Rows[0]["shopName"]?.ToString() + " 发货人：" + dtSendGoods.Rows[0]["peopleInfo"]?.ToString() + "\r\n";
                    }
                }
                addDict();
            }
        }

        /// <summary>
        /// Numbers only visible rows, consecutively from 1. Hidden rows keep their old value, so
        /// rows visible, hidden, visible get "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int sort = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible == true)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = sort.ToString();
                        sort++;
                    }
                }
            }
        }

        /// <summary>
        /// Error phrases for missing selections end in "，", followed by tag text for the template
        /// type and print tool; only trailing commas are trimmed. No printer, a plain template and
        /// pddTool "pttool" give "请选择打印机，电子面单" and a cpCode. A missing template returns early with
        /// cpCode empty.
        /// </summary>
        public string Check(ref string cpCode)
        {
            StringBuilder sb = new StringBuilder();
            if (this.cmbPrinter.SelectedIndex <= -1)
            {
                sb.Append("请选择打印机，");
            }
            if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
            {
                sb.Append("请选择快递单模板，");
                cpCode = string.Empty;
                return sb.ToString().TrimEnd('，');
            }
            // CurrentShipTemplate is known to be set from here on.
            if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
            {
                sb.Append("顺丰电子面单");
            }
            else
            {
                sb.Append("电子面单");
            }
            // Appends a network-account tag for the first courier name matched in the template
            // name. A network-account template naming none of these couriers adds nothing.
            if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号"))
            {
                if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
                {
                    sb.Append("圆通网点账号");
                }
                else if (CurrentShipTemplate.ShipTemplateName.Contains("中通"))
                {
                    sb.Append("中通网点账号");
                }
                else if (CurrentShipTemplate.ShipTemplateName.Contains("申通"))
                {
                    sb.Append("申通网点账号");
                }
                else if (CurrentShipTemplate.ShipTemplateName.Contains("韵达"))
                {
                    sb.Append("韵达网点账号");
                }
                else if (CurrentShipTemplate.ShipTemplateName.Contains("安能"))
                {
                    sb.Append("安能网点账号");
                }
            }
            // isRENRAFENPrint follows the stored tool. sszgtool, pddtool, jdtool and dytool give
            // true, and pttool or any other value gives false. An empty tool defers to useold,
            // which here defaults to "true" when unset, unlike the empty default InitalPrintView
            // reads.
            string pddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            string useold = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            bool isRENRAFENPrint = false;
            if (string.IsNullOrEmpty(pddTool))
            {
                if (useold == "true")
                {
                    isRENRAFENPrint = true;
                }
                else
                {
                    isRENRAFENPrint = false;
                }
            }
            else if (pddTool == "sszgtool" || pddTool == "pddtool" || pddTool == "jdtool" || pddTool == "dytool")
            {
                isRENRAFENPrint = true;
            }
            else if (pddTool == "pttool")
            {
                isRENRAFENPrint = false;
            }
            if (isRENRAFENPrint)
            {
                sb.Append("CaiNiaoPrint");
            }
            // The company code is derived in two steps: first from the template's Shipcompanyid,
            // then mapped by the print presenter into the code returned through cpCode.
            cpCode = LogisticsCompanyGetter.GetLogisticsCompany(CurrentShipTemplate.Shipcompanyid);
            cpCode = this.PrintCommonPresenter.GetCPCode(cpCode);
            return sb.ToString().TrimEnd('，');
        }
        /// <summary>
        /// The tool list used when PDD is available. Its Value strings are the same keys
        /// InitalPrintView stores under pddTool and Check tests.
        /// </summary>
        public List<Bean> GetPrintTool()
        {
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "非菜鸟打印组件";
            bean.Value = "pttool";
            list.Add(bean);
            bean = new Bean();
            bean.Name = "拼多多打印组件";
            bean.Value = "pddtool";
            list.Add(bean);
            {
                bean = new Bean();
                bean.Name = "菜鸟打印组件";
                bean.Value = "sszgtool";
                list.Add(bean);
            }
            if (_sysId == (int)ShopSysEnm.JD)
            {
                bean = new Bean();
                bean.Name = "京东打印组件";
                bean.Value = "jdtool";
                list.Add(bean);
            }
            // The Douyin component is offered to MELLEDOR, SIIF, and an unresolved platform (_sysId <=
            // 0).
            if (_sysId == (int)ShopSysEnm.MELLEDOR || _sysId <= 0 || _sysId == (int)ShopSysEnm.SIIF)
            {
                bean = new Bean();
                bean.Name = "抖音打印组件";
                bean.Value = "dytool";
                list.Add(bean);
            }
            return list;
        }
        /// <summary>
        /// The same list as GetPrintTool without the pddtool entry, used when PDD is not available.
        /// </summary>
        public List<Bean> GetPrintTool2()
        {
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "非菜鸟打印组件";
            bean.Value = "pttool";
            list.Add(bean);
            bean = new Bean();
            bean.Name = "菜鸟打印组件";
            bean.Value = "sszgtool";
            list.Add(bean);
            if (_sysId == (int)ShopSysEnm.JD)
            {
                bean = new Bean();
                bean.Name = "京东打印组件";
                bean.Value = "jdtool";
                list.Add(bean);
            }
            if (_sysId == (int)ShopSysEnm.MELLEDOR || _sysId <= 0 || _sysId == (int)ShopSysEnm.SIIF)
            {
                bean = new Bean();
                bean.Name = "抖音打印组件";
                bean.Value = "dytool";
                list.Add(bean);
            }
            return list;
        }
        /// <summary>
        /// The single-entry list that SIIF shops get.
        /// </summary>
        public List<Bean> GetPrintTool3()
        {
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "抖音打印组件";
            bean.Value = "dytool";
            list.Add(bean);
            return list;
        }
        /// <summary>
        /// Returns up to three configured entries from the kdInfo keys shipName, shipName+"02" and
        /// shipName+"03". Each Id is tied to its slot rather than its position, so with only the
        /// "03" key set the list holds one entry with Id "3".
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            List<Info> list = new List<Info>();
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
            {
                list.Add(new Info { Id = "1", Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") });
            }
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "02", "")))
            {
                list.Add(new Info { Id = "2", Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "02", "") });
            }
            if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "03", "")))
            {
                list.Add(new Info { Id = "3", Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "03", "") });
            }
            return list;
        }

        /// <summary>
        /// After the presenter's chooser runs, the sender summary is rebuilt the same way as in
        /// InitalChoosePeopleView, so the box shows the shops' current defaults.
        /// </summary>
        private void btnChooseDiffPeople_Click(object sender, EventArgs e)
        {
            Bill_deliveryAddress deAdd;
            Presenter.ChoosePeople(out deAdd);
            this.txtInfo.Text = "";
            DataTable dtSendGoods = new DataTable();
            for (int i = 0; i < shopIdList.Count; i++)
            {
                dtSendGoods = this.Presenter.GetShopDefault(shopIdList[i]);
                if (dtSendGoods != null && dtSendGoods.Rows.Count != 0)
                {
                    this.txtInfo.Text += "网店名：" + dtSendGoods.Rows[0]["shopName"]?.ToString() + " 发货人：" + dtSendGoods.Rows[0]["peopleInfo"]?.ToString() + "\r\n";
                }
            }
            addDict();
        }
    }
}
