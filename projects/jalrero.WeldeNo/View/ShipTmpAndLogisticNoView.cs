/*
 * A settings panel that lets an operator choose a printer, a shipping template or carrier company,
 * print offsets, a print component and an electronic-sheet mode, and then applies that choice to a
 * batch of orders. InitalView fills the controls from the presenter and from saved per-user
 * configuration. The change and click handlers keep the controls in step with each other and write
 * each choice straight back to configuration. The host then calls Check, and after it
 * AutoSaveLogisticCompany or AutoCreateLogisticNo. These group the orders by delivery print
 * number, write carrier, template and tracking numbers onto them, and persist them through the
 * presenter. IsShowPrinter, set by InitalView, switches most methods between a
 * template-and-printer mode and a company-only mode, and CurrentShipTemplate carries the selected
 * template from one method to the next.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.Common;

namespace jalrero.WeldeNo.View
{
    /// <summary>
    /// Keeps only selection state of its own. Orders, templates, printers and numbers are read and
    /// saved through ShipTmpAndLogisticNoPresenter, which the host must assign before calling
    /// InitalView. User preferences are read and written through the config store's GetUserConfig
    /// and SetUserConfig calls under the "AppConfig" section, and a few under "company" per
    /// carrier.
    /// </summary>
    public class ShipTmpAndLogisticNoView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Mode flag copied in by InitalView. When true, the printer, offset and number controls
        /// are shown and cmbShipTemplate is bound to templates. When false, they are hidden and the
        /// combo is bound to a table of carrier companies. Every save path and several handlers
        /// branch on it, so InitalView must run before any Auto* call.
        /// </summary>
        bool IsShowPrinter = false;
        /// <summary>
        /// Print settings row loaded only in the printer mode of InitalView. It stays null in
        /// company mode or when the presenter returns none. The save paths change its printer list
        /// and default template id and write it back, and they skip that step when it is null.
        /// </summary>
        private Bill_printSet _printSet;
        /// <summary>
        /// Number record reused across saves. It is created on the first save, then overwritten
        /// field by field on each later save and handed to SaveShipTmpLogisticNo. Fields that a
        /// save path does not set, such as Curlogisticsno in SaveLogisticCompanyDzmd, keep the
        /// value from the previous save.
        /// </summary>
        private Bill_logisticsNo bill_logisticsNo;
        /// <summary>
        /// Cache of printer-to-template links used by the printer change handler, which fills it
        /// the first time it runs. InitalView declares a local list with the same name, so that
        /// method never fills this field.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Presenter passed to the template-selection dialog opened by btnShipTemplate_Click; no
        /// other code here uses it.
        /// </summary>
        public IPrintSetPresenter PrintSetPresenter;
        /// <summary>
        /// Data access for everything this view loads or saves. The host must set it before
        /// InitalView, because that method calls it at once.
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter;
        /// <summary>
        /// Templates bound to cmbShipTemplate in printer mode. The template change handler and
        /// SetOff look up the selected Id in this list, so it must be reassigned each time the
        /// combo is rebound in that mode. Company mode binds a DataTable instead and does not touch
        /// this field.
        /// </summary>
        private IList<Sys_shipTemplate> listShipTemplate = new List<Sys_shipTemplate>();
        /// <summary>
        /// Result of the last Auto* call. It is keyed by delivery print number in printer mode and
        /// by order code in company mode. Each Auto* call clears it first and rebuilds it. The
        /// private grouping methods take a parameter of the same name, which hides this field
        /// inside them.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();

        public ShipTmpAndLogisticNoView()
        {
            // Only creates and lays out the controls. Nothing is bound or restored until the host
            // calls InitalView.
            InitializeComponent();
        }

        /// <summary>
        /// Maps the checked mode radio to the enum. The radios are tested in a fixed order and the
        /// first checked one wins. When none is checked, the result is the same as for
        /// rdbPrintByShop.
        /// </summary>
        public DZMDEnum GetDZMDenum
        {
            get
            {
                if (rdbPrintByShop.Checked)
                {
                    return DZMDEnum.根据订单所属淘宝店铺打印;
                }
                if (rdbPrintByCNAccount.Checked)
                {
                    return DZMDEnum.根据指定的淘宝账号打印;
                }
                if (rdbPrintByJdAlpha.Checked)
                {
                    return DZMDEnum.根据订单所属无界店铺打印;
                }
                if (rdbPrintByPDD.Checked)
                {
                    return DZMDEnum.根据指定的拼多多账号打印;
                }
                if (rdbPrintByNotPDD.Checked)
                {
                    return DZMDEnum.根据指定的淘宝账号打印;
                }
                if (rdbPrintByDY.Checked)
                {
                    return DZMDEnum.抖音快递;
                }
                if (rdbPrintByKdn.Checked)
                {
                    return DZMDEnum.根据指定的网点打印;
                }

                return DZMDEnum.根据订单所属淘宝店铺打印;
            }
        }

        /// <summary>
        /// Reads the bound Value of cmbPrintTool. "sszgtool", "pddtool" and "dytool" each map to
        /// their own enum value. Any other value, "pttool" included, falls back to the same value
        /// as "sszgtool".
        /// </summary>
        public PrintToolEnum GetPrintToolEnum
        {
            get
            {
                if (Renrafen.CommonUtil.DataConvert.ToString(cmbPrintTool.SelectedValue) == "sszgtool")
                {
                    return PrintToolEnum.拼接式打印;
                }
                else if (Renrafen.CommonUtil.DataConvert.ToString(cmbPrintTool.SelectedValue) == "pddtool")
                {
                    return PrintToolEnum.拼多多打印;
                }
                else if (Renrafen.CommonUtil.DataConvert.ToString(cmbPrintTool.SelectedValue) == "dytool")
                {
                    return PrintToolEnum.抖音打印;
                }

                return PrintToolEnum.拼接式打印;
            }
        }

        /// <summary>
        /// Number of pages per label, read from the three page radios in order: rdbFirst gives 1,
        /// rdbTwo gives 2 and rdbThree gives 3. If none is checked the result is 2. For example,
        /// with rdbThree checked the result is 3.
        /// </summary>
        public int GetSheet
        {
            get
            {
                if (rdbFirst.Checked)
                {
                    return 1;
                }
                else if (rdbTwo.Checked)
                {
                    return 2;
                }
                else if (rdbThree.Checked)
                {
                    return 3;
                }
                return 2;
            }
        }

        /// <summary>
        /// SelectedValue is converted with ToString directly, so reading this while cmbMoreTemp has
        /// no selection throws. That list is bound only for templates whose company name matches
        /// the substrings tested in InitalView and the template handler.
        /// </summary>
        public string GetcmbMoreTemp
        {
            get
            {
                return cmbMoreTemp.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Builds a "horizontal,vertical" string from the offset controls. The "左偏移" direction
        /// keeps the typed text and "右偏移" puts "-" in front of it; likewise "上偏移" keeps the text
        /// and "下偏移" puts "-" in front. For example, left 5 and down 3 give "5,-3". If no direction
        /// is chosen, that half is left empty, so right 2 alone gives "-2,". The text boxes are not
        /// checked to be numbers.
        /// </summary>
        public string GetOffSet
        {
            get
            {
                string offSet = string.Empty;
                if (cmbLRLocation.Text == "左偏移")
                {
                    offSet += txtLR.Text;
                }
                else if (cmbLRLocation.Text == "右偏移")
                {
                    offSet += "-" + txtLR.Text;
                }
                offSet += ",";
                if (cmbTBLocation.Text == "上偏移")
                {
                    offSet += txtTB.Text;
                }
                else if (cmbTBLocation.Text == "下偏移")
                {
                    offSet += "-" + txtTB.Text;
                }
                return offSet;
            }
        }

        /// <summary>
        /// Sets up every control from presenter data and saved preferences, using the carrier or
        /// template id the caller passes in. It must run once, after ShipTmpAndLogisticNoPresenter
        /// is set and before Check or any Auto* call. The steps run in this order because later
        /// steps read cmbShipTemplate.SelectedValue and CurrentShipTemplate. Both are set earlier,
        /// either by the loop over templates or by the template selection handler, which runs when
        /// code changes the combo's selection.
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount, int logisticShipCompanyId)
        {
            this.IsShowPrinter = IsShowPrinter;
            // A true IsMultiPrinter selects the first cmbAutoType item, which AutoType reports as
            // 2. False selects the second item, reported as 1.
            if (IsMultiPrinter)
            {
                cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                cmbAutoType.SelectedIndex = 1;
            }

            if (IsShowCount)
            {
                chkUnite.Visible = true;
            }
            else
            {
                chkUnite.Visible = false;
            }


            //初始化打印工具
            string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            //表示以运费模板方式显示
            if (!IsShowPrinter)
            {
                // Company-only mode. It hides the printer, offset and number controls, relabels
                // the template combo, and moves the number group up 40 pixels to close the gap
                // left by the hidden offset panel. Unchecking chkAuto raises
                // chkAuto_CheckedChanged when the state changes, and that handler hides the number
                // controls as well.
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                chkAuto.Checked = false;

                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;

                // Binds a DataTable of carrier companies with Shipcompanyid as the value. This
                // local name hides the listShipTemplate field, which keeps its earlier content. An
                // id of 0 or less leaves the combo with no selection. Any other id is selected,
                // and the selection handler then builds CurrentShipTemplate from the company name
                // and id.
                DataTable listShipTemplate = this.ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                this.cmbShipTemplate.DisplayMember = "Shipcompanyname";
                this.cmbShipTemplate.ValueMember = "Shipcompanyid";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                if (logisticShipCompanyId <= 0)
                {
                    this.cmbShipTemplate.SelectedIndex = -1;
                }
                else { this.cmbShipTemplate.SelectedValue = logisticShipCompanyId; }
            }
            else
            {
                // Printer mode. Number generation is turned on, and the template list is stored in
                // the field so the change handler and SetOff can find templates by Id. The printer
                // combo is then refilled from scratch.
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                this.cmbPrinter.Items.Clear();

                IList<string> listPrinter = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                // With multi-printer enabled, the printers offered are exactly the saved
                // semicolon-separated list; for example, "P1;P2" gives two entries. Otherwise the
                // presenter's list of installed printers is used.
                if (_printSet != null && _printSet.Usemultiprinter == true)
                {
                    foreach (string printer in _printSet.Logisticsprinters.Split(';'))
                    {
                        listPrinter.Add(printer);
                    }
                }
                else
                {
                    listPrinter = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (string printer in listPrinter)
                {
                    this.cmbPrinter.Items.Add(printer);
                }
                int logisticId = 0;
                string printerName = "";
                // Picks the starting printer and template id. Single-printer mode selects the
                // saved printer if it is still in the list and otherwise the first entry.
                // Multi-printer mode selects the first entry and checks it against the
                // printer-to-template links. In both branches of this overload the id taken is the
                // one passed in. With no print settings, logisticId stays 0 and the first template
                // is selected.
                if (_printSet != null)
                {
                    if (_printSet.Usemultiprinter == false)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinter.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {
                            this.cmbPrinter.Text = _printSet.Logisticsprinters;
                        }
                        else { this.cmbPrinter.SelectedIndex = 0; }

                        logisticId = logisticShipCompanyId;
                    }
                    else
                    {
                        this.cmbPrinter.SelectedIndex = 0;
                        IList<Bill_printerToTemplate> listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
                            {
                                if (printerToTmp.Printers == this.cmbPrinter.Text)
                                {
                                    logisticId = logisticShipCompanyId;
                                }
                            }
                        }
                    }
                }

                // When there is an id, the combo moves to it and the matching template's saved
                // offsets are shown. A negative stored value picks the "上偏移" or "左偏移" direction
                // and the text box shows its magnitude; any other value picks "下偏移" or "右偏移". The
                // saved print-tool value decides which pair of fields is shown: "pddtool" reads
                // the Pdd-prefixed pair, any other value reads the plain pair.
                if (logisticId > 0)
                {
                    cmbShipTemplate.SelectedValue = logisticId;

                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != logisticId)
                        {
                            break;
                        }
                        else
                        {
                            if (pddTool == "pddtool")
                            {
                                if (shipTemplate.TopOffSet < 0)
                                {
                                    cmbTBLocation.Text = "上偏移";
                                    txtTB.Text = (-shipTemplate.PddTopOffSet).ToString();
                                }
                                else
                                {
                                    cmbTBLocation.Text = "下偏移";
                                    txtTB.Text = (shipTemplate.PddTopOffSet).ToString();
                                }
                                if (shipTemplate.LeftOffSet < 0)
                                {
                                    cmbLRLocation.Text = "左偏移";
                                    txtLR.Text = (-shipTemplate.PddLeftOffSet).ToString();
                                }
                                else
                                {
                                    cmbLRLocation.Text = "右偏移";
                                    txtLR.Text = shipTemplate.PddLeftOffSet.ToString();
                                }
                            }
                            else
                            {
                                if (shipTemplate.TopOffSet < 0)
                                {
                                    cmbTBLocation.Text = "上偏移";
                                    txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                                }
                                else
                                {
                                    cmbTBLocation.Text = "下偏移";
                                    txtTB.Text = (shipTemplate.TopOffSet).ToString();
                                }
                                if (shipTemplate.LeftOffSet < 0)
                                {
                                    cmbLRLocation.Text = "左偏移";
                                    txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                                }
                                else
                                {
                                    cmbLRLocation.Text = "右偏移";
                                    txtLR.Text = shipTemplate.LeftOffSet.ToString();
                                }
                            }
                            CurrentShipTemplate = shipTemplate;
                            break;
                        }
                    }

                    // Fills the starting tracking number with the current number saved for this
                    // template. printerName is the empty string at this point in every path.
                    Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(logisticId, printerName);
                    if (logisticsNo != null)
                    {
                        this.txtLogisticNo.Text = logisticsNo.Curlogisticsno;
                    }
                }
                else { this.cmbShipTemplate.SelectedIndex = 0; }
            }
            // Restores the increment step (default "1") and the merge-numbers checkbox (default
            // true) from the "ShipTemplate" section. AutoCreateLogisticNo saves the step back
            // under "AddRude" after each run.
            string rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            chkUnite.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));


            #region  菜鸟拼接页面设置
            // The page-count preference is stored per selected value, under a key that starts with
            // its integer form. For example, id 12 reads "12CaiNiaoPrintPageValue", and the
            // default is "secondPage". "firstPage" and "thirdPage" check their own radio directly.
            string caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (caiNiaoPrintPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "secondPage")
            {
                // For "secondPage", when the company name contains the tested substring, the
                // unprefixed "CaiNiaoPrintPageValue" key is read. If it holds "thirdPage", that
                // value is copied into the per-template key; otherwise "secondPage" is copied. The
                // unprefixed key is then set to an empty string.
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (caiNiaoPrintPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            #endregion

            #region  菜鸟电子面单打印类型
            // Restores the electronic-sheet mode radio from "ZYCaiNiaoPrintTypeValue". An empty
            // value is replaced by "ByNotPDD" and written back, so the setting exists after the
            // first run. Each known value checks exactly one of the seven radios and clears the
            // other six. An unknown value checks the shop radio. "ByMELLEDOR" is the value that
            // rdbPrintByDY_Click writes.
            bool pddShow = jalrero.WeldeNo.Common.PddCheck.GetPddShow();
            string checkValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "");
            if (string.IsNullOrEmpty(checkValue))
            {
                checkValue = "ByNotPDD";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByNotPDD");
            }
            // IsCaiNiaoPrint (default "true") is used further down only to pick a print tool when
            // none has been saved yet. The mode radio handlers read it again for the same purpose.
            string isCaiNiaoPrint = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (checkValue == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByMELLEDOR")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = true;
            }
            else
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByDY.Checked = false;
            }

            // The alternative-layout list is enabled only for company names containing one of the
            // two tested substrings. The stored choice is kept under
            // "<id>NotStandardTemplateValue", and its default "0" is the first entry that
            // GetMoreTemp returns. A stored "true" or "false" is rewritten as "0" and read again,
            // so the combo receives a layout value rather than a boolean.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (cmbMoreTempValue == "true" || cmbMoreTempValue == "false")
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> listMoreTemp = GetMoreTemp();
                this.cmbMoreTemp.DataSource = listMoreTemp;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cmbMoreTempValue;
            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            // The network-point radio is shown only for company names containing either of these
            // two substrings. Hiding it does not change its checked state.
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
            // The print-tool handler is detached while the list is rebound and a value is
            // selected, so that binding does not write "pddToolValue" or reload offsets through
            // SetOff. It is attached again at the end of the method. GetPrintTool includes the
            // "pddtool" entry and GetPrintTool2 leaves it out; PddCheck.GetPddShow decides which
            // one is used.
            cmbPrintTool.SelectedIndexChanged -= new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            if (pddShow)
            {
                cmbPrintTool.DataSource = GetPrintTool();
            }
            else
            {
                cmbPrintTool.DataSource = GetPrintTool2();
            }
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            // When no tool has been saved, one is chosen from the mode. The two PDD-related modes
            // give "pddtool". Otherwise, IsCaiNiaoPrint "true" gives "sszgtool" and any other
            // value gives "pttool". The choice is saved, so later runs take the else branch and
            // select the saved value.
            if (string.IsNullOrEmpty(pddTool))
            {
                if (checkValue == "ByPDD" || checkValue == "ByNotPDD")
                {
                    pddTool = "pddtool";
                }
                else if (isCaiNiaoPrint == "true")
                {
                    cmbPrintTool.SelectedValue = "sszgtool";
                    pddTool = "sszgtool";
                }
                else
                {
                    cmbPrintTool.SelectedValue = "pttool";
                    pddTool = "pttool";
                }
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", pddTool);
            }
            else
            {
                cmbPrintTool.SelectedValue = pddTool;
            }
            cmbPrintTool.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            #endregion


        }

        /// <summary>
        /// Same setup as the overload above, except that the carrier or template id is read from
        /// saved settings. In company mode it comes from "LogisticShipCompanyId", which the Auto*
        /// methods write. In single-printer mode it is the print settings' default template id. In
        /// multi-printer mode it is the template linked to the first listed printer.
        /// </summary>
        public void InitalView(bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            this.IsShowPrinter = IsShowPrinter;
            if (IsMultiPrinter)
            {
                cmbAutoType.SelectedIndex = 0;
            }
            else
            {
                cmbAutoType.SelectedIndex = 1;
            }

            if (IsShowCount)
            {
                chkUnite.Visible = true;
            }
            else
            {
                chkUnite.Visible = false;
            }


            //初始化打印工具
            string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            //表示以运费模板方式显示
            if (!IsShowPrinter)
            {
                lblPrinter.Visible = false;
                lblTip.Visible = false;
                cmbPrinter.Visible = false;
                lblPrinter.Text = "快递公司";
                chkAuto.Text = "同时修改运单号";
                lblShipTmp.Text = "快递公司";
                panelLoation.Visible = false;
                grpLogisticNo.Top = grpLogisticNo.Top - 40;
                chkAuto.Checked = false;

                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;

                DataTable listShipTemplate = this.ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                this.cmbShipTemplate.DisplayMember = "Shipcompanyname";
                this.cmbShipTemplate.ValueMember = "Shipcompanyid";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                // Company id saved by the last Auto* call in company mode. A value of 0 or a
                // missing value leaves the combo with no selection.
                int logisticShipCompanyId = Renrafen.CommonUtil.DataConvert.ToInt(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", "0"));
                if (logisticShipCompanyId <= 0)
                {
                    this.cmbShipTemplate.SelectedIndex = -1;
                }
                else { this.cmbShipTemplate.SelectedValue = logisticShipCompanyId; }
            }
            else
            {
                chkAuto.Checked = true;
                listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                this.cmbPrinter.Items.Clear();

                IList<string> listPrinter = new List<string>();
                _printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
                if (_printSet != null && _printSet.Usemultiprinter == true)
                {
                    foreach (string printer in _printSet.Logisticsprinters.Split(';'))
                    {
                        listPrinter.Add(printer);
                    }
                }
                else
                {
                    listPrinter = ShipTmpAndLogisticNoPresenter.GetPrinters();
                }
                foreach (string printer in listPrinter)
                {
                    this.cmbPrinter.Items.Add(printer);
                }
                int logisticId = 0;
                string printerName = "";
                if (_printSet != null)
                {
                    if (_printSet.Usemultiprinter == false)
                    {
                        if (!string.IsNullOrEmpty(_printSet.Logisticsprinters) && listPrinter.IndexOf(_printSet.Logisticsprinters) >= 0)
                        {
                            this.cmbPrinter.Text = _printSet.Logisticsprinters;
                        }
                        else
                        {
                            // Selecting index 0 throws when the printer list is empty. The
                            // exception is caught and only logged, so the combo stays without a
                            // printer and Check later reports that no printer is selected.
                            try
                            {
                                this.cmbPrinter.SelectedIndex = 0;
                            }
                            catch { Log.WriteLog("请检查打印机是否开启");  }
                        }

                        // Default template that the last save in single-printer mode wrote into
                        // Defaultlogisticsid, either in AutoSaveLogisticCompany or in
                        // AutoCreateLogisticNo.
                        logisticId = _printSet.Defaultlogisticsid;
                    }
                    else
                    {
                        this.cmbPrinter.SelectedIndex = 0;
                        IList<Bill_printerToTemplate> listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
                        if (listPrinterToTmp != null && listPrinterToTmp.Count > 0)
                        {
                            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
                            {
                                // Every link whose printer matches the selected printer overwrites
                                // logisticId. If several links share a printer, the last one wins.
                                if (printerToTmp.Printers == this.cmbPrinter.Text)
                                {
                                    logisticId = printerToTmp.Logisticstmpid;
                                }
                            }
                        }
                    }
                }

                if (logisticId > 0)
                {
                    cmbShipTemplate.SelectedValue = logisticId;

                    foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                    {
                        if (shipTemplate.Id != logisticId)
                        {
                            break;
                        }
                        else
                        {
                            if (pddTool == "pddtool")
                            {
                                if (shipTemplate.TopOffSet < 0)
                                {
                                    cmbTBLocation.Text = "上偏移";
                                    txtTB.Text = (-shipTemplate.PddTopOffSet).ToString();
                                }
                                else
                                {
                                    cmbTBLocation.Text = "下偏移";
                                    txtTB.Text = (shipTemplate.PddTopOffSet).ToString();
                                }
                                if (shipTemplate.LeftOffSet < 0)
                                {
                                    cmbLRLocation.Text = "左偏移";
                                    txtLR.Text = (-shipTemplate.PddLeftOffSet).ToString();
                                }
                                else
                                {
                                    cmbLRLocation.Text = "右偏移";
                                    txtLR.Text = shipTemplate.PddLeftOffSet.ToString();
                                }
                            }
                            else
                            {
                                if (shipTemplate.TopOffSet < 0)
                                {
                                    cmbTBLocation.Text = "上偏移";
                                    txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                                }
                                else
                                {
                                    cmbTBLocation.Text = "下偏移";
                                    txtTB.Text = (shipTemplate.TopOffSet).ToString();
                                }
                                if (shipTemplate.LeftOffSet < 0)
                                {
                                    cmbLRLocation.Text = "左偏移";
                                    txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                                }
                                else
                                {
                                    cmbLRLocation.Text = "右偏移";
                                    txtLR.Text = shipTemplate.LeftOffSet.ToString();
                                }
                            }
                            CurrentShipTemplate = shipTemplate;
                            break;
                        }
                    }

                    Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(logisticId, printerName);
                    if (logisticsNo != null)
                    {
                        this.txtLogisticNo.Text = logisticsNo.Curlogisticsno;
                    }
                }
                else { this.cmbShipTemplate.SelectedIndex = 0; }
            }
            string rule = ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "AddRude", "1");
            cmbRule.Text = rule;
            chkUnite.Checked = Renrafen.CommonUtil.DataConvert.ToBoolean(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "ShipTemplate", "UniteLogisticNo", "true"));


            #region  菜鸟拼接页面设置
            string caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (caiNiaoPrintPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (caiNiaoPrintPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            #endregion

            #region  菜鸟电子面单打印类型
            bool pddShow = jalrero.WeldeNo.Common.PddCheck.GetPddShow();
            string checkValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "");
            if (string.IsNullOrEmpty(checkValue))
            {
                checkValue = "ByNotPDD";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByNotPDD");
            }
            string isCaiNiaoPrint = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (checkValue == "ByShop")
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByAccount")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = true;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = true;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByNotPDD")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = true;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByJdAlpha")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = true;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByKdn")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = true;
                rdbPrintByDY.Checked = false;
            }
            else if (checkValue == "ByMELLEDOR")
            {
                rdbPrintByShop.Checked = false;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByDY.Checked = true;
            }
            else
            {
                rdbPrintByShop.Checked = true;
                rdbPrintByCNAccount.Checked = false;
                rdbPrintByJdAlpha.Checked = false;
                rdbPrintByKdn.Checked = false;
                rdbPrintByPDD.Checked = false;
                rdbPrintByNotPDD.Checked = false;
                rdbPrintByDY.Checked = false;
            }

            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (cmbMoreTempValue == "true" || cmbMoreTempValue == "false")
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> listMoreTemp = GetMoreTemp();
                this.cmbMoreTemp.DataSource = listMoreTemp;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cmbMoreTempValue;
            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
            cmbPrintTool.SelectedIndexChanged -= new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            if (pddShow)
            {
                cmbPrintTool.DataSource = GetPrintTool();
            }
            else
            {
                cmbPrintTool.DataSource = GetPrintTool2();
            }
            cmbPrintTool.DisplayMember = "Name";
            cmbPrintTool.ValueMember = "Value";
            if (string.IsNullOrEmpty(pddTool))
            {
                if (checkValue == "ByPDD" || checkValue == "ByNotPDD")
                {
                    pddTool = "pddtool";
                }
                else if (isCaiNiaoPrint == "true")
                {
                    cmbPrintTool.SelectedValue = "sszgtool";
                    pddTool = "sszgtool";
                }
                else
                {
                    cmbPrintTool.SelectedValue = "pttool";
                    pddTool = "pttool";
                }
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", pddTool);
            }
            else
            {
                cmbPrintTool.SelectedValue = pddTool;
            }
            cmbPrintTool.SelectedIndexChanged += new System.EventHandler(this.cmbPrintTool_SelectedIndexChanged);
            #endregion


        }

        /// <summary>
        /// Text of the printer combo. In company mode that combo is hidden and never filled, so the
        /// text is empty there.
        /// </summary>
        public string Printer
        {
            get { return cmbPrinter.Text; }
        }

        /// <summary>
        /// The template the save methods copy onto orders. In printer mode it is a real template;
        /// in company mode it is an object that carries only a company name and id. It is set by
        /// InitalView and the template change handler. SaveLogisticCompanyDzmd,
        /// btnSetShipTemplate_Click and btnSetContent_Click reload it from the presenter.
        /// </summary>
        public Sys_shipTemplate CurrentShipTemplate { get; set; }

        /// <summary>
        /// Returns 2 when the first cmbAutoType item is selected, and 1 for the second item or no
        /// selection. The comparison is on the displayed text, so renaming that item changes the
        /// result.
        /// </summary>
        public int AutoType
        {
            get
            {
                if (cmbAutoType.Text == "没有运单号时，自动生成运单号")
                {
                    return 2;
                }
                return 1;
            }
        }

        /// <summary>
        /// Mirrors chkAuto. In printer mode InitalView turns it on. Choosing an electronic-sheet
        /// template turns it off, and choosing an ordinary template turns it back on.
        /// </summary>
        public bool AutoCreate
        {
            get { return chkAuto.Checked; }
        }

        /// <summary>
        /// Mirrors chkUnite, which InitalView restores from "UniteLogisticNo".
        /// </summary>
        public bool UniteLogisticNo
        {
            get { return chkUnite.Checked; }
        }

        /// <summary>
        /// Applies the selected carrier and template to orders without generating tracking numbers,
        /// grouped by delivery print number, and returns the groups. errors is always empty on
        /// return. In company mode each order becomes its own group, keyed by order code, and the
        /// chosen company id is saved as "LogisticShipCompanyId".
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            string logisticPrinter = this.cmbPrinter.Text;
            string addNum = this.cmbRule.Text;

            if (IsShowPrinter)
            {
                //记录合并运单号前的所有订单，保存时使用，防止上次打印保存过但是还没完全发货的订单重新多次保存运单号
                Dictionary<int, Bill_order> dic = new Dictionary<int, Bill_order>();
                // Dictionary.Add throws on a repeated Id, so listOrder must not contain the same
                // order twice.
                foreach (Bill_order order in listOrder)
                {
                    dic.Add(order.Id, order);
                }
                // The grouping methods assign delivery print numbers. Those numbers are then
                // copied back by Id onto the entries of dic, so the original orders carry them
                // whatever objects the grouping returned.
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
                        if (dic.ContainsKey(order.Id))
                        {
                            dic[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }

                foreach (Bill_order order in listOrder)
                {
                    if (dic.ContainsKey(order.Id))
                    {
                        dic[order.Id].Logisticsno = order.Logisticsno;
                    }
                }

                // The groups are rebuilt from dic, keyed by each order's padded Deliveryprintno.
                // This replaces the keys the grouping methods produced, which are unpadded for
                // newly issued numbers; for example, the key "42" becomes "000000042".
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int Id in dic.Keys)
                {
                    Bill_order order = dic[Id];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }

                // Writes carrier and template fields onto every grouped order. When
                // needSaveLogisticNo is true it also persists them. It returns the same dictionary
                // it was given.
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, addNum, logisticPrinter);

                // Saves the printer and template for the next run, but only when saving.
                // Single-printer mode replaces the printer list with the current printer.
                // Multi-printer mode appends the current printer after a ";" unless the list
                // already contains its name as a substring.
                if (needSaveLogisticNo && _printSet != null)
                {
                    if (_printSet.Usemultiprinter == true)
                    {
                        if (!_printSet.Logisticsprinters.Contains(this.cmbPrinter.Text))
                        {
                            if (string.IsNullOrEmpty(_printSet.Logisticsprinters))
                            {
                                _printSet.Logisticsprinters = this.cmbPrinter.Text;
                            }
                            else
                            {
                                _printSet.Logisticsprinters += ";" + this.cmbPrinter.Text;
                            }
                        }
                    }
                    else
                    {
                        _printSet.Logisticsprinters = this.cmbPrinter.Text;
                    }
                    _printSet.Defaultlogisticsid = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                // Company mode gives one group per order, keyed by Ordercode. Two orders with the
                // same code leave only the later one in the dictionary.
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = SaveLogisticCompanyDzmd(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, addNum, logisticPrinter);
                // Remembers the company for the two-argument InitalView. SelectedValue.ToString
                // throws when no company is selected.
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.cmbShipTemplate.SelectedValue.ToString());
            }
            return dicDeliverPrintNoAndOrders;
        }


        /// <summary>
        /// Builds one group per order. Orders already delivery-printed (flag 1 and a non-empty
        /// number) keep their number and share a group with any others that have the same number.
        /// Every other order gets its number cleared and is then given the next value of the
        /// "DeliverPrintNo" counter. When AutoCreate is on, each order's Logisticsno is cleared
        /// first so that new tracking numbers are generated. The counter is read once, advanced in
        /// memory and written back once at the end.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SeperateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNotDeliverPrint = new List<Bill_order>();
            foreach (Bill_order order in listOrder)
            {
                if (AutoCreate)
                {
                    order.Logisticsno = string.Empty;
                }
                if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                {
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }
                else
                {
                    order.Deliveryprintno = string.Empty;
                    listNotDeliverPrint.Add(order);
                }
            }
            long deliveryPrintNum = 0;
            // For example, a stored "000000041" reads as 41. Three new orders then get
            // "000000042", "000000043" and "000000044", and "000000044" is saved. With no new
            // orders, the same value is written back padded to nine digits.
            deliveryPrintNum = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));
            foreach (Bill_order order in listNotDeliverPrint)
            {
                ++deliveryPrintNum;
                order.Deliveryprintno = string.Format("{0:d9}", deliveryPrintNum);
                // The group key is the unpadded number, such as "42", while the order carries the
                // padded "000000042". Both Auto* callers regroup by the order's own value.
                dicDeliverPrintNoAndOrders[deliveryPrintNum.ToString()] = new List<Bill_order>() { order };
            }
            string deliveryPrintNumStr = string.Format("{0:d9}", deliveryPrintNum);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", deliveryPrintNumStr);
            return dicDeliverPrintNoAndOrders;
        }

        //合并订单中需要返回已有物流单号
        private Dictionary<string, IList<Bill_order>> UniteOrderLogisticNo(IList<Bill_order> listOrder)
        {
            // Merged grouping. Orders that already carry a number are grouped by it. The rest go
            // to the presenter's UniteOrder, and each group it returns, keyed by consignee
            // address, receives one new delivery print number, so those orders can share a
            // tracking number later. With AutoCreate on, tracking numbers are cleared and only
            // orders flagged as delivery-printed keep their number. With AutoCreate off, any
            // non-empty number is kept whether printed or not.
            Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders = new Dictionary<string, IList<Bill_order>>();
            List<Bill_order> listNotDeliverPrint = new List<Bill_order>();
            if (AutoCreate)
            {
                foreach (Bill_order order in listOrder)
                {
                    order.Logisticsno = string.Empty;
                    if (!string.IsNullOrEmpty(order.Deliveryprintno) && order.Isdeliveryprinted == 1)
                    {
                        if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        order.Deliveryprintno = string.Empty;
                        listNotDeliverPrint.Add(order);
                    }
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    if (!string.IsNullOrEmpty(order.Deliveryprintno))
                    {
                        if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                        }
                        else
                        {
                            dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                        }
                    }
                    else
                    {
                        listNotDeliverPrint.Add(order);
                    }
                }
            }
            Dictionary<string, List<Bill_order>> dicUniteSendGoods = ShipTmpAndLogisticNoPresenter.UniteOrder(listNotDeliverPrint);
            long deliveryPrintNum = 0;
            // Example: with a counter of 41 and UniteOrder returning two address groups of 3
            // orders and 1 order, the three orders get "000000042", the single order gets
            // "000000043", and "000000043" is saved as the counter.
            deliveryPrintNum = DataConvert.ToLong(ShipTmpAndLogisticNoPresenter.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000"));

            foreach (string consigneeAddress in dicUniteSendGoods.Keys)
            {
                ++deliveryPrintNum;
                IList<Bill_order> listUniteOrder = dicUniteSendGoods[consigneeAddress];
                foreach (Bill_order order in listUniteOrder)
                {
                    order.Deliveryprintno = string.Format("{0:d9}", deliveryPrintNum);
                }
                dicDeliverPrintNoAndOrders[deliveryPrintNum.ToString()] = listUniteOrder;
            }
            string deliveryPrintNumStr = string.Format("{0:d9}", deliveryPrintNum);
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "Basic", "DeliverPrintNo", deliveryPrintNumStr);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Applies the current carrier to every order and, in printer mode, the template, printer
        /// and (when saving) print time. In printer mode it then saves the orders if
        /// needSaveLogisticNo is true. After that it saves the number record and the template, with
        /// offsets read back from the offset controls. Tracking numbers on the orders are left as
        /// they were.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> SaveLogisticCompanyDzmd(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string addNum, string printer)
        {
            foreach (string deliveryPrintNo in dicDeliverPrintNoAndOrders.Keys)
            {
                //生成快递物流单号
                foreach (Bill_order order in dicDeliverPrintNoAndOrders[deliveryPrintNo])
                {
                    // Keeps the order's previous carrier and template before they are overwritten,
                    // joined by ";". For example, company "A" with id 3 and template "T" with id 7
                    // becomes "A;3;T;7".
                    order.PPCod = order.Logisticscompany + ";" + order.Logisticscompanyid + ";" + order.Logisticsprinttmpname + ";" + order.Logisticsprinttmpid;
                    //订单快递物流公司
                    order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                    order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                    if (IsShowPrinter)
                    {
                        //订单快递物流模板
                        order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                        order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                        order.Logisticsprinter = Printer;
                        if (needSaveLogisticNo)
                        {
                            // Here only templates whose name lacks "电子面单" are marked as printed.
                            // The print time is set for every order when saving.
                            if (!order.Logisticsprinttmpname.Contains("电子面单"))
                            {
                                order.Islogisticsprinted = 1;
                            }
                            //订单物流打印时间
                            order.Logisticsprinttime = System.DateTime.Now;
                        }
                    }
                }
            }
            // The number record is saved with Curlogisticsno left unchanged, so the stored current
            // number keeps whatever value the record already held.
            if (IsShowPrinter)
            {
                //物流号运单
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = System.DateTime.Now;
                bill_logisticsNo.Autoadd = Renrafen.CommonUtil.DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    IList<Bill_order> listOrder = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            listOrder.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
                }
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);

                // The template is reloaded by Id before the offsets are applied, so only the
                // offset fields and Modifytime differ from the stored row. Offsets take their sign
                // from the direction controls: right and down are stored positive, left and up
                // negative, and 0 is stored as 0 whatever the direction. For example, text 3 with
                // "左偏移" stores -3. The saved print-tool value decides whether the Pdd-prefixed
                // pair or the plain pair is written.
                if (CurrentShipTemplate != null)
                {
                    CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
                    string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                    int etxtLR = Renrafen.CommonUtil.DataConvert.ToInt(txtLR.Text);
                    int etxtTB = Renrafen.CommonUtil.DataConvert.ToInt(txtTB.Text);
                    if (pddTool == "pddtool")
                    {
                        if (etxtLR == 0 || cmbLRLocation.Text == "右偏移")
                        {
                            CurrentShipTemplate.PddLeftOffSet = etxtLR;
                        }
                        else
                        {
                            CurrentShipTemplate.PddLeftOffSet = -etxtLR;
                        }
                        if (etxtTB == 0 || cmbTBLocation.Text == "下偏移")
                        {
                            CurrentShipTemplate.PddTopOffSet = etxtTB;
                        }
                        else
                        {
                            CurrentShipTemplate.PddTopOffSet = -etxtTB;
                        }
                    }
                    else
                    {
                        if (etxtLR == 0 || cmbLRLocation.Text == "右偏移")
                        {
                            CurrentShipTemplate.LeftOffSet = etxtLR;
                        }
                        else
                        {
                            CurrentShipTemplate.LeftOffSet = -etxtLR;
                        }
                        if (etxtTB == 0 || cmbTBLocation.Text == "下偏移")
                        {
                            CurrentShipTemplate.TopOffSet = etxtTB;
                        }
                        else
                        {
                            CurrentShipTemplate.TopOffSet = -etxtTB;
                        }
                    }
                    CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Uses the same grouping and regrouping as AutoSaveLogisticCompany, but passes the groups
        /// to CreateNewLogisticNo, which assigns tracking numbers starting from the text in
        /// txtLogisticNo. A null or empty list returns null with a message in errors, so callers
        /// must test for null. Groups that fail come back as one combined message in errors. For
        /// any non-empty list, the step is saved as "AddRude".
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            dicDeliverPrintNoAndOrders.Clear();
            if (listOrder == null || listOrder.Count == 0)
            {
                errors = "没有要生成运单号的订单";
                return null;
            }
            string logisticNo = this.txtLogisticNo.Text.Trim();
            string logisticPrinter = this.cmbPrinter.Text;
            string addNum = this.cmbRule.Text;
            if (IsShowPrinter)
            {
                //记录合并运单号前的所有订单，保存时使用，防止上次打印保存过但是还没完全发货的订单重新多次保存运单号
                Dictionary<int, Bill_order> dic = new Dictionary<int, Bill_order>();
                foreach (Bill_order order in listOrder)
                {
                    // Here too a repeated Id makes Add throw.
                    dic.Add(order.Id, order);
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
                        if (dic.ContainsKey(order.Id))
                        {
                            dic[order.Id].Deliveryprintno = order.Deliveryprintno;
                        }
                    }
                }
                dicDeliverPrintNoAndOrders.Clear();
                foreach (int Id in dic.Keys)
                {
                    Bill_order order = dic[Id];
                    if (dicDeliverPrintNoAndOrders.ContainsKey(order.Deliveryprintno))
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno].Add(order);
                    }
                    else
                    {
                        dicDeliverPrintNoAndOrders[order.Deliveryprintno] = new List<Bill_order>() { order };
                    }
                }

                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, logisticNo, addNum, logisticPrinter, ref errors);

                // On save, the printer list is set to the current printer alone in single-printer
                // mode; in multi-printer mode the list is kept.
                if (needSaveLogisticNo && _printSet != null)
                {
                    if (_printSet.Usemultiprinter != true)
                    {
                        _printSet.Logisticsprinters = this.cmbPrinter.Text;
                    }
                    _printSet.Defaultlogisticsid = Renrafen.CommonUtil.DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                    ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(_printSet);
                }
            }
            else
            {
                foreach (Bill_order order in listOrder)
                {
                    dicDeliverPrintNoAndOrders[order.Ordercode] = new List<Bill_order>() { order };
                }
                dicDeliverPrintNoAndOrders = CreateNewLogisticNo(dicDeliverPrintNoAndOrders, needSaveLogisticNo, CurrentShipTemplate.Shipcompanyname, logisticNo, addNum, logisticPrinter, ref errors);
                ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "LogisticShipCompanyId", this.cmbShipTemplate.SelectedValue.ToString());
            }
            ShipTmpAndLogisticNoPresenter.SaveUserConfig("AppConfig", "ShipTemplate", "AddRude", this.cmbRule.Text);
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Assigns tracking numbers group by group. With AutoCreate on, the first group that is not
        /// skipped gets startLogisticNo itself, and each later group gets the number that
        /// LogisticNoTool.GetLogistNums derives from the previous one, using step addNum and the
        /// special-rule radio. With AutoCreate off, orders keep their numbers and only the print
        /// count, carrier and template fields are set.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> CreateNewLogisticNo(Dictionary<string, IList<Bill_order>> dicDeliverPrintNoAndOrders, bool needSaveLogisticNo, string shipCompanyName, string startLogisticNo, string addNum, string printer, ref string errors)
        {
            // orgLogisticNo keeps the typed starting number, which is saved when no numbers are
            // generated. startLogisticNo is reused as the last number handed out.
            string orgLogisticNo = startLogisticNo;
            string autoLogisticNo = startLogisticNo;
            int i = 0;
            bool result = true;

            if (AutoCreate)
            {
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    IList<Bill_order> listUniteOrder = dicDeliverPrintNoAndOrders[key];
                    // Only the first order of a group is checked, so a group is skipped or
                    // numbered as a whole. A skipped group does not advance i, so the next group
                    // can still receive the starting number.
                    if (listUniteOrder[0].Logisticstype == 1)
                    {
                        continue;
                    }
                    // i counts the groups processed, so i > 0 means there is a previous number to
                    // derive from. Each time a number is derived, the special-rule choice is saved
                    // for the company under "isDefault".
                    if (i > 0)
                    {
                        result = LogisticNoTool.GetLogistNums(shipCompanyName, startLogisticNo, addNum, ref autoLogisticNo, rdoDefault.Checked);
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                    }
                    // If derivation fails, startLogisticNo is not advanced and the group's order
                    // codes are collected in errors, separated by "，". result is reset to true
                    // after each group, so one failure does not stop later groups from being
                    // tried.
                    if (result)
                    {
                        startLogisticNo = autoLogisticNo;
                        foreach (Bill_order order in listUniteOrder)
                        {
                            //订单执行打印次数
                            order.Logisticsno = autoLogisticNo;
                            // PrintCount goes up by one on every call for each order in a numbered
                            // group, whether or not needSaveLogisticNo is set.
                            order.PrintCount = order.PrintCount + 1;
                            //订单快递物流公司
                            order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                            order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                            if (IsShowPrinter)
                            {
                                //订单快递物流模板
                                order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                                order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                                order.Logisticsprinter = Printer;
                                if (needSaveLogisticNo)
                                {
                                    order.Islogisticsprinted = 1;
                                    //订单物流打印时间
                                    order.Logisticsprinttime = System.DateTime.Now;
                                }
                            }
                        }
                        if (IsShowPrinter && !chkAuto.Checked)
                        {
                            break;
                        }
                    }
                    else
                    {
                        foreach (Bill_order order in listUniteOrder)
                        {
                            errors += order.Ordercode + "，";
                        }
                    }
                    i++;
                    result = true;
                }
            }
            else
            {
                foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                {
                    foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                    {
                        //订单执行打印次数
                        order.PrintCount = order.PrintCount + 1;
                        //订单快递物流公司
                        order.Logisticscompany = CurrentShipTemplate.Shipcompanyname;
                        order.Logisticscompanyid = CurrentShipTemplate.Shipcompanyid;
                        if (IsShowPrinter)
                        {
                            //订单快递物流模板
                            order.Logisticsprinttmpname = CurrentShipTemplate.ShipTemplateName;
                            order.Logisticsprinttmpid = CurrentShipTemplate.Id;
                            order.Logisticsprinter = Printer;
                            if (needSaveLogisticNo)
                            {
                                order.Islogisticsprinted = 1;
                                //订单物流打印时间
                                order.Logisticsprinttime = System.DateTime.Now;
                            }
                        }
                    }
                }
            }

            if (IsShowPrinter)
            {
                //物流号运单
                if (bill_logisticsNo == null)
                {
                    bill_logisticsNo = new Bill_logisticsNo();
                }
                bill_logisticsNo.Logisticstmpid = CurrentShipTemplate.Id;
                bill_logisticsNo.Logisticstmpname = CurrentShipTemplate.ShipTemplateName;
                bill_logisticsNo.Printers = printer;
                bill_logisticsNo.Modifytime = System.DateTime.Now;
                bill_logisticsNo.Autoadd = Renrafen.CommonUtil.DataConvert.ToInt(addNum);
                if (needSaveLogisticNo)
                {
                    IList<Bill_order> listOrder = new List<Bill_order>();
                    foreach (string key in dicDeliverPrintNoAndOrders.Keys)
                    {
                        foreach (Bill_order order in dicDeliverPrintNoAndOrders[key])
                        {
                            listOrder.Add(order);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
                    // Stores the number that follows the last one used as the template's current
                    // number, so the next run starts after it. If GetLogistNums fails, the last
                    // used number is stored instead. For example, a typed "1000" used for three
                    // groups stores the number derived after the third group's number.
                    if (AutoCreate)
                    {
                        string tmp1 = string.Empty;
                        bool tmp2 = LogisticNoTool.GetLogistNums(CurrentShipTemplate.Shipcompanyname, startLogisticNo, cmbRule.Text, ref tmp1, rdoDefault.Checked);
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("company", shipCompanyName, "isDefault", rdoDefault.Checked.ToString());
                        if (tmp2)
                        {
                            bill_logisticsNo.Curlogisticsno = tmp1;
                        }
                        else
                        {
                            bill_logisticsNo.Curlogisticsno = startLogisticNo;
                        }
                    }
                    else
                    {
                        //保存当前运单号
                        bill_logisticsNo.Curlogisticsno = orgLogisticNo;
                    }
                }
                else
                {
                    //保存当前运单号
                    bill_logisticsNo.Curlogisticsno = orgLogisticNo;
                }
                //保存选择的打印机与对应物流打印模板的关系                  
                ShipTmpAndLogisticNoPresenter.SaveShipTmpLogisticNo(bill_logisticsNo);

                // The template is not reloaded here, so the whole in-memory template is saved
                // along with the new offsets. The offset sign rules are the same as in
                // SaveLogisticCompanyDzmd.
                if (CurrentShipTemplate != null)
                {
                    string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                    int etxtLR = Renrafen.CommonUtil.DataConvert.ToInt(txtLR.Text);
                    int etxtTB = Renrafen.CommonUtil.DataConvert.ToInt(txtTB.Text);
                    if (pddTool == "pddtool")
                    {
                        if (etxtLR == 0 || cmbLRLocation.Text == "右偏移")
                        {
                            CurrentShipTemplate.PddLeftOffSet = etxtLR;
                        }
                        else
                        {
                            CurrentShipTemplate.PddLeftOffSet = -etxtLR;
                        }
                        if (etxtTB == 0 || cmbTBLocation.Text == "下偏移")
                        {
                            CurrentShipTemplate.PddTopOffSet = etxtTB;
                        }
                        else
                        {
                            CurrentShipTemplate.PddTopOffSet = -etxtTB;
                        }
                    }
                    else
                    {
                        if (etxtLR == 0 || cmbLRLocation.Text == "右偏移")
                        {
                            CurrentShipTemplate.LeftOffSet = etxtLR;
                        }
                        else
                        {
                            CurrentShipTemplate.LeftOffSet = -etxtLR;
                        }
                        if (etxtTB == 0 || cmbTBLocation.Text == "下偏移")
                        {
                            CurrentShipTemplate.TopOffSet = etxtTB;
                        }
                        else
                        {
                            CurrentShipTemplate.TopOffSet = -etxtTB;
                        }
                    }
                    CurrentShipTemplate.Modifytime = System.DateTime.Now;
                    ShipTmpAndLogisticNoPresenter.SaveShipTemplate(CurrentShipTemplate);
                }
            }
            // Wraps the collected order codes into one message. For example, "A1，B2，" becomes
            // "订单号:A1，B2运单号生成失败".
            if (errors.Length > 0)
            {
                errors = "订单号:" + (errors.TrimEnd('，')) + "运单号生成失败";
            }
            return dicDeliverPrintNoAndOrders;
        }

        /// <summary>
        /// Flattens a map of printer to company to orders into one list. It sets each order's
        /// Modifytime to the current time and saves all of them in one presenter call; the keys
        /// themselves are ignored. An empty map still calls UpdateOrderLogisticNo, with an empty
        /// list.
        /// </summary>
        public void SaveLogisticOrder(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterAndOrders)
        {
            IList<Bill_order> listOrder = new List<Bill_order>();
            foreach (string printerName in dicPrinterAndOrders.Keys)
            {

                Dictionary<string, IList<Bill_order>> dicOfflineShipCompanyAndOrders = dicPrinterAndOrders[printerName];
                foreach (string offlineShipCompany in dicOfflineShipCompanyAndOrders.Keys)
                {
                    foreach (Bill_order order in dicOfflineShipCompanyAndOrders[offlineShipCompany])
                    {
                        //订单信息修改时间
                        order.Modifytime = System.DateTime.Now;
                        listOrder.Add(order);
                    }
                }
            }
            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrder);
        }

        /// <summary>
        /// Builds one message from every rule that fails. Parts are separated by "，" and the
        /// trailing separator is removed. Printer mode requires a selected printer and a named
        /// template; company mode requires a company name. The presenter decides whether the
        /// template is an electronic sheet. For ordinary templates with AutoCreate on, a starting
        /// number is required and must pass LogisticNoTool.CheckLogisticsNo for the company id.
        /// </summary>
        public string Check()
        {
            StringBuilder sbError = new StringBuilder();
            bool IsDzmd = false;

            if (IsShowPrinter)
            {
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    sbError.Append("请选择打印机，");
                }
            }
            if (IsShowPrinter)
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.ShipTemplateName))
                {
                    sbError.Append("请选择快递单模板，");
                }
            }
            else
            {
                if (CurrentShipTemplate == null || string.IsNullOrEmpty(CurrentShipTemplate.Shipcompanyname))
                {
                    sbError.Append("请选择物流公司，");
                }
            }
            if (CurrentShipTemplate != null)
            {
                IsDzmd = ShipTmpAndLogisticNoPresenter.IsDzmd(CurrentShipTemplate.ShipTemplateName);
            }

            if (IsDzmd == false)
            {
                string logisticNo = this.txtLogisticNo.Text.Trim();
                if (AutoCreate && string.IsNullOrEmpty(logisticNo))
                {
                    sbError.Append("请输入起始运单号，");
                }
                else
                {
                    if (!string.IsNullOrEmpty(logisticNo) && AutoCreate && CurrentShipTemplate != null && !LogisticNoTool.CheckLogisticsNo(CurrentShipTemplate.Shipcompanyid, this.txtLogisticNo.Text.Trim(), rdoDefault.Checked))
                    {
                        sbError.Append("起始运单号不符合快递公司规则");

                    }

                }
            }
            else
            {
                // For electronic-sheet templates, a label naming the template kind is appended
                // instead of an error, so the result is never empty for them. The labels are
                // chosen by substrings of the template or company name. The longer account
                // substrings are tested before the shorter ones they contain, and each of the last
                // three checks can append its own label.
                if (CurrentShipTemplate.ShipTemplateName.Contains("顺丰"))
                {
                    sbError.Append("顺丰电子面单");
                }
                else if (CurrentShipTemplate.ShipTemplateName.Contains("丰网速运"))
                {
                    sbError.Append("丰网速运电子面单");
                }
                else { sbError.Append("电子面单"); }

                if (CurrentShipTemplate.ShipTemplateName.Contains("网点账号") || CurrentShipTemplate.ShipTemplateName.Contains("海外G"))
                {
                    if (CurrentShipTemplate.ShipTemplateName.Contains("圆通海外G"))
                    {
                        sbError.Append("圆通海外G");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("圆通"))
                    {
                        sbError.Append("圆通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("中通"))
                    {
                        sbError.Append("中通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("申通"))
                    {
                        sbError.Append("申通网点账号");
                    }
                    else if (CurrentShipTemplate.ShipTemplateName.Contains("韵达"))
                    {
                        sbError.Append("韵达网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                    {
                        sbError.Append("安能网点账号");
                    }
                    else if (CurrentShipTemplate.Shipcompanyname.Contains("汇通"))
                    {
                        sbError.Append("百世网点账号");
                    }
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("供应链"))
                {
                    sbError.Append("百世供应链");
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("京东快递"))
                {
                    sbError.Append("京东快递");
                }
                if (CurrentShipTemplate.ShipTemplateName.Contains("新京东快递"))
                {
                    sbError.Append("新京东快递");
                }
            }
            // A down offset greater than 4 is rejected; up and horizontal offsets have no limit
            // here. For example, "下偏移" with 5 fails and with 4 passes.
            if (IsShowPrinter)
            {
                int etxtTB = Renrafen.CommonUtil.DataConvert.ToInt(txtTB.Text);
                if (cmbTBLocation.Text == "下偏移" && etxtTB > 4)
                {
                    sbError.Append("下偏移不能大于4，");
                }
            }
            return sbError.ToString().TrimEnd('，');
        }



        /// <summary>
        /// Refills the starting number and step from the record saved for the selected template and
        /// printer. With no record, the number is cleared and the step is reset to "1". In printer
        /// mode it is called when the printer changes or when an ordinary template is chosen.
        /// </summary>
        private void CreateLogisticNo()
        {
            Bill_logisticsNo logisticsNo = ShipTmpAndLogisticNoPresenter.GetLogisticsNoByTemplateId(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue), cmbPrinter.Text);
            if (logisticsNo == null)
            {
                this.txtLogisticNo.Text = "";
                this.cmbRule.Text = "1";
                return;
            }
            this.cmbRule.Text = logisticsNo.Autoadd.ToString();
            this.txtLogisticNo.Text = logisticsNo.Curlogisticsno;
        }

        /// <summary>
        /// Four print-tool entries. Their Value strings are the ones GetPrintToolEnum, the
        /// "pddToolValue" setting and the mode radio handlers compare against.
        /// </summary>
        public List<Bean> GetPrintTool()
        {
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "非菜鸟打印组件";
            bean.Value = "pttool";
            list.Add(bean);
            Bean bean2 = new Bean();
            bean2.Name = "拼多多打印组件";
            bean2.Value = "pddtool";
            list.Add(bean2);
            Bean bean3 = new Bean();
            bean3.Name = "菜鸟打印组件";
            bean3.Value = "sszgtool";
            list.Add(bean3);
            Bean bean4 = new Bean();
            bean4.Name = "抖音打印组件";
            bean4.Value = "dytool";
            list.Add(bean4);
            return list;
        }

        /// <summary>
        /// Same entries as GetPrintTool minus the "pddtool" one, used when PddCheck.GetPddShow
        /// returns false.
        /// </summary>
        public List<Bean> GetPrintTool2()
        {
            List<Bean> list = new List<Bean>();
            Bean bean = new Bean();
            bean.Name = "非菜鸟打印组件";
            bean.Value = "pttool";
            list.Add(bean);
            Bean bean4 = new Bean();
            bean4.Name = "菜鸟打印组件";
            bean4.Value = "sszgtool";
            list.Add(bean4);
            Bean bean5 = new Bean();
            bean5.Name = "抖音打印组件";
            bean5.Value = "dytool";
            list.Add(bean5);
            return list;
        }

        /// <summary>
        /// Reads up to 50 saved account slots for a template kind. Slot n (n = 1 to 50) uses the
        /// name key shipName + "Name" + n padded to two digits. Its account key is shipName alone
        /// for slot 1 and shipName + n padded to two digits for the others. For example,
        /// "ztAccount" slot 3 reads "ztAccountName03" and "ztAccount03". A slot with a name shows
        /// "name(account)"; a slot without a name shows the account alone and is skipped if that is
        /// empty. The Id is the slot number as text.
        /// </summary>
        private List<Info> GetDzmdIdList(string shipName)
        {
            List<Info> list = new List<Info>();

            for (int i = 0; i < 50; i++)
            {
                string name = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + "Name" + (i + 1).ToString().PadLeft(2, '0'), "");
                if (i == 0)
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrEmpty(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "")))
                        {
                            list.Add(new Info() { Id = "1", Name = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") });
                        }
                    }
                    else
                    {
                        list.Add(new Info() { Id = "1", Name = name + "(" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName, "") + ")" });
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        if (!string.IsNullOrEmpty(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "")))
                        {
                            list.Add(new Info() { Id = DataConvert.ToString(i + 1), Name = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") });
                        }
                    }
                    else
                    {
                        list.Add(new Info() { Id = DataConvert.ToString(i + 1), Name = name + "(" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", shipName + (i + 1).ToString().PadLeft(2, '0'), "") + ")" });
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// The first entry is always "0", the default layout. Further entries come from the system
        /// setting "FMtemplate" in the form "Name_Value;Name2_Value2". For example, "A_1;B_2" adds
        /// A with value 1 and B with value 2. Parts that do not split into exactly two pieces on
        /// "_" are skipped.
        /// </summary>
        public List<Bean> GetMoreTemp()
        {
            List<Bean> list = new List<Bean>();

            Bean bean = new Bean();
            bean.Name = "默认模板";
            bean.Value = "0";
            list.Add(bean);
            string templates = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "FMtemplate", "");
            if (!string.IsNullOrEmpty(templates))
            {
                foreach (string strs in templates.Split(';'))
                {
                    string[] str = strs.Split('_');
                    if (str.Length == 2)
                    {
                        list.Add(new Bean() { Name = str[0], Value = str[1] });
                    }
                }
            }
            return list;
        }

        #region  事件
        /// <summary>
        /// When a printer is picked, moves the template combo to the template linked to it, matched
        /// by display name, and reloads that template's saved number. The link list is fetched once
        /// and cached in listPrinterToTmp. An empty list makes the handler do nothing, and only the
        /// first link for the printer is used.
        /// </summary>
        private void cmbPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string _printer = cmbPrinter.Text;
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = ShipTmpAndLogisticNoPresenter.GetAllPrinterToTmp();
            }
            if (listPrinterToTmp.Count == 0)
            {
                return;
            }
            foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
            {
                if (printerToTmp.Printers == _printer)
                {
                    cmbShipTemplate.Text = printerToTmp.Logisticstmpname;
                    CreateLogisticNo();
                    break;
                }
            }
        }

        /// <summary>
        /// Runs when a template or company is chosen. It refreshes CurrentShipTemplate and the
        /// offsets, sets up the number controls for the company, switches the account or shop
        /// pickers and the buttons for electronic-sheet templates, and reloads the per-template
        /// page-count and layout preferences. It runs both on user selection and whenever code
        /// changes the combo's selection, including inside InitalView and the template-management
        /// buttons.
        /// </summary>
        private void cmbShipTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int logisticShipCompanyId = 0;

            if (IsShowPrinter)
            {
                // Printer mode: the selected Id is looked up in the listShipTemplate field, so
                // that field must hold the same items as the combo's data source. If no template
                // matches, CurrentShipTemplate and the offsets are left unchanged.
                logisticShipCompanyId = Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                {
                    if (shipTemplate.Id == logisticShipCompanyId)
                    {
                        CurrentShipTemplate = shipTemplate;

                        if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "") == "pddtool")
                        {
                            if (shipTemplate.TopOffSet < 0)
                            {
                                cmbTBLocation.Text = "上偏移";
                                txtTB.Text = (-shipTemplate.PddTopOffSet).ToString();
                            }
                            else
                            {
                                cmbTBLocation.Text = "下偏移";
                                txtTB.Text = (shipTemplate.PddTopOffSet).ToString();
                            }
                            if (shipTemplate.LeftOffSet < 0)
                            {
                                cmbLRLocation.Text = "左偏移";
                                txtLR.Text = (-shipTemplate.PddLeftOffSet).ToString();
                            }
                            else
                            {
                                cmbLRLocation.Text = "右偏移";
                                txtLR.Text = shipTemplate.PddLeftOffSet.ToString();
                            }
                        }
                        else
                        {
                            if (shipTemplate.TopOffSet < 0)
                            {
                                cmbTBLocation.Text = "上偏移";
                                txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                            }
                            else
                            {
                                cmbTBLocation.Text = "下偏移";
                                txtTB.Text = (shipTemplate.TopOffSet).ToString();
                            }
                            if (shipTemplate.LeftOffSet < 0)
                            {
                                cmbLRLocation.Text = "左偏移";
                                txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                            }
                            else
                            {
                                cmbLRLocation.Text = "右偏移";
                                txtLR.Text = shipTemplate.LeftOffSet.ToString();
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                // Company mode: creates or reuses an object that holds only the company name and
                // id. Fields it does not set, such as ShipTemplateName, keep whatever that object
                // held before, or stay null on a new object.
                if (CurrentShipTemplate == null)
                {
                    CurrentShipTemplate = new Sys_shipTemplate();
                }
                CurrentShipTemplate.Shipcompanyname = cmbShipTemplate.Text;
                CurrentShipTemplate.Shipcompanyid = Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            }
            // When number generation is on, the step controls are shown. For companies matched by
            // the first three groups of substrings, the special-rule and increment radios are
            // shown and set from that company's saved "isDefault" (default true). One exact name
            // inside the first group, like every other company, forces plain increment with the
            // radios hidden.
            if (chkAuto.Checked)
            {
                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }
            }
            // Templates whose name contains "电子面单" switch the picker next to the combo.
            // Account-type names show cmbDzmdID, filled from saved accounts; the second group
            // shows cmbJDShop; the rest show the sheet-count button. All three paths disable the
            // number group and uncheck chkAuto.
            if (cmbShipTemplate.Text.Contains("电子面单"))
            {
                if (cmbShipTemplate.Text.Contains("网点账号") || cmbShipTemplate.Text.Contains("海外G"))
                {
                    this.btnCanDzmdManage.Visible = false;
                    this.cmbJDShop.Visible = false;
                    this.cmbDzmdID.Visible = true;

                    List<Info> list = new List<Info>();
                    // The account key is chosen by the first substring that matches. A longer
                    // substring is tested before the shorter one it contains, so the two template
                    // names map to different keys; swapping the tests would send both to the
                    // shorter key.
                    if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                    {
                        list = GetDzmdIdList("ytgAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                    {
                        list = GetDzmdIdList("ytAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                    {
                        list = GetDzmdIdList("ztAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                    {
                        list = GetDzmdIdList("stAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                    {
                        list = GetDzmdIdList("ydAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                    {
                        list = GetDzmdIdList("anAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                    {
                        list = GetDzmdIdList("gylAccount");
                    }
                    else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                    {
                        list = GetDzmdIdList("bsAccount");
                    }

                    if (list.Count > 0)
                    {
                        // The account handler is detached while the list is rebound, so binding
                        // does not overwrite the saved default account. After the saved slot is
                        // selected, the handler is called directly so the key is rewritten with
                        // the slot actually shown.
                        this.cmbDzmdID.SelectedIndexChanged -= new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);
                        this.cmbDzmdID.DataSource = list;
                        this.cmbDzmdID.DisplayMember = "Name";
                        this.cmbDzmdID.ValueMember = "Id";
                        this.cmbDzmdID.SelectedIndexChanged += new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);

                        if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
                        {
                            string ytgId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", "");
                            // The saved account id is the slot id of an entry in the list. For
                            // example, "3" selects the entry whose id is "3"; a missing value or
                            // one not in the list selects index 0.
                            int ytId = System.Math.Max(0, list.FindIndex(x => x.Id == ytgId));
                            if (list.Count > ytId)
                            {
                                this.cmbDzmdID.SelectedIndex = ytId;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
                        {
                            string ytId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "");
                            int ytId2 = System.Math.Max(0, list.FindIndex(x => x.Id == ytId));
                            if (list.Count > ytId2)
                            {
                                this.cmbDzmdID.SelectedIndex = ytId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
                        {
                            string ztId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "");
                            int ztId2 = System.Math.Max(0, list.FindIndex(x => x.Id == ztId));
                            if (list.Count > ztId2)
                            {
                                this.cmbDzmdID.SelectedIndex = ztId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
                        {
                            string stId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "");
                            int stId2 = System.Math.Max(0, list.FindIndex(x => x.Id == stId));
                            if (list.Count > stId2)
                            {
                                this.cmbDzmdID.SelectedIndex = stId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
                        {
                            string ydId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "");
                            int ydId2 = System.Math.Max(0, list.FindIndex(x => x.Id == ydId));
                            if (list.Count > ydId2)
                            {
                                this.cmbDzmdID.SelectedIndex = ydId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
                        {
                            string anId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "");
                            int anId2 = System.Math.Max(0, list.FindIndex(x => x.Id == anId));
                            if (list.Count > anId2)
                            {
                                this.cmbDzmdID.SelectedIndex = anId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
                        {
                            string gylId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "");
                            int gylId2 = System.Math.Max(0, list.FindIndex(x => x.Id == gylId));
                            if (list.Count > gylId2)
                            {
                                this.cmbDzmdID.SelectedIndex = gylId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                        else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
                        {
                            string bsId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "");
                            int bsId2 = System.Math.Max(0, list.FindIndex(x => x.Id == bsId));
                            if (list.Count > bsId2)
                            {
                                this.cmbDzmdID.SelectedIndex = bsId2;
                            }
                            cmbDzmdID_SelectedIndexChanged(this, new System.EventArgs());
                        }
                    }
                    else
                    {
                        // No saved accounts: the combo is emptied but still shown.
                        this.cmbDzmdID.DataSource = null;
                        this.cmbDzmdID.DisplayMember = "Name";
                        this.cmbDzmdID.ValueMember = "Id";
                    }

                    this.btnCanDzmdManage.Enabled = false;
                    this.btnShipTemplate.Enabled = false;
                    this.btnSetShipTemplate.Enabled = false;
                    this.btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    this.chkAuto.Checked = false;
                }
                else if (cmbShipTemplate.Text.Contains("京东快递"))
                {
                    // Builds the shop list for the platform named in sysPlatformIds: a blank first
                    // entry with value "-1", then one entry per shop. The saved "ZY-JDShopId" is
                    // reselected with the handler detached, so restoring the choice does not write
                    // it again.
                    int[] sysPlatformIds = new int[] { (int)PlatformEnum.京东商城 };
                    IList<Renrafen.ToolBox.DbEntity.Sys_shop> listShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(sysPlatformIds);
                    IList<Bean> beanShop = new List<Bean>();
                    Bean bean = new Bean();
                    bean.Name = "";
                    bean.Value = "-1";
                    beanShop.Add(bean);
                    if (listShop != null && listShop.Count > 0)
                    {
                        foreach (Renrafen.ToolBox.DbEntity.Sys_shop shop in listShop)
                        {
                            Bean beans = new Bean();
                            beans.Name = shop.Name;
                            beans.Value = shop.Id.ToString();
                            beanShop.Add(beans);
                        }
                    }

                    this.cmbJDShop.SelectedIndexChanged -= new System.EventHandler(this.cmbJDShop_SelectedIndexChanged);
                    this.cmbJDShop.DataSource = beanShop;
                    this.cmbJDShop.DisplayMember = "Name";
                    this.cmbJDShop.ValueMember = "Value";
                    string shopId = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "ZY-JDShopId", "");
                    if (!string.IsNullOrEmpty(shopId))
                    {
                        this.cmbJDShop.SelectedValue = shopId;
                    }
                    this.cmbJDShop.SelectedIndexChanged += new System.EventHandler(this.cmbJDShop_SelectedIndexChanged);


                    this.cmbDzmdID.Visible = false;
                    this.cmbJDShop.Visible = true;

                    this.btnCanDzmdManage.Visible = false;
                    this.btnCanDzmdManage.Enabled = false;
                    this.btnShipTemplate.Enabled = false;
                    this.btnSetShipTemplate.Enabled = false;
                    this.btnSendGoodsAddressManage.Enabled = false;
                    grpLogisticNo.Enabled = false;
                    this.chkAuto.Checked = false;
                }
                else
                {
                    // Other electronic-sheet templates keep the management buttons enabled but
                    // still turn off number generation.
                    this.btnCanDzmdManage.Visible = true;
                    this.cmbDzmdID.Visible = false;
                    this.cmbJDShop.Visible = false;

                    this.btnCanDzmdManage.Enabled = true;
                    this.btnSendGoodsAddressManage.Enabled = true;
                    this.btnShipTemplate.Enabled = true;
                    this.btnSetShipTemplate.Enabled = true;
                    grpLogisticNo.Enabled = false;
                    this.chkAuto.Checked = false;
                }
            }
            else
            {
                // Ordinary templates re-enable number entry and turn generation on, which raises
                // chkAuto_CheckedChanged when the state changes. In printer mode the saved number
                // for this template and printer is then reloaded.
                this.btnCanDzmdManage.Visible = true;
                this.cmbDzmdID.Visible = false;
                this.cmbJDShop.Visible = false;
                this.btnShipTemplate.Enabled = true;
                this.btnSetShipTemplate.Enabled = true;
                this.btnCanDzmdManage.Enabled = false;
                this.btnSendGoodsAddressManage.Enabled = false;
                grpLogisticNo.Enabled = true;
                this.chkAuto.Checked = true;
                if (IsShowPrinter)
                {
                    CreateLogisticNo();
                }

            }

            #region  菜鸟拼接页面设置
            // Runs the same per-template page-count restore as InitalView, again here because the
            // key depends on the newly selected id.
            string caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
            if (caiNiaoPrintPage == "firstPage")
            {
                rdbFirst.Checked = true;
                rdbThree.Checked = false;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "thirdPage")
            {
                rdbFirst.Checked = false;
                rdbThree.Checked = true;
                rdbTwo.Checked = false;
            }
            else if (caiNiaoPrintPage == "secondPage")
            {
                if (CurrentShipTemplate.Shipcompanyname.Contains("安能"))
                {
                    caiNiaoPrintPage = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "secondPage");
                    if (caiNiaoPrintPage == "thirdPage")
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = true;
                        rdbTwo.Checked = false;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
                    }
                    else
                    {
                        rdbFirst.Checked = false;
                        rdbThree.Checked = false;
                        rdbTwo.Checked = true;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                    }
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", "CaiNiaoPrintPageValue", "");
                }
                else
                {
                    rdbFirst.Checked = false;
                    rdbThree.Checked = false;
                    rdbTwo.Checked = true;
                }
            }
            #endregion
            // Refreshes the layout list and the network-point radio for the new company, using the
            // same substring rules as InitalView.
            if (CurrentShipTemplate.Shipcompanyname.Contains("百世快运") || CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
            {
                this.cmbMoreTemp.Enabled = true;
                string cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                if (cmbMoreTempValue == "true" || cmbMoreTempValue == "false")
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                    cmbMoreTempValue = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", "0");
                }
                List<Bean> listMoreTemp = GetMoreTemp();
                this.cmbMoreTemp.DataSource = listMoreTemp;
                this.cmbMoreTemp.DisplayMember = "Name";
                this.cmbMoreTemp.ValueMember = "Value";
                this.cmbMoreTemp.SelectedValue = cmbMoreTempValue;
            }
            else
            {
                this.cmbMoreTemp.Enabled = false;
            }
            if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰") || CurrentShipTemplate.Shipcompanyname.Contains("中通"))
            {
                rdbPrintByKdn.Visible = true;
            }
            else
            {
                rdbPrintByKdn.Visible = false;
            }
        }

        /// <summary>
        /// Saves the chosen account slot id as the default for the template's account key. It tests
        /// substrings in the same order as the list-building code, so each template reads back the
        /// key it wrote. Nothing is saved when no substring matches.
        /// </summary>
        private void cmbDzmdID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbShipTemplate.Text.IndexOf("圆通海外G") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytgAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("圆通") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("中通") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("申通") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("韵达") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("安能") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("供应链") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
            else if (cmbShipTemplate.Text.IndexOf("百世") >= 0)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", Renrafen.CommonUtil.DataConvert.ToString(cmbDzmdID.SelectedValue));
            }
        }

        /// <summary>
        /// Saves the layout choice under the selected template's id. A null selection is ignored.
        /// </summary>
        private void cmbMoreTemp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbMoreTemp.SelectedValue != null)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "NotStandardTemplateValue", cmbMoreTemp.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves the chosen tool and reloads the offsets through SetOff, because the plain and Pdd
        /// offsets are stored in separate fields. InitalView detaches this handler while it rebinds
        /// the list.
        /// </summary>
        private void cmbPrintTool_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbPrintTool.SelectedValue != null)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", cmbPrintTool.SelectedValue.ToString());
                SetOff(cmbPrintTool.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Saves the selected shop id as "ZY-JDShopId", which the template handler selects again
        /// the next time that kind of template is chosen.
        /// </summary>
        private void cmbJDShop_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MerchantCode", "ZY-JDShopId", cmbJDShop.SelectedValue.ToString());
        }

        /// <summary>
        /// Each mode radio clears the other six itself, saves its own mode value under
        /// "ZYCaiNiaoPrintTypeValue", selects a matching print tool and reloads offsets through
        /// SetOff. Setting cmbPrintTool.SelectedValue raises the print-tool handler when the value
        /// changes, and that handler is what saves "pddToolValue".
        /// </summary>
        private void rdbPrintByShop_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = true;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop");
            // The shop, account, JdAlpha and Kdn modes pick "sszgtool" when IsCaiNiaoPrint is
            // "true" (the default) and "pttool" otherwise.
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true") == "true")
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = "pttool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
            }
            SetOff("sszgtool");
        }

        private void rdbPrintByCNAccount_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = true;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByAccount");
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true") == "true")
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = "pttool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
            }
            SetOff("sszgtool");
        }

        /// <summary>
        /// The two PDD-related modes both select "pddtool" and show the Pdd-prefixed offsets.
        /// </summary>
        private void rdbPrintByPDD_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = true;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByPDD");
            cmbPrintTool.SelectedValue = "pddtool";
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pddtool");
            SetOff("pddtool");
        }

        private void rdbPrintByNotPDD_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = true;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByNotPDD");
            cmbPrintTool.SelectedValue = "pddtool";
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pddtool");
            SetOff("pddtool");
        }

        private void rdbPrintByJdAlpha_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = true;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByJdAlpha");
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true") == "true")
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = "pttool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
            }
            SetOff("sszgtool");
        }

        private void rdbPrintByKdn_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = true;
            rdbPrintByDY.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByKdn");
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true") == "true")
            {
                cmbPrintTool.SelectedValue = "sszgtool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "sszgtool");
            }
            else
            {
                cmbPrintTool.SelectedValue = "pttool";
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "pttool");
            }
            SetOff("sszgtool");
        }

        /// <summary>
        /// This mode selects "dytool" and stores "ByMELLEDOR". It has no SetOff call of its own, so
        /// the offsets change only through the print-tool handler.
        /// </summary>
        private void rdbPrintByDY_Click(object sender, System.EventArgs e)
        {
            rdbPrintByShop.Checked = false;
            rdbPrintByCNAccount.Checked = false;
            rdbPrintByPDD.Checked = false;
            rdbPrintByNotPDD.Checked = false;
            rdbPrintByJdAlpha.Checked = false;
            rdbPrintByKdn.Checked = false;
            rdbPrintByDY.Checked = true;
            cmbPrintTool.SelectedValue = "dytool";
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByMELLEDOR");
        }

        /// <summary>
        /// The page-count radios save under the per-template key. For example, with id 12 this
        /// radio stores "firstPage" under "12CaiNiaoPrintPageValue", which InitalView and the
        /// template handler read back.
        /// </summary>
        private void rdbFirst_Click(object sender, System.EventArgs e)
        {
            rdbFirst.Checked = true;
            rdbTwo.Checked = false;
            rdbThree.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "firstPage");
        }

        private void rdbTwo_Click(object sender, System.EventArgs e)
        {
            rdbFirst.Checked = false;
            rdbTwo.Checked = true;
            rdbThree.Checked = false;
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
        }

        /// <summary>
        /// Three pages are refused when the saved mode is "ByPDD" or when the template text
        /// contains the tested substring. In those cases the second-page radio is checked,
        /// "secondPage" is saved and a message is shown. Otherwise "thirdPage" is checked and
        /// saved.
        /// </summary>
        private void rdbThree_Click(object sender, System.EventArgs e)
        {
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "ByShop") == "ByPDD")
            {
                rdbFirst.Checked = false;
                rdbTwo.Checked = true;
                rdbThree.Checked = false;
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                DevExpress.XtraEditors.XtraMessageBox.Show("拼多多电子面单不支持打印三联，请重新选择！");
            }
            else if (cmbShipTemplate.Text.Contains("顺丰"))
            {
                rdbFirst.Checked = false;
                rdbTwo.Checked = true;
                rdbThree.Checked = false;
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "secondPage");
                DevExpress.XtraEditors.XtraMessageBox.Show("目前不支持顺丰速运的三联打印！");
            }
            else
            {
                rdbFirst.Checked = false;
                rdbTwo.Checked = false;
                rdbThree.Checked = true;
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue) + "CaiNiaoPrintPageValue", "thirdPage");
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null selection and throws on a value that is not
        /// numeric.
        /// </summary>
        private void btnCanDzmdManage_Click(object sender, System.EventArgs e)
        {
            ShipTmpAndLogisticNoPresenter.CanDzmdManage(System.Convert.ToInt32(cmbShipTemplate.SelectedValue));
        }

        /// <summary>
        /// Opens the template-selection dialog over all templates. On OK it rebinds the combo; in
        /// printer mode it also reloads the listShipTemplate field that the handlers search.
        /// </summary>
        private void btnShipTemplate_Click(object sender, System.EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = this.PrintSetPresenter;
            IList<Sys_shipTemplate> listshipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(null);
            view.InitalView(listshipTemplate);
            if (view.ShowDialog() == DialogResult.OK)
            {
                if (!this.IsShowPrinter)
                {
                    DataTable listShipTemplate = this.ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                    this.cmbShipTemplate.DisplayMember = "shipCompanyName";
                    this.cmbShipTemplate.ValueMember = "shipCompanyId";

                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    this.cmbShipTemplate.ValueMember = "Id";
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                }
            }
        }

        private void btnSetShipTemplate_Click(object sender, System.EventArgs e)
        {
            // Works out the isPdd flag for the template manager. With PDD shown, an empty or
            // "pddtool" tool gives true, "sszgtool" gives whether IsCaiNiaoPrint is "true", and
            // any other tool gives false. With PDD not shown, IsCaiNiaoPrint alone decides. For
            // example, PDD shown with tool "pttool" gives false.
            bool isPdd = false;
            bool pddShow = jalrero.WeldeNo.Common.PddCheck.GetPddShow();
            string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            string isCaiNiaoPrint = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (pddShow)
            {
                if (string.IsNullOrEmpty(pddTool) || pddTool == "pddtool")
                {
                    isPdd = true;
                }
                else if (pddTool == "sszgtool")
                {
                    if (isCaiNiaoPrint == "true")
                    {
                        isPdd = true;
                    }
                    else
                    {
                        isPdd = false;
                    }
                }
            }
            else
            {
                if (isCaiNiaoPrint == "true")
                {
                    isPdd = true;
                }
                else
                {
                    isPdd = false;
                }
            }
            ShipTmpAndLogisticNoPresenter.OnShipTemplateManage(this.cmbShipTemplate.Text, isPdd);

            // After the manager closes, the template is reloaded by Id. A null result is treated
            // as deleted: the list is rebound and value 0 is selected. Otherwise the list is
            // rebound and the same id is selected again, so the change handler reloads the offsets
            // and preferences.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            //删除模板
            if (CurrentShipTemplate == null)
            {
                if (!this.IsShowPrinter)
                {
                    DataTable listShipTemplate = this.ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                    this.cmbShipTemplate.DisplayMember = "shipCompanyName";
                    this.cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    this.cmbShipTemplate.ValueMember = "Id";
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                }
                this.cmbShipTemplate.SelectedValue = 0;
            }
            else
            {
                int shipTemplateId = CurrentShipTemplate.Id;
                if (!this.IsShowPrinter)
                {
                    DataTable listShipTemplate = this.ShipTmpAndLogisticNoPresenter.GetShowShipCompnay();
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                    this.cmbShipTemplate.DisplayMember = "shipCompanyName";
                    this.cmbShipTemplate.ValueMember = "shipCompanyId";
                }
                else
                {
                    listShipTemplate = ShipTmpAndLogisticNoPresenter.GetAllShipTemplate(true);
                    this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                    this.cmbShipTemplate.ValueMember = "Id";
                    this.cmbShipTemplate.DataSource = listShipTemplate;
                }
                this.cmbShipTemplate.SelectedValue = shipTemplateId;
            }
        }

        private void btnSendGoodsAddressManage_Click(object sender, System.EventArgs e)
        {
            // Opens the presenter's address manager that matches the saved mode. Modes without
            // their own manager, including "ByShop", "ByJdAlpha" and "ByKdn", use the general
            // SendGoodsAddressManage.
            string ZYCaiNiaoPrintType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ZYCaiNiaoPrintType", "ZYCaiNiaoPrintTypeValue", "");
            if (ZYCaiNiaoPrintType == "ByAccount")
            {
                ShipTmpAndLogisticNoPresenter.TMSSendGoodsAddressManage(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else if (ZYCaiNiaoPrintType == "ByPDD")
            {
                ShipTmpAndLogisticNoPresenter.PDDSendGoodsAddressManage(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else if (ZYCaiNiaoPrintType == "ByNotPDD")
            {
                ShipTmpAndLogisticNoPresenter.NotPDDSendGoodsAddressManage(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else if (ZYCaiNiaoPrintType == "ByMELLEDOR")
            {
                ShipTmpAndLogisticNoPresenter.ShowSendAddress(ZYCaiNiaoPrintType, Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
            else
            {
                ShipTmpAndLogisticNoPresenter.SendGoodsAddressManage(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            }
        }

        private void btnSetContent_Click(object sender, System.EventArgs e)
        {
            // Reloads the template, sets IsDzmd from whether its name contains "电子面单", and passes
            // an isPdd flag to the content editor. With PDD shown, an empty tool, "pddtool",
            // "dytool" or "sszgtool" gives true, and any other value gives false. With PDD not
            // shown, the flag stays false.
            CurrentShipTemplate = ShipTmpAndLogisticNoPresenter.GetShipTemplateById(CurrentShipTemplate.Id);
            if (CurrentShipTemplate.ShipTemplateName.Contains("电子面单"))
            {
                CurrentShipTemplate.IsDzmd = true;
            }
            else
            {
                CurrentShipTemplate.IsDzmd = false;
            }
            bool pddShow = jalrero.WeldeNo.Common.PddCheck.GetPddShow();
            string pddTool = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
            bool isPdd = false;
            string isCaiNiaoPrint = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
            if (pddShow)
            {
                if (string.IsNullOrEmpty(pddTool) || pddTool == "pddtool" || pddTool == "dytool")
                {
                    isPdd = true;
                }
                else if (pddTool == "sszgtool")
                {
                    isPdd = true;
                }
                else if (pddTool == "pttool")
                {
                    isPdd = false;
                }
            }
            ShipTmpAndLogisticNoPresenter.ShowSetContent(CurrentShipTemplate, isPdd);
        }

        /// <summary>
        /// When generation is on, shows the starting number, step and auto-type controls and
        /// applies the same per-company radio rules as the template handler. When it is off, hides
        /// all of them. The on branch reads CurrentShipTemplate.Shipcompanyname, so a template must
        /// already be set.
        /// </summary>
        private void chkAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkAuto.Checked)
            {
                lblLogisticNo.Visible = true;
                lblPic.Visible = true;
                txtLogisticNo.Visible = true;
                lblAdd.Visible = true;
                cmbRule.Visible = true;
                cmbAutoType.Visible = true;

                if (CurrentShipTemplate.Shipcompanyname.ToLower().Contains("ems") || CurrentShipTemplate.Shipcompanyname.Contains("邮政"))
                {
                    if (CurrentShipTemplate.Shipcompanyname == "邮政国内小包")
                    {
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = true;
                        rdoDefault.Checked = false;
                        rdoAdd.Visible = false;
                        rdoDefault.Visible = false;
                    }
                    else
                    {
                        bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-邮政包裹", "isDefault", "true"));
                        lblAdd.Visible = true;
                        cmbRule.Visible = true;
                        rdoAdd.Checked = !isDefault;
                        rdoDefault.Checked = isDefault;
                        rdoAdd.Visible = true;
                        rdoDefault.Visible = true;
                    }
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("宅急送"))
                {
                    bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-宅急送", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else if (CurrentShipTemplate.Shipcompanyname.Contains("顺丰"))
                {
                    bool isDefault = Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("company", "系统-顺丰速运", "isDefault", "true"));
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = !isDefault;
                    rdoDefault.Checked = isDefault;
                    rdoAdd.Visible = true;
                    rdoDefault.Visible = true;
                }
                else
                {
                    lblAdd.Visible = true;
                    cmbRule.Visible = true;
                    rdoAdd.Checked = true;
                    rdoDefault.Checked = false;
                    rdoAdd.Visible = false;
                    rdoDefault.Visible = false;
                }
            }
            else
            {
                lblLogisticNo.Visible = false;
                lblPic.Visible = false;
                txtLogisticNo.Visible = false;
                lblAdd.Visible = false;
                rdoAdd.Visible = false;
                rdoDefault.Visible = false;
                cmbRule.Visible = false;
                cmbAutoType.Visible = false;
            }
        }

        //物流公司偏移设置
        public void SetOff(string toolName)
        {
            // Looks up the selected template in listShipTemplate and shows its offsets for the
            // given tool. "pddtool" shows the Pdd-prefixed pair and any other tool shows the plain
            // pair. The text boxes get the magnitudes and the sign picks the direction. If no
            // template matches, nothing changes. ToString on SelectedValue throws when the combo
            // has no selection.
            int logisticShipCompanyId = Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue.ToString());
            foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
            {
                if (shipTemplate.Id == logisticShipCompanyId)
                {
                    if (toolName == "pddtool")
                    {
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-shipTemplate.PddTopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = (shipTemplate.PddTopOffSet).ToString();
                        }
                        if (shipTemplate.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-shipTemplate.PddLeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = shipTemplate.PddLeftOffSet.ToString();
                        }
                    }
                    else
                    {
                        if (shipTemplate.TopOffSet < 0)
                        {
                            cmbTBLocation.Text = "上偏移";
                            txtTB.Text = (-shipTemplate.TopOffSet).ToString();
                        }
                        else
                        {
                            cmbTBLocation.Text = "下偏移";
                            txtTB.Text = (shipTemplate.TopOffSet).ToString();
                        }
                        if (shipTemplate.LeftOffSet < 0)
                        {
                            cmbLRLocation.Text = "左偏移";
                            txtLR.Text = (-shipTemplate.LeftOffSet).ToString();
                        }
                        else
                        {
                            cmbLRLocation.Text = "右偏移";
                            txtLR.Text = shipTemplate.LeftOffSet.ToString();
                        }
                    }
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Designer container released in Dispose. InitializeComponent never creates it, so it
        /// stays null and that branch is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base control dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It creates and positions every control, wires most change and
        /// click handlers, and sets the starting state that InitalView later overrides: automatic
        /// numbers checked, two pages, the shop mode radio, offsets "0", and the network-point
        /// radio and the account and shop pickers hidden. cmbPrintTool and cmbJDShop get their
        /// handlers attached in code rather than here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrinter = new System.Windows.Forms.Label();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.lblShipTmp = new System.Windows.Forms.Label();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.btnShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.grpLogisticNo = new System.Windows.Forms.GroupBox();
            this.rdoDefault = new System.Windows.Forms.RadioButton();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.chkUnite = new System.Windows.Forms.CheckBox();
            this.cmbAutoType = new System.Windows.Forms.ComboBox();
            this.lblPic = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtLogisticNo = new System.Windows.Forms.TextBox();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.lblLogisticNo = new System.Windows.Forms.Label();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.panelLoation = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTBLocation = new System.Windows.Forms.ComboBox();
            this.cmbLRLocation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTB = new System.Windows.Forms.TextBox();
            this.txtLR = new System.Windows.Forms.TextBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnSetShipTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.btnCanDzmdManage = new DevExpress.XtraEditors.SimpleButton();
            this.btnSendGoodsAddressManage = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDzmdID = new System.Windows.Forms.ComboBox();
            this.btnSetContent = new DevExpress.XtraEditors.SimpleButton();
            this.rdbThree = new System.Windows.Forms.RadioButton();
            this.rdbTwo = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbPrintByDY = new System.Windows.Forms.RadioButton();
            this.rdbPrintByNotPDD = new System.Windows.Forms.RadioButton();
            this.rdbPrintByPDD = new System.Windows.Forms.RadioButton();
            this.rdbPrintByKdn = new System.Windows.Forms.RadioButton();
            this.rdbPrintByJdAlpha = new System.Windows.Forms.RadioButton();
            this.rdbPrintByShop = new System.Windows.Forms.RadioButton();
            this.rdbPrintByCNAccount = new System.Windows.Forms.RadioButton();
            this.cmbJDShop = new System.Windows.Forms.ComboBox();
            this.cmbMoreTemp = new System.Windows.Forms.ComboBox();
            this.cmbPrintTool = new System.Windows.Forms.ComboBox();
            this.rdbFirst = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grpLogisticNo.SuspendLayout();
            this.panelLoation.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(23, 10);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(43, 14);
            this.lblPrinter.TabIndex = 0;
            this.lblPrinter.Text = "打印机";
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(81, 10);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(176, 20);
            this.cmbPrinter.TabIndex = 1;
            this.cmbPrinter.SelectedIndexChanged += new System.EventHandler(this.cmbPrinter_SelectedIndexChanged);
            // 
            // lblShipTmp
            // 
            this.lblShipTmp.AutoSize = true;
            this.lblShipTmp.Location = new System.Drawing.Point(-1, 41);
            this.lblShipTmp.Name = "lblShipTmp";
            this.lblShipTmp.Size = new System.Drawing.Size(67, 14);
            this.lblShipTmp.TabIndex = 2;
            this.lblShipTmp.Text = "快递单模板";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(81, 38);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(176, 20);
            this.cmbShipTemplate.TabIndex = 3;
            this.cmbShipTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbShipTemplate_SelectedIndexChanged);
            // 
            // btnShipTemplate
            // 
            this.btnShipTemplate.Location = new System.Drawing.Point(402, 35);
            this.btnShipTemplate.Name = "btnShipTemplate";
            this.btnShipTemplate.Size = new System.Drawing.Size(100, 23);
            this.btnShipTemplate.TabIndex = 4;
            this.btnShipTemplate.Text = "常用模板设置";
            this.btnShipTemplate.Click += new System.EventHandler(this.btnShipTemplate_Click);
            // 
            // grpLogisticNo
            // 
            this.grpLogisticNo.Controls.Add(this.rdoDefault);
            this.grpLogisticNo.Controls.Add(this.rdoAdd);
            this.grpLogisticNo.Controls.Add(this.chkUnite);
            this.grpLogisticNo.Controls.Add(this.cmbAutoType);
            this.grpLogisticNo.Controls.Add(this.lblPic);
            this.grpLogisticNo.Controls.Add(this.lblAdd);
            this.grpLogisticNo.Controls.Add(this.txtLogisticNo);
            this.grpLogisticNo.Controls.Add(this.cmbRule);
            this.grpLogisticNo.Controls.Add(this.lblLogisticNo);
            this.grpLogisticNo.Controls.Add(this.chkAuto);
            this.grpLogisticNo.Location = new System.Drawing.Point(3, 105);
            this.grpLogisticNo.Name = "grpLogisticNo";
            this.grpLogisticNo.Size = new System.Drawing.Size(592, 72);
            this.grpLogisticNo.TabIndex = 11;
            this.grpLogisticNo.TabStop = false;
            this.grpLogisticNo.Text = "运单号设置";
            // 
            // rdoDefault
            // 
            this.rdoDefault.AutoSize = true;
            this.rdoDefault.Location = new System.Drawing.Point(422, 48);
            this.rdoDefault.Name = "rdoDefault";
            this.rdoDefault.Size = new System.Drawing.Size(97, 18);
            this.rdoDefault.TabIndex = 22;
            this.rdoDefault.TabStop = true;
            this.rdoDefault.Text = "特殊规则联想";
            this.rdoDefault.UseVisualStyleBackColor = true;
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Checked = true;
            this.rdoAdd.Location = new System.Drawing.Point(423, 24);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(14, 13);
            this.rdoAdd.TabIndex = 21;
            this.rdoAdd.TabStop = true;
            this.rdoAdd.UseVisualStyleBackColor = true;
            // 
            // chkUnite
            // 
            this.chkUnite.AutoSize = true;
            this.chkUnite.Location = new System.Drawing.Point(274, 48);
            this.chkUnite.Name = "chkUnite";
            this.chkUnite.Size = new System.Drawing.Size(86, 18);
            this.chkUnite.TabIndex = 20;
            this.chkUnite.Text = "合并运单号";
            this.chkUnite.UseVisualStyleBackColor = true;
            // 
            // cmbAutoType
            // 
            this.cmbAutoType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoType.FormattingEnabled = true;
            this.cmbAutoType.Items.AddRange(new object[] {
            "没有运单号时，自动生成运单号",
            "总是为订单生成新的运单号"});
            this.cmbAutoType.Location = new System.Drawing.Point(84, 46);
            this.cmbAutoType.Name = "cmbAutoType";
            this.cmbAutoType.Size = new System.Drawing.Size(178, 20);
            this.cmbAutoType.TabIndex = 19;
            // 
            // lblPic
            // 
            this.lblPic.AutoSize = true;
            this.lblPic.ForeColor = System.Drawing.Color.Red;
            this.lblPic.Location = new System.Drawing.Point(257, 25);
            this.lblPic.Name = "lblPic";
            this.lblPic.Size = new System.Drawing.Size(14, 14);
            this.lblPic.TabIndex = 18;
            this.lblPic.Text = "*";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(438, 23);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(55, 14);
            this.lblAdd.TabIndex = 15;
            this.lblAdd.Text = "顺序递增";
            // 
            // txtLogisticNo
            // 
            this.txtLogisticNo.Location = new System.Drawing.Point(274, 20);
            this.txtLogisticNo.Name = "txtLogisticNo";
            this.txtLogisticNo.Size = new System.Drawing.Size(143, 21);
            this.txtLogisticNo.TabIndex = 14;
            // 
            // cmbRule
            // 
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbRule.Location = new System.Drawing.Point(499, 20);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 13;
            // 
            // lblLogisticNo
            // 
            this.lblLogisticNo.AutoSize = true;
            this.lblLogisticNo.Location = new System.Drawing.Point(195, 23);
            this.lblLogisticNo.Name = "lblLogisticNo";
            this.lblLogisticNo.Size = new System.Drawing.Size(67, 14);
            this.lblLogisticNo.TabIndex = 12;
            this.lblLogisticNo.Text = "起始运单号";
            // 
            // chkAuto
            // 
            this.chkAuto.AutoSize = true;
            this.chkAuto.Checked = true;
            this.chkAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAuto.Location = new System.Drawing.Point(84, 21);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(114, 18);
            this.chkAuto.TabIndex = 11;
            this.chkAuto.Text = "自动生成运单号:";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // panelLoation
            // 
            this.panelLoation.Controls.Add(this.label4);
            this.panelLoation.Controls.Add(this.cmbTBLocation);
            this.panelLoation.Controls.Add(this.cmbLRLocation);
            this.panelLoation.Controls.Add(this.label9);
            this.panelLoation.Controls.Add(this.label10);
            this.panelLoation.Controls.Add(this.txtTB);
            this.panelLoation.Controls.Add(this.txtLR);
            this.panelLoation.Location = new System.Drawing.Point(4, 67);
            this.panelLoation.Name = "panelLoation";
            this.panelLoation.Size = new System.Drawing.Size(463, 38);
            this.panelLoation.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "偏移设置";
            // 
            // cmbTBLocation
            // 
            this.cmbTBLocation.FormattingEnabled = true;
            this.cmbTBLocation.Items.AddRange(new object[] {
            "上偏移",
            "下偏移"});
            this.cmbTBLocation.Location = new System.Drawing.Point(256, 7);
            this.cmbTBLocation.Name = "cmbTBLocation";
            this.cmbTBLocation.Size = new System.Drawing.Size(78, 20);
            this.cmbTBLocation.TabIndex = 26;
            // 
            // cmbLRLocation
            // 
            this.cmbLRLocation.FormattingEnabled = true;
            this.cmbLRLocation.Items.AddRange(new object[] {
            "左偏移",
            "右偏移"});
            this.cmbLRLocation.Location = new System.Drawing.Point(59, 6);
            this.cmbLRLocation.Name = "cmbLRLocation";
            this.cmbLRLocation.Size = new System.Drawing.Size(72, 20);
            this.cmbLRLocation.TabIndex = 25;
            // 
            // label9
            // 
            this.label9.AutoEllipsis = true;
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(419, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 17);
            this.label9.TabIndex = 23;
            this.label9.Text = "毫米";
            // 
            // label10
            // 
            this.label10.AutoEllipsis = true;
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(217, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 17);
            this.label10.TabIndex = 24;
            this.label10.Text = "毫米";
            // 
            // txtTB
            // 
            this.txtTB.Location = new System.Drawing.Point(339, 7);
            this.txtTB.Name = "txtTB";
            this.txtTB.Size = new System.Drawing.Size(72, 21);
            this.txtTB.TabIndex = 22;
            this.txtTB.Text = "0";
            // 
            // txtLR
            // 
            this.txtLR.Location = new System.Drawing.Point(136, 6);
            this.txtLR.Name = "txtLR";
            this.txtLR.Size = new System.Drawing.Size(78, 21);
            this.txtLR.TabIndex = 21;
            this.txtLR.Text = "0";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Location = new System.Drawing.Point(64, 14);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(14, 14);
            this.lblTip.TabIndex = 15;
            this.lblTip.Text = "*";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(64, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "*";
            // 
            // btnSetShipTemplate
            // 
            this.btnSetShipTemplate.Location = new System.Drawing.Point(508, 35);
            this.btnSetShipTemplate.Name = "btnSetShipTemplate";
            this.btnSetShipTemplate.Size = new System.Drawing.Size(111, 23);
            this.btnSetShipTemplate.TabIndex = 18;
            this.btnSetShipTemplate.Text = "快递单模板管理";
            this.btnSetShipTemplate.Click += new System.EventHandler(this.btnSetShipTemplate_Click);
            // 
            // btnCanDzmdManage
            // 
            this.btnCanDzmdManage.Location = new System.Drawing.Point(267, 37);
            this.btnCanDzmdManage.Name = "btnCanDzmdManage";
            this.btnCanDzmdManage.Size = new System.Drawing.Size(126, 23);
            this.btnCanDzmdManage.TabIndex = 19;
            this.btnCanDzmdManage.Text = "可用面单数管理";
            this.btnCanDzmdManage.Click += new System.EventHandler(this.btnCanDzmdManage_Click);
            // 
            // btnSendGoodsAddressManage
            // 
            this.btnSendGoodsAddressManage.Location = new System.Drawing.Point(625, 35);
            this.btnSendGoodsAddressManage.Name = "btnSendGoodsAddressManage";
            this.btnSendGoodsAddressManage.Size = new System.Drawing.Size(83, 23);
            this.btnSendGoodsAddressManage.TabIndex = 21;
            this.btnSendGoodsAddressManage.Text = "切换网点";
            this.btnSendGoodsAddressManage.Click += new System.EventHandler(this.btnSendGoodsAddressManage_Click);
            // 
            // cmbDzmdID
            // 
            this.cmbDzmdID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDzmdID.FormattingEnabled = true;
            this.cmbDzmdID.Location = new System.Drawing.Point(268, 38);
            this.cmbDzmdID.Name = "cmbDzmdID";
            this.cmbDzmdID.Size = new System.Drawing.Size(124, 20);
            this.cmbDzmdID.TabIndex = 60;
            this.cmbDzmdID.Visible = false;
            this.cmbDzmdID.SelectedIndexChanged += new System.EventHandler(this.cmbDzmdID_SelectedIndexChanged);
            // 
            // btnSetContent
            // 
            this.btnSetContent.Location = new System.Drawing.Point(721, 73);
            this.btnSetContent.Name = "btnSetContent";
            this.btnSetContent.Size = new System.Drawing.Size(92, 23);
            this.btnSetContent.TabIndex = 62;
            this.btnSetContent.Text = "设置商品信息";
            this.btnSetContent.Click += new System.EventHandler(this.btnSetContent_Click);
            // 
            // rdbThree
            // 
            this.rdbThree.AutoSize = true;
            this.rdbThree.Location = new System.Drawing.Point(567, 75);
            this.rdbThree.Name = "rdbThree";
            this.rdbThree.Size = new System.Drawing.Size(49, 18);
            this.rdbThree.TabIndex = 65;
            this.rdbThree.Text = "三联";
            this.rdbThree.UseVisualStyleBackColor = true;
            this.rdbThree.Click += new System.EventHandler(this.rdbThree_Click);
            // 
            // rdbTwo
            // 
            this.rdbTwo.AutoSize = true;
            this.rdbTwo.Checked = true;
            this.rdbTwo.Location = new System.Drawing.Point(516, 75);
            this.rdbTwo.Name = "rdbTwo";
            this.rdbTwo.Size = new System.Drawing.Size(49, 18);
            this.rdbTwo.TabIndex = 64;
            this.rdbTwo.TabStop = true;
            this.rdbTwo.Text = "二联";
            this.rdbTwo.UseVisualStyleBackColor = true;
            this.rdbTwo.Click += new System.EventHandler(this.rdbTwo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbPrintByDY);
            this.panel1.Controls.Add(this.rdbPrintByNotPDD);
            this.panel1.Controls.Add(this.rdbPrintByPDD);
            this.panel1.Controls.Add(this.rdbPrintByKdn);
            this.panel1.Controls.Add(this.rdbPrintByJdAlpha);
            this.panel1.Controls.Add(this.rdbPrintByShop);
            this.panel1.Controls.Add(this.rdbPrintByCNAccount);
            this.panel1.Location = new System.Drawing.Point(325, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 30);
            this.panel1.TabIndex = 67;
            // 
            // rdbPrintByDY
            // 
            this.rdbPrintByDY.AutoSize = true;
            this.rdbPrintByDY.Location = new System.Drawing.Point(384, 8);
            this.rdbPrintByDY.Name = "rdbPrintByDY";
            this.rdbPrintByDY.Size = new System.Drawing.Size(49, 18);
            this.rdbPrintByDY.TabIndex = 73;
            this.rdbPrintByDY.Text = "抖音";
            this.rdbPrintByDY.UseVisualStyleBackColor = true;
            this.rdbPrintByDY.Click += new System.EventHandler(this.rdbPrintByDY_Click);
            // 
            // rdbPrintByNotPDD
            // 
            this.rdbPrintByNotPDD.AutoSize = true;
            this.rdbPrintByNotPDD.Location = new System.Drawing.Point(298, 8);
            this.rdbPrintByNotPDD.Name = "rdbPrintByNotPDD";
            this.rdbPrintByNotPDD.Size = new System.Drawing.Size(85, 18);
            this.rdbPrintByNotPDD.TabIndex = 72;
            this.rdbPrintByNotPDD.Text = "无拼多多店";
            this.rdbPrintByNotPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByNotPDD.Click += new System.EventHandler(this.rdbPrintByNotPDD_Click);
            // 
            // rdbPrintByPDD
            // 
            this.rdbPrintByPDD.AutoSize = true;
            this.rdbPrintByPDD.Location = new System.Drawing.Point(209, 8);
            this.rdbPrintByPDD.Name = "rdbPrintByPDD";
            this.rdbPrintByPDD.Size = new System.Drawing.Size(85, 18);
            this.rdbPrintByPDD.TabIndex = 71;
            this.rdbPrintByPDD.Text = "有拼多多店";
            this.rdbPrintByPDD.UseVisualStyleBackColor = true;
            this.rdbPrintByPDD.Click += new System.EventHandler(this.rdbPrintByPDD_Click);
            // 
            // rdbPrintByKdn
            // 
            this.rdbPrintByKdn.AutoSize = true;
            this.rdbPrintByKdn.Location = new System.Drawing.Point(438, 8);
            this.rdbPrintByKdn.Name = "rdbPrintByKdn";
            this.rdbPrintByKdn.Size = new System.Drawing.Size(49, 18);
            this.rdbPrintByKdn.TabIndex = 70;
            this.rdbPrintByKdn.Text = "网点";
            this.rdbPrintByKdn.UseVisualStyleBackColor = true;
            this.rdbPrintByKdn.Visible = false;
            this.rdbPrintByKdn.Click += new System.EventHandler(this.rdbPrintByKdn_Click);
            // 
            // rdbPrintByJdAlpha
            // 
            this.rdbPrintByJdAlpha.AutoSize = true;
            this.rdbPrintByJdAlpha.Location = new System.Drawing.Point(156, 8);
            this.rdbPrintByJdAlpha.Name = "rdbPrintByJdAlpha";
            this.rdbPrintByJdAlpha.Size = new System.Drawing.Size(49, 18);
            this.rdbPrintByJdAlpha.TabIndex = 70;
            this.rdbPrintByJdAlpha.Text = "无界";
            this.rdbPrintByJdAlpha.UseVisualStyleBackColor = true;
            this.rdbPrintByJdAlpha.Click += new System.EventHandler(this.rdbPrintByJdAlpha_Click);
            // 
            // rdbPrintByShop
            // 
            this.rdbPrintByShop.AutoSize = true;
            this.rdbPrintByShop.Checked = true;
            this.rdbPrintByShop.Location = new System.Drawing.Point(7, 8);
            this.rdbPrintByShop.Name = "rdbPrintByShop";
            this.rdbPrintByShop.Size = new System.Drawing.Size(73, 18);
            this.rdbPrintByShop.TabIndex = 64;
            this.rdbPrintByShop.TabStop = true;
            this.rdbPrintByShop.Text = "有淘宝店";
            this.rdbPrintByShop.UseVisualStyleBackColor = true;
            this.rdbPrintByShop.Click += new System.EventHandler(this.rdbPrintByShop_Click);
            // 
            // rdbPrintByCNAccount
            // 
            this.rdbPrintByCNAccount.AutoSize = true;
            this.rdbPrintByCNAccount.Location = new System.Drawing.Point(80, 8);
            this.rdbPrintByCNAccount.Name = "rdbPrintByCNAccount";
            this.rdbPrintByCNAccount.Size = new System.Drawing.Size(73, 18);
            this.rdbPrintByCNAccount.TabIndex = 65;
            this.rdbPrintByCNAccount.Text = "无淘宝店";
            this.rdbPrintByCNAccount.UseVisualStyleBackColor = true;
            this.rdbPrintByCNAccount.Click += new System.EventHandler(this.rdbPrintByCNAccount_Click);
            // 
            // cmbJDShop
            // 
            this.cmbJDShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJDShop.FormattingEnabled = true;
            this.cmbJDShop.Location = new System.Drawing.Point(268, 38);
            this.cmbJDShop.Name = "cmbJDShop";
            this.cmbJDShop.Size = new System.Drawing.Size(124, 20);
            this.cmbJDShop.TabIndex = 69;
            this.cmbJDShop.Visible = false;
            // 
            // cmbMoreTemp
            // 
            this.cmbMoreTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMoreTemp.FormattingEnabled = true;
            this.cmbMoreTemp.Location = new System.Drawing.Point(619, 75);
            this.cmbMoreTemp.Name = "cmbMoreTemp";
            this.cmbMoreTemp.Size = new System.Drawing.Size(98, 20);
            this.cmbMoreTemp.TabIndex = 71;
            this.cmbMoreTemp.SelectedIndexChanged += new System.EventHandler(this.cmbMoreTemp_SelectedIndexChanged);
            // 
            // cmbPrintTool
            // 
            this.cmbPrintTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintTool.FormattingEnabled = true;
            this.cmbPrintTool.Location = new System.Drawing.Point(711, 36);
            this.cmbPrintTool.Name = "cmbPrintTool";
            this.cmbPrintTool.Size = new System.Drawing.Size(101, 20);
            this.cmbPrintTool.TabIndex = 72;
            // 
            // rdbFirst
            // 
            this.rdbFirst.AutoSize = true;
            this.rdbFirst.Location = new System.Drawing.Point(462, 74);
            this.rdbFirst.Name = "rdbFirst";
            this.rdbFirst.Size = new System.Drawing.Size(49, 18);
            this.rdbFirst.TabIndex = 73;
            this.rdbFirst.Text = "一联";
            this.rdbFirst.UseVisualStyleBackColor = true;
            this.rdbFirst.Click += new System.EventHandler(this.rdbFirst_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(265, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 74;
            this.label1.Text = "电子面单：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::jalrero.WeldeNo.View.Properties.Resources.hot;
            this.pictureBox1.Location = new System.Drawing.Point(498, 60);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 17);
            this.pictureBox1.TabIndex = 75;
            this.pictureBox1.TabStop = false;
            // 
            // ShipTmpAndLogisticNoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rdbFirst);
            this.Controls.Add(this.cmbPrintTool);
            this.Controls.Add(this.cmbMoreTemp);
            this.Controls.Add(this.cmbJDShop);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rdbThree);
            this.Controls.Add(this.rdbTwo);
            this.Controls.Add(this.btnSetContent);
            this.Controls.Add(this.cmbDzmdID);
            this.Controls.Add(this.btnSendGoodsAddressManage);
            this.Controls.Add(this.btnCanDzmdManage);
            this.Controls.Add(this.btnSetShipTemplate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.panelLoation);
            this.Controls.Add(this.grpLogisticNo);
            this.Controls.Add(this.btnShipTemplate);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.lblShipTmp);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.lblPrinter);
            this.Name = "ShipTmpAndLogisticNoView";
            this.Size = new System.Drawing.Size(818, 180);
            this.grpLogisticNo.ResumeLayout(false);
            this.grpLogisticNo.PerformLayout();
            this.panelLoation.ResumeLayout(false);
            this.panelLoation.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label lblShipTmp;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnShipTemplate;
        private System.Windows.Forms.GroupBox grpLogisticNo;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.TextBox txtLogisticNo;
        /// <summary>
        /// Step used to derive the next tracking number, with choices "1" to "9". Its text is
        /// passed as addNum, stored in the number record's Autoadd, and saved as "AddRude".
        /// </summary>
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.Label lblLogisticNo;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.Panel panelLoation;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Vertical direction of the offset. It is an editable combo, so its text can be something
        /// other than its two items. In that case GetOffSet leaves the vertical half empty, and the
        /// save paths store a non-zero value as negative.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTBLocation;
        private System.Windows.Forms.ComboBox cmbLRLocation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Magnitude of the vertical offset, labelled in millimetres. It is parsed with
        /// DataConvert.ToInt on save, and Check limits it to 4 in the down direction.
        /// </summary>
        private System.Windows.Forms.TextBox txtTB;
        private System.Windows.Forms.TextBox txtLR;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPic;
        /// <summary>
        /// Holds two fixed items; AutoType tells them apart by their text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbAutoType;
        /// <summary>
        /// Its checked state is what callers pass to the Auto* methods as isUnite.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUnite;
        private DevExpress.XtraEditors.SimpleButton btnSetShipTemplate;
        private DevExpress.XtraEditors.SimpleButton btnCanDzmdManage;
        private System.Windows.Forms.RadioButton rdoDefault;
        private System.Windows.Forms.RadioButton rdoAdd;
        private DevExpress.XtraEditors.SimpleButton btnSendGoodsAddressManage;
        /// <summary>
        /// Its value is the account slot id from GetDzmdIdList, saved as the default account for
        /// the template kind.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbDzmdID;
        private DevExpress.XtraEditors.SimpleButton btnSetContent;
        private System.Windows.Forms.RadioButton rdbThree;
        private System.Windows.Forms.RadioButton rdbTwo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbPrintByShop;
        private System.Windows.Forms.RadioButton rdbPrintByCNAccount;
        /// <summary>
        /// Its value is a shop id, or "-1" for the blank first entry.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbJDShop;
        private System.Windows.Forms.RadioButton rdbPrintByJdAlpha;
        private System.Windows.Forms.RadioButton rdbPrintByKdn;
        /// <summary>
        /// Its value is "0" for the default layout or a value parsed from the "FMtemplate" setting.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbMoreTemp;
        private System.Windows.Forms.RadioButton rdbPrintByPDD;
        /// <summary>
        /// Its value is one of the tool strings from GetPrintTool or GetPrintTool2, and it is kept
        /// in "pddToolValue".
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPrintTool;
        private System.Windows.Forms.RadioButton rdbFirst;
        private System.Windows.Forms.RadioButton rdbPrintByNotPDD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Stores the mode value "ByMELLEDOR" when clicked, and InitalView checks it for that
        /// value.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbPrintByDY;
    }
}
