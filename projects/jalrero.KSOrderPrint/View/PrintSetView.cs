/*
 * Loads, edits and saves printing settings for order printing: courier-slip printer or printers,
 * common courier templates, the default sender, the invoice printer and template, a
 * remark-reminder switch, and shop choices for three shop types. A caller sets Presenter,
 * ManDeleveryPresenter and InvoiceTmpPresenter, then calls InitalView with the loaded lists before
 * the form is shown, because the Load handler reads the HasPrinter flag that InitalView sets.
 * Button handlers open child dialogs and write what they return into the read-only rich text
 * boxes, the combo boxes and the listPrinterToTmp field. btnConfirm_Click validates the controls,
 * builds a fresh Bill_printSet, writes shop settings straight to user config and passes the rest
 * to the presenter. btnCancel_Click saves defaults only when no settings record was loaded or
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.View
{
    public partial class PrintSetView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Source of printers, templates and senders, and the target for saving; most handlers call
        /// it, so it must be set before the form is shown.
        /// </summary>
        public IPrintSetPresenter Presenter;
        /// <summary>
        /// The record passed to InitalView, or null when none exists. btnSelectPrinter_Click and
        /// btnCancel_Click may create it. btnConfirm_Click compares the new record against it to
        /// decide whether to write the single-printer config key.
        /// </summary>
        private Bill_printSet _printSet;
        /// <summary>
        /// Loaded from the presenter the first time btnSetPrinter_Click runs, then replaced by each
        /// confirmed dialog result. InitalView does not fill it; it only shows its own argument as
        /// text.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Cleared by InitalView when it gets no printer names; PrintSetView_Load then warns the
        /// user and disables Confirm.
        /// </summary>
        public bool HasPrinter = true;
        /// <summary>
        /// Static, so it outlives a single form. InitalView copies the saved record's Id here and
        /// btnConfirm_Click stamps it on the new record. When InitalView gets a null record, the
        /// value stays whatever it was before, which is 0 in a fresh process.
        /// </summary>
        public static int Id;
        public IManageDeleveryPresenter ManDeleveryPresenter;
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;

        public PrintSetView()
        {
            // Defaults applied after the designer code: single-printer mode, fixed mapping
            // preselected with its button off until multi-printer mode is chosen, and the three
            // summary boxes made read-only because only dialogs fill them.
            InitializeComponent();
            rtbPrinter.ReadOnly = true;
            rtbShipTemplate.ReadOnly = true;
            rtbMatchShip.ReadOnly = true;
            panelMatch.Visible = false;
            btnSelectPrinter.Enabled = false;
            rdbOnePrint.Checked = true;
            rdbFixed.Checked = true;
            btnSetPrinter.Enabled = false;
            // Keeps printer names that look like web addresses from being formatted as links in
            // the box.
            rtbPrinter.DetectUrls = false;
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 初始化打印设置界面
        /// </summary>
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers, IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters, IList<Bill_printerToTemplate> listPrinterToTem, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            // Kept for the cancel and confirm handlers; it may be null.
            _printSet = printSet;
            #region 加载打印机
            //初始化界面(如果获取不到打印机的话，不用加载了）
            if (listPrinters != null && listPrinters.Count > 0)
            {
                // Two separate lists are used, even though they hold the same Bean objects, so
                // each combo box gets its own binding position. Binding both combo boxes to one
                // list would make their selections move together.
                List<Bean> datasource = new List<Bean>();
                List<Bean> datasourceInvoice = new List<Bean>();
                Bean bean = null;
                // Each printer name is both the shown text and the value, so later code can select
                // a printer by setting Text.
                foreach (string item in listPrinters)
                {
                    bean = new Bean();
                    bean.Name = item;
                    bean.Value = item;
                    datasource.Add(bean);
                    datasourceInvoice.Add(bean);
                }
                cmbPrinter.DisplayMember = "Name";
                cmbPrinter.ValueMember = "Value";
                cmbPrinter.DataSource = datasource;
                cmbPrinter.SelectedIndex = 0;

                cmbInvoicePrint.DisplayMember = "Name";
                cmbInvoicePrint.ValueMember = "Value";
                cmbInvoicePrint.DataSource = datasourceInvoice;
                cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                HasPrinter = false;
            }
            #endregion

            // Fills cmbDeliver; btnDeliver_Click reuses the same method after the sender dialog
            // returns.
            InitalDeliverInfo(listDelivers);

            #region 加载模板
            // Names are joined with ';' and the trailing separator is trimmed, so templates A and
            // B show as "A;B".
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                string s = string.Empty;
                foreach (Sys_shipTemplate item in listShipTemplate)
                {
                    s += item.ShipTemplateName + ";";
                }
                rtbShipTemplate.Text = s.TrimEnd(';');

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbShipTemplate.SelectedIndex = 0;
            }
            #endregion

            #region 加载模板和快递单的关系
            // Shown as printer-->template pairs, for example "P1-->T1;P2-->T2". Only the text is
            // kept here; listPrinterToTmp stays null until btnSetPrinter_Click.
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                string s = string.Empty;
                foreach (Bill_printerToTemplate item in listPrinterToTem)
                {
                    s = s + item.Printers + "-->" + item.Logisticstmpname + ";";
                }
                rtbMatchShip.Text = s.TrimEnd(';');
            }
            #endregion

            #region 加载发货单模板
            cmbInvoceTmp.DisplayMember = "Tmpname";
            cmbInvoceTmp.ValueMember = "Id";
            cmbInvoceTmp.DataSource = listInvoiceTmp;
            // This expects listInvoiceTmp to be non-null. Index 0 is selected only when the list
            // has at least one item.
            if (listInvoiceTmp.Count > 0)
            {
                cmbInvoceTmp.SelectedIndex = 0;
            }
            #endregion

            #region 加载店铺备注提醒
            // Read straight from user config with a default of true, while the edited value is
            // saved through Presenter.SetBuyerMessage.
            bool b = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            chkNotMess.Checked = b;
            #endregion

            #region 加载发票模板
            // Preselects the template named 新简洁发货单 when it is present. The loop does not stop at a
            // match, so the last item with that name wins. The saved id further down can still
            // replace this choice.
            if (listInvoiceTmp.Count > 0)
            {
                for (int i = 0; i < listInvoiceTmp.Count; i++)
                {
                    if (listInvoiceTmp[i].Tmpname == "新简洁发货单")
                    {
                        cmbInvoceTmp.SelectedValue = listInvoiceTmp[i].Id;
                    }
                }
            }
            #endregion

            if (printSet != null)
            {
                // Stored in the static Id so btnConfirm_Click can save over the same record.
                Id = printSet.Id;
                if (printSet.Usemultiprinter)
                {
                    rdbMultiPrint.Checked = true;
                    //加载打印机
                    btnSelectPrinter.Enabled = true;
                    panelMatch.Visible = true;
                    rtbPrinter.Text = printSet.Logisticsprinters;
                }
                else
                {
                    // In single mode, Logisticsprinters holds one name, and setting Text selects
                    // the Bean with that shown name.
                    rdbOnePrint.Checked = true;
                    //加载一台打印机
                    cmbPrinter.Text = printSet.Logisticsprinters;
                }

                // Selects by Id, since the templates are bound with Id as their value.
                cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                // The saved invoice template wins over the preferred one, unless it no longer exists.
                int invoiceTmpIndex = cmbInvoceTmp.SelectedIndex;
                cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                if (cmbInvoceTmp.SelectedIndex < 0)
                {
                    cmbInvoceTmp.SelectedIndex = invoiceTmpIndex;
                }
                cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                // Fixed mapping also enables btnSetPrinter, but panelMatch is visible only in
                // multi-printer mode.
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

            #region 加载店铺信息
            // Shop lists come straight from ToolServer, not from the arguments. Each block inserts
            // a placeholder "请选择" with Id -1 at index 0 of the returned list. It restores the
            // saved id from user config if that shop is still in the list; otherwise it selects
            // the placeholder and clears the config key.
            bool isCheckExist = false;
            int[] types = { 1 };
            // Type 1 shops fill cmbChoiceShop and decide whether panelChoiceShop is shown.
            IList<Sys_shop> listTBShops = ToolServer.ShopData.GetShopsBySys(types);
            string tbChoiceShopid  = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            if (listTBShops.Count > 0)
            {
                Sys_shop shop = new Sys_shop();
                shop.Name = "请选择";
                shop.Id = -1;
                listTBShops.Insert(0, shop);
                panelChoiceShop.Visible = true;
                cmbChoiceShop.DisplayMember = "Name";
                cmbChoiceShop.ValueMember = "Id";
                cmbChoiceShop.DataSource = listTBShops;
                if (string.IsNullOrEmpty(tbChoiceShopid))
                {
                    cmbChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop item in listTBShops)
                    {
                        // Convert.ToInt32 throws a FormatException if the stored id is not
                        // numeric. btnConfirm_Click stores either an empty string or the combo's
                        // SelectedValue.
                        if (Convert.ToInt32(tbChoiceShopid) == item.Id)
                        {
                            isCheckExist = true;
                            break;
                        }
                    }

                    if (isCheckExist)
                    {
                        cmbChoiceShop.SelectedValue = Convert.ToInt32(tbChoiceShopid);
                    }
                    else
                    {
                        cmbChoiceShop.SelectedIndex = 0;
                        // Clears the stale id so the next load starts from the placeholder.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                    }
                }

            }
            else
            {
                panelChoiceShop.Visible = false;
            }

            //京东分单
            string isMultiStore = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
            // The checkbox is the inverse of IsMultiStore: only the exact string "true" unchecks
            // it, and btnConfirm_Click writes the opposite of the checkbox back.
            if (isMultiStore == "true")
            {
                cbAllJDShop.Checked = false;
            }
            else
            {
                cbAllJDShop.Checked = true;
            }
            //京东无界
            bool isCheckExistWJ = false;
            int[] wjTypes = { 9 };
            // Type 9 shops fill cmbWJChoiceShop, using the same placeholder-and-restore rule as
            // the type 1 block.
            IList<Sys_shop> listWJShops = ToolServer.ShopData.GetShopsBySys(wjTypes);
            string wjChoiceShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            if (listWJShops.Count > 0)
            {
                Sys_shop shop = new Sys_shop();
                shop.Name = "请选择";
                shop.Id = -1;
                listWJShops.Insert(0, shop);
                panelChoiceShop.Visible = true;
                cmbWJChoiceShop.DisplayMember = "Name";
                cmbWJChoiceShop.ValueMember = "Id";
                cmbWJChoiceShop.DataSource = listWJShops;
                if (string.IsNullOrEmpty(wjChoiceShopid))
                {
                    cmbWJChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop item in listWJShops)
                    {
                        if (Convert.ToInt32(wjChoiceShopid) == item.Id)
                        {
                            isCheckExistWJ = true;
                            break;
                        }
                    }

                    if (isCheckExistWJ)
                    {
                        cmbWJChoiceShop.SelectedValue = Convert.ToInt32(wjChoiceShopid);
                    }
                    else
                    {
                        cmbWJChoiceShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                    }
                }

            }
            
            //分配淘宝店铺
            bool isSetTBShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false") == "true";
            // Per-shop mode disables the single-shop combo and enables the assignment button;
            // single-shop mode does the reverse. The combo's restored selection is kept either
            // way.
            if (isSetTBShop)
            {
                rdbSetTBShop.Checked = true;
                rdbAllTBShop.Checked = false;
                cmbChoiceShop.Enabled = false;
                btnSetShop.Enabled = true;
            }
            else
            {
                if (string.IsNullOrEmpty(tbChoiceShopid))
                {
                    rdbSetTBShop.Checked = false;
                    rdbAllTBShop.Checked = true;
                    cmbChoiceShop.Enabled = true;
                    btnSetShop.Enabled = false;
                }
                else
                {
                    rdbSetTBShop.Checked = false;
                    rdbAllTBShop.Checked = true;
                    cmbChoiceShop.Enabled = true;
                    btnSetShop.Enabled = false;
                }
            }
            #endregion

            #region 拼多多

            bool isCheckExistPdd = false;
            int[] pddType = { 26 };
            // Type 26 shops fill cmbPddShop. Unlike the type 1 block, this block does not change
            // any panel's visibility.
            IList<Sys_shop> listPddShops = ToolServer.ShopData.GetShopsBySys(pddType);
            string pddChoiceShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
            if (listPddShops.Count > 0)
            {
                Sys_shop shop = new Sys_shop();
                shop.Name = "请选择";
                shop.Id = -1;
                listPddShops.Insert(0, shop);
                
                cmbPddShop.DisplayMember = "Name";
                cmbPddShop.ValueMember = "Id";
                cmbPddShop.DataSource = listPddShops;
                if (string.IsNullOrEmpty(pddChoiceShopid))
                {
                    cmbPddShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop item in listPddShops)
                    {
                        if (Convert.ToInt32(pddChoiceShopid) == item.Id)
                        {
                            isCheckExistPdd = true;
                            break;
                        }
                    }

                    if (isCheckExistPdd)
                    {
                        cmbPddShop.SelectedValue = Convert.ToInt32(pddChoiceShopid);
                    }
                    else
                    {
                        cmbPddShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
                    }
                }

            }

          // The same mode switch as for type 1 shops, applied to cmbPddShop and btnSetPddShop.
          bool  isSetPddShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false") == "true";
          if (isSetPddShop)
          {
              rdbPddSetMore.Checked = true;
              rdbPddSetOnly.Checked = false;
              cmbPddShop.Enabled = false;
              btnSetPddShop.Enabled = true;
          }
          else
          {
              rdbPddSetMore.Checked = false;
              rdbPddSetOnly.Checked = true;
              cmbPddShop.Enabled = true;
              btnSetPddShop.Enabled = false;
          }
          
            #endregion
        }

        /// <summary>
        /// Radio state is set by hand here as well as by WinForms grouping. Switching to one
        /// printer hides the mapping panel but keeps the rtbPrinter and rtbMatchShip text, which
        /// btnConfirm_Click ignores in single mode.
        /// </summary>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            btnSelectPrinter.Enabled = false;
            rdbMultiPrint.Checked = false;
            panelMatch.Visible = false;
        }

        /// <summary>
        /// btnSetPrinter is enabled only when fixed mapping is already chosen; otherwise this
        /// handler leaves it as it was.
        /// </summary>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            rdbOnePrint.Checked = false;
            btnSelectPrinter.Enabled = true;
            panelMatch.Visible = true;
            if (rdbFixed.Checked)
            {
                btnSetPrinter.Enabled = true;
            }
        }

        /// <summary>
        /// Not-fixed mode needs no mapping, so the mapping button is turned off and Confirm will
        /// not ask for rtbMatchShip text.
        /// </summary>
        private void rdbNoFixed_Click(object sender, EventArgs e)
        {
            rdbFixed.Checked = false;
            btnSetPrinter.Enabled = false;
        }

        private void rdbFixed_Click(object sender, EventArgs e)
        {
            rdbNoFixed.Checked = false;
            btnSetPrinter.Enabled = true;
        }
        /// <summary>
        /// 选择使用多打印机时，选择快递单打印打印机
        /// </summary>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            // Asks the presenter for printers again instead of reusing the list from InitalView,
            // so printers installed since the form loaded also appear.
            IList<string> listPrinters = Presenter.GetPrinters();
            if (listPrinters == null || listPrinters.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                return;
            }
            SelectShipPtinterView view = new SelectShipPtinterView();
            view.InitalView(listPrinters);
            if (view.ShowDialog() == DialogResult.OK)
            {
                if (_printSet == null)
                {
                    _printSet = new Bill_printSet();
                }
                // _printSet is created on demand so the chosen printer string can be stored. A
                // record created here also makes btnCancel_Click skip its default save.
                _printSet.Logisticsprinters = view.printers;
                //如果打印机有变化，清除原有的已经选择的快递单模板信息
                if (view.printers != rtbPrinter.Text)
                {
                    // The mapping text names printers, so a different printer string clears it.
                    // With fixed mode on, Confirm then refuses to save until a new mapping is
                    // made.
                    rtbMatchShip.Text = string.Empty;
                }
                rtbPrinter.Text = view.printers;
            }
        }
        /// <summary>
        /// 选择常用的快递单模板
        /// </summary>
        private void btnShip_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = Presenter;
            IList<Sys_shipTemplate> listShip = Presenter.GetUserShipTemplate();
            view.InitalView(listShip);
            if (view.ShowDialog() == DialogResult.OK)
            {
                // The chosen templates replace the combo's data source. The earlier text is
                // reapplied so the default stays selected if its name is still in the list. This
                // summary uses a full-width comma, unlike the ';' used in InitalView.
                List<Sys_shipTemplate> listUseShipTemplate = view.listUsesShipTemplate;
                string selectValue = cmbShipTemplate.Text;
                string s = string.Empty;
                foreach (Sys_shipTemplate item in listUseShipTemplate)
                {
                    s += item.ShipTemplateName + "，";
                }
                s = s.TrimEnd('，');
                rtbShipTemplate.Text = s;
                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listUseShipTemplate;
                cmbShipTemplate.Text = selectValue;
            }
        }
        /// <summary>
        /// 发货人信息管理
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = ManDeleveryPresenter;
            Bill_deliveryAddress  delivery = null;
            // Start fills delivery through out. If it stays null, the sender list is not reloaded
            // and the current selection is kept.
            view.Presenter.Start(out delivery);
            if (delivery != null)
            {
                // Reloads all senders so a newly added one appears. The value is matched as a
                // string because InitalDeliverInfo stores Ids as strings.
                IList<Bill_deliveryAddress> listDelivers = Presenter.GetDelivers();
                InitalDeliverInfo(listDelivers);
                cmbDeliver.SelectedValue = delivery.Id.ToString();
            }
        }
        /// <summary>
        /// 给打印机分配对应的快递单模板
        /// </summary>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            if (rtbPrinter.Text == "")
            {
                XtraMessageBox.Show("请先选择多台打印快递单的打印机", "操作提示");
                return;
            }
            // rtbPrinter holds names separated by ';', so "P1;P2" gives two printers for the
            // mapping dialog.
            string[] printers = rtbPrinter.Text.Split(';');
            IList<Sys_shipTemplate> listShipTmp = Presenter.GetUserShipTemplate();
            if (listShipTmp == null || listShipTmp.Count == 0)
            {
                XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return;
            }
            // Loaded once per form; later clicks pass the last confirmed result back into the
            // dialog.
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = Presenter.GetAllPrinterToTmp();
            }
            PrinterToShipTemplateView view = new PrinterToShipTemplateView();
            view.Presenter = Presenter;
            view.InitalView(printers, listShipTmp, listPrinterToTmp);
            if (view.ShowDialog() == DialogResult.OK)
            {
                // The dialog's list replaces the field, and the summary is rebuilt in the same
                // printer-->template form that InitalView uses.
                listPrinterToTmp = view.listPrinterToTemplate;
                string s = string.Empty;
                foreach (Bill_printerToTemplate item in listPrinterToTmp)
                {
                    s = s + item.Printers + "-->" + item.Logisticstmpname + ";";
                }
                rtbMatchShip.Text = s.TrimEnd(';');
            }
        }
        /// <summary>
        /// 发货单模板管理
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = InvoiceTmpPresenter;
            view.InitalView();
            if (view.ShowDialog() == DialogResult.OK)
            {
                // After the dialog closes, the list is reloaded and rebound; the earlier selection
                // is not restored here.
                IList<Sys_invoiceTmp> listInvoiceTmp = InvoiceTmpPresenter.GetAllInvoiceTem();
                cmbInvoceTmp.DisplayMember = "Tmpname";
                cmbInvoceTmp.ValueMember = "Id";
                cmbInvoceTmp.DataSource = listInvoiceTmp;
            }
        }
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A new record is built on each confirm; fields not set below keep their default
            // values.
            Bill_printSet printSet = new Bill_printSet();
            printSet.Id = Id;
            // Validation: multi mode needs a printer string, plus a mapping when fixed mode is on;
            // single mode needs a selected printer. Any failure shows a message and returns before
            // anything is saved.
            if (rdbMultiPrint.Checked)
            {
                if (rtbPrinter.Text == "")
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
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    XtraMessageBox.Show("请选择单台打印机", "操作提示");
                    return;
                }
            }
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
            printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            printSet.Invoicetmpprinter = cmbInvoicePrint.Text;
            printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
            printSet.Modifytime = DateTime.Now;

            // The fixed-mapping flag follows rdbFixed alone, so it is recorded even in
            // single-printer mode.
            printSet.Fixlogisticsprintertotmp = false;
            if (rdbFixed.Checked)
            {
                printSet.Fixlogisticsprintertotmp = true;
            }
            // The single-printer config key is written only when switching from multi to single,
            // or when the single printer changes. For example, an old single "P1" and a new single
            // "P2" writes "P2". With no earlier record, nothing is written.
            if (_printSet != null)
            {
                //如果已经存在,只有使用多打印机的时候才一定要配置
                if (!printSet.Usemultiprinter && _printSet.Usemultiprinter)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);
                }
                else if (!printSet.Usemultiprinter && !_printSet.Usemultiprinter)
                {
                    if (printSet.Logisticsprinters != _printSet.Logisticsprinters)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);
                    }
                }
            }

            //淘宝店铺
            if (rdbAllTBShop.Checked)
            {
                // These shop keys are written straight to user config, under the same names
                // InitalView reads, before any presenter call.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "true");
            }
           
            if (rdbPddSetOnly.Checked)
            {

                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "true");
            }
            // The placeholder value -1 and a null selection, as when no shops were bound, both
            // store an empty id, which InitalView treats as no saved shop.
            if (cmbChoiceShop.SelectedValue != null)
            {
                if (cmbChoiceShop.SelectedValue.ToString() == "-1")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", cmbChoiceShop.SelectedValue.ToString());
                }
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            }
            //不用分单
            if (cbAllJDShop.Checked)
            {
                // Checked means every order uses one shop, so IsMultiStore is stored as "false".
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "true");
            }
            if (cmbWJChoiceShop.SelectedValue != null)
            {
                if (cmbWJChoiceShop.SelectedValue.ToString() == "-1")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", cmbWJChoiceShop.SelectedValue.ToString());
                }
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            }
            if (cmbPddShop.SelectedValue != null)
            {
                if (cmbPddShop.SelectedValue.ToString() == "-1")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", cmbPddShop.SelectedValue.ToString());
                }
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
            }
            // Saves the record, the default sender id and the reminder flag in that order, then
            // closes. No DialogResult is set.
            Presenter.SavePrintSet(printSet);
            Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));
            Presenter.SetBuyerMessage(chkNotMess.Checked);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only when no settings were loaded or created does this save a single-printer record
            // built from the current combo selections. Otherwise, cancel saves nothing.
            if (_printSet == null)
            {
                _printSet = new Bill_printSet();
                _printSet.Usemultiprinter = false;
                _printSet.Logisticsprinters = cmbPrinter.Text;
                _printSet.Defaultinvoicetmpid = Renrafen.CommonUtil.DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
                _printSet.Defaultlogisticsid = Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                _printSet.Modifytime = DateTime.Now;
                Presenter.SavePrintSet(_printSet);
            }
            Close();
        }

        private void PrintSetView_Load(object sender, EventArgs e)
        {
            // HasPrinter is set by InitalView, so this check reflects it only when InitalView ran
            // before the form loaded.
            if (!HasPrinter)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                btnConfirm.Enabled = false;
            }
        }

        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            #region 加载发货人信息
            // A null or empty list leaves cmbDeliver bound to whatever it had before.
            if (listDelivers != null && listDelivers.Count > 0)
            {
                List<Bean> ldeli = new List<Bean>();
                Bean bean = null;
                string defaultValue = string.Empty;
                foreach (Bill_deliveryAddress item in listDelivers)
                {
                    bean = new Bean();
                    // The shown text joins the name, province plus city, district and mobile, for
                    // example "N,PC,D,手机M". The value is the Id as a string.
                    bean.Name = item.Deliveryname + "," + item.Province.Trim() + item.City.Trim() + "," + item.District.Trim() + ",手机" + item.Mobile.Trim();
                    bean.Value = item.Id.ToString();
                    ldeli.Add(bean);
                    // If more than one sender is marked as default, the last one wins.
                    if (item.Isdefault)
                    {
                        defaultValue = item.Id.ToString();
                    }

                }
                cmbDeliver.DisplayMember = "Name";
                cmbDeliver.ValueMember = "Value";
                cmbDeliver.DataSource = ldeli;
                // With no default sender, the first sender in the list is selected.
                if (defaultValue.Length <= 0)
                {
                    cmbDeliver.SelectedIndex = 0;
                }
                else
                {
                    cmbDeliver.SelectedValue = defaultValue;
                }
            }
            #endregion
        }

        private void btnSetShop_Click(object sender, EventArgs e)
        {
            // The presenter opens the shop assignment dialog; this form reads nothing back from
            // it.
            Presenter.ShowSetShopView();
        }

        /// <summary>
        /// Single-shop mode uses the combo box, so the assignment button is turned off.
        /// </summary>
        private void rdbAllTBShop_Click(object sender, EventArgs e)
        {
            cmbChoiceShop.Enabled = true;
            btnSetShop.Enabled = false;
        }

        /// <summary>
        /// Per-shop mode uses the assignment dialog instead of the combo box.
        /// </summary>
        private void rdbSetTBShop_Click(object sender, EventArgs e)
        {
            cmbChoiceShop.Enabled = false;
            btnSetShop.Enabled = true;
        }

        private void rdbPddSetOnly_Click(object sender, EventArgs e)
        {
            cmbPddShop.Enabled = true;
            btnSetPddShop.Enabled = false;
        }

        private void rdbPddSetMore_Click(object sender, EventArgs e)
        {
            cmbPddShop.Enabled = false;
            btnSetPddShop.Enabled = true;
        }

        private void btnSetPddShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowPddSetShopView();
        }
    }
}
