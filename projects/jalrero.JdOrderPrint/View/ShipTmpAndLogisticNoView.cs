/*
 * Provides the control where an operator picks a printer and a ship template (printer mode), or
 * only a shipping company (company mode), plus the rules for assigning tracking numbers, and then
 * writes those choices onto orders. InitalView must be called first, after the presenter fields
 * are set. It fills the combos from the presenter and the config store, and sets
 * CurrentShipTemplate itself or through the template combo's change handler; most later members
 * read that property. AutoCreateLogisticNo and AutoSaveLogisticCompany group orders by
 * delivery-print number through UniteOrderLogisticNo or SeperateOrderLogisticNo, then pass the
 * groups to CreateNewLogisticNo or SaveLogisticCompanyDzmd. The event handlers save most
 * selections to user config so they come back on the next start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using EntityLogisticCompany = Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate;

namespace jalrero.JdOrderPrint.View
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// 快递单模板选择控件
    /// </summary>
    public partial class ShipTmpAndLogisticNoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Only builds the designer controls. Presenters, data sources and saved selections are
        /// loaded later by InitalView, so no member that reads a presenter or CurrentShipTemplate
        /// should run before that call.
        /// </summary>
        public ShipTmpAndLogisticNoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter;

        /// <summary>
        /// 快递单模板与运单号
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;

        /// <summary>
        /// logisticno.IList 物流公司查询List
        /// </summary>
        private IList<EntityLogisticCompany> listShipTemplate = new List<EntityLogisticCompany>();

        /// <summary>
        /// 物流单号及订单编号
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

        /// <summary>
        /// 是否显示打印机
        /// </summary>
        private bool IsShowPrinter;

        /// <summary>
        /// 打印默认配置
        /// </summary>
        private Bill_printSet _printSet;

        /// <summary>
        /// 当前打印机物流单号表
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo;

        /// <summary>
        /// 打印机与服务器的对应关系（打印机点击自动带出快递模板）
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;

        /// <summary>
        /// 初始化，当前模块打印的应用界面
        /// </summary>
        /// <param name="IsShowPrinter"></param>
        /// <param name="IsMultiPrinter"></param>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter)
        {
            // System config holds a comma-separated list of shipping company ids. In company mode,
            // any company row whose shipCompanyId, turned into a string, equals one entry is
            // dropped from the choices. Entries are compared as whole strings, so spaces around
            // the commas stop a match.
            string shutOffJdLogistics = ToolServer.ConfigData.GetSysConfig("AppConfig", "Jingdong", "isPrint", "");
            // This flag fixes the mode for the whole control. AutoCreateLogisticNo,
            // AutoSaveLogisticCompany, Check and the template change handler all branch on it, so
            // it must be set before the combos are bound below.
            this.IsShowPrinter = IsShowPrinter;
            //是否有打印机默认值
            //是否多打印机打印，true 有打印机选择 false 没有打印机选择
            if (IsMultiPrinter)
            {
                // Index 0 is the 'only when the order has no tracking number' entry, which
                // AutoType maps to 2. Index 1 is the 'always generate a new number' entry, which
                // AutoType maps to 1. So multi-printer use gives 2 and single-printer use gives 1
                // unless the operator changes it.
                this.cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                this.cmbAutoType.SelectedIndex = 1;
            }

            //第三方快递公司打印界面
            if (!IsShowPrinter)
            {
                // Company mode hides the printer row, the offset panel and the start-number and
                // step inputs, so only the company combo and the checkbox remain. The checkbox is
                // relabelled to mean that tracking numbers change as well, and it starts
                // unchecked.
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                // Moves the numbering group up 40 pixels into the space of the hidden offset
                // panel. That panel is 38 pixels tall and sits directly above the group.
                this.grpLogisticNo.Top = this.grpLogisticNo.Top - 40;
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                this.lblWarnningMessage.Visible = false;

                // Company mode binds a DataTable of companies rather than template entities. The
                // combo's SelectedValue is therefore a company id here, and listShipTemplate stays
                // unused.
                DataTable table = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                // Rows to remove are collected first and removed after the loop, because removing
                // rows from table.Rows while it is being enumerated would break the enumeration.
                IList<DataRow> toDelList = new List<DataRow>();
                foreach (DataRow row in table.Rows)
                {
                    // The break stops at the first matching entry, so a row is collected only once
                    // even when the config repeats an id.
                    foreach (string shutOff in shutOffJdLogistics.Split(','))
                    {
                        if (shutOff == row["shipCompanyId"].ToString())
                        {
                            toDelList.Add(row);
                            break;
                        }
                    }
                }
                if (toDelList != null && toDelList.Count > 0)
                {
                    for (int i = 0; i < toDelList.Count; i++)
                    {
                        table.Rows.Remove(toDelList[i]);
                    }
                }
                // DisplayMember and ValueMember are set before DataSource, so the binding uses
                // these columns from the start instead of rebinding afterwards.
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = table;
                // Reads the last company chosen in company mode. AutoCreateLogisticNo and
                // AutoSaveLogisticCompany save it under LogisticShipCompanyId. The default "0"
                // means that nothing was chosen.
                int configId = DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "JDOrder", "isAllJD", "false") == "true")//如果系统设置了全部订单都是京东单，则在初始化界面的时候快递单模板选择京东快递。
                {
                    // Checks every row and keeps the id of the last row whose name equals the
                    // fixed system entry name. When no row matches, jdId stays 0 and the selection
                    // is left as the binding set it.
                    int jdId = 0;
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        if (DataConvert.ToString(table.Rows[i]["shipCompanyName"]) == "系统-京东快递")
                        {
                            jdId = DataConvert.ToInt(table.Rows[i]["shipCompanyId"]);
                        }
                    }
                    if (jdId > 0)
                    {
                        cmbShipTemplate.SelectedValue = jdId;
                    }
                }
                else
                {
                    if (configId <= 0)
                    {
                        // Index -1 leaves the combo blank. The change handler then copies an empty
                        // company name, so Check asks for a company before anything can be
                        // submitted.
                        cmbShipTemplate.SelectedIndex = -1;
                    }
                    else
                    {
                        cmbShipTemplate.SelectedValue = configId;
                    }
                }
            }
            //快递单打印界面
            else
            {
                // Printer mode starts with automatic numbering on. Selecting an e-waybill template
                // later turns it off again in the template change handler.
                this.chkAuto.Checked = true;
                // Templates arrive as entities and are kept in listShipTemplate. The change
                // handler looks up the selected one there by Id to set CurrentShipTemplate and the
                // offset boxes.
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;

                this.cmbPrinter.Items.Clear();
                IList<string> printers = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                // With multiple printers, the choices are exactly the semicolon-separated names
                // saved in the print settings, not the printers installed on the machine.
                // Otherwise the presenter supplies the printer list.
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    foreach (string item in _printSet.Logisticsprinters.Split(';'))
                    {
                        printers.Add(item);
                    }
                }
                else
                {
                    printers = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }

                foreach (string printer in printers)
                {
                    cmbPrinter.Items.Add(printer);
                }
                #region 同步软件变量
                // defaultShipTmpId stays 0 unless the print settings name a default template or
                // map the selected printer to one. Zero falls through to selecting the first
                // template.
                int defaultShipTmpId = 0;
                string printerSetting = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        // The saved printer is restored only if it is still in the list. IndexOf
                        // compares the whole saved string with each name, so a printer that was
                        // renamed or removed falls back to the first entry.
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && printers.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {
                            cmbPrinter.Text = _printSet.Logisticsprinters;
                        }
                        else
                        {
                            // Setting SelectedIndex to 0 throws when no printer is listed. The
                            // exception is caught and logged, so the view still opens with no
                            // printer, and Check then reports that a printer must be chosen.
                            try
                            {
                                cmbPrinter.SelectedIndex = 0;
                            }
                            catch
                            {
                                 Log.WriteLog("请检查打印机是否开启。");
                            }
                        }
                        // Single-printer mode takes the default template id directly from the
                        // print settings. AutoCreateLogisticNo and AutoSaveLogisticCompany write
                        // that id back whenever they save.
                        defaultShipTmpId = _printSet.Defaultlogisticsid;
                    }
                    else   //可以设置多个打印机,默认选中该打印机对应的模板如果有默认打印机，则选择该打印机，如果没有，则从第一个打印机开始，直到有可用的打印机
                    {

                        try
                        {
                            cmbPrinter.SelectedIndex = 0;
                        }
                        catch
                        {
                            Log.WriteLog("请检查打印机是否开启。");
                        }
                        // Every printer-to-template mapping whose printer name equals the selected
                        // printer sets the id. If several mappings match, the last one in the list
                        // wins.
                        IList<Bill_printerToTemplate> printerDics = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (printerDics != null && printerDics.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerDic in printerDics)
                            {
                                if (printerDic.Printers == cmbPrinter.Text)
                                {
                                    defaultShipTmpId = printerDic.Logisticstmpid;
                                }
                            }
                        }
                    }
                }
                if (defaultShipTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipTmpId;
                    foreach (Sys_shipTemplate temp in listShipTemplate)
                    {
                        if (temp.Id != defaultShipTmpId)
                        {
                            break;
                        }
                        // Stored offsets are signed. A negative top means upward and a negative
                        // left means leftward. The combos hold the direction and the text boxes
                        // hold the size. Example: TopOffSet -3 selects the upward entry with 3 in
                        // the box, and TopOffSet 2 selects the downward entry with 2.
                        if (temp.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-temp.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = temp.TopOffSet.ToString();
                        }
                        if (temp.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-temp.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = temp.LeftOffSet.ToString();
                        }
                        // CurrentShipTemplate is the object that numbering, saving and Check read
                        // the company name, company id and template name from.
                        this.CurrentShipTemplate = temp;
                        break;
                    }
                    // Restores the last current tracking number saved for this template into the
                    // start box, so automatic numbering continues where the last save stopped.
                    Bill_logisticsNo no = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipTmpId, printerSetting);
                    if (no != null)
                    {
                        txtLogisticNo.Text = no.Curlogisticsno;
                    }
                }
                else
                {
                    // With no default, the first template is selected. That change runs the
                    // template change handler, which sets CurrentShipTemplate and the offsets.
                    cmbShipTemplate.SelectedIndex = 0;
                }

                #endregion
            }
            // Reads the step that AutoCreateLogisticNo saves under the key AddRude, with 1 as the
            // default. Setting Text on a drop-down-list combo selects the item with that text, one
            // of 1 to 9.
            string value = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = value;
            // The merge option defaults to checked when nothing has been saved.
            // AutoCreateLogisticNo's caller reads it through UniteLogisticNo.
            this.chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            // The handler is detached while the data source and the saved value are applied, so
            // these changes made by code do not write back to config. It is attached again once
            // the selection is restored.
            this.cmbPrintTool.SelectedIndexChanged -= new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            // GetPrintTool returns three fixed entries. Their Value strings are what the jdTool
            // config key stores.
            this.cmbPrintTool.DataSource = GetPrintTool();
            this.cmbPrintTool.DisplayMember = "Name";
            this.cmbPrintTool.ValueMember = "Value";
            // An empty value means no print tool has been chosen yet. The choice then follows a
            // flag set by the setup wizard and is saved at once, so the next start takes the other
            // branch.
            string printTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
            if (string.IsNullOrEmpty(printTool))
            {
                //向导中的配置
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "") == "true")
                {
                    this.cmbPrintTool.SelectedValue = "sszgtool";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "jdTool", "jdToolValue", "sszgtool");
                }
                else
                {
                    this.cmbPrintTool.SelectedValue = "pttool";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "jdTool", "jdToolValue", "pttool");
                }
            }
            else
            {
                // A saved value that matches none of the three entries leaves the combo without a
                // matching selection.
                this.cmbPrintTool.SelectedValue = printTool;
            }
            this.cmbPrintTool.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            // Shows the warning about shipping before barcodes can be scanned for templates whose
            // name contains the fixed carrier text. The template change handler hides it first and
            // shows it again under the same rule.
            if (this.cmbShipTemplate.Text.Contains("京东快递"))
            {
                this.lblWarnningMessage.Visible = true;
            }
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "JDOrder", "isAllJD", "false") == "true")//如果系统设置了全部订单都是京东单，则在初始化界面的时候快递单模板选择京东快递。
            {
                // Keeps the Id of the last template whose name contains the fixed text. In company
                // mode listShipTemplate is still empty unless a printer-mode load filled it, so
                // nothing is changed there.
                int jdTmpId = 0;
                foreach (var tmp in listShipTemplate)
                {
                    if (tmp.ShipTemplateName.Contains("京东快递"))
                    {
                        jdTmpId = tmp.Id;
                    }
                }
                if (jdTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = jdTmpId;
                }
            }
            // The page layout is stored per template, under a key made of the selected value as a
            // number followed by a fixed suffix. Example: selected value 12 reads the key 12 plus
            // the suffix. secondPage is the default when nothing is saved.
            string firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (firstPage == "firstPage")
            {
                this.rdbFirst.Checked = true;
                this.rdbThree.Checked = false;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                this.rdbThree.Checked = true;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "secondPage")
            {
                // For one carrier name, a stored or default second-page value gives way to an
                // older global key without the id prefix. Its value is copied into the
                // per-template key, and the global key is then blanked, so the old value is only
                // carried over once.
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (firstPage == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");

                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;
                }
            }
            // Restores the waybill source radio. Any saved value other than the three named ones,
            // including ByKdn, selects the network-point option.
            string jdPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            if (jdPrintType == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
            }
            else if (jdPrintType == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
            }
            else if (jdPrintType == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            else
            {
                rdbPrintByKdn.Checked = true;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            // The non-standard template menu applies only to two carrier names. For other carriers
            // the combo is disabled, but it keeps whatever items it already had.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                // Older versions of this value were true or false. Those are rewritten as "0", the
                // default-template entry, and read back, so the selection below finds a matching
                // Value.
                if (templateIndex == "true" || templateIndex == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                // GetMoreTemp lists the default entry plus any name_value pairs found in system
                // config. The saved index is then matched against their Value strings.
                List<Bean> moreList = GetMoreTemp();
                this.cmbMoreTemp.DataSource = moreList;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = templateIndex;
            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }
            // The network-point option is shown here for one carrier only. The template change
            // handler uses a wider rule that also covers a second carrier and network-account
            // templates.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
        }

        /// <summary>
        /// 初始化，当前模块打印的应用界面
        /// </summary>
        /// <param name="IsShowPrinter"></param>
        /// <param name="IsMultiPrinter"></param>
        /// <param name="logisticShipCompanyId"></param>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, int logisticShipCompanyId)
        {
            // Same setup as the two-argument overload, except that the caller's
            // logisticShipCompanyId replaces the saved config. In company mode it selects the
            // company, and in printer mode it is used as the default template id.
            string shutOffJdLogistics = ToolServer.ConfigData.GetSysConfig("AppConfig", "Jingdong", "isPrint", "");
            this.IsShowPrinter = IsShowPrinter;//是否有打印机默认值
            //是否多打印机打印，true 有打印机选择 false 没有打印机选择
            if (IsMultiPrinter)
            {
                this.cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                this.cmbAutoType.SelectedIndex = 1;//默认值 
            }
            //第三方快递公司打印界面
            if (!IsShowPrinter)
            {
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                this.grpLogisticNo.Top = this.grpLogisticNo.Top - 40;
                chkAuto.Checked = false;
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                this.lblWarnningMessage.Visible = false;
                DataTable table = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                IList<DataRow> toDelList = new List<DataRow>();
                foreach (DataRow row in table.Rows)
                {
                    foreach (string shutOff in shutOffJdLogistics.Split(','))
                    {
                        if (shutOff == row["shipCompanyId"].ToString())
                        {
                            toDelList.Add(row);
                            break;
                        }
                    }
                }
                if (toDelList != null && toDelList.Count > 0)
                {
                    for (int i = 0; i < toDelList.Count; i++)
                    {
                        table.Rows.Remove(toDelList[i]);
                    }
                }
                cmbShipTemplate.DisplayMember = "Shipcompanyname";
                cmbShipTemplate.ValueMember = "Shipcompanyid";
                cmbShipTemplate.DataSource = table;
                // In company mode only the passed id decides the selection; the saved company id
                // and the all-orders flag are not read. A value of 0 or less leaves the combo
                // blank.
                if (logisticShipCompanyId <= 0)
                {
                    cmbShipTemplate.SelectedIndex = -1;
                }
                else
                {
                    cmbShipTemplate.SelectedValue = logisticShipCompanyId;
                }
            }
            //快递单打印界面
            else
            {
                this.chkAuto.Checked = true;

                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                this.cmbPrinter.Items.Clear();
                IList<string> printers = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter)
                {
                    foreach (string item in _printSet.Logisticsprinters.Split(';'))
                    {
                        printers.Add(item);
                    }
                }
                else
                {
                    printers = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }

                foreach (string printer in printers)
                {
                    cmbPrinter.Items.Add(printer);
                }
                #region 同步软件变量
                int defaultShipTmpId = 0;
                string printerSetting = "";
                if (_printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && printers.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {
                            cmbPrinter.Text = _printSet.Logisticsprinters;
                        }
                        else
                        {
                            try
                            {
                                cmbPrinter.SelectedIndex = 0;

                            }
                            catch
                            {
                                Log.WriteLog("请检查打印机是否开启。");
                            }
                        }

                        // The passed id is treated as a template id and goes through the same
                        // restore path that the saved default uses in the other overload.
                        defaultShipTmpId = logisticShipCompanyId;
                    }
                    else
                    {
                        try
                        {
                            cmbPrinter.SelectedIndex = 0;

                        }
                        catch
                        {
                            Log.WriteLog("请检查打印机是否开启。");
                        }
                        IList<Bill_printerToTemplate> printerDics = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (printerDics != null && printerDics.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerDic in printerDics)
                            {
                                if (printerDic.Printers == cmbPrinter.Text)
                                {
                                    // Any mapping for the selected printer makes the passed id the
                                    // default. The template id stored in the mapping is not used.
                                    defaultShipTmpId = logisticShipCompanyId;
                                }
                            }
                        }
                    }
                }
                if (defaultShipTmpId > 0)
                {
                    cmbShipTemplate.SelectedValue = defaultShipTmpId;
                    foreach (Sys_shipTemplate temp in listShipTemplate)
                    {
                        if (temp.Id != defaultShipTmpId)
                        {
                            break;
                        }
                        if (temp.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-temp.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = temp.TopOffSet.ToString();
                        }
                        if (temp.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-temp.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = temp.LeftOffSet.ToString();
                        }
                        this.CurrentShipTemplate = temp;
                        break;
                    }
                    Bill_logisticsNo no = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(defaultShipTmpId, printerSetting);
                    if (no != null)
                    {
                        txtLogisticNo.Text = no.Curlogisticsno;
                    }
                }
                else
                {
                    cmbShipTemplate.SelectedIndex = 0;
                }

                #endregion
            }
            string value = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = value;
            this.chkUnite.Checked = DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));
            this.cmbPrintTool.SelectedIndexChanged -= new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            this.cmbPrintTool.DataSource = GetPrintTool();
            this.cmbPrintTool.DisplayMember = "Name";
            this.cmbPrintTool.ValueMember = "Value";
            string printTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
            // Unlike the other overload, nothing is written back here. When the wizard flag is
            // empty as well, no print tool is preselected.
            if (string.IsNullOrEmpty(printTool))
            {
                //向导中的配置
                string isCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "");
                if (!string.IsNullOrEmpty(isCaiNiao))
                {
                    if (isCaiNiao == "true")
                    {
                        this.cmbPrintTool.SelectedValue = "sszgtool";
                    }
                    else
                    {
                        this.cmbPrintTool.SelectedValue = "pttool";
                    }
                }
            }
            else
            {
                this.cmbPrintTool.SelectedValue = printTool;
            }
            this.cmbPrintTool.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            if (this.cmbShipTemplate.Text.Contains("京东快递"))
            {
                this.lblWarnningMessage.Visible = true;
            }

            // Page layout, waybill source and the non-standard menu are restored the same way as
            // in the two-argument overload, using the same per-template keys.
            string firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (firstPage == "firstPage")
            {
                this.rdbFirst.Checked = true;
                this.rdbThree.Checked = false;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                this.rdbThree.Checked = true;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (firstPage == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");

                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;
                }
            }
            // The default ByShop applies when no source has been saved. Any unknown value falls to
            // the network-point option.
            string jdPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            if (jdPrintType == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
            }
            else if (jdPrintType == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
            }
            else if (jdPrintType == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
                rdbPrintByKdn.Checked = false;
            }
            else
            {
                rdbPrintByKdn.Checked = true;
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
            }
            // The same two-carrier rule as the other overload enables the non-standard menu; all
            // other carriers leave it disabled.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (templateIndex == "true" || templateIndex == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> moreList = GetMoreTemp();
                this.cmbMoreTemp.DataSource = moreList;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = templateIndex;
            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
        }
        /// <summary>
        /// 公开属性：打印机
        /// </summary>
        public string Printer
        {
            // Returns the combo text, which is empty when no printer could be selected.
            // SaveLogisticCompanyDzmd and CreateNewLogisticNo copy it onto each order.
            get { return cmbPrinter.Text; }
        }
        /// <summary>
        /// 公开属性：选择的快速单模板，或者物流公司
        /// </summary>
        public EntityLogisticCompany CurrentShipTemplate { set; get; }
        /// <summary>
        /// 公开属性：是否没有运单号时，自动生成运单号
        /// 2.没有运单号时，自动生成运单号 1.总是为订单生成新的运单号
        /// </summary>
        public int AutoType
        {
            get
            {
                // Compares the visible text, so the mapping depends on the wording of the
                // designer's items. The first item gives 2; anything else, including no selection,
                // gives 1.
                if (this.cmbAutoType.Text == "没有运单号时，自动生成运单号")
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }

        }
        /// <summary>
        /// 公开属性：自动生成/修改运单号
        /// </summary>
        public bool AutoCreate
        {
            get
            {
                // In company mode this box means 'also change tracking numbers', and InitalView
                // starts it unchecked there. CreateNewLogisticNo takes its automatic or manual
                // branch from this value.
                return this.chkAuto.Checked;
            }
        }
        /// <summary>
        /// 公开属性：合并运单号
        /// </summary>
        public bool UniteLogisticNo
        {
            get
            {
                return this.chkUnite.Checked;
            }
        }

        #region 公开方法
        /// <summary>
        /// 自动生成物流单号
        /// </summary>
        /// <param name="listOrder">订单号</param>
        /// <param name="isUnite">合并物流单号</param>
        /// <param name="needSaveLogisticNo">是否保存到数据库</param>
        /// <param name="errors">错误信息</param>
        /// <returns>返回生成物流单号后的订单，key：物流单号，订单列表</returns>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // The shared field is emptied on each call. The dictionary returned by the previous
            // call can be this same object, so a caller's earlier result is emptied here too.
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            // A null or empty list returns null with an error message rather than an empty
            // dictionary.
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            // The start number is read once and trimmed. CreateNewLogisticNo assigns it unchanged
            // to the first group when numbering is automatic.
            string logisticNo = this.txtLogisticNo.Text.Trim();
            string printer = this.cmbPrinter.Text;
            string addNum = this.cmbRule.Text;
            if (IsShowPrinter)
            {
                // Indexes the caller's orders by Id. A duplicate Id in listOrder makes
                // Dictionary.Add throw ArgumentException.
                Dictionary<int, Bill_order> orderDic = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    orderDic.Add(order.Id, order);
                }
                // Merging lets orders that the presenter judges to belong together share one
                // delivery-print number. Otherwise each new order gets its own number.
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                // Copies each delivery-print number assigned by the grouping step back onto the
                // caller's instances, matched by Id. This way listOrder carries the numbers
                // whichever objects the groups hold.
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        if (orderDic.ContainsKey(order.Id))
                        {
                            orderDic[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                // Regroups the caller's instances by their padded delivery-print number, so the
                // groups passed on hold the same objects as listOrder. Example: ids 5 and 7 both
                // numbered 000000012 form one group under the key 000000012.
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int key in orderDic.Keys)
                {
                    Bill_order order = orderDic[key];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                // Assigns tracking numbers to each group and, when asked, saves the orders and the
                // numbering state.
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, this.CurrentShipTemplate.Shipcompanyname, logisticNo, addNum, printer, ref errors);
                // Saves the printer (only with a single printer) and the chosen template as
                // defaults in the print settings. InitalView reads them back next time.
                if (needSaveLogisticNo && _printSet != null)
                {
                    if (!_printSet.Usemultiprinter)
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else//京东打印  
            {
                // In company mode each order is its own group, keyed by order code, and no
                // delivery-print numbers are assigned. If two orders share a code, only the last
                // one stays in the dictionary.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, this.CurrentShipTemplate.Shipcompanyname, logisticNo, addNum, printer, ref errors);
                // The company id saved here is what the two-argument InitalView restores in
                // company mode.
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.cmbShipTemplate.SelectedValue.ToString());
            }
            // The step is saved on every call, in both modes. InitalView and CreateLogisticNo read
            // it back.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", cmbRule.Text);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 自动保存物流公司
        /// </summary>
        /// <param name="listOrder">订单号</param>
        /// <param name="isUnite">合并物流单号</param>
        /// <param name="needSaveLogisticNo">是否保存到数据库</param>
        /// <param name="errors">错误信息</param>
        /// <returns>返回生成物流单号后的订单，key：物流单号，订单列表</returns>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            // Follows the same grouping flow as AutoCreateLogisticNo but ends in
            // SaveLogisticCompanyDzmd, which stamps company, template and printer and keeps
            // existing tracking numbers. There is no empty-list check here, so an empty list
            // returns an empty dictionary.
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            string printer = this.cmbPrinter.Text;
            string addNum = this.cmbRule.Text;
            if (IsShowPrinter)
            {
                Dictionary<int, Bill_order> orderDic = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    orderDic.Add(order.Id, order);
                }
                if (isUnite)
                {
                    dicDeliverPrintNoAndOrders = UniteOrderLogisticNo(listOrder);
                }
                else
                {
                    dicDeliverPrintNoAndOrders = SeperateOrderLogisticNo(listOrder);
                }
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        if (orderDic.ContainsKey(order.Id))
                        {
                            orderDic[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int key in orderDic.Keys)
                {
                    Bill_order order = orderDic[key];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, this.CurrentShipTemplate.Shipcompanyname, addNum, printer);
                if (needSaveLogisticNo && _printSet != null)
                {
                    // With multiple printers, the printer name is added to the semicolon list if
                    // it is not already there. Contains is a substring test. Example: list 'P1;P2'
                    // with printer 'P3' becomes 'P1;P2;P3', and with printer 'P1' it stays the
                    // same.
                    if (_printSet.Usemultiprinter)
                    {
                        if (!_printSet.Logisticsprinters.Contains(cmbPrinter.Text))
                        {
                            if (string.IsNullOrEmpty(_printSet.Logisticsprinters))
                            {
                                _printSet.Logisticsprinters = cmbPrinter.Text;
                            }
                            else
                            {
                                _printSet.Logisticsprinters = _printSet.Logisticsprinters + ";" + cmbPrinter.Text;
                            }
                        }
                    }
                    else
                    {
                        _printSet.Logisticsprinters = cmbPrinter.Text;
                    }
                    // The selected value becomes the default template id that the two-argument
                    // InitalView restores in printer mode.
                    _printSet.Defaultlogisticsid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else//京东打印  
            {
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };

                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, this.CurrentShipTemplate.Shipcompanyname, addNum, printer);
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.cmbShipTemplate.SelectedValue.ToString());
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 物流公司与电子面单匹配
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="shipCompanyName"></param>
        /// <param name="addNum"></param>
        /// <param name="printer"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string addNum, string printer)
        {
            // Before overwriting, the old company name, company id, template name and template id
            // are packed into PPCod, separated by semicolons. Example: company A with id 3 and
            // template T with id 9 gives 'A;3;T;9'.
            foreach (string dKey in dicDeliverPrintNoAndOrders.Keys)
            {
                IList<Bill_order> orderList = dicDeliverPrintNoAndOrders[dKey];
                foreach (Bill_order order in orderList)
                {
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid;
                    order.Logisticscompany = this.CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = this.CurrentShipTemplate.Shipcompanyid;
                    // Template and printer fields are only set in printer mode. In company mode
                    // orders receive just the company name and id.
                    if (IsShowPrinter)
                    {
                        order.Logisticsprinttmpname = this.CurrentShipTemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = this.CurrentShipTemplate.Id;
                        order.Logisticsprinter = this.Printer;
                        if (needSaveLogisticNo)
                        {
                            // When saving, orders whose template name lacks the e-waybill text are
                            // marked as printed. E-waybill orders keep their printed flag but
                            // still get a print time.
                            if (!order.Logisticsprinttmpname.Contains("电子面单"))
                            {
                                order.Islogisticsprinted = 1;
                            }
                            order.Logisticsprinttime = DateTime.Now;
                        }
                    }
                }
            }
            #region 创建物流单号表
            if (IsShowPrinter)
            {
                // bill_logisticsNo is created on first use and reused after that, with its fields
                // overwritten each time. Curlogisticsno is not set here, so it keeps whatever an
                // earlier CreateNewLogisticNo call stored.
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }

                //快递单模板
                bill_logisticsNo.Logisticstmpid = this.CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = this.CurrentShipTemplate.ShipTemplateName;

                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                // The step comes from the rule combo, whose items run from 1 to 9.
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)//保存更改的物流单号
                {
                    IList<Bill_order> updateOrderList = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            // A hyphen and everything after it are cut off before saving. Example:
                            // 'AB123-1' becomes 'AB123'.
                            if (order.Logisticsno.Contains("-"))
                            {
                                order.Logisticsno = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));//邮政小包的单号验证
                            }
                            updateOrderList.Add(order);

                        }
                    }
                    // The orders are saved only when needSaveLogisticNo is set. The numbering
                    // record below is saved in both cases.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updateOrderList);
                }
                
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);

                //对此运单单位置进行保存
                if (this.CurrentShipTemplate != null)
                {
                    // Offsets are applied to a freshly loaded copy of the template, not the cached
                    // one, and that copy then replaces CurrentShipTemplate.
                    this.CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(this.CurrentShipTemplate.Id);
                    // Turns the direction combo and the size back into a signed offset. Right, or
                    // a size of 0, keeps the value; left makes it negative. Example: left with 3
                    // stores -3, and right with 3 stores 3.
                    int left = DataConvert.ToInt(this.txtLR.Text);
                    if (left == 0 || this.cmbLRLocation.Text == "右偏移")
                    {
                        this.CurrentShipTemplate.LeftOffSet = left;
                    }
                    else
                    {
                        this.CurrentShipTemplate.LeftOffSet = -left;
                    }
                    // Top works the same way: down, or 0, stays positive, and up makes it
                    // negative. Example: up with 2 stores -2.
                    int top = DataConvert.ToInt(this.txtTB.Text);
                    if (top == 0 || this.cmbTBLocation.Text == "下偏移")
                    {
                        this.CurrentShipTemplate.TopOffSet = top;
                    }
                    else
                    {
                        this.CurrentShipTemplate.TopOffSet = -top;
                    }
                    this.CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(this.CurrentShipTemplate);
                }
                #endregion
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 每个订单单独分配发货单号
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <returns>key：发货单号，订单列表</returns>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Every order gets its own delivery-print number unless it was already printed with
            // one. Printed orders keep their number and are grouped by it, so two printed orders
            // sharing a number stay together.
            Dictionary<string, IList<Bill_order>> dicOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                // With automatic numbering on, existing tracking numbers are cleared here so
                // CreateNewLogisticNo can assign new ones.
                if (AutoCreate)
                {
                    order.Logisticsno = string.Empty;
                }
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (dicOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    // Unprinted orders lose any number they had and are renumbered below.
                    order.Deliveryprintno = string.Empty;
                    newOrders.Add(order);
                }
            }
            // The counter is kept in user config as a 9-digit string. It is read as a long, raised
            // by one for each new order, formatted with d9 and written back. Example: saved
            // 000000041 with two new orders gives 000000042 and 000000043, and 000000043 is saved.
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order order in newOrders)
            {
                deliverPrintNo++;
                order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                // The dictionary key is the unpadded number, for example '42', while the order
                // holds '000000042'. AutoCreateLogisticNo regroups by the padded value on the
                // order.
                dicOrders[deliverPrintNo.ToString()] = new List<Bill_order>() { order };
            }
            string lastDeliverPrintNo = string.Format("{0:d9}", deliverPrintNo);
            // The counter is saved even when no order needed a new number, which writes back the
            // same value.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
            return dicOrders;
        }

        /// <summary>
        /// 合并订单后分配发货单号
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <returns>key：发货单号，订单列表</returns>
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Works like SeperateOrderLogisticNo, except that new orders are merged by the
            // presenter and each merged group shares one delivery-print number.
            Dictionary<string, IList<Bill_order>> dicOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> newOrders = new List<Bill_order>();
            // With automatic numbering, tracking numbers are cleared and only printed orders keep
            // their delivery-print number. Without it, any order that has a number keeps it,
            // printed or not, and keeps its tracking number.
            if (AutoCreate)
            {
                foreach (Bill_order order in listOrder)
                {
                    order.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        order.Deliveryprintno = string.Empty;
                        newOrders.Add(order);
                    }
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        newOrders.Add(order);
                    }
                }
            }
            // UniteOrder decides which new orders belong together, and each group it returns takes
            // one number. Example: counter 000000100 with groups {A,B} and {C} gives A and B
            // 000000101 and C 000000102.
            Dictionary<string, List<Bill_order>> unitedOrders = ShipTmpAndLogisticNoPresenter.UniteOrder(newOrders);
            long deliverPrintNo = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (string key in unitedOrders.Keys)
            {
                deliverPrintNo++;
                IList<Bill_order> orders = unitedOrders[key];
                foreach (Bill_order order in orders)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                dicOrders[deliverPrintNo.ToString()] = orders;
            }
            string lastDeliverPrintNo = string.Format("{0:d9}", deliverPrintNo);
            // The last number used is saved so the next call continues after it. With no new
            // groups, the value read is written back unchanged.
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
            return dicOrders;
        }

        /// <summary>
        /// 物流单号及订单编号
        /// </summary>
        /// <param name="dicDeliverPrintNoAndOrders"></param>
        /// <param name="needSaveLogisticNo"></param>
        /// <param name="shipCompanyName"></param>
        /// <param name="startLogisticNo"></param>
        /// <param name="addNum"></param>
        /// <param name="printer"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, string printer, ref string errors)
        {
            // newLogisticNo keeps the start number unchanged for saving later. autologisticNo
            // holds the number handed to the current group and is passed by ref to GetLogistNums
            // to receive the next one.
            string newLogisticNo = startLogisticNo;
            string autologisticNo = startLogisticNo;
            // failTimes counts the groups handled so far, not failures. The first group takes the
            // start number as typed, and every later group first asks GetLogistNums for the number
            // that follows startLogisticNo.
            int failTimes = 0;
            bool isSucess = true;
            if (AutoCreate)
            {
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> orderList = dicDeliverPrintNoAndOrders[key];
                    // Groups whose first order has Logisticstype 1 are skipped completely; they
                    // get no number and do not advance the count.
                    if (orderList[0].Logisticstype != 1)
                    {
                        if (failTimes > 0)
                        {
                            // The special-rule radio is passed to the generator, and the choice is
                            // saved per company name in the company config section.
                            isSucess = LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, ref autologisticNo, rdoDefault.Checked);
                            ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        }

                        if (isSucess)
                        {
                            // After a success, the number just assigned becomes the base for the
                            // next group. Example: with three groups, the first takes the start
                            // number, the second takes what GetLogistNums returns from it, and the
                            // third is derived from the second.
                            startLogisticNo = autologisticNo;
                            foreach (Bill_order order in orderList)
                            {
                                order.Logisticsno = autologisticNo;
                                // PrintCount goes up by one each time this method handles the
                                // order, in both automatic and manual mode.
                                order.PrintCount = order.PrintCount + 1;
                                order.Logisticscompany = this.CurrentShipTemplate.Shipcompanyname;
                                order.Logisticscompanyid = this.CurrentShipTemplate.Shipcompanyid;
                                if (IsShowPrinter)
                                {
                                    order.Logisticsprinttmpname = this.CurrentShipTemplate.ShipTemplateName;
                                    order.Logisticsprinttmpid = this.CurrentShipTemplate.Id;
                                    order.Logisticsprinter = this.Printer;
                                    if (needSaveLogisticNo)
                                    {
                                        order.Islogisticsprinted = 1;
                                        order.Logisticsprinttime = DateTime.Now;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // On failure, the group's order codes are added to errors with
                            // full-width commas after them, and those orders get no new number.
                            foreach (Bill_order order in orderList)
                            {
                                errors += order.Ordercode + "，";
                            }
                        }
                        failTimes++;
                        // isSucess is reset so that a failed group does not affect the next one.
                        isSucess = true;
                    }
                }
            }
            //手工生成物流单号
            else
            {
                // Manual mode keeps the tracking numbers already on the orders and only sets
                // company, template, printer, print count and, when saving, the printed state.
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        order.PrintCount = order.PrintCount + 1;
                        order.Logisticscompany = this.CurrentShipTemplate.Shipcompanyname;
                        order.Logisticscompanyid = this.CurrentShipTemplate.Shipcompanyid;
                        if (IsShowPrinter)
                        {
                            order.Logisticsprinttmpname = this.CurrentShipTemplate.ShipTemplateName;
                            order.Logisticsprinttmpid = this.CurrentShipTemplate.Id;
                            order.Logisticsprinter = this.Printer;
                            if (needSaveLogisticNo)
                            {
                                order.Islogisticsprinted = 1;
                                order.Logisticsprinttime = DateTime.Now;
                            }
                        }
                    }
                }
            }
            #region 创建物流单号表
            if (IsShowPrinter)
            {
                if (bill_logisticsNo == null)
                {
                    // The same numbering record used by SaveLogisticCompanyDzmd is reused here.
                    // This method also sets its current number before saving.
                    bill_logisticsNo = new Bill_logisticsNo();
                }

                //快递单模板
                bill_logisticsNo.Logisticstmpid = this.CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = this.CurrentShipTemplate.ShipTemplateName;

                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = DateTime.Now;
                bill_logisticsNo.Autoadd = DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)//保存更改的物流单号
                {
                    IList<Bill_order> updateOrderList = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            updateOrderList.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updateOrderList);
                    // With automatic numbering, the current number stored is the one after the
                    // last assigned number; startLogisticNo holds the last assigned number by this
                    // point. If generation fails, the last assigned number itself is stored.
                    // InitalView and CreateLogisticNo load this value into the start box.
                    if (AutoCreate)
                    {
                        string lastNum = string.Empty;
                        bool flag = LogisticNoTool.GetLogistNums(this.CurrentShipTemplate.Shipcompanyname, startLogisticNo, cmbRule.Text, ref lastNum, rdoDefault.Checked);//获取当前运单号
                        ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        if (flag)
                        {
                            bill_logisticsNo.Curlogisticsno = lastNum;
                        }
                        else
                        {
                            bill_logisticsNo.Curlogisticsno = startLogisticNo;
                        }
                    }
                    else
                    {
                        // In manual mode, and below when not saving, the start number from the box
                        // is stored unchanged.
                        bill_logisticsNo.Curlogisticsno = newLogisticNo;
                    }
                }
                else
                {
                    bill_logisticsNo.Curlogisticsno = newLogisticNo;
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);

                //对此运单单位置进行保存
                if (this.CurrentShipTemplate != null)
                {
                    // Unlike SaveLogisticCompanyDzmd, the offsets are applied to the cached
                    // template without reloading it first, using the same sign rule.
                    int left = DataConvert.ToInt(this.txtLR.Text);
                    if (left == 0 || this.cmbLRLocation.Text == "右偏移")
                    {
                        this.CurrentShipTemplate.LeftOffSet = left;
                    }
                    else
                    {
                        this.CurrentShipTemplate.LeftOffSet = -left;
                    }
                    int top = DataConvert.ToInt(this.txtTB.Text);
                    if (top == 0 || this.cmbTBLocation.Text == "下偏移")
                    {
                        this.CurrentShipTemplate.TopOffSet = top;
                    }
                    else
                    {
                        this.CurrentShipTemplate.TopOffSet = -top;
                    }
                    this.CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(this.CurrentShipTemplate);
                }
                #endregion

            }
            // Wraps the collected codes in a message. Example: 'A，B，' is trimmed to 'A，B' and
            // placed between the order-number prefix and the failure suffix.
            if (errors.Length > 0)
            {
                errors = "订单号:" + errors.TrimEnd('，') + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// 保存订单物流单号
        /// </summary>
        /// <param name="dicPrinterAndOrders">key：打印机，value：发货单号及订单</param>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            // Flattens printer, then delivery-print number, then orders into one list, sets the
            // modify time on each order, and saves them with a single presenter call. The keys are
            // only used to walk the structure.
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            foreach (string pKey in dicPrinterAndOrders.Keys)
            {
                Dictionary<string, IList<Bill_order>> dic = dicPrinterAndOrders[pKey];
                foreach (string key in dic.Keys)
                {
                    foreach (Bill_order order in dic[key])
                    {
                        order.Modifytime = DateTime.Now;
                        updateOrderList.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updateOrderList);
        }

        /// <summary>
        /// 检查是否可以提交
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Collects every problem into one string instead of stopping at the first. Messages
            // are joined by full-width commas, and the trailing comma is trimmed at the end.
            StringBuilder sb = new StringBuilder();
            bool dzmd = false;
            if (this.IsShowPrinter)
            {
                // SelectedIndex is -1 when nothing is selected, for example when InitalView found
                // no printer to list.
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    sb.Append("请选择打印机，");
                }
            }
            if (this.IsShowPrinter)
            {
                // Printer mode needs a template name, and company mode needs a company name. The
                // company-mode entity has only its company fields filled by the change handler.
                if (this.CurrentShipTemplate == null || string.IsNullOrEmpty(this.CurrentShipTemplate.ShipTemplateName))
                {
                    sb.Append("请选择快递单模板，");
                }
            }
            else
            {
                if (this.CurrentShipTemplate == null || string.IsNullOrEmpty(this.CurrentShipTemplate.Shipcompanyname))
                {
                    sb.Append("请选择物流公司，");
                }
            }
            // IsDzmd decides whether the template is an e-waybill. Only templates that are not
            // e-waybills go through the start-number checks below.
            if (this.CurrentShipTemplate != null && !string.IsNullOrEmpty(this.CurrentShipTemplate.ShipTemplateName))
            {
                dzmd = ShipTmpAndLogisticNoPresenter.IsDzmd(this.CurrentShipTemplate.ShipTemplateName);
            }
            if (dzmd == false)
            {
                // A start number is required when automatic numbering is on and must pass the
                // company's number rule. With automatic numbering off, a typed value is not
                // checked.
                string tmpLogisticsno = this.txtLogisticNo.Text.Trim();
                if (chkAuto.Checked && string.IsNullOrEmpty(tmpLogisticsno))
                {
                    sb.Append("请输入起始运单号，");
                }
                if (!string.IsNullOrEmpty(tmpLogisticsno))
                {
                    if (chkAuto.Checked)
                    {
                        if (!LogisticNoTool.CheckLogisticsNo(this.CurrentShipTemplate.Shipcompanyid, this.txtLogisticNo.Text.Trim()))
                        {
                            sb.Append("起始运单号不符合快递公司规则");
                        }
                    }
                }
            }
            else
            {
                // For e-waybill templates, markers are appended instead of error text: the
                // e-waybill tag, then an account or carrier tag, then the print-tool tag, with no
                // separator between them. A non-empty result therefore does not on its own mean an
                // error in this case.
                if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
                {
                    sb.Append("顺丰电子面单");
                }
                else
                {
                    sb.Append("电子面单");
                }
                // Only network-account and overseas templates get an account tag, chosen by the
                // first name that matches in this order. The overseas check comes before the plain
                // carrier check because its name contains the plain carrier name.
                if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号") || CurrentShipTemplate.ShipTemplateName.Contains("海外G"))
                {
                    if (CurrentShipTemplate.ShipTemplateName.Contains("圆通海外G"))
                    {
                        sb.Append("圆通海外G");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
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
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                    {
                        sb.Append("安能网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("汇通"))
                    {
                        sb.Append("百世网点账号");
                    }
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("供应链"))
                {
                    sb.Append("百世供应链");
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("京东快递"))
                {
                    sb.Append("京东快递");
                }
                // The 'as string' cast gives null when nothing is selected, so no print-tool
                // marker is added then.
                if ((this.cmbPrintTool.SelectedValue as string) == "sszgtool")
                {
                    sb.Append("CaiNiaoPrint");
                }
            }
            if (this.IsShowPrinter)
            {
                int top = DataConvert.ToInt(this.txtTB.Text);
                // In printer mode a downward offset above 4 is rejected, while upward offsets have
                // no limit here. Example: down with 5 adds the message, and up with 10 does not.
                if (this.cmbTBLocation.Text == "下偏移" && top > 4)
                {
                    sb.Append("下偏移不能大于4，");
                }
            }
            return sb.ToString().TrimEnd('，');
        }
        #endregion

        /// <summary>
        /// 创建运单单号
        /// </summary>
        private void CreateLogisticNo()
        {
            // Loads the saved numbering state for the selected template and printer. The step goes
            // to the rule combo and the current number to the start box. When nothing is saved,
            // the box is emptied and the step is reset to 1.
            Bill_logisticsNo no = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(DataConvert.ToInt(this.cmbShipTemplate.SelectedValue), this.cmbPrinter.Text);
            if (no == null)
            {
                this.txtLogisticNo.Text = "";
                this.cmbRule.Text = "1";
                return;
            }
            this.cmbRule.Text = no.Autoadd.ToString();
            this.txtLogisticNo.Text = no.Curlogisticsno;
        }

        /// <summary>
        /// 打印控件选择
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetPrintTool()
        {
            // Three fixed choices. Their Value strings are the ones InitalView restores, Check and
            // btnSetContent_Click compare against, and the change handler saves.
            List<Bean> list = new List<Bean>();
            Bean pt = new Bean();
            pt.Name = "非菜鸟打印组件";
            pt.Value = "pttool";
            list.Add(pt);
            Bean nPt = new Bean();
            nPt.Name = "菜鸟打印组件";
            nPt.Value = "sszgtool";
            list.Add(nPt);
            Bean jdPt = new Bean();
            jdPt.Name = "京东打印组件";
            jdPt.Value = "jdtool";
            list.Add(jdPt);
            return list;
        }

        /// <summary>
        /// Lists the accounts configured under one key prefix by checking 50 numbered slots in user
        /// config. Each entry's Id is its slot number as text, '1' to '50', and gaps are allowed. A
        /// slot is listed when it has an account value or a custom name; a custom name is shown as
        /// name(account).
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            List<Info> useringoInfos = new List<Info>();
            for (int i = 0; i < 50; i++)
            {
                // The slot number is padded to two digits: i = 0 gives 01 and i = 9 gives 10.
                // Example: prefix P reads the names PName01 to PName50.
                string dzmdName = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "Name" + (i + 1).ToString().PadLeft(2, '0'), "");
                if (i == 0)
                {
                    if (string.IsNullOrEmpty(dzmdName))
                    {
                        #region 没有自定义名称
                        // Slot 1 reads its account value from the bare prefix key, for example P.
                        // Later slots append the padded number, for example P02.
                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
                        {
                            useringoInfos.Add(
                            new Info()
                            {
                                Id = "1",
                                Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")
                            });
                        }
                        #endregion
                    }
                    else
                    {
                        #region 自定义名称
                        useringoInfos.Add(new Info()
                        {
                            Id = "1",
                            Name = dzmdName + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") + ")"
                        }
                            );
                        #endregion
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(dzmdName))
                    {
                        #region 没有自定义名称

                        if (!string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")))
                        {
                            useringoInfos.Add(
                                new Info()
                                {
                                    Id = DataConvert.ToString(i + 1),
                                    Name = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")
                                }
                                );
                        }
                        #endregion
                    }
                    else
                    {
                        #region 自定义名称
                        useringoInfos.Add(
                            new Info()
                            {
                                Id = DataConvert.ToString(i + 1),
                                Name = dzmdName + "(" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") + ")"
                            }
                            );
                        #endregion
                    }
                }
            }
            return useringoInfos;

        }

        /// <summary>
        /// 非标准模板菜单
        /// </summary>
        /// <returns></returns>
        public List<Bean> GetMoreTemp()
        {
            // The default entry with Value '0' always comes first. System config adds entries from
            // a semicolon list of name_value pairs. Example: 'A_1;B_2' adds A with value 1 and B
            // with value 2; pieces without exactly one underscore are skipped.
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "默认模板";
            bean.Value = "0";
            list.Add(bean);
            string tmp = ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMtemplate", "");
            if (!string.IsNullOrEmpty(tmp))
            {
                foreach (string tmpStr in tmp.Split(';'))
                {
                    string[] tmpTxt = tmpStr.Split('_');
                    if (tmpTxt.Length == 2)
                    {
                        list.Add(new Bean()
                        {
                            Name = tmpTxt[0],
                            Value = tmpTxt[1]
                        });
                    }
                }
            }
            return list;
        }

        #region 事件
        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Printer-to-template mappings are loaded once and then kept in listPrinterToTmp for
            // later printer changes.
            string selectDevice = cmbPrinter.Text;
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
            }
            // With no mappings at all, changing the printer does not change the template.
            if (listPrinterToTmp.Count == 0)
            {
                return;
            }
            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
            {
                if (printerToTmp.Printers == selectDevice)
                {
                    // Selecting by display text switches the template; CreateLogisticNo then loads
                    // the numbering saved for that template and printer. Only the first matching
                    // mapping is used.
                    this.cmbShipTemplate.Text = printerToTmp.Logisticstmpname;
                    CreateLogisticNo();
                    return;
                }
            }
        }
        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Responds to every change of template or company, including changes made by code. It
            // sets CurrentShipTemplate, restores offsets, adjusts the numbering options and
            // e-waybill controls, and then restores the per-template page, menu and source
            // settings.
            int shipTemplateId = 0;
            this.lblWarnningMessage.Visible = false;
            if (IsShowPrinter)
            {
                // In printer mode the selected Id is looked up in listShipTemplate. If no template
                // matches, CurrentShipTemplate keeps its previous value.
                shipTemplateId = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                foreach (EntityLogisticCompany currShipTmp in this.listShipTemplate)
                {
                    if (currShipTmp.Id == shipTemplateId)
                    {
                        this.CurrentShipTemplate = currShipTmp;

                        if (currShipTmp.LeftOffSet < 0)
                        {
                            this.cmbLRLocation.Text = "左偏移";
                            this.txtLR.Text = (-currShipTmp.LeftOffSet).ToString();
                        }
                        else
                        {
                            this.cmbLRLocation.Text = "右偏移";
                            this.txtLR.Text = currShipTmp.LeftOffSet.ToString();
                        }
                        if (currShipTmp.TopOffSet < 0)
                        {
                            this.cmbTBLocation.Text = "上偏移";
                            this.txtTB.Text = (-currShipTmp.TopOffSet).ToString();
                        }
                        else
                        {
                            this.cmbTBLocation.Text = "下偏移";
                            this.txtTB.Text = currShipTmp.TopOffSet.ToString();
                        }
                        break;
                    }
                }

            }
            //强制没有打印机的情况下开启运单号设置
            else
            {
                // Company mode keeps one entity and overwrites only its company name and id from
                // the combo each time. Its template name stays unset, so Check and IsDzmd treat it
                // as a plain company.
                if (this.CurrentShipTemplate == null)
                {
                    this.CurrentShipTemplate = new EntityLogisticCompany();
                }
                this.CurrentShipTemplate.Shipcompanyname = cmbShipTemplate.Text;
                this.CurrentShipTemplate.Shipcompanyid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
            }
            // Only while automatic numbering is on are the step and radio options laid out by
            // carrier name. Three carrier groups let the operator choose between a sequential step
            // and the special rule, preselected from a saved flag that defaults to true. One
            // parcel product name is forced to sequential.
            if (chkAuto.Checked)
            {
                if (this.CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || this.CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (this.CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }
            }
            //电子面单设置
            if (this.cmbShipTemplate.Text.Contains("电子面单"))
            {
                // Network-account and overseas templates replace the count-management button with
                // an account picker, filled from the slots of a prefix chosen by the template
                // name. The first matching name wins, in the order written here.
                if (cmbShipTemplate.Text.Contains("网点账号") || cmbShipTemplate.Text.Contains("海外G"))
                {
                    this.btnCanDzmdManage.Visible = false;
                    this.cmbDzmdID.Visible = true;
                    List<Info> useringoInfos = new List<Info>();
                    if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("ytgAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("ytAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("ztAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("stAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("ydAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("anAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("gylAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                    {
                        useringoInfos = GetDzmdIdList("bsAccount");
                    } 
                    if (useringoInfos.Count > 0)
                    {
                        // The handler is detached while binding, so binding alone does not save a
                        // selection. It is run once explicitly after the saved account has been
                        // restored.
                        cmbDzmdID.SelectedIndexChanged -= new EventHandler(cmbDzmdID_SelectedIndexChanged);
                        this.cmbDzmdID.DataSource = useringoInfos;
                        this.cmbDzmdID.DisplayMember = "Name";
                        this.cmbDzmdID.ValueMember = "Id";
                        cmbDzmdID.SelectedIndexChanged += new EventHandler(cmbDzmdID_SelectedIndexChanged);
                        if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                        {
                            // The saved value is the slot id of an entry in the list. Example: a
                            // saved "3" selects the entry whose id is "3"; a missing value or one
                            // not in the list selects index 0.
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            // Called directly so that the restored account, or the fallback at
                            // index 0, is saved as the default even when the index did not change.
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                        {
                            int selectIndex = Math.Max(0, useringoInfos.FindIndex(x => x.Id == ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "")));
                            if (useringoInfos.Count > selectIndex)
                            {
                                cmbDzmdID.SelectedIndex = selectIndex;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new EventArgs());
                        } 
                    }
                    else
                    {
                        // With no accounts configured, the picker is unbound and shows nothing,
                        // and the member names are kept for the next binding.
                        this.cmbDzmdID.DataSource = null;
                        this.cmbDzmdID.DisplayMember = "Name";
                        this.cmbDzmdID.ValueMember = "Id";
                    }
                    // For account templates, the management buttons and the numbering group are
                    // disabled, and automatic numbering is switched off.
                    this.btnCanDzmdManage.Enabled = false;
                    this.btnShipTemplate.Enabled = false;
                    this.btnSetShipTemplate.Enabled = false;
                    this.btnSendGoodsAddressManage.Enabled = false;
                    this.grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;
                }
                else
                {
                    // Other e-waybill templates show and enable the count-management and address
                    // buttons. The numbering group stays disabled and automatic numbering stays
                    // off.
                    this.btnCanDzmdManage.Visible = true;
                    this.cmbDzmdID.Visible = false;
                    this.btnCanDzmdManage.Enabled = true;
                    this.btnSendGoodsAddressManage.Enabled = true;
                    this.btnShipTemplate.Enabled = true;
                    this.btnSetShipTemplate.Enabled = true;
                    this.grpLogisticNo.Enabled = false;
                    chkAuto.Checked = false;
                }
                if (this.cmbShipTemplate.Text.Contains("京东快递"))
                {
                    this.lblWarnningMessage.Visible = true;
                }
            }
            else
            {
                // Ordinary templates enable the numbering group and turn automatic numbering on,
                // which also runs chkAuto_CheckedChanged. In printer mode the number saved for
                // this template and printer is then loaded.
                this.btnCanDzmdManage.Visible = true;
                this.cmbDzmdID.Visible = false;
                this.btnCanDzmdManage.Enabled = false;
                this.btnSendGoodsAddressManage.Enabled = false;
                this.grpLogisticNo.Enabled = true;
                chkAuto.Checked = true;

                //设置物流单号
                if (IsShowPrinter)
                {
                    CreateLogisticNo();
                }
            }
            // The per-template page layout is reloaded on each change, using the same keys as
            // InitalView and the page radio handlers.
            string firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (firstPage == "firstPage")
            {
                this.rdbFirst.Checked = true;
                this.rdbThree.Checked = false;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "thirdPage")
            {
                this.rdbFirst.Checked = false;
                this.rdbThree.Checked = true;
                this.rdbTwo.Checked = false;
            }
            else if (firstPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    firstPage = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (firstPage == "thirdPage")
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = true;
                        this.rdbTwo.Checked = false;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        this.rdbFirst.Checked = false;
                        this.rdbThree.Checked = false;
                        this.rdbTwo.Checked = true;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");

                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    this.rdbFirst.Checked = false;
                    this.rdbThree.Checked = false;
                    this.rdbTwo.Checked = true;
                }
            }
            // The same two-carrier rule as in InitalView decides whether the non-standard menu is
            // enabled and rebound for the new template.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                cmbMoreTemp.Enabled = true;
                string templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (templateIndex == "true" || templateIndex == "false")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    templateIndex = ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> moreList = GetMoreTemp();
                this.cmbMoreTemp.DataSource = moreList;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = templateIndex;
            }
            else
            {
                cmbMoreTemp.Enabled = false;
            }
            // Here the network-point option is shown for two carrier names, or for any template
            // whose name contains the network-account text.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通") || cmbShipTemplate.Text.Contains("网点账号"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
        }
        /// <summary>
        /// Saves the chosen account slot id as the default for the prefix matched by the template
        /// name, in the same order used to fill the picker, so the next fill restores it.
        /// </summary>
        private void cmbDzmdID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
        }

        /// <summary>
        /// Saves the chosen non-standard template value under the per-template key. Nothing is
        /// saved when no value is selected.
        /// </summary>
        private void cmbMoreTemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMoreTemp.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", cmbMoreTemp.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves the chosen print tool. InitalView reads it back on the next start.
        /// </summary>
        private void cmbPrintTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPrintTool.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "jdTool", "jdToolValue", cmbPrintTool.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves ByAccount as the waybill source. btnSendGoodsAddressManage_Click reads this value
        /// to choose the address-management path.
        /// </summary>
        private void rdbPrintByCNAccount_Click(object sender, EventArgs e)
        {
            this.rdbPrintByShop.Checked = false;
            this.rdbPrintByCNAccount.Checked = true;
            this.rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByAccount");
        }

        /// <summary>
        /// Saves ByShop, which is also the default InitalView uses when nothing has been saved.
        /// </summary>
        private void rdbPrintByShop_Click(object sender, EventArgs e)
        {
            this.rdbPrintByShop.Checked = true;
            this.rdbPrintByCNAccount.Checked = false;
            this.rdbPrintByJdAlpha.Checked = false;
            this.rdbPrintByKdn.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
        }

        /// <summary>
        /// Saves ByJdAlpha; on the next load InitalView restores the matching radio option.
        /// </summary>
        private void rdbPrintByJdAlpha_Click(object sender, EventArgs e)
        {
            this.rdbPrintByShop.Checked = false;
            this.rdbPrintByCNAccount.Checked = true;
            this.rdbPrintByJdAlpha.Checked = true;
            this.rdbPrintByKdn.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByJdAlpha");
        }

        /// <summary>
        /// Saves ByKdn. InitalView treats any value outside the three named sources as this option.
        /// </summary>
        private void rdbPrintByKdn_Click(object sender, EventArgs e)
        {
            this.rdbPrintByShop.Checked = false;
            this.rdbPrintByCNAccount.Checked = false;
            this.rdbPrintByKdn.Checked = true;
            this.rdbPrintByJdAlpha.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByKdn");
        }

        /// <summary>
        /// The page radio handlers save firstPage, secondPage or thirdPage under the per-template
        /// key that InitalView and the template change handler read.
        /// </summary>
        private void rdbFirst_Click(object sender, EventArgs e)
        {
            this.rdbFirst.Checked = true;
            this.rdbTwo.Checked = false;
            this.rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "firstPage");
        }

        /// <summary>
        /// Saves secondPage for the current template. The third-page radio is cleared here so that
        /// it matches the saved value.
        /// </summary>
        private void rdbTwo_Click(object sender, EventArgs e)
        {
            this.rdbTwo.Checked = true;
            this.rdbThree.Checked = false;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");

        }

        /// <summary>
        /// Saves thirdPage for the current template under the same per-template key.
        /// </summary>
        private void rdbThree_Click(object sender, EventArgs e)
        {
            this.rdbTwo.Checked = false;
            this.rdbThree.Checked = true;
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", DataConvert.ToInt(this.cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
        }

        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            #region 电子面单分配
            // Opens count management for the selected template id. Convert.ToInt32 returns 0 when
            // SelectedValue is null.
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(Convert.ToInt32(cmbShipTemplate.SelectedValue));
            #endregion
        }
        /// <summary>
        /// 设置默认模板
        /// </summary>
        private void btnShipTemplate_Click(object sender, EventArgs e)
        {
            // Shows the template selection dialog. On OK the combo is rebound to fresh data for
            // the current mode: companies in company mode, templates in printer mode.
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = PrintSetPresenter;
            IList<Sys_shipTemplate> templates = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(null);
            view.InitalView(templates);
            if (view.ShowDialog() == DialogResult.OK)
            {
                if (!IsShowPrinter)
                {
                    DataTable tabLogisticsConfig = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = tabLogisticsConfig;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }
            }
        }
        /// <summary>
        /// 设置默认模板
        /// </summary>
        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {
            bool isCaiNiao = false;
            if (this.cmbPrintTool.SelectedValue == "sszgtool")
            {
                isCaiNiao = true;
            }
            // After the management dialog, the current template is reloaded by Id and the combo is
            // rebound. The previous Id is selected again if the template still exists; otherwise
            // value 0 is selected.
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(this.cmbShipTemplate.Text, isCaiNiao);
            this.CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(this.CurrentShipTemplate.Id);
            if (this.CurrentShipTemplate != null)
            {
                int tmpLogisticCompanyId = CurrentShipTemplate.Id;

                if (!IsShowPrinter)
                {
                    DataTable tabLogisticsConfig = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = tabLogisticsConfig;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }

                cmbShipTemplate.SelectedValue = tmpLogisticCompanyId;
            }
            else
            {
                if (!IsShowPrinter)
                {
                    DataTable tabLogisticsConfig = ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    cmbShipTemplate.DataSource = tabLogisticsConfig;
                    cmbShipTemplate.DisplayMember = "shipCompanyName";
                    cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    cmbShipTemplate.ValueMember = "Id";
                    cmbShipTemplate.DataSource = listShipTemplate;
                }
                cmbShipTemplate.SelectedValue = 0;
            }
        }

        /// <summary>
        /// 切换大头笔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            #region 切换写大头笔
            // The address-management screen that opens depends on the saved waybill source:
            // ByAccount opens the TMS variant, and any other value opens the standard one.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop") == "ByAccount")
            {
                ShipTmpAndLogisticNoPresenter.TMSSendGoodsAddressManage(DataConvert.ToInt(this.cmbShipTemplate.SelectedValue));
            }
            else
            {
                ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(DataConvert.ToInt(this.cmbShipTemplate.SelectedValue));
            }
            #endregion

        }

        private void btnSetContent_Click(object sender, EventArgs e)
        {
            // Reloads the template and marks it as an e-waybill when its name contains the
            // e-waybill text. It then tells the content settings screen whether sszgtool or jdtool
            // is the print tool.
            this.CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(this.CurrentShipTemplate.Id);
            if (this.CurrentShipTemplate.ShipTemplateName.Contains("电子面单"))
            {
                this.CurrentShipTemplate.IsDzmd = true;
            }
            else
            {
                this.CurrentShipTemplate.IsDzmd = false;
            }
            bool isCaiNiaoOrJd = false;
            if (this.cmbPrintTool.SelectedValue.ToString() == "sszgtool" || this.cmbPrintTool.SelectedValue.ToString() == "jdtool")
            {
                isCaiNiaoOrJd = true;
            }
            ShipTmpAndLogisticNoPresenter.ShowSetContent(this.CurrentShipTemplate, isCaiNiaoOrJd);
        }

        /// <summary>
        /// When checked, the start-number inputs are shown and the carrier-specific radio layout is
        /// set using the same rule as the template change handler. That path reads
        /// CurrentShipTemplate, so a template or company must already be selected.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAuto.Checked)
            {
                lblLogisticNo.Visible = true;
                lblPic.Visible = true;
                txtLogisticNo.Visible = true;
                lblAdd.Visible = true;
                this.cmbRule.Visible = true;
                cmbAutoType.Visible = true;
                if (this.CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || this.CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (this.CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        this.cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (this.CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    this.cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }
            }
            else
            {
                // When unchecked, every numbering input is hidden, including the step and both
                // radios.
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                this.cmbRule.Visible = false;
                cmbAutoType.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
            }
        }
        #endregion  
    }
}
