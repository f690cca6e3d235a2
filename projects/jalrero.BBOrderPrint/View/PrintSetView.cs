/*
 * Shows, edits and saves print settings: one or several courier-slip printers, a fixed
 * printer-to-template mapping, the default ship template, sender, invoice printer and template, a
 * buyer-message reminder, and shop choices for two electronic-waybill groups. The caller assigns
 * the presenter fields and calls InitalView before showing the form; InitalView fills the combos
 * from the passed lists and from user config, then restores the saved Bill_printSet on top. Radio
 * clicks only toggle which related controls are usable. Dialog buttons open sub-forms and refresh
 * the lists they affect. btnConfirm validates, builds a fresh Bill_printSet, writes several
 * user-config keys and hands everything to Presenter; _printSet, listPrinterToTmp and the static
 * Id carry state between these steps.
 */
using DevExpress.XtraEditors;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.BBOrderPrint.View
{
    /// <summary>
    /// The handlers call Presenter, ManDeleveryPresenter and InvoiceTmpPresenter directly, so the
    /// caller must assign them before the form is shown.
    /// </summary>
    public class PrintSetView : XtraForm
    {
        //打印设置    
        public IPrintSetPresenter Presenter;
        /// <summary>
        /// Holds the entity given to InitalView, which may be null. btnSelectPrinter creates one if
        /// needed, btnConfirm compares the new choices against it, and btnCancel saves a default
        /// one while it is still null.
        /// </summary>
        private Bill_printSet _printSet = null;//打印设置实体
        /// <summary>
        /// Loaded from Presenter on the first btnSetPrinter click only, then replaced by whatever
        /// the mapping dialog returns.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp;
        /// <summary>
        /// Static, so the value is shared by every instance. It is assigned only when InitalView
        /// receives a non-null printSet; otherwise it keeps its earlier value, which btnConfirm
        /// copies into the saved entity.
        /// </summary>
        public static int Id;//打印设置实体的Id
        public IManageDeleveryPresenter ManDeleveryPresenter;
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;
        /// <summary>
        /// Cleared by InitalView when the printer list is null or empty, and read in
        /// PrintSetView_Load, so InitalView has to run before the form loads.
        /// </summary>
        public bool HasPrinter = true;

        #region Contructors

        public PrintSetView()
        {
            // Defaults that apply when no saved set exists: single-printer mode, fixed mapping
            // chosen but its button disabled, and the mapping panel hidden. InitalView overrides
            // them from the saved entity.
            InitializeComponent();
            // The three rich text boxes only display results chosen through dialogs, so users
            // cannot type into them.
            this.rtbPrinter.ReadOnly = true;
            this.rtbShipTemplate.ReadOnly = true;
            this.rtbMatchShip.ReadOnly = true;
            this.panelMatch.Visible = false;
            this.btnSelectPrinter.Enabled = false;
            this.rdbOnePrint.Checked = true;
            rdbFixed.Checked = true;
            this.btnSetPrinter.Enabled = false;
            this.rtbPrinter.DetectUrls = false;//设置富文本块中的内容不是超链接

            this.Icon = ToolServer.ToolBoxIcon;
        }

        #endregion

        #region IPrintSetView 成员

        /// <summary>
        /// 初始化打印设置窗体
        /// </summary>
        /// <param name="printSet"></param>
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers,
            IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters,IList<Bill_printerToTemplate> listPrinterToTem,IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            // Stored even when null; the button handlers test for null later.
            _printSet = printSet;
            if (listPrinters != null && listPrinters.Count > 0)
            {
                // Two separate lists back the two printer combos. WinForms controls bound to the
                // same list in one BindingContext share a CurrencyManager, so a single list would
                // make both combos move their selection together.
                IList<Bean> listBean = new List<Bean>();
                IList<Bean> listInVioce = new List<Bean>();
                Bean bean = null;
                foreach (string str in listPrinters)
                {
                    bean = new Bean();
                    bean.Name = str;
                    bean.Value = str;
                    listBean.Add(bean);
                    listInVioce.Add(bean);
                }
                // DisplayMember and ValueMember are set before DataSource so the binding uses the
                // Bean properties from the start.
                this.cmbPrinter.DisplayMember = "Name";
                this.cmbPrinter.ValueMember = "Value";
                this.cmbPrinter.DataSource = listBean;
                this.cmbPrinter.SelectedIndex = 0;//默认设置为第一个打印机

                this.cmbInvoicePrint.DisplayMember = "Name";
                this.cmbInvoicePrint.ValueMember = "Value";
                this.cmbInvoicePrint.DataSource = listInVioce;
                this.cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                // With no printers both printer combos stay empty, and the Load handler later
                // disables saving.
                this.HasPrinter = false;
            }
            this.InitalDeliverInfo(listDelivers);
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                // Joins the template names, for example "A;B;" trimmed to "A;B", for the read-only
                // summary box.
                string strShipTemplate = string.Empty;
                foreach (Sys_shipTemplate model in listShipTemplate)
                {
                    strShipTemplate += model.ShipTemplateName + ";";
                }
                this.rtbShipTemplate.Text = strShipTemplate.TrimEnd(';');
                // The default-template combo binds to the template objects themselves, so
                // SelectedValue is a template Id.
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                this.cmbShipTemplate.SelectedIndex = 0;
            }
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                // Builds the mapping summary, for example "P1-->T1;P2-->T2", from the saved
                // printer-to-template pairs.
                string str = string.Empty;
                foreach (Bill_printerToTemplate model in listPrinterToTem)
                {
                    str += model.Printers + "-->" + model.Logisticstmpname+ ";";
                }
                rtbMatchShip.Text = str.TrimEnd(';');
            }
            this.cmbInvoceTmp.DisplayMember = "Tmpname";
            this.cmbInvoceTmp.ValueMember = "Id";
            this.cmbInvoceTmp.DataSource = listInvoiceTmp;
            if (listInvoiceTmp.Count > 0)
            {
                this.cmbInvoceTmp.SelectedIndex = 0;
            }
            
            // Missing config falls back to "true", so the reminder checkbox starts checked on
            // first use.
            bool bl = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("BBOrderPrint", "SetBuyerMessage", "Show", "true"));
            chkNotMess.Checked = bl;
            if (listInvoiceTmp.Count > 0)
            {
                // Without a break, the last template with this exact name wins. This preferred
                // choice is made before the saved value is applied so that it can act as the
                // fallback below.
                for (int i = 0; i < listInvoiceTmp.Count; i++)
                {
                    if (listInvoiceTmp[i].Tmpname == "新简洁发货单")
                    {
                        this.cmbInvoceTmp.SelectedValue = listInvoiceTmp[i].Id;
                    }
                }
            }

            // With no saved set, the constructor defaults and the first-item selections above stay
            // in place.
            if (printSet != null)
            {
                Id = printSet.Id;
                if (printSet.Usemultiprinter)
                {
                    // Multi-printer mode stores the joined printer names in Logisticsprinters, and
                    // they are shown as text. Single mode stores one name and selects it in the
                    // combo by text.
                    this.rdbMultiPrint.Checked = true;
                    this.btnSelectPrinter.Enabled = true;
                    this.panelMatch.Visible = true;
                    this.rtbPrinter.Text = printSet.Logisticsprinters;
                }
                else
                {
                    this.rdbOnePrint.Checked = true;
                    this.cmbPrinter.Text = printSet.Logisticsprinters;
                }

                // Selects the saved default ship template by Id.
                this.cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                // The saved invoice template wins over the preferred one, unless it no longer exists.
                int invoiceTmpIndex = this.cmbInvoceTmp.SelectedIndex;
                this.cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                // A SelectedIndex of -1 means no bound template has the saved Id, so the index
                // chosen before the assignment is put back.
                if (this.cmbInvoceTmp.SelectedIndex < 0)
                {
                    this.cmbInvoceTmp.SelectedIndex = invoiceTmpIndex;
                }

                this.cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                // Fixed mapping enables the assign button. The other branch clears rdbFixed
                // explicitly because the constructor checked it.
                if (printSet.Fixlogisticsprintertotmp)
                {
                    this.rdbFixed.Checked = true;
                    this.btnSetPrinter.Enabled = true;
                }
                else
                {
                    this.rdbNoFixed.Checked = true;
                    this.rdbFixed.Checked = false;
                    this.btnSetPrinter.Enabled = false;
                }
            }

            //店铺下拉列表
            bool isExistsShop = false;
            int[] NewSysTypes = new int[] { 1 };
            // Loads the shops whose system type is in the array. Further down, a second list is
            // loaded in the same way for cmbPddShop.
            IList<Sys_shop> ListShops = ToolServer.ShopData.GetShopsBySys(NewSysTypes);
            // An empty string means no shop was chosen before.
            string strChoiceShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            if (ListShops.Count > 0)
            {
                // A placeholder item with Id -1 is inserted at the top of the returned list.
                // btnConfirm turns -1 back into an empty config value.
                Sys_shop shopModel = new Sys_shop();
                shopModel.Name = "请选择";
                shopModel.Id = -1;
                ListShops.Insert(0, shopModel);
                panelChoiceShop.Visible = true;
                this.cmbChoiceShop.DisplayMember = "Name";
                this.cmbChoiceShop.ValueMember = "Id";
                this.cmbChoiceShop.DataSource = ListShops;
                if (string.IsNullOrEmpty(strChoiceShopid))
                {
                    cmbChoiceShop.SelectedIndex = 0;
                }
                else 
                {
                    foreach (Sys_shop sys_shop in ListShops)
                    {
                        // The stored value must be numeric; Convert.ToInt32 throws a
                        // FormatException for other text.
                        if (Convert.ToInt32(strChoiceShopid)==sys_shop.Id)
                        {
                            isExistsShop = true;
                            break;
                        }
                    }
                    if (isExistsShop)
                    {
                        cmbChoiceShop.SelectedValue = Convert.ToInt32(strChoiceShopid);
                    }
                    else 
                    {
                        // The saved shop no longer exists, so the form shows the placeholder and
                        // clears the config so the stale id is not read again.
                        cmbChoiceShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                    }
                }
            }
            else 
            {
                //没有店铺时隐藏店铺设置
                this.panelChoiceShop.Visible = false;
            }
            //设置店铺的电子面单是否设置一样
            string haveSetTuanOnly = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            // Only the exact string "true" selects per-shop mode, which disables the single-shop
            // combo and enables the assign button.
            if (haveSetTuanOnly == "true")
            {
                rdbSetTBShop.Checked = true;
                rdbAllTBShop.Checked = false;
                cmbChoiceShop.Enabled = false;
                btnSetShop.Enabled = true;
            }
            else if (string.IsNullOrEmpty(strChoiceShopid))
            {
                // Any other value shows single-shop mode, where the combo is usable and the assign
                // button is not.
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
            //拼多多店铺下拉列表
            bool isExistsPddShop = false;
            int[] PddNewSysTypes = new int[] { 26 };
            IList<Sys_shop> ListPddShops = ToolServer.ShopData.GetShopsBySys(PddNewSysTypes);
            string strPddChoiceShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
            // Same placeholder-and-restore logic as the first shop list. When this list is empty
            // the combo stays unbound, its SelectedValue stays null, and btnConfirm then clears
            // the saved id.
            if (ListPddShops.Count > 0)
            {
                Sys_shop shopModel = new Sys_shop();
                shopModel.Name = "请选择";
                shopModel.Id = -1;
                ListPddShops.Insert(0, shopModel);
                this.cmbPddShop.DisplayMember = "Name";
                this.cmbPddShop.ValueMember = "Id";
                this.cmbPddShop.DataSource = ListPddShops;
                if (string.IsNullOrEmpty(strPddChoiceShopid))
                {
                    cmbPddShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop sys_shop in ListPddShops)
                    {
                        if (Convert.ToInt32(strPddChoiceShopid) == sys_shop.Id)
                        {
                            isExistsPddShop = true;
                            break;
                        }
                    }
                    if (isExistsPddShop)
                    {
                        cmbPddShop.SelectedValue = Convert.ToInt32(strPddChoiceShopid);
                    }
                    else
                    {
                        cmbPddShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");
                    }
                }

            }
            //设置店铺的电子面单是否设置一样
            string haveSetPddShopOnly = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false");
            // "true" means per-shop assignment for this second group. It mirrors the first group
            // but has no separate empty-id branch.
            if (haveSetPddShopOnly == "true")
            {
                rdbPddSetMore.Checked = true;
                rdbPddSetOnly.Checked = false;
                this.cmbPddShop.Enabled = false;
                this.btnSetPddShop.Enabled = true;
            }
            else 
            {
                rdbPddSetMore.Checked = false;
                rdbPddSetOnly.Checked = true;
                this.cmbPddShop.Enabled = true;
                this.btnSetPddShop.Enabled = false;
            }
            // Unlike panelChoiceShop, this panel is shown even when its shop list is empty.
            this.panelPddChoiceShop.Visible = true;

        }


        #endregion




        #region RadioButton Click事件
        /// <summary>
        /// 只用1台打印机打印快递单和发货单
        /// </summary>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            // Hiding panelMatch also hides btnSetPrinter, so its enabled state does not matter in
            // single mode.
            this.btnSelectPrinter.Enabled = false;
            rdbMultiPrint.Checked = false;
            this.panelMatch.Visible = false;
        }

        /// <summary>
        /// 多台打印机打印快递单
        /// </summary>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            rdbOnePrint.Checked = false;
            this.btnSelectPrinter.Enabled = true;

            //--可以调整快递单模板与打印机的对应
            this.panelMatch.Visible = true;

            // In multi mode the mapping button becomes usable only when fixed mapping is chosen.
            if (rdbFixed.Checked)
            {
                this.btnSetPrinter.Enabled = true;
            }
        }
        private void rdbNoFixed_Click(object sender, EventArgs e)
        {
            this.rdbFixed.Checked = false;
            this.btnSetPrinter.Enabled = false;
        }
        private void rdbFixed_Click(object sender, EventArgs e)
        {
            rdbNoFixed.Checked = false;
            this.btnSetPrinter.Enabled = true;
        }

        #endregion

        #region Button Click事件
        /// <summary>
        /// 选择多台打印快递单的打印机
        /// </summary>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            //获取当前的打印机
            IList<string> listPrinter = Presenter.GetPrinters();
            if (listPrinter == null || listPrinter.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装","操作提示");
                return;
            }
            // The dialog returns the chosen printers as one string in view.printers.
            SelectShipPtinterView view = new SelectShipPtinterView();
            view.InitalView(listPrinter);
            DialogResult dr = view.ShowDialog();
            if (dr == DialogResult.OK)
            {
                if(_printSet == null)
                {
                    _printSet = new Bill_printSet();
                }
                // Updating _printSet here also changes the value btnConfirm later compares against
                // when deciding whether to write the single-printer config.
                _printSet.Logisticsprinters = view.printers;
                // The check runs before rtbPrinter is updated. A changed printer set empties the
                // mapping summary because the old pairs name the old printers.
                if (view.printers != rtbPrinter.Text)
                {
                    rtbMatchShip.Text = string.Empty;
                }
                this.rtbPrinter.Text = view.printers;
            }
        }

        /// <summary>
        /// 选择快递单模板
        /// </summary>
        private void btnShip_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = this.Presenter;
            IList<Sys_shipTemplate> listShipTemplate = Presenter.GetUserShipTemplate();
            view.InitalView(listShipTemplate);
            DialogResult dr = view.ShowDialog();
            if (dr == DialogResult.OK)
            {
                List<Sys_shipTemplate> listUseShipTemplate = view.listUsesShipTemplate;
                // The current template name is remembered so the same template is reselected by
                // text after rebinding, if it is still in the new list.
                string currText = cmbShipTemplate.Text;
                string strShipTamplate = string.Empty;
                foreach (Sys_shipTemplate model in listUseShipTemplate)
                {
                    // Joins names with a full-width comma for the summary box.
                    strShipTamplate += model.ShipTemplateName + "，";
                }
                strShipTamplate = strShipTamplate.TrimEnd('，');
                this.rtbShipTemplate.Text = strShipTamplate;
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listUseShipTemplate;
                cmbShipTemplate.Text = currText;
            }
        }

        /// <summary>
        /// 管理发货人信息
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = ManDeleveryPresenter;
            Bill_deliveryAddress deliver = null;
            // The sender dialog returns through the ref parameter; a non-null result means the
            // list has to be reloaded.
            view.Presenter.Start(ref deliver);
            if (deliver != null)
            {
                IList<Bill_deliveryAddress> listDeliver = Presenter.GetDelivers();
                InitalDeliverInfo(listDeliver);
                // The Bean values are Id strings, so SelectedValue has to be the Id as a string to
                // match.
                cmbDeliver.SelectedValue = deliver.Id.ToString();
            }
        }

        /// <summary>
        /// 设置快递单模板与打印机的对应
        /// </summary>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            if (rtbPrinter.Text == "")
            {
                XtraMessageBox.Show("请先选择多台打印快递单的打印机", "操作提示");
                return;
            }
            // The printer text is split on ';', so "P1;P2" gives two printer names for the mapping
            // dialog.
            string[] listPrinters = rtbPrinter.Text.Split(';');
            IList<Sys_shipTemplate> listShipTmp = Presenter.GetUserShipTemplate();
            if (listShipTmp == null || listShipTmp.Count == 0)
            {
                XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return;
            }
            // Reuses the cached mapping so edits made in an earlier dialog session are passed back
            // in.
            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = Presenter.GetAllPrinterToTmp();
            }
            PrinterToShipTemplateView view = new PrinterToShipTemplateView();
            view.Presenter = Presenter;
            view.InitalView(listPrinters, listShipTmp, listPrinterToTmp);
            DialogResult dr = view.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // The dialog's list replaces the cache, and the summary text is rebuilt from it in
                // the same format as in InitalView.
                listPrinterToTmp = view.listPrinterToTemplate;
                string str = string.Empty;
                foreach (Bill_printerToTemplate model in listPrinterToTmp)
                {
                    str += model.Printers + "-->" + model.Logisticstmpname + ";";
                }
                rtbMatchShip.Text = str.TrimEnd(';');
            }
        }

        /// <summary>
        /// 选择发货单模板
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = InvoiceTmpPresenter;
            view.InitalView();
            DialogResult dr = view.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // After the template manager closes with OK, the template list is fetched again so
                // new or renamed templates appear in the combo.
                IList<Sys_invoiceTmp> listInvoiceTmp = InvoiceTmpPresenter.GetAllInvoiceTem();
                this.cmbInvoceTmp.DisplayMember = "Tmpname";
                this.cmbInvoceTmp.ValueMember = "Id";
                this.cmbInvoceTmp.DataSource = listInvoiceTmp;
            }
        }

        /// <summary>
        /// 保存打印设置的确认按钮事件
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A new entity is built instead of editing _printSet, so _printSet keeps the old
            // values that the comparison below needs.
            Bill_printSet setModel = new Bill_printSet();
            setModel.Id = PrintSetView.Id;//修改设置打印设置实体的Id，将原来的Id赋值回去，用来更新数据
            if (this.rdbMultiPrint.Checked)
            {
                if (rtbPrinter.Text == "")
                {
                    XtraMessageBox.Show("选择多台快递单打印机时，请选择相应的打印机", "操作提示");
                    return;
                }
                // Fixed mapping in multi mode needs at least one mapping, which is shown here as
                // non-empty summary text.
                if (this.rdbFixed.Checked && rtbMatchShip.Text == "")
                {
                    XtraMessageBox.Show("选择多台打印机对应的快递单模板","操作提示");
                    return;
                }
            }
            else 
            {
                // The index is -1 when the combo has no items, for example when no printer is
                // installed.
                if (cmbPrinter.SelectedIndex <= -1)
                {
                    XtraMessageBox.Show("请选择单台打印机","操作提示");
                    return;
                }
            }

            if (this.rdbOnePrint.Checked)
            {
                //--只使用一台打印机打印快递单和发货单
                setModel.Usemultiprinter = false;
                setModel.Logisticsprinters = cmbPrinter.Text;
            }
            else
            {
                setModel.Usemultiprinter = true;
                setModel.Logisticsprinters = this.rtbPrinter.Text;
            }

            setModel.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            setModel.Invoicetmpprinter = cmbInvoicePrint.Text;
            setModel.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
            setModel.Modifytime = DateTime.Now;

            // Starts as false and is switched on only when rdbFixed is checked.
            setModel.Fixlogisticsprintertotmp = false;
            if (this.rdbFixed.Checked)
            {
                setModel.Fixlogisticsprintertotmp = true;
            }

            //单台快递单打印机发生变化时，同步保存快递单打印机
            if (_printSet != null)
            {
                // Writes the single courier-slip printer to its own config key when switching from
                // multi to single, or when the single printer changes. Old single "P1" and new
                // single "P1" writes nothing; old multi and new single "P1" writes "P1". Nothing
                // is written when _printSet is null.
                if (!setModel.Usemultiprinter && _printSet.Usemultiprinter)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", setModel.Logisticsprinters);
                }
                else if (!setModel.Usemultiprinter && !_printSet.Usemultiprinter && setModel.Logisticsprinters != _printSet.Logisticsprinters)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", setModel.Logisticsprinters);
                }
            }

            //设置所有店铺一块用相同的淘宝电子面单
            if (this.rdbAllTBShop.Checked)
            {
                // Writes the mode string that InitalView reads back to choose between shared and
                // per-shop waybill settings.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");
            }
            else 
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "true");
            }
            //拼多多
            if (this.rdbPddSetOnly.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "false");
            }
            else 
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetPddDzmdShop", "IsSetPddDzmdShopValue", "true");
            }

            //开启了单个电子面单设置就保存当前设置的店铺Id
            if (this.cmbChoiceShop.SelectedValue != null)
            {
                // The placeholder Id -1 is saved as an empty string, which InitalView treats as no
                // shop chosen.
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
                // SelectedValue is null when the combo was never bound, for example when there are
                // no shops.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            }

            //拼多多
            if (this.cmbPddShop.SelectedValue != null)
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
            //保存打印设置
            Presenter.SavePrintSet(setModel);
            //保存默认发货人信息
            Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));
            //买家留言提醒
            Presenter.SetBuyerMessage(chkNotMess.Checked);
            this.Close();
        }

        /// <summary>
        /// 取消保存打印设置
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel saves nothing when a set already exists. Otherwise it stores a single-printer
            // default built from the current combo values, so a print set record exists
            // afterwards.
            if (_printSet == null)
            {
                _printSet = new Bill_printSet();
                _printSet.Usemultiprinter = false;
                _printSet.Logisticsprinters = this.cmbPrinter.Text;
                _printSet.Defaultinvoicetmpid = DataConvert.ToInt(this.cmbInvoceTmp.SelectedValue);
                _printSet.Defaultlogisticsid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                _printSet.Modifytime = DateTime.Now;
                Presenter.SavePrintSet(_printSet);
            }
            this.Close();
        }

        #endregion

        private void PrintSetView_Load(object sender, EventArgs e)
        {
            // Load runs when the form is shown, so HasPrinter must already reflect InitalView.
            // Confirm is disabled, but Cancel can still save defaults.
            if (!HasPrinter)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                this.btnConfirm.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化发货人列表
        /// </summary>
        /// <param name="listDelivers">发货人列表</param>
        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            // A null or empty list leaves the sender combo as it was, so after a reload it keeps
            // its previous binding.
            if (listDelivers != null && listDelivers.Count > 0)
            {
                IList<Bean> listBean = new List<Bean>();
                Bean bean = null;
                string currDeliverId = string.Empty;
                foreach (Bill_deliveryAddress model in listDelivers)
                {
                    bean = new Bean();
                    // Builds text such as "Name,ProvinceCity,District,手机Mobile". Province, city,
                    // district and mobile are trimmed.
                    bean.Name = model.Deliveryname + "," + model.Province.Trim() + model.City.Trim() + "," + model.District.Trim() + ",手机" + model.Mobile.Trim();
                    bean.Value = model.Id.ToString();
                    listBean.Add(bean);
                    // If several senders are flagged as default, the last one wins. With none
                    // flagged, the first sender is selected.
                    if (model.Isdefault)
                    {
                        currDeliverId = model.Id.ToString();
                    }
                }
                this.cmbDeliver.DisplayMember = "Name";
                this.cmbDeliver.ValueMember = "Value";
                this.cmbDeliver.DataSource = listBean;
                if (currDeliverId.Length > 0)
                {
                    this.cmbDeliver.SelectedValue = currDeliverId;
                }
                else
                {
                    this.cmbDeliver.SelectedIndex = 0;
                }
            }
        }

        //分配多店铺的电子面单
        private void btnSetShop_Click(object sender, EventArgs e)
        {
            // The presenter opens the window that assigns waybill shops one by one; this button is
            // enabled only in per-shop mode.
            Presenter.ShowSetShopView();
        }

        /// <summary>
        /// Single-shop mode uses the combo; per-shop mode uses the assign button. The second shop
        /// group follows the same pattern below.
        /// </summary>
        private void rdbAllTBShop_Click(object sender, EventArgs e)
        {
            cmbChoiceShop.Enabled = true;
            btnSetShop.Enabled = false;
        }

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

        //拼多多分配多店铺的电子面单
        private void btnSetPddShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowPddSetShopView();
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label5;
        private RichTextBox rtbShipTemplate;
        private SimpleButton btnShip;
        private Label label6;
        private ComboBox cmbShipTemplate;
        private Label label7;
        private ComboBox cmbDeliver;
        private SimpleButton btnDeliver;
        private Label label8;
        private ComboBox cmbInvoicePrint;
        private Label label9;
        private ComboBox cmbInvoceTmp;
        private SimpleButton btnInvoice;
        private SimpleButton btnConfirm;
        private SimpleButton btnCancel;
        private Panel panelMatch;
        private Label label11;
        private Label label10;
        private SimpleButton btnSetPrinter;
        private RichTextBox rtbMatchShip;
        private Label label12;
        private RadioButton rdbFixed;
        private Label label13;
        private RadioButton rdbNoFixed;
        private RadioButton rdbOnePrint;
        private Label label3;
        private ComboBox cmbPrinter;
        private RadioButton rdbMultiPrint;
        private RichTextBox rtbPrinter;
        private SimpleButton btnSelectPrinter;
        private Label label4;
        private CheckBox chkNotMess;
        private Label label14;
        private Panel panelChoiceShop;
        private ComboBox cmbChoiceShop;
        private Label label15;
        private SimpleButton btnSetShop;
        private RadioButton rdbSetTBShop;
        private RadioButton rdbAllTBShop;
        private Panel panelPddChoiceShop;
        private Label label18;
        private SimpleButton btnSetPddShop;
        private RadioButton rdbPddSetMore;
        private RadioButton rdbPddSetOnly;
        private ComboBox cmbPddShop;
        private Label label19;

        /// <summary>
        /// Disposes the designer component container, if present, before disposing the form.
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
        /// Builds and places every control while layout is suspended. Handlers are wired to Click,
        /// which is raised by user action only, so the Checked assignments in InitalView do not
        /// trigger them; that is why InitalView sets the related enabled states itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this.rtbShipTemplate = new RichTextBox();
            this.btnShip = new SimpleButton();
            this.label6 = new Label();
            this.cmbShipTemplate = new ComboBox();
            this.label7 = new Label();
            this.cmbDeliver = new ComboBox();
            this.btnDeliver = new SimpleButton();
            this.label8 = new Label();
            this.cmbInvoicePrint = new ComboBox();
            this.label9 = new Label();
            this.cmbInvoceTmp = new ComboBox();
            this.btnInvoice = new SimpleButton();
            this.btnConfirm = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.panelMatch = new Panel();
            this.btnSetPrinter = new SimpleButton();
            this.rtbMatchShip = new RichTextBox();
            this.label12 = new Label();
            this.rdbFixed = new RadioButton();
            this.label13 = new Label();
            this.rdbNoFixed = new RadioButton();
            this.label11 = new Label();
            this.label10 = new Label();
            this.rdbOnePrint = new RadioButton();
            this.label3 = new Label();
            this.cmbPrinter = new ComboBox();
            this.rdbMultiPrint = new RadioButton();
            this.rtbPrinter = new RichTextBox();
            this.btnSelectPrinter = new SimpleButton();
            this.label4 = new Label();
            this.chkNotMess = new CheckBox();
            this.label14 = new Label();
            this.panelChoiceShop = new Panel();
            this.rdbSetTBShop = new RadioButton();
            this.rdbAllTBShop = new RadioButton();
            this.btnSetShop = new SimpleButton();
            this.cmbChoiceShop = new ComboBox();
            this.label15 = new Label();
            this.panelPddChoiceShop = new Panel();
            this.label18 = new Label();
            this.btnSetPddShop = new SimpleButton();
            this.rdbPddSetMore = new RadioButton();
            this.rdbPddSetOnly = new RadioButton();
            this.cmbPddShop = new ComboBox();
            this.label19 = new Label();
            this.panelMatch.SuspendLayout();
            this.panelChoiceShop.SuspendLayout();
            this.panelPddChoiceShop.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(132, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "A: 快递单打印设置";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(10, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(278, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "请在开始打印之前，先完成以下打印设置";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(10, 109);
            this.label5.Name = "label5";
            this.label5.Size = new Size(132, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "B: 常用快递单模板";
            // 
            // rtbShipTemplate
            // 
            this.rtbShipTemplate.Location = new Point(72, 132);
            this.rtbShipTemplate.Name = "rtbShipTemplate";
            this.rtbShipTemplate.Size = new Size(492, 55);
            this.rtbShipTemplate.TabIndex = 10;
            this.rtbShipTemplate.Text = "";
            // 
            // btnShip
            // 
            this.btnShip.Location = new Point(570, 138);
            this.btnShip.Name = "btnShip";
            this.btnShip.Size = new Size(105, 23);
            this.btnShip.TabIndex = 11;
            this.btnShip.Text = "选择快递单模板";
            this.btnShip.Click += new EventHandler(this.btnShip_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(69, 195);
            this.label6.Name = "label6";
            this.label6.Size = new Size(127, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "最常用的快递单模板为";
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new Point(202, 194);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new Size(362, 20);
            this.cmbShipTemplate.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(10, 223);
            this.label7.Name = "label7";
            this.label7.Size = new Size(132, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "C: 默认发货人信息";
            // 
            // cmbDeliver
            // 
            this.cmbDeliver.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDeliver.FormattingEnabled = true;
            this.cmbDeliver.Location = new Point(167, 224);
            this.cmbDeliver.Name = "cmbDeliver";
            this.cmbDeliver.Size = new Size(397, 20);
            this.cmbDeliver.TabIndex = 15;
            // 
            // btnDeliver
            // 
            this.btnDeliver.Location = new Point(570, 225);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new Size(105, 23);
            this.btnDeliver.TabIndex = 16;
            this.btnDeliver.Text = "管理发货人信息";
            this.btnDeliver.Click += new EventHandler(this.btnDeliver_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(10, 253);
            this.label8.Name = "label8";
            this.label8.Size = new Size(147, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "D: 默认发货单打印机";
            // 
            // cmbInvoicePrint
            // 
            this.cmbInvoicePrint.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInvoicePrint.FormattingEnabled = true;
            this.cmbInvoicePrint.Location = new Point(167, 253);
            this.cmbInvoicePrint.Name = "cmbInvoicePrint";
            this.cmbInvoicePrint.Size = new Size(397, 20);
            this.cmbInvoicePrint.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new Point(10, 282);
            this.label9.Name = "label9";
            this.label9.Size = new Size(101, 17);
            this.label9.TabIndex = 19;
            this.label9.Text = "E: 默认发货单";
            // 
            // cmbInvoceTmp
            // 
            this.cmbInvoceTmp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbInvoceTmp.FormattingEnabled = true;
            this.cmbInvoceTmp.Location = new Point(167, 282);
            this.cmbInvoceTmp.Name = "cmbInvoceTmp";
            this.cmbInvoceTmp.Size = new Size(397, 20);
            this.cmbInvoceTmp.TabIndex = 20;
            // 
            // btnInvoice
            // 
            this.btnInvoice.Location = new Point(570, 279);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new Size(105, 23);
            this.btnInvoice.TabIndex = 21;
            this.btnInvoice.Text = "管理发货单模板";
            this.btnInvoice.Click += new EventHandler(this.btnInvoice_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(573, 649);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 29;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(662, 648);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelMatch
            // 
            this.panelMatch.Controls.Add(this.btnSetPrinter);
            this.panelMatch.Controls.Add(this.rtbMatchShip);
            this.panelMatch.Controls.Add(this.label12);
            this.panelMatch.Controls.Add(this.rdbFixed);
            this.panelMatch.Controls.Add(this.label13);
            this.panelMatch.Controls.Add(this.rdbNoFixed);
            this.panelMatch.Controls.Add(this.label11);
            this.panelMatch.Controls.Add(this.label10);
            this.panelMatch.Location = new Point(5, 510);
            this.panelMatch.Name = "panelMatch";
            this.panelMatch.Size = new Size(727, 134);
            this.panelMatch.TabIndex = 31;
            this.panelMatch.Visible = false;
            // 
            // btnSetPrinter
            // 
            this.btnSetPrinter.Location = new Point(560, 100);
            this.btnSetPrinter.Name = "btnSetPrinter";
            this.btnSetPrinter.Size = new Size(105, 23);
            this.btnSetPrinter.TabIndex = 32;
            this.btnSetPrinter.Text = "分配打印机";
            this.btnSetPrinter.Click += new EventHandler(this.btnSetPrinter_Click);
            // 
            // rtbMatchShip
            // 
            this.rtbMatchShip.Location = new Point(71, 88);
            this.rtbMatchShip.Name = "rtbMatchShip";
            this.rtbMatchShip.Size = new Size(486, 43);
            this.rtbMatchShip.TabIndex = 35;
            this.rtbMatchShip.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new Point(68, 85);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0, 14);
            this.label12.TabIndex = 34;
            // 
            // rdbFixed
            // 
            this.rdbFixed.AutoSize = true;
            this.rdbFixed.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbFixed.Location = new Point(47, 66);
            this.rdbFixed.Name = "rdbFixed";
            this.rdbFixed.Size = new Size(293, 18);
            this.rdbFixed.TabIndex = 33;
            this.rdbFixed.TabStop = true;
            this.rdbFixed.Text = "有固定,我现在就要分配各打印机对应的快递单模板";
            this.rdbFixed.UseVisualStyleBackColor = true;
            this.rdbFixed.Click += new EventHandler(this.rdbFixed_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new Point(68, 58);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0, 14);
            this.label13.TabIndex = 32;
            // 
            // rdbNoFixed
            // 
            this.rdbNoFixed.AutoSize = true;
            this.rdbNoFixed.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbNoFixed.Location = new Point(47, 42);
            this.rdbNoFixed.Name = "rdbNoFixed";
            this.rdbNoFixed.Size = new Size(165, 18);
            this.rdbNoFixed.TabIndex = 31;
            this.rdbNoFixed.TabStop = true;
            this.rdbNoFixed.Text = "不固定,随机分配,随便打印";
            this.rdbNoFixed.UseVisualStyleBackColor = true;
            this.rdbNoFixed.Click += new EventHandler(this.rdbNoFixed_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Tahoma", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new Point(27, 22);
            this.label11.Name = "label11";
            this.label11.Size = new Size(495, 17);
            this.label11.TabIndex = 30;
            this.label11.Text = "示例: A打印机总是打印圆通快递的快递单，B打印机总是打印申通快递的快递单";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new Point(2, 3);
            this.label10.Name = "label10";
            this.label10.Size = new Size(463, 17);
            this.label10.TabIndex = 29;
            this.label10.Text = "I: 打印快递单时,每台打印机都是固定打印指定快递公司的快递单吗？";
            // 
            // rdbOnePrint
            // 
            this.rdbOnePrint.AutoSize = true;
            this.rdbOnePrint.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbOnePrint.Location = new Point(39, 58);
            this.rdbOnePrint.Name = "rdbOnePrint";
            this.rdbOnePrint.Size = new Size(244, 18);
            this.rdbOnePrint.TabIndex = 2;
            this.rdbOnePrint.TabStop = true;
            this.rdbOnePrint.Text = "我只用1台打印机,打印快递单,该打印机为";
            this.rdbOnePrint.UseVisualStyleBackColor = true;
            this.rdbOnePrint.Click += new EventHandler(this.rdbOnePrint_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(60, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0, 14);
            this.label3.TabIndex = 3;
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new Point(309, 55);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new Size(349, 20);
            this.cmbPrinter.TabIndex = 4;
            // 
            // rdbMultiPrint
            // 
            this.rdbMultiPrint.AutoSize = true;
            this.rdbMultiPrint.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbMultiPrint.Location = new Point(39, 83);
            this.rdbMultiPrint.Name = "rdbMultiPrint";
            this.rdbMultiPrint.Size = new Size(261, 18);
            this.rdbMultiPrint.TabIndex = 5;
            this.rdbMultiPrint.TabStop = true;
            this.rdbMultiPrint.Text = "我用多台打印机,同时打印快递单,该打印机有";
            this.rdbMultiPrint.UseVisualStyleBackColor = true;
            this.rdbMultiPrint.Click += new EventHandler(this.rdbMultiPrint_Click);
            // 
            // rtbPrinter
            // 
            this.rtbPrinter.Location = new Point(309, 83);
            this.rtbPrinter.Name = "rtbPrinter";
            this.rtbPrinter.Size = new Size(349, 23);
            this.rtbPrinter.TabIndex = 7;
            this.rtbPrinter.Text = "";
            // 
            // btnSelectPrinter
            // 
            this.btnSelectPrinter.Location = new Point(664, 83);
            this.btnSelectPrinter.Name = "btnSelectPrinter";
            this.btnSelectPrinter.Size = new Size(75, 23);
            this.btnSelectPrinter.TabIndex = 8;
            this.btnSelectPrinter.Text = "选择打印机";
            this.btnSelectPrinter.Click += new EventHandler(this.btnSelectPrinter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(10, 311);
            this.label4.Name = "label4";
            this.label4.Size = new Size(85, 17);
            this.label4.TabIndex = 32;
            this.label4.Text = "F: 系统设置";
            // 
            // chkNotMess
            // 
            this.chkNotMess.AutoSize = true;
            this.chkNotMess.Font = new Font("Tahoma", 9F);
            this.chkNotMess.Location = new Point(167, 312);
            this.chkNotMess.Name = "chkNotMess";
            this.chkNotMess.Size = new Size(170, 18);
            this.chkNotMess.TabIndex = 34;
            this.chkNotMess.Text = "打印时，是否进行备注提醒";
            this.chkNotMess.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new Point(7, 9);
            this.label14.Name = "label14";
            this.label14.Size = new Size(162, 17);
            this.label14.TabIndex = 35;
            this.label14.Text = "G: 多店铺电子面单设置";
            // 
            // panelChoiceShop
            // 
            this.panelChoiceShop.Controls.Add(this.rdbSetTBShop);
            this.panelChoiceShop.Controls.Add(this.rdbAllTBShop);
            this.panelChoiceShop.Controls.Add(this.btnSetShop);
            this.panelChoiceShop.Controls.Add(this.cmbChoiceShop);
            this.panelChoiceShop.Controls.Add(this.label15);
            this.panelChoiceShop.Controls.Add(this.label14);
            this.panelChoiceShop.Location = new Point(3, 333);
            this.panelChoiceShop.Name = "panelChoiceShop";
            this.panelChoiceShop.Size = new Size(729, 93);
            this.panelChoiceShop.TabIndex = 37;
            // 
            // rdbSetTBShop
            // 
            this.rdbSetTBShop.AutoSize = true;
            this.rdbSetTBShop.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbSetTBShop.Location = new Point(32, 60);
            this.rdbSetTBShop.Name = "rdbSetTBShop";
            this.rdbSetTBShop.Size = new Size(205, 18);
            this.rdbSetTBShop.TabIndex = 43;
            this.rdbSetTBShop.TabStop = true;
            this.rdbSetTBShop.Text = "设置不同店铺用不同淘宝店铺打印";
            this.rdbSetTBShop.UseVisualStyleBackColor = true;
            this.rdbSetTBShop.Click += new EventHandler(this.rdbSetTBShop_Click);
            // 
            // rdbAllTBShop
            // 
            this.rdbAllTBShop.AutoSize = true;
            this.rdbAllTBShop.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbAllTBShop.Location = new Point(32, 36);
            this.rdbAllTBShop.Name = "rdbAllTBShop";
            this.rdbAllTBShop.Size = new Size(229, 18);
            this.rdbAllTBShop.TabIndex = 42;
            this.rdbAllTBShop.TabStop = true;
            this.rdbAllTBShop.Text = "设置所有店铺都用同一个淘宝店铺打印";
            this.rdbAllTBShop.UseVisualStyleBackColor = true;
            this.rdbAllTBShop.Click += new EventHandler(this.rdbAllTBShop_Click);
            // 
            // btnSetShop
            // 
            this.btnSetShop.Location = new Point(267, 60);
            this.btnSetShop.Name = "btnSetShop";
            this.btnSetShop.Size = new Size(125, 23);
            this.btnSetShop.TabIndex = 40;
            this.btnSetShop.Text = "分配可打印店铺";
            this.btnSetShop.Click += new EventHandler(this.btnSetShop_Click);
            // 
            // cmbChoiceShop
            // 
            this.cmbChoiceShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbChoiceShop.FormattingEnabled = true;
            this.cmbChoiceShop.Location = new Point(267, 34);
            this.cmbChoiceShop.Name = "cmbChoiceShop";
            this.cmbChoiceShop.Size = new Size(137, 20);
            this.cmbChoiceShop.TabIndex = 36;
            // 
            // label15
            // 
            this.label15.Font = new Font("Tahoma", 9F);
            this.label15.ForeColor = Color.DarkViolet;
            this.label15.Location = new Point(175, 9);
            this.label15.Name = "label15";
            this.label15.Size = new Size(325, 17);
            this.label15.TabIndex = 38;
            this.label15.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // panelPddChoiceShop
            // 
            this.panelPddChoiceShop.Controls.Add(this.label18);
            this.panelPddChoiceShop.Controls.Add(this.btnSetPddShop);
            this.panelPddChoiceShop.Controls.Add(this.rdbPddSetMore);
            this.panelPddChoiceShop.Controls.Add(this.rdbPddSetOnly);
            this.panelPddChoiceShop.Controls.Add(this.cmbPddShop);
            this.panelPddChoiceShop.Controls.Add(this.label19);
            this.panelPddChoiceShop.Location = new Point(3, 429);
            this.panelPddChoiceShop.Name = "panelPddChoiceShop";
            this.panelPddChoiceShop.Size = new Size(729, 77);
            this.panelPddChoiceShop.TabIndex = 48;
            // 
            // label18
            // 
            this.label18.Font = new Font("Tahoma", 9F);
            this.label18.ForeColor = Color.DarkViolet;
            this.label18.Location = new Point(175, 7);
            this.label18.Name = "label18";
            this.label18.Size = new Size(295, 14);
            this.label18.TabIndex = 44;
            this.label18.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // btnSetPddShop
            // 
            this.btnSetPddShop.Location = new Point(275, 52);
            this.btnSetPddShop.Name = "btnSetPddShop";
            this.btnSetPddShop.Size = new Size(125, 23);
            this.btnSetPddShop.TabIndex = 43;
            this.btnSetPddShop.Text = "分配可打印店铺";
            this.btnSetPddShop.Click += new EventHandler(this.btnSetPddShop_Click);
            // 
            // rdbPddSetMore
            // 
            this.rdbPddSetMore.AutoSize = true;
            this.rdbPddSetMore.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbPddSetMore.Location = new Point(32, 52);
            this.rdbPddSetMore.Name = "rdbPddSetMore";
            this.rdbPddSetMore.Size = new Size(217, 18);
            this.rdbPddSetMore.TabIndex = 43;
            this.rdbPddSetMore.TabStop = true;
            this.rdbPddSetMore.Text = "设置不同店铺用不同拼多多店铺打印";
            this.rdbPddSetMore.UseVisualStyleBackColor = true;
            this.rdbPddSetMore.Click += new EventHandler(this.rdbPddSetMore_Click);
            // 
            // rdbPddSetOnly
            // 
            this.rdbPddSetOnly.AutoSize = true;
            this.rdbPddSetOnly.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rdbPddSetOnly.Location = new Point(32, 28);
            this.rdbPddSetOnly.Name = "rdbPddSetOnly";
            this.rdbPddSetOnly.Size = new Size(241, 18);
            this.rdbPddSetOnly.TabIndex = 42;
            this.rdbPddSetOnly.TabStop = true;
            this.rdbPddSetOnly.Text = "设置所有店铺都用同一个拼多多店铺打印";
            this.rdbPddSetOnly.UseVisualStyleBackColor = true;
            this.rdbPddSetOnly.Click += new EventHandler(this.rdbPddSetOnly_Click);
            // 
            // cmbPddShop
            // 
            this.cmbPddShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPddShop.FormattingEnabled = true;
            this.cmbPddShop.Location = new Point(275, 28);
            this.cmbPddShop.Name = "cmbPddShop";
            this.cmbPddShop.Size = new Size(157, 20);
            this.cmbPddShop.TabIndex = 40;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new Point(9, 5);
            this.label19.Name = "label19";
            this.label19.Size = new Size(159, 17);
            this.label19.TabIndex = 38;
            this.label19.Text = "H:拼多多电子面单设置";
            // 
            // PrintSetView
            // 
            this.Appearance.Font = new Font("Tahoma", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(763, 675);
            this.Controls.Add(this.panelPddChoiceShop);
            this.Controls.Add(this.panelChoiceShop);
            this.Controls.Add(this.chkNotMess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panelMatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnInvoice);
            this.Controls.Add(this.cmbInvoceTmp);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmbInvoicePrint);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnDeliver);
            this.Controls.Add(this.cmbDeliver);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnShip);
            this.Controls.Add(this.rtbShipTemplate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnSelectPrinter);
            this.Controls.Add(this.rtbPrinter);
            this.Controls.Add(this.rdbMultiPrint);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rdbOnePrint);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintSetView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "打印设置";
            this.Load += new EventHandler(this.PrintSetView_Load);
            this.panelMatch.ResumeLayout(false);
            this.panelMatch.PerformLayout();
            this.panelChoiceShop.ResumeLayout(false);
            this.panelChoiceShop.PerformLayout();
            this.panelPddChoiceShop.ResumeLayout(false);
            this.panelPddChoiceShop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
