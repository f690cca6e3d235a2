/*
 * Edits the print settings through one form. InitalView fills the controls from a Bill_printSet
 * and lookup lists. The dialogs behind the buttons let the user change printers, templates,
 * deliverers and printer-to-template assignments, and the form rebinds to the results.
 * btnConfirm_Click builds a new Bill_printSet from the controls, writes several user config keys
 * and passes the record to Presenter. State is shared through _printSet (the loaded settings), the
 * static Id and the cached listPrinterToTmp. The Presenter, ManDeleveryPresenter and
 * InvoiceTmpPresenter fields must be set before the buttons that use them are clicked, and
 * InitalView must run before the form loads so that HasPrinter is set in time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Drawing.Printing;
using System.Drawing;
using System.Data.OleDb;
using Jalrero.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.AmazonOrderPrint.View
{
    /// <summary>
    /// 打印设置界面
    /// </summary>
    public partial class PrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 打印设置
        /// </summary>
        public IPrintSetPresenter Presenter;

        /// <summary>
        /// Settings passed to InitalView, possibly null. btnSelectPrinter_Click creates it if
        /// needed and overwrites Logisticsprinters, so the comparison in btnConfirm_Click sees the
        /// last picked multi-printer list rather than the loaded value. btnCancel_Click saves a
        /// default record only while this is still null.
        /// </summary>
        Bill_printSet _printSet;
        /// <summary>
        /// 打印机与快递单对应
        /// </summary>
        IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Static, so it is shared by every instance of the form. InitalView sets it only when a
        /// printSet is given; otherwise it keeps whatever an earlier instance left (0 at start),
        /// and btnConfirm_Click copies it into the saved record.
        /// </summary>
        public static int Id = 0;

        /// <summary>
        /// 是否有打印机
        /// </summary>
        public bool HasPrinter = true;

        /// <summary>
        /// 发货人管理
        /// </summary>
        public IManageDeleveryPresenter ManDeleveryPresenter;

        /// <summary>
        /// 发货单模板管理
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;
        /// <summary>
        /// 界面初始化
        /// </summary>
        public PrintSetView()
        {
            // Default state before InitalView runs: single-printer mode, the assignment panel
            // hidden, and "fixed" checked but its button disabled until multi-printer mode is
            // chosen.
            InitializeComponent();
            rtbPrinter.ReadOnly = true;
            rtbShipTemplate.ReadOnly = true;
            rtbMatchShip.ReadOnly = true;
            panelMatch.Visible = false;
            btnSelectPrinter.Enabled = false;

            // Each radio pair sits in its own container (form, panelMatch, panelChoiceShop), so
            // WinForms groups the pairs separately; the click handlers also clear the partner
            // explicitly.
            this.rdbOnePrint.Checked = true;
            rdbFixed.Checked = true;
            btnSetPrinter.Enabled = false;


            // Turns off automatic link detection so printer names show as plain text.
            rtbPrinter.DetectUrls = false;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        /// <param name="printSet">打印设置</param>
        /// <param name="listDelivers">发货地址</param>
        /// <param name="listShipTemplate">快递单模板</param>
        /// <param name="listPrinters">打印机</param>
        /// <param name="listPrinterToTem">打印机对应快递单</param>
        /// <param name="listInvoiceTmp">发货单模板</param>
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers, IList<Sys_shipTemplate> listShipTemplate,
            IList<string> listPrinters, IList<Bill_printerToTemplate> listPrinterToTem, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            // Kept for btnSelectPrinter_Click, btnConfirm_Click and btnCancel_Click.
            _printSet = printSet;
            if (listPrinters != null && listPrinters.Count > 0)
            {
                // Two list objects are needed because two combos bound to the same list share one
                // binding position, and then picking a printer in one would also change the other.
                List<Bean> listPrint = new List<Bean>();
                List<Bean> listPrint1 = new List<Bean>();
                Bean b = null;
                foreach(string s in listPrinters)
                {
                    b = new Bean();
                    b.Name = s;
                    b.Value = s;
                    listPrint.Add(b);
                    listPrint1.Add(b);
                }
                cmbPrinter.DisplayMember = "Name";
                cmbPrinter.ValueMember = "Value";
                cmbPrinter.DataSource = listPrint;
                cmbPrinter.SelectedIndex = 0;

                cmbInvoicePrint.DisplayMember = "Name";
                cmbInvoicePrint.ValueMember = "Value";
                cmbInvoicePrint.DataSource = listPrint1;
                cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                // PrintSetView_Load reads this to warn the user and disable Confirm.
                HasPrinter = false;
            }

            InitalDeliverInfo(listDelivers);

            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                // Joins the names with ';' and trims the last one, e.g. "A;" + "B;" becomes "A;B".
                // btnShip_Click rebuilds this text with a full-width comma instead.
                string shipTemplate = string.Empty;
                foreach (Sys_shipTemplate p in listShipTemplate)
                {
                    shipTemplate = shipTemplate + p.ShipTemplateName + ";";
                }
                this.rtbShipTemplate.Text = shipTemplate.TrimEnd(';');

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbShipTemplate.SelectedIndex = 0;

            }
            // Shows one "printer-->template" pair per assignment, the same format
            // btnSetPrinter_Click produces.
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                string printerTem = string.Empty;
                foreach (Bill_printerToTemplate t in listPrinterToTem)
                {
                    printerTem = printerTem + t.Printers + "-->" + t.Logisticstmpname + ";";
                }
                this.rtbMatchShip.Text = printerTem.TrimEnd(';');
            }

            cmbInvoceTmp.DisplayMember = "Tmpname";
            cmbInvoceTmp.ValueMember = "Id";
            cmbInvoceTmp.DataSource = listInvoiceTmp;
            // With two or more templates the second one is preselected, otherwise the first; a
            // stored Defaultinvoicetmpid below replaces this choice.
            if (listInvoiceTmp.Count > 1)
            {
                cmbInvoceTmp.SelectedIndex = 1;
            }
            else
            {
                cmbInvoceTmp.SelectedIndex = 0;
            }

            // The user config value defaults to "true", so the reminder box starts checked when
            // the key is missing.
            bool IsShow = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig
               ("OrderPrint", "SetBuyerMessage", "Show", "true"));
            this.chkNotMess.Checked = IsShow;

            // Setting Checked in code does not raise Click, so the panel and button states that
            // the click handlers would set are applied here by hand.
            if (printSet != null)
            {
                Id = printSet.Id;
                if (printSet.Usemultiprinter)
                {
                    this.rdbMultiPrint.Checked = true;
                    btnSelectPrinter.Enabled = true;
                    panelMatch.Visible = true;
                    // btnSetPrinter_Click later splits this text on ';' to get the individual
                    // printers.
                    this.rtbPrinter.Text = printSet.Logisticsprinters;
                }
                else
                {
                    this.rdbOnePrint.Checked = true;
                    cmbPrinter.Text = printSet.Logisticsprinters;
                }
                // Matched against the Id value member; if no item has that id, the selection is
                // not the stored template.
                cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;

                // The assignment button is enabled here even in single-printer mode, but
                // panelMatch stays hidden there.
                if (printSet.Fixlogisticsprintertotmp)
                {
                    rdbFixed.Checked = true;
                    btnSetPrinter.Enabled = true;
                }
                else
                {
                    rdbNoFixed.Checked = true;
                    rdbFixed.Checked = false;
                    btnSetPrinter.Enabled = false;
                }
            }

            // Becomes true only if the saved shop id is one of the listed shops.
            bool isCheckShop = false;

            #region 初始化多店铺电子面单

            int[] typeID = { 1 };
           IList<Sys_shop> listSys_shop=Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(typeID);
           // Empty string means no shop has been chosen.
           string shopdata = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
           if (listSys_shop.Count > 0)
            {

                // A "please select" placeholder with Id -1 goes first; btnConfirm_Click turns -1
                // back into an empty config value.
                Sys_shop shop = new Sys_shop();
                shop.Name ="请选择";
                shop.Id = -1;
                listSys_shop.Insert(0,shop);
                panelChoiceShop.Visible = true;
                cmbChoiceShop.DisplayMember = "Name";
                cmbChoiceShop.ValueMember = "Id";
                cmbChoiceShop.DataSource = listSys_shop;
                if (string.IsNullOrEmpty(shopdata))
                {
                    cmbChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    // The stored value must parse as an integer, since Convert.ToInt32 throws
                    // otherwise.
                    foreach (Sys_shop a in listSys_shop)
                    {

                        if (Convert.ToInt32(shopdata) == a.Id)
                        {
                            isCheckShop = true;
                            break;
                        }


                    }
                    if (isCheckShop)
                    {
                        cmbChoiceShop.SelectedValue = Convert.ToInt32(shopdata);
                    }
                    else
                    {

                        // A saved id that is no longer in the list is reset to the placeholder and
                        // cleared from config, so it is not offered again next time.
                        cmbChoiceShop.SelectedIndex = 0;
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                    }

                }
            }
            else
            {
                // Without any shops the multi-shop section is hidden entirely.
                panelChoiceShop.Visible = false;
            }

            #endregion

            #region 是否需要设置淘宝店铺

            string str = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue","false");
            // Only the exact lowercase "true" selects per-shop mode; btnConfirm_Click writes
            // exactly "true" or "false".
            if (str == "true")
            {
                // Per-shop mode: the single-shop combo is locked and the assignment button is
                // enabled.
                this.rdbSetTBShop.Checked = true;
                this.rdbAllTBShop.Checked = false;
                cmbChoiceShop.Enabled = false;
                btnSetShop.Enabled = true;
                 
            }
            else
            {
                if (string.IsNullOrEmpty(shopdata))
                {
                    // Single-shop mode: one shop is chosen from the combo and the per-shop button
                    // is disabled.
                    this.rdbSetTBShop.Checked = false;
                    this.rdbAllTBShop.Checked = true;
                    cmbChoiceShop.Enabled = true;
                    btnSetShop.Enabled = false;
                }
                else
                {
                    this.rdbSetTBShop.Checked = false;
                    this.rdbAllTBShop.Checked = true;
                    cmbChoiceShop.Enabled = true;
                    btnSetShop.Enabled = false;
                }
            }

            #endregion
        }

        /// <summary>
        /// 仅打印快递单,某台打印机上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            // The multi-printer text in rtbPrinter is left as is, so switching back restores it.
            btnSelectPrinter.Enabled = false;
            rdbMultiPrint.Checked = false;
            panelMatch.Visible = false;
        }

        /// <summary>
        /// 多台打印机同时打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            // The assignment button is enabled only if "fixed" is currently chosen.
            rdbOnePrint.Checked = false;
            btnSelectPrinter.Enabled = true;
            panelMatch.Visible = true;
            if (rdbFixed.Checked)
            {
                btnSetPrinter.Enabled = true;
            }
        }

        /// <summary>
        /// 随便打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbNoFixed_Click(object sender, EventArgs e)
        {
            // Disabling the button means assignments are not edited; rtbMatchShip keeps its text.
            rdbFixed.Checked = false;
            btnSetPrinter.Enabled = false;
        }

        /// <summary>
        /// 指定打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbFixed_Click(object sender, EventArgs e)
        {
            rdbNoFixed.Checked = false;
            btnSetPrinter.Enabled = true;
        }

        /// <summary>
        /// 查看系统安装的打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            // Gets the installed printers each time, so newly installed printers appear.
            IList<string> listPrinter= Presenter.GetPrinters();
            if (listPrinter == null || listPrinter.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                return;
            }

            // On OK the dialog's printers field holds the chosen printers as one string.
            SelectShipPtinterView view = new SelectShipPtinterView();
            view.InitalView(listPrinter);
            DialogResult rs = view.ShowDialog();
            if (rs == DialogResult.OK)
            {
                // Created on demand so the pick is kept even when no settings were loaded.
                if (_printSet == null)
                {
                    _printSet = new Bill_printSet();
                }
                _printSet.Logisticsprinters = view.printers;

                // A changed printer set makes the old assignments stale, so they are cleared; with
                // "fixed" chosen, btnConfirm_Click then refuses to save until they are redone.
                if (view.printers != rtbPrinter.Text)
                {
                    rtbMatchShip.Text = string.Empty;
                }
                rtbPrinter.Text = view.printers;
            }
        }
        /// <summary>
        /// 快递单模板管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShip_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = Presenter;
            IList<Sys_shipTemplate> listShipTemp= Presenter.GetUserShipTemplate();
            view.InitalView(listShipTemp);
            DialogResult rs = view.ShowDialog();
            if (rs == DialogResult.OK)
            {
                List<Sys_shipTemplate> ListShip= view.listUsesShipTemplate;
                // The current default's text is kept so it can be reselected after rebinding; if
                // that template was removed, no match is found.
                string shipText = this.cmbShipTemplate.Text;
                string shipTemplate = string.Empty;
                foreach (Sys_shipTemplate p in ListShip)
                {
                    shipTemplate = shipTemplate + p.ShipTemplateName + "，";
                }
                shipTemplate = shipTemplate.TrimEnd('，');
                this.rtbShipTemplate.Text = shipTemplate;


                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                // Rebinding to the dialog's list replaces the templates loaded in InitalView.
                cmbShipTemplate.DataSource = ListShip;
                cmbShipTemplate.Text = shipText;
            }
        }

        /// <summary>
        /// 发货人管理-编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = this.ManDeleveryPresenter;
            Bill_deliveryAddress deli=null;
            // Start returns the added or edited deliverer through the out parameter; null means
            // nothing changed, so the list is not reloaded.
            view.Presenter.Start(out deli);
            if (deli != null)
            {
                IList<Bill_deliveryAddress> listDelivers= Presenter.GetDelivers();
                InitalDeliverInfo(listDelivers);
                // Selected by string because InitalDeliverInfo stores Id.ToString() as the value,
                // so an int would not match.
                cmbDeliver.SelectedValue = deli.Id.ToString();
            }
        }       

        /// <summary>
        /// 打印机快递单分配信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            if (rtbPrinter.Text == "")
            {
                XtraMessageBox.Show("请先选择多台打印快递单的打印机", "操作提示");
                return;
            }
            // Expects the semicolon-separated text shown in rtbPrinter, e.g. "P1;P2" gives two
            // printers.
            string[] printers = rtbPrinter.Text.Split(';');
            IList<Sys_shipTemplate> listShipTemplate= Presenter.GetUserShipTemplate();

            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return;
            }
            // Loaded from the presenter only once; later openings reuse the list the dialog last
            // returned.
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = Presenter.GetAllPrinterToTmp();
            }
            PrinterToShipTemplateView view = new PrinterToShipTemplateView();
            view.Presenter = Presenter;
            view.InitalView(printers,listShipTemplate, listPrinterToTmp);
            DialogResult rs = view.ShowDialog();
            if (rs == DialogResult.OK)
            {
                // Kept so the next opening of the dialog starts from these edits.
                listPrinterToTmp = view.listPrinterToTemplate;

                string printerTem = string.Empty;
                foreach (Bill_printerToTemplate t in listPrinterToTmp)
                {
                    printerTem = printerTem + t.Printers + "-->" + t.Logisticstmpname + ";";
                }
                this.rtbMatchShip.Text = printerTem.TrimEnd(';');
            }
        }

        /// <summary>
        /// 发货单模板管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = InvoiceTmpPresenter;
            view.InitalView();
            DialogResult dr = view.ShowDialog();
            if (dr == DialogResult.OK)
            {
                 // After rebinding, the previous invoice template selection is not restored; the
                 // binding picks its default item.
                 IList<Sys_invoiceTmp> listInvoiceTmp=InvoiceTmpPresenter.GetAllInvoiceTem();
                cmbInvoceTmp.DisplayMember = "Tmpname";
                cmbInvoceTmp.ValueMember = "Id";
                cmbInvoceTmp.DataSource =listInvoiceTmp;
            }
        }

        /// <summary>
        /// 确定打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A fresh record is built; unchanged values are not copied from _printSet except the
            // Id held in the static field.
            Bill_printSet printSet = new Bill_printSet();
            printSet.Id = Id;
            // In multi-printer mode a printer list is required, and with "fixed" also an
            // assignment; single mode only needs a selected printer.
            if (rdbMultiPrint.Checked)
            {
                if (this.rtbPrinter.Text == "")
                {
                    XtraMessageBox.Show("选择多台快递单打印机时，请选择相应的打印机", "操作提示");
                    return;
                }
                if (rdbFixed.Checked && rtbMatchShip.Text == "")
                {
                    XtraMessageBox.Show("选择多台打印机对应的快递单模板", "操作提示");
                    return;
                }
            }
            else
            {
                // SelectedIndex is -1 when nothing is selected, for example when no printers were
                // bound.
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    XtraMessageBox.Show("请选择单台打印机", "操作提示");
                    return;
                }
            }
            // Logisticsprinters holds either one printer name or the ';'-separated list, depending
            // on the mode.
            if (rdbOnePrint.Checked)
            {
                printSet.Usemultiprinter = false;
                printSet.Logisticsprinters = cmbPrinter.Text;
            }
            else
            {
                printSet.Usemultiprinter = true;
                printSet.Logisticsprinters = rtbPrinter.Text;
            }
            // DataConvert.ToInt converts the bound Id; cmbShipTemplate.SelectedValue is null when
            // no template is bound.
            printSet.Defaultlogisticsid= DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            printSet.Invoicetmpprinter = cmbInvoicePrint.Text;
            printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
            printSet.Modifytime = DateTime.Now;
            printSet.Fixlogisticsprintertotmp = false;//是否打印机对应快递单
            if (rdbFixed.Checked)
            {
                printSet.Fixlogisticsprintertotmp = true;
            }

            // The express printer config key is written only when the new mode is single and the
            // old mode was multi or the printer name changed; switching to multi never writes it.
            if (_printSet != null)
            {
                if (!printSet.Usemultiprinter && _printSet.Usemultiprinter)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);//快递单打印机
                }
                else if (!printSet.Usemultiprinter && !_printSet.Usemultiprinter)//单机打印
                {
                    if (printSet.Logisticsprinters != _printSet.Logisticsprinters)//打印机改变
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);//快递单打印机
                    }
                }
            }

            // Stored as the lowercase string that InitalView compares against.
            if (rdbAllTBShop.Checked)
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "true");
            }
            // Both the -1 placeholder and no selection store an empty shop id.
            if (cmbChoiceShop.SelectedValue !=null)
            {
                if (cmbChoiceShop.SelectedValue.ToString() == "-1")
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                }
                else
                {
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", cmbChoiceShop.SelectedValue.ToString());
                }
            }
            else
            {
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            }

            // The config keys are written before the presenter saves, and the form closes only
            // after all three presenter calls return.
            Presenter.SavePrintSet(printSet);//打印设置
            Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));//默认发货地址

            Presenter.SetBuyerMessage(chkNotMess.Checked);

            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only when no settings existed is a default single-printer record saved from the
            // current combos, so later printing has one; existing settings are left unchanged.
            if (_printSet == null)
            {
                _printSet = new Bill_printSet();
                _printSet.Usemultiprinter = false;
                _printSet.Logisticsprinters = cmbPrinter.Text;
                _printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
                _printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                _printSet.Modifytime = DateTime.Now;
                Presenter.SavePrintSet(_printSet);
            }
            this.Close();
        }

        private void PrintSetView_Load(object sender, EventArgs e)
        {
            // Runs when the form is shown, so HasPrinter must already be set by InitalView.
            if (!HasPrinter)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                btnConfirm.Enabled = false;

            }
        }
        /// <summary>
        /// 绑定默认发货人信息
        /// </summary>
        /// <param name="listDelivers"></param>
        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            // A null or empty list leaves cmbDeliver unbound, and btnConfirm_Click then saves
            // DataConvert.ToInt(null).
            if (listDelivers != null && listDelivers.Count > 0)
            {
                List<Bean> listDeliver = new List<Bean>();
                Bean b = null;
                string isdefault = string.Empty;
                foreach (Bill_deliveryAddress dead in listDelivers)
                {
                    b = new Bean();
                    // Display text is name, province and city joined, district, then mobile, e.g.
                    // fields N, P, C, D, M give "N,PC,D,手机M".
                    b.Name = dead.Deliveryname + "," + dead.Province.Trim() + dead.City.Trim() + "," + dead.District.Trim() + ",手机" + dead.Mobile.Trim();
                    b.Value = dead.Id.ToString();
                    listDeliver.Add(b);

                    // If several addresses are flagged default, the last one in the list is
                    // selected.
                    if (dead.Isdefault)
                    {
                        isdefault = dead.Id.ToString();
                    }
                }

                cmbDeliver.DisplayMember = "Name";
                cmbDeliver.ValueMember = "Value";
                cmbDeliver.DataSource = listDeliver;
                // With no default flag, the first deliverer is selected.
                if (isdefault.Length <= 0)
                {
                    cmbDeliver.SelectedIndex = 0;
                }
                else
                {
                    cmbDeliver.SelectedValue = isdefault;
                }
            }
        }

        /// <summary>
        /// 【设置店铺】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetShop_Click(object sender, EventArgs e)
        {
            // Shop assignment is handled entirely by the presenter; no result comes back to this
            // form.
            Presenter.ShowSetShopView();
        }

        private void rdbAllTBShop_Click(object sender, EventArgs e)
        {
            // Single-shop mode: the combo is enabled and per-shop assignment is disabled.
            cmbChoiceShop.Enabled = true;
            btnSetShop.Enabled = false;
        }

        private void rdbSetTBShop_Click(object sender, EventArgs e)
        {
            // Per-shop mode: the combo is locked and the assignment button is enabled.
            cmbChoiceShop.Enabled = false;
            btnSetShop.Enabled = true;
        }     
 

      
    }
}
