/*
 * Collects print settings in one form: the express-slip printer mode, usual and default
 * express-slip templates, default sender, invoice printer and invoice template, the buyer-message
 * reminder, and which Douyin shop supplies e-waybill data. InitalView must run before the form
 * loads, because it fills every list and sets HasPrinter, which the Load handler checks. It also
 * keeps the saved record in _printSet and its Id in the static Id, then layers the saved record
 * and user config values over the list defaults. btnConfirm_Click checks the printer choice and
 * builds a fresh record from the controls. It writes several user config entries directly, then
 * passes the record, the default sender and the reminder flag to Presenter.
 */
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.View;
using jalrero.DYDDOrderPrint.IPresenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.View
{
    public partial class PrintSetView : XtraForm
    {
        /// <summary>
        /// Supplies the template, sender and printer lists and does the saving; nearly every
        /// handler calls it, so it must be assigned before the form is shown.
        /// </summary>
        public IPrintSetPresenter Presenter;

        /// <summary>
        /// The record passed to InitalView, where null means no settings were saved yet. Confirm
        /// compares the new printer choice with it, Cancel saves a default record when it is null,
        /// and btnSelectPrinter_Click creates one if needed.
        /// </summary>
        private Bill_printSet _printSet = null;

        /// <summary>
        /// Loaded from the presenter on the first use in btnSetPrinter_Click, then replaced by the
        /// list the mapping dialog returns.
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp = null;

        /// <summary>
        /// Static, so every instance shares it. InitalView sets it only when a saved record exists;
        /// otherwise Confirm reuses whatever value an earlier instance left, or 0.
        /// </summary>
        public static int Id;

        /// <summary>
        /// Drives the sender management dialog opened by btnDeliver_Click.
        /// </summary>
        public IManageDeleveryPresenter ManDeleveryPresenter;
        /// <summary>
        /// Drives the invoice template dialog, and reloads the template list after that dialog
        /// closes with OK.
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;


        /// <summary>
        /// Starts true and is cleared by InitalView when it gets no printers; PrintSetView_Load
        /// then warns and disables Confirm.
        /// </summary>
        public bool HasPrinter = true;

        public PrintSetView()
        {
            InitializeComponent();

            // The usual-template names can only change through the btnShip dialog.
            rtbShipTemplate.ReadOnly = true;
            // Single-printer mode is the default until InitalView applies a saved record.
            rdbOnePrint.Checked = true;
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Fills every list first, then applies the saved record and user config on top, so the
        /// saved values win over the first-item defaults. listInvoiceTmp must be non-null; the
        /// other lists may be null or empty.
        /// </summary>
        public void InitalView(Bill_printSet printSet, IList<Bill_deliveryAddress> listDelivers,
            IList<Sys_shipTemplate> listShipTemplate, IList<string> listPrinters, IList<Bill_printerToTemplate> listPrinterToTem, IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            _printSet = printSet;

            #region 打印机列表
       
            // Each printer name becomes a Bean whose Name and Value are both the name. Two
            // separate lists are bound so that each combo gets its own currency manager; binding
            // both combos to one list would make a selection in one move the other.
            if (listPrinters != null && listPrinters.Count > 0)
            {
                List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
                List<Renrafen.CommonUtil.Bean> list2 = new List<Renrafen.CommonUtil.Bean>();
                Renrafen.CommonUtil.Bean bean = null;
                foreach (string bean2 in listPrinters)
                {
                    bean = new Renrafen.CommonUtil.Bean();
                    bean.Name = bean2;
                    bean.Value = bean2;
                    list.Add(bean);
                    list2.Add(bean);
                }

                cmbPrinter.DisplayMember = "Name";
                cmbPrinter.ValueMember = "Value";
                cmbPrinter.DataSource = list;
                cmbPrinter.SelectedIndex = 0;

                cmbInvoicePrint.DisplayMember = "Name";
                cmbInvoicePrint.ValueMember = "Value";
                cmbInvoicePrint.DataSource = list2;
                cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                // The printer combos stay unbound here, and PrintSetView_Load reads this flag.
                HasPrinter = false;

            }
            #endregion

            #region 发货人列表

            // btnDeliver_Click also calls this helper after the sender list changes.
            InitalDeliverInfo(listDelivers);

            #endregion

            #region 快递单模板列表
            // The names are joined with semicolons, so templates A and B show as "A;B". The combo
            // binds straight to the entities, showing ShipTemplateName and returning Id.
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                string shipNames = string.Empty;
                foreach (Sys_shipTemplate shipTmp in  listShipTemplate)
                {
                    shipNames = shipNames + shipTmp.ShipTemplateName + ";";
                }
                rtbShipTemplate.Text = shipNames.TrimEnd(';');

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                cmbShipTemplate.SelectedIndex = 0;
            }
            #endregion


            #region 快递单模板与打印机绑定关系列表
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                string printerRelation = string.Empty;
                foreach(Bill_printerToTemplate item in listPrinterToTem)
                {
                    printerRelation = printerRelation + item.Printers + "-->" + item.Logisticstmpname + ";"; 
                }

                
            }
            #endregion

            #region 发货单模板列表
            cmbInvoceTmp.DisplayMember = "Tmpname";
            cmbInvoceTmp.ValueMember = "Id";
            cmbInvoceTmp.DataSource = listInvoiceTmp;
            // An empty list leaves nothing selected. listInvoiceTmp is dereferenced below, so it
            // must not be null.
            if (listInvoiceTmp.Count > 0)
            {
                cmbInvoceTmp.SelectedIndex = 0;
            }
            #endregion

            // The stored reminder flag defaults to the text "true", so a user with nothing stored
            // sees the box checked.
            bool isNotMess = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("DYDDOrderPrint", "SetBuyerMessage",  "Show", "true"));
            chkNotMess.Checked = isNotMess;
            // Selects the invoice template with the fixed preferred name. The loop does not break,
            // so if several templates share that name, the last one wins.
            if (listInvoiceTmp.Count>0)
            {
                for (int i = 0; i < listInvoiceTmp.Count;i++ )
                { 
                    if(listInvoiceTmp[i].Tmpname == "新简洁发货单")
                    {
                        cmbInvoceTmp.SelectedValue = listInvoiceTmp[i].Id;
                    }
                
                }
                
            }
            #region 初始化数据
            // A saved record overrides the defaults above. The printer text is restored to
            // cmbPrinter in single-printer mode and to rtbPrinter in multi-printer mode.
            if (printSet != null)
            {
                // Keeps the saved Id so that Confirm saves over this same record.
                Id = printSet.Id;
                if (!printSet.Usemultiprinter)
                {
                    rdbOnePrint.Checked = true;
                    // Setting Text on a drop-down-list combo selects the item with that display
                    // name.
                    cmbPrinter.Text = printSet.Logisticsprinters;
                }
                else
                {
                    rdbOnePrint.Checked = false;
                    rdbMultiPrint.Checked = true;
                    // btnSelectPrinter stays enabled only in multi-printer mode; the two radio
                    // Click handlers keep the same rule.
                    btnSelectPrinter.Enabled = true;
                    rtbPrinter.Text = printSet.Logisticsprinters;
                }

                // Selects the saved default template by Id, because ValueMember is Id.
                cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                // The saved invoice template wins over the preferred one, unless it no longer exists.
                int invoiceTmpIndex = cmbInvoceTmp.SelectedIndex;
                cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                if (cmbInvoceTmp.SelectedIndex < 0)
                {
                    cmbInvoceTmp.SelectedIndex = invoiceTmpIndex;
                }
                // The invoice printer is restored by its name.
                cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                bool isBandPrinte = printSet.Fixlogisticsprintertotmp;

            }
            #endregion 

            #region 抖音店铺

            // Records whether the stored shop id matches one of the loaded shops.
            bool isUse = false;
            int[] channelTypes = new int[1];
            channelTypes[0] = (int)ChannelType.DouYinShopHefanTB;
            // Only shops of this single channel type are offered.
            IList<Sys_shop> listShop = ToolServer.ShopData.GetShopsBySys(channelTypes);

            // The stored shop id is kept as text, and empty means no shop is chosen.
            string choiceDYDDShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceDYDDShop", "ChoiceDYDDShopid", "");


            // A placeholder with Id -1 is inserted at index 0 of the list the shop query returned,
            // and Confirm maps -1 back to an empty string. For example, a stored "12" that matches
            // a shop selects it; a stored "99" that matches none selects the placeholder and
            // clears the stored value.
            if (listShop.Count >0)
            {
                Sys_shop sysShop = new Sys_shop();
                sysShop.Name = "请选择";
                sysShop.Id = -1;
                listShop.Insert(0, sysShop);

                panelChoiceShop.Visible = true;
                cmbDYDDShop.DisplayMember = "Name";
                cmbDYDDShop.ValueMember = "Id";
                cmbDYDDShop.DataSource = listShop;

                if (string.IsNullOrEmpty(choiceDYDDShopid))
                {
                    cmbDYDDShop.SelectedIndex = 0;
                }
                else
                {
                    foreach(Sys_shop shop in listShop)
                    {
                        if (Convert.ToInt32(choiceDYDDShopid) == shop.Id)
                        {
                            isUse = true;
                            break;
                        }
                       

                    }

                    if (isUse)
                    {
                        cmbDYDDShop.SelectedValue = Convert.ToInt32(choiceDYDDShopid);
                    }
                    else
                    {
                        cmbDYDDShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceDYDDShop", "ChoiceDYDDShopid", "");
                    }


                }

            }
            else
            {
                // The radio states below are still set when the panel is hidden.
                panelChoiceShop.Visible = false;

            }

            // The check is an exact string match: any value other than "true", including the
            // default "false", means all-shops mode. The Enabled flags set here mirror the two
            // radio Click handlers.
            string isSetDYDDDzmdShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetDYDDDzmdShop", "IsSetDYDDDzmdShopValue", "false");

            if (isSetDYDDDzmdShop == "true")
            {
                rdbAllDYDDShop.Checked = false;
                cmbDYDDShop.Enabled = false;

                rdbSetDYDDShop.Checked = true;
                btnSetDYDDShop.Enabled = true;

            }
            else
            {
                rdbAllDYDDShop.Checked = true;
                cmbDYDDShop.Enabled = true;

                rdbSetDYDDShop.Checked = false;
                btnSetDYDDShop.Enabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Opens the selection dialog with the presenter's templates. On OK it rewrites the name
        /// text, joined by full-width commas unlike InitalView's semicolons. Rebinding the combo
        /// resets its selection, so the display text read beforehand is applied again.
        /// </summary>
        private void btnShip_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView selectShipTempate = new SelectShipTemplateView();
            selectShipTempate.Presenter = this.Presenter;
            IList<Sys_shipTemplate> listShipTemplate = Presenter.GetUserShipTemplate();
            selectShipTempate.InitalView(listShipTemplate);
            if (selectShipTempate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<Sys_shipTemplate> listShipTemplate1 = selectShipTempate.listUsesShipTemplate;

                string text = cmbShipTemplate.Text;

                string shipNames = string.Empty;
                foreach (Sys_shipTemplate shipTmp in listShipTemplate1)
                {
                    shipNames = shipNames + shipTmp.ShipTemplateName + "，";
                }
                shipNames = shipNames.TrimEnd('，');
                rtbShipTemplate.Text = shipNames;

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate1;

                cmbShipTemplate.Text = text;
            }
        }

        /// <summary>
        /// Start hands back a sender through the out parameter, and null leaves the combo as it is.
        /// Otherwise the list is reloaded and rebuilt, which first selects the flagged default;
        /// that is then overridden by the returned sender's Id, as a string to match Bean.Value.
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = this.ManDeleveryPresenter;

            Bill_deliveryAddress deliver = null;
            view.Presenter.Start(out deliver);

            if (deliver != null)
            {
                IList<Bill_deliveryAddress> listDelivers = Presenter.GetDelivers();

                InitalDeliverInfo(listDelivers);
                cmbDeliver.SelectedValue = deliver.Id.ToString();

            }
        }

        /// <summary>
        /// Refuses to open without at least one express-slip template. It loads the
        /// printer-to-template list once and keeps the dialog's edited list when the dialog returns
        /// OK.
        /// </summary>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            IList<Sys_shipTemplate> listShipTemplate = Presenter.GetUserShipTemplate();
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return;
            }

            if (listPrinterToTmp == null)
            {
                listPrinterToTmp = Presenter.GetAllPrinterToTmp();
            }

            
            PrinterToShipTemplateView view = new PrinterToShipTemplateView();
            view.Presenter = Presenter;

            view.InitalView(null, listShipTemplate, listPrinterToTmp);
            if(view.ShowDialog()==DialogResult.OK)
            {
                listPrinterToTmp = view.listPrinterToTemplate;

                string printerAndTemplate = string.Empty;
                foreach (Bill_printerToTemplate item in listPrinterToTmp)
                {
                    printerAndTemplate = printerAndTemplate + item.Printers + "-->" + item.Logisticstmpname + ";";
                }
            }
        }

        /// <summary>
        /// On OK the templates are reloaded and the combo is rebound; this handler does not reapply
        /// the earlier selection.
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = InvoiceTmpPresenter;
            view.InitalView();
            if(view.ShowDialog()==DialogResult.OK)
            {
                IList<Sys_invoiceTmp> listInvoiceTmp = InvoiceTmpPresenter.GetAllInvoiceTem();
                cmbInvoceTmp.DisplayMember = "Tmpname";
                cmbInvoceTmp.ValueMember = "Id";
                cmbInvoceTmp.DataSource = listInvoiceTmp;
            }
        }

        /// <summary>
        /// Checks the printer choice for the current mode, builds a new record from the controls
        /// under the shared Id, writes the user config entries, saves through Presenter and closes.
        /// On a failed check it returns without saving anything.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            
            Bill_printSet printSet = new Bill_printSet();
            printSet.Id = Id;

            if(rdbMultiPrint.Checked)
            {
                if(rtbPrinter.Text =="")
                {
                    XtraMessageBox.Show("选择多台快递单打印机时，请选择相应的打印机", "操作提示");
                    return;
                }
            }
            else
            {
                // SelectedIndex is -1 when no printers were bound, for example after InitalView
                // found none.
                if(cmbPrinter.SelectedIndex <= -1)
                {
                    XtraMessageBox.Show("请选择单台打印机", "操作提示");
                    return;
                }
            }

            if(rdbOnePrint.Checked)
            {
                printSet.Usemultiprinter = false;
                printSet.Logisticsprinters = cmbPrinter.Text;
            }
            else
            {
                printSet.Usemultiprinter = true;
                printSet.Logisticsprinters = rtbPrinter.Text ;
            }

            // Both defaults are read from the combos' Id values.
            printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            printSet.Invoicetmpprinter = cmbInvoicePrint.Text;
            printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
            printSet.Modifytime = DateTime.Now;
            // Confirm always stores false for this flag.
            printSet.Fixlogisticsprintertotmp = false;

            // The ShipTemplate Printer config entry is written only when the new mode is single
            // and either the old mode was multi or the printer name changed. For example, old
            // single "P1" and new single "P2" writes "P2". Nothing is written for multi mode, or
            // when no record was loaded.
            if (_printSet != null)
            {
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

            //是否启用抖音快递单每家网店分配电子面单信息
            if (rdbAllDYDDShop.Checked)
            {
                // Stored as the text "false" or "true", which InitalView compares against "true".
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDYDDDzmdShop", "IsSetDYDDDzmdShopValue", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDYDDDzmdShop", "IsSetDYDDDzmdShopValue", "true");
            }

            // Both the placeholder (-1) and no selection are stored as an empty string; any other
            // shop is stored as its Id text.
            if (cmbDYDDShop.SelectedValue != null)
            {
                if(cmbDYDDShop.SelectedValue.ToString() == "-1")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceDYDDShop", "ChoiceDYDDShopid", "");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceDYDDShop", "ChoiceDYDDShopid", cmbDYDDShop.SelectedValue.ToString());
                }
                
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceDYDDShop", "ChoiceDYDDShopid", "");
            }


            // The config writes above have already run by this point. The record, default sender
            // id and reminder flag are saved in that order before the form closes.
            Presenter.SavePrintSet(printSet);
            Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));
            Presenter.SetBuyerMessage(chkNotMess.Checked);
            this.Close();

            


        }

        /// <summary>
        /// When no record was saved before, Cancel still saves the current defaults in
        /// single-printer mode, so a later opening finds a record. When a record exists, nothing is
        /// saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Relies on InitalView having run first; Cancel stays usable so the form can still be
        /// closed.
        /// </summary>
        private void PrintSetView_Load(object sender, EventArgs e)
        {
            if (!HasPrinter)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                btnConfirm.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the sender combo with Beans whose Value is the Id as a string, so callers must
        /// select by string. The last sender flagged Isdefault is selected; if none is flagged, the
        /// first is. A null or empty list leaves the combo as it was.
        /// </summary>
        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            if (listDelivers != null && listDelivers.Count > 0)
            {
                List<Renrafen.CommonUtil.Bean> list = new List<Renrafen.CommonUtil.Bean>();
                Renrafen.CommonUtil.Bean bean = null;
                string defaultId = string.Empty;

                foreach (Bill_deliveryAddress deliver in listDelivers)
                {
                    

                    bean = new Renrafen.CommonUtil.Bean();
                    // Display format is name,province+city,district, followed by a mobile label
                    // and the number, each part trimmed.
                    bean.Name = deliver.Deliveryname + "," + deliver.Province.Trim() + deliver.City.Trim() + "," + deliver.District.Trim() + ",手机" + deliver.Mobile.Trim();
                    bean.Value = deliver.Id.ToString();
                    list.Add(bean);

                    if(deliver.Isdefault)
                    {
                        defaultId = deliver.Id.ToString();
                    }
                }

                cmbDeliver.DisplayMember = "Name";
                cmbDeliver.ValueMember = "Value";
                cmbDeliver.DataSource = list;

                if (defaultId.Length > 0)
                {
                    cmbDeliver.SelectedValue = defaultId;
                }
                else
                {
                    cmbDeliver.SelectedIndex = 0;
                }
                
            }
        }

        /// <summary>
        /// Opens the presenter's view for assigning shops in per-shop mode.
        /// </summary>
        private void btnSetShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowSetShopView();
        }

        /// <summary>
        /// Per-shop mode: the single-shop combo is disabled and the assignment button enabled, the
        /// reverse of rdbAllDYDDShop_Click.
        /// </summary>
        private void rdbSetDYDDShop_Click(object sender, EventArgs e)
        {
            cmbDYDDShop.Enabled = false;
            btnSetDYDDShop.Enabled = true;
        }

        /// <summary>
        /// Keeps the select-printer button usable only in multi-printer mode.
        /// </summary>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            btnSelectPrinter.Enabled = false;
            rdbMultiPrint.Checked = false;
        }

        private void btnSetPddShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowPddSetShopView();
        }

        /// <summary>
        /// All-shops mode: the single-shop combo is enabled and the assignment button disabled.
        /// </summary>
        private void rdbAllDYDDShop_Click(object sender, EventArgs e)
        {
            cmbDYDDShop.Enabled = true;
            btnSetDYDDShop.Enabled = false;

        }

        private void rdbSetDYDDShop_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables the multi-printer picker, the reverse of rdbOnePrint_Click.
        /// </summary>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            rdbOnePrint.Checked = false;
            btnSelectPrinter.Enabled = true;
        }

        /// <summary>
        /// Queries printers again at click time, not from InitalView's list. On OK the dialog's
        /// printer string goes to both rtbPrinter, which Confirm reads, and _printSet, which is
        /// created if it does not exist.
        /// </summary>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            IList<string> listPrinters = Presenter.GetPrinters();
            if (listPrinters==null || listPrinters.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                return;
            }

            SelectShipPtinterView view = new SelectShipPtinterView();
            view.InitalView(listPrinters);
            if(view.ShowDialog()==DialogResult.OK)
            {
                if (_printSet == null)
                {
                    _printSet = new Bill_printSet();
                }
                _printSet.Logisticsprinters = view.printers;
                rtbPrinter.Text = view.printers;
            }
        }

      
    }
}
