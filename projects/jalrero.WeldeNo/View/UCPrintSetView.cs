/*
 * Builds a WinForms settings panel for printing shipping labels and invoices, and persists what
 * the user picks. InitalView fills the controls from a saved Bill_printSet, from lists the caller
 * passes in, and from user config read through ToolServer. The click handlers open modal dialogs
 * and refresh the controls from their results. SaveSetData reads the controls back into a new
 * Bill_printSet and into config entries. The static Id carries the saved record id from InitalView
 * to SaveSetData, so InitalView should run first, and the three presenter fields must be set
 * before any handler or save runs because they are called directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.WeldeNo.View
{
    /// <summary>
    /// User control holding the printer, template, sender and per-platform shop choices; it keeps
    /// no state beyond its controls and the public fields below.
    /// </summary>
    public class UCPrintSetView : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance; InitalView sets it and SaveSetData copies it
        /// into the record it saves, which is 0 when no settings existed.
        /// </summary>
        public static int Id = 0;
        /// <summary>
        /// Settings passed to InitalView, or created by btnSelectPrinter_Click or CancelSet;
        /// SaveSetData compares against it to decide whether the single-printer config entry must
        /// be rewritten.
        /// </summary>
        public Bill_printSet _printSet = null;
        /// <summary>
        /// Printer-to-template mappings, loaded from the presenter on the first btnSetPrinter_Click
        /// when still null and replaced by the dialog result on OK.
        /// </summary>
        public IList<Bill_printerToTemplate> listPrinterToTmp = null;
        /// <summary>
        /// Supplies printers, templates, delivery addresses and the save calls; used without a null
        /// check in the handlers and in SaveSetData.
        /// </summary>
        public IPrintSetPresenter Presenter;
        /// <summary>
        /// Handed to ManageDeleveryView, whose Start call runs the sender-address dialog.
        /// </summary>
        public IManageDeleveryPresenter ManDeleveryPresenter;
        /// <summary>
        /// Handed to InvoiceTemplateManageView and used afterwards to reload all invoice templates.
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.SimpleButton btnSetDYShop;
        private System.Windows.Forms.RadioButton rdbDYSetMore;
        private System.Windows.Forms.RadioButton rdbDYSetOnly;
        private System.Windows.Forms.ComboBox cmbDYShop;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelPddChoiceShop;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbPddShop;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.RadioButton rdbOnePrint;
        private System.Windows.Forms.Panel panelChoiceShop;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.ComboBox cmbWJChoiceShop;
        private System.Windows.Forms.RadioButton rdbSetTBShop;
        private System.Windows.Forms.RadioButton rdbAllTBShop;
        private DevExpress.XtraEditors.SimpleButton btnSetShop;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbChoiceShop;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkNotMess;
        private System.Windows.Forms.ComboBox cmbPrinter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdbMultiPrint;
        private System.Windows.Forms.Panel panelMatch;
        private DevExpress.XtraEditors.SimpleButton btnSetPrinter;
        private System.Windows.Forms.RichTextBox rtbMatchShip;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rdbFixed;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rdbNoFixed;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RichTextBox rtbPrinter;
        private DevExpress.XtraEditors.SimpleButton btnSelectPrinter;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.SimpleButton btnInvoice;
        private System.Windows.Forms.RichTextBox rtbShipTemplate;
        private System.Windows.Forms.ComboBox cmbInvoceTmp;
        private DevExpress.XtraEditors.SimpleButton btnShip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbInvoicePrint;
        private System.Windows.Forms.ComboBox cmbShipTemplate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton btnDeliver;
        private System.Windows.Forms.ComboBox cmbDeliver;

        /// <summary>
        /// Becomes false when InitalView gets no printer names; this class only sets it and leaves
        /// any use of it to the caller.
        /// </summary>
        public bool HasPrinter = true;
        
        /// <summary>
        /// After the designer layout, forces single-printer and fixed-mapping modes as defaults and
        /// locks the three rich text boxes, which are then changed only by code after dialogs.
        /// </summary>
        public UCPrintSetView()
        {
            InitializeComponent();
            rtbPrinter.ReadOnly = true;
            rtbShipTemplate.ReadOnly = true;
            rtbMatchShip.ReadOnly = true;
            this.panelMatch.Visible = false;
            btnSelectPrinter.Enabled = false;
            this.rdbOnePrint.Checked = true;
            this.rdbFixed.Checked = true;
            this.btnSetPrinter.Enabled = false;
            
            // Keeps printer names that look like web addresses from being shown as links.
            rtbPrinter.DetectUrls = false;
        }


        /// <summary>
        /// Fills every control in a fixed order: printers, sender addresses, shipping templates,
        /// mapping text, invoice templates, then the saved settings override the defaults, then the
        /// shop combos read from config. A null printSet leaves the constructor defaults in place.
        /// </summary>
        public void InitalView(Bill_printSet printSet,IList<Bill_deliveryAddress> listDelivers,
            IList<Sys_shipTemplate> listShipTemplate,IList<string> listPrinters,
            IList<Bill_printerToTemplate> listPrinterToTem,IList<Sys_invoiceTmp> listInvoiceTmp)
        {
            this._printSet = printSet;
            // Resets the shared Id on every call, so a null printSet makes the next save use id 0.
            UCPrintSetView.Id = printSet != null ? printSet.Id : 0;
            if (listPrinters != null && listPrinters.Count > 0)
            {
                // Two separate lists hold the same Bean objects, so the two combo boxes get
                // separate binding managers and keep independent selections.
                List<Bean> listPrinter = new List<Bean>();
                List<Bean> listPrinter1 = new List<Bean>();
                Bean bean = null;
                foreach (string printer in listPrinters)
                {
                    bean = new Bean();
                    bean.Name = printer;
                    bean.Value = printer;
                    listPrinter.Add(bean);
                    listPrinter1.Add(bean);
                }
                this.cmbPrinter.DisplayMember = "Name";
                this.cmbPrinter.ValueMember = "Value";
                this.cmbPrinter.DataSource = listPrinter;
                this.cmbPrinter.SelectedIndex = 0;

                this.cmbInvoicePrint.DisplayMember = "Name";
                this.cmbInvoicePrint.ValueMember = "Value";
                this.cmbInvoicePrint.DataSource = listPrinter1;
                this.cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                // With no printers both printer combos stay unbound and SaveSetData's
                // single-printer check finds SelectedIndex -1.
                HasPrinter = false;
            }
            InitalDeliverInfo(listDelivers);
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                // Joins template names with ';' and drops the trailing one, e.g. templates X and Y
                // give "X;Y".
                string str = string.Empty;
                foreach (Sys_shipTemplate shipTemplate in listShipTemplate)
                {
                    str += shipTemplate.ShipTemplateName + ";";
                }
                this.rtbShipTemplate.Text = str.TrimEnd(';');
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listShipTemplate;
                this.cmbShipTemplate.SelectedIndex = 0;
            }
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                string str = string.Empty;
                foreach (Bill_printerToTemplate printerToTem in listPrinterToTem)
                {
                    // Each mapping is shown as "printer-->template", joined with ';', e.g.
                    // "P1-->X;P2-->Y"; btnSetPrinter_Click rebuilds this text in the same format.
                    str += printerToTem.Printers + "-->" + printerToTem.Logisticstmpname + ";";
                }
                this.rtbMatchShip.Text = str.TrimEnd(';');
            }

            this.cmbInvoceTmp.DisplayMember = "Tmpname";
            this.cmbInvoceTmp.ValueMember = "Id";
            this.cmbInvoceTmp.DataSource = listInvoiceTmp;
            if (listInvoiceTmp.Count > 0)
            {
                this.cmbInvoceTmp.SelectedIndex = 0;
            }

            // The default "true" means a user with no stored value gets the box checked.
            bool ret = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("IxvonexOrderPrint", "SetBuyerMessage", "Show", "true"));
            this.chkNotMess.Checked = ret;

            // Selects the template named "新简洁发货单" when present; the loop does not break, so with
            // duplicate names the last one wins.
            if (listInvoiceTmp.Count>0)
            {
                for (int i = 0; i < listInvoiceTmp.Count; i++)
                {
                    if (listInvoiceTmp[i].Tmpname == "新简洁发货单")
                    {
                        this.cmbInvoceTmp.SelectedValue = listInvoiceTmp[i].Id;
                    }
                }
            }


            if (printSet != null)
            {
                Id = printSet.Id;
                // Multi-printer mode shows the mapping panel and puts the saved ';'-separated
                // printer list into rtbPrinter; single mode selects the saved name in cmbPrinter
                // by its text.
                if (printSet.Usemultiprinter)
                {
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

                // Picks the saved default shipping template by Id.
                cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                // The saved invoice template wins over the preferred one, unless it no longer exists.
                int invoiceTmpIndex = this.cmbInvoceTmp.SelectedIndex;
                this.cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                // Example: if the saved template id is 7 and no template has id 7 any more,
                // SelectedIndex becomes -1 and the index chosen earlier is put back.
                if (this.cmbInvoceTmp.SelectedIndex < 0)
                {
                    this.cmbInvoceTmp.SelectedIndex = invoiceTmpIndex;
                }
                this.cmbInvoicePrint.Text = printSet.Invoicetmpprinter;
                // rdbFixed is only checked here; the mapping button becomes usable when the
                // multi-printer panel is also shown.
                if (printSet.Fixlogisticsprintertotmp)
                {
                    this.rdbFixed.Checked = true;
                    this.btnSetPrinter.Enabled = true;
                }
                else
                {
                    this.rdbNoFixed.Checked = true;
                    rdbFixed.Checked = false;
                    this.btnSetPrinter.Enabled = false;
                }                
            }
            bool ischecked = false;
            // The same pattern repeats for four shop groups: fetch the shops for one system id,
            // prepend a placeholder with Id -1, then restore the stored shop id from config. A
            // stored id that is no longer in the list is cleared from config at once.
            int[] sysids = {1};
            IList<Sys_shop> shoplist = ToolServer.ShopData.GetShopsBySys(sysids);

            string Shopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
           
            if (shoplist.Count > 0)
            {
                Sys_shop s = new Sys_shop();
                s.Name = "请选择";
                s.Id = -1;
                // The placeholder at index 0 with Id -1 is what SaveSetData turns back into an
                // empty config value.
                shoplist.Insert(0,s);
                panelChoiceShop.Visible = true;
                cmbChoiceShop.DisplayMember = "Name";
                cmbChoiceShop.ValueMember = "Id";
                cmbChoiceShop.DataSource = shoplist;
                if (string.IsNullOrEmpty(Shopid))
                {
                    cmbChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop s4 in shoplist)
                    {
                           // A stored id must parse as an integer, since Convert.ToInt32 is
                           // applied to the config string.
                           if (Convert.ToInt32(Shopid)==s4.Id)
                            {
                                ischecked = true;
                                break;
                            }
                    }
                    if (ischecked)
                    {
                        cmbChoiceShop.SelectedValue = Convert.ToInt32(Shopid);
                    }
                    else
                    {
                        cmbChoiceShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");

                    }
                }
            }
            else
            {
                // The panel holds both this group's combo and cmbWJChoiceShop; the next block
                // makes it visible again when it finds any shops.
                panelChoiceShop.Visible = false;
            }



            ///京东

            bool ischecked1 = false;
            // Fills cmbWJChoiceShop from shops of system id 9 and the "WJChoiceShop" config key,
            // using the same placeholder and stale-id rules.
            int[] sysids1 = { 9 };
            IList<Sys_shop> shoplist1 = ToolServer.ShopData.GetShopsBySys(sysids1);

            string WJShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");

            if (shoplist1.Count > 0)
            {
                Sys_shop s = new Sys_shop();
                s.Name = "请选择";
                s.Id = -1;
                shoplist1.Insert(0, s);
                panelChoiceShop.Visible = true;
                cmbWJChoiceShop.DisplayMember = "Name";
                cmbWJChoiceShop.ValueMember = "Id";
                cmbWJChoiceShop.DataSource = shoplist1;
                if (string.IsNullOrEmpty(WJShopid))
                {
                    cmbWJChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop s4 in shoplist1)
                    {
                        if (Convert.ToInt32(WJShopid) == s4.Id)
                        {
                            ischecked1 = true;
                            break;
                        }
                    }
                    if (ischecked1)
                    {
                        cmbWJChoiceShop.SelectedValue = Convert.ToInt32(WJShopid);
                    }
                    else
                    {
                        cmbWJChoiceShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");

                    }
                }
            }

           ///拼多多

            bool ischecked2 = false;
            // Fills cmbPddShop from shops of system id 26; it is bound whatever
            // PddCheck.GetPddShow later returns, and only the panel visibility depends on that
            // call.
            int[] sysids2 = { 26 };
            IList<Sys_shop> shoplist2 = ToolServer.ShopData.GetShopsBySys(sysids2);

            string PddShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");

            if (shoplist2.Count > 0)
            {
                Sys_shop s = new Sys_shop();
                s.Name = "请选择";
                s.Id = -1;
                shoplist2.Insert(0, s);
                cmbPddShop.DisplayMember = "Name";
                cmbPddShop.ValueMember = "Id";
                cmbPddShop.DataSource = shoplist2;
                if (string.IsNullOrEmpty(PddShopid))
                {
                    cmbPddShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop s4 in shoplist2)
                    {
                        if (Convert.ToInt32(PddShopid) == s4.Id)
                        {
                            ischecked2 = true;
                            break;
                        }
                    }
                    if (ischecked2)
                    {
                        cmbPddShop.SelectedValue = Convert.ToInt32(PddShopid);
                    }
                    else
                    {
                        cmbPddShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", "");

                    }
                }
            }


            // Panel visibility depends only on PddCheck.GetPddShow, not on whether any shops were
            // found.
            if (PddCheck.GetPddShow())
            {
                panelPddChoiceShop.Visible = true;
            }
            else
            {
                panelPddChoiceShop.Visible = false;
            }

            //抖音

            bool ischecked3 = false;
            // Fills cmbDYShop from shops of system id 50 under the "MELLEDORChoiceShop" config
            // key.
            int[] sysids3 = { 50 };
            IList<Sys_shop> shoplist3 = ToolServer.ShopData.GetShopsBySys(sysids3);

            string DYShopid = ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");

            if (shoplist3.Count > 0)
            {
                Sys_shop s = new Sys_shop();
                s.Name = "请选择";
                s.Id = -1;
                shoplist3.Insert(0, s);
                cmbDYShop.DisplayMember = "Name";
                cmbDYShop.ValueMember = "Id";
                cmbDYShop.DataSource = shoplist3;
                if (string.IsNullOrEmpty(DYShopid))
                {
                    cmbDYShop.SelectedIndex = 0;
                }
                else
                {
                    foreach (Sys_shop s4 in shoplist3)
                    {
                        if (Convert.ToInt32(DYShopid) == s4.Id)
                        {
                            ischecked3 = true;
                            break;
                        }
                    }
                    if (ischecked3)
                    {
                        cmbDYShop.SelectedValue = Convert.ToInt32(DYShopid);
                    }
                    else
                    {
                        cmbDYShop.SelectedIndex = 0;
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");

                    }
                }
            }

            // Only the exact string "true" selects per-shop mode; any other stored value, or none,
            // gives the single-shop mode with the combo enabled.
            string IsSetMELLEDORShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");

            if (IsSetMELLEDORShop == "true")
            {
                rdbDYSetOnly.Checked = false;
                cmbDYShop.Enabled = false;
                rdbDYSetMore.Checked = true;
                btnSetDYShop.Enabled = true;
            }
            else
            {
                rdbDYSetOnly.Checked = true;
                cmbDYShop.Enabled = true;
                rdbDYSetMore.Checked = false;
                btnSetDYShop.Enabled = false;
            }            
        }

        /// <summary>
        /// Binds cmbDeliver to display strings built from each address, with the address Id as a
        /// string value. A null or empty list leaves the combo as it was.
        /// </summary>
        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            if (listDelivers != null && listDelivers.Count > 0)
            {
                List<Bean> listBean = new List<Bean>();
                Bean bean = null;
                string defaultId = string.Empty;
                foreach (Bill_deliveryAddress delivery in listDelivers)
                {
                    bean = new Bean();
                    // Example: name "A", province "P ", city " C", district "D", mobile "M" give
                    // "A,PC,D,手机M"; Province, City, District and Mobile are trimmed, the name is
                    // not.
                    bean.Name = delivery.Deliveryname + ","
                        + delivery.Province.Trim() + delivery.City.Trim() + "," + delivery.District.Trim() + ",手机"
                        + delivery.Mobile.Trim();
                    bean.Value = delivery.Id.ToString();
                    listBean.Add(bean);
                    // If several addresses are flagged default, the last one is selected; if none
                    // is, the first is.
                    if (delivery.Isdefault)
                    {
                        defaultId = delivery.Id.ToString();
                    }
                }
                this.cmbDeliver.DisplayMember = "Name";
                this.cmbDeliver.ValueMember = "Value";
                this.cmbDeliver.DataSource = listBean;
                if (defaultId.Length <= 0)
                {
                    cmbDeliver.SelectedIndex = 0;
                }
                else
                {
                    cmbDeliver.SelectedValue = defaultId;
                }
            }
        }

        /// <summary>
        /// Hides the mapping panel and disables printer selection; btnSetPrinter's enabled state is
        /// left as it is because the panel hides it anyway.
        /// </summary>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            this.btnSelectPrinter.Enabled = false;
            this.rdbMultiPrint.Checked = false;
            this.panelMatch.Visible = false;
        }

        /// <summary>
        /// Shows the mapping panel; the mapping button is enabled only when fixed mapping is
        /// chosen.
        /// </summary>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            this.rdbOnePrint.Checked = false;
            this.btnSelectPrinter.Enabled = true;
            this.panelMatch.Visible = true;
            if (this.rdbFixed.Checked)
            {
                this.btnSetPrinter.Enabled = true;
            }
        }

        /// <summary>
        /// Lets the user pick several printers from those the presenter reports, and stores the
        /// result as the ';'-separated text that btnSetPrinter_Click splits. No printers means a
        /// message and no dialog.
        /// </summary>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            IList<string> listPrinters = Presenter.GetPrinters();
            if (listPrinters == null || listPrinters.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装", "操作提示");
                return;
            }
            SelectShipPtinterView view = new SelectShipPtinterView();
            view.InitalView(listPrinters);
            if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Creates _printSet here when none exists, which also stops CancelSet from saving
                // defaults later.
                if(this._printSet==null)
                    this._printSet = new Bill_printSet();
                this._printSet.Logisticsprinters = view.printers;

                // A different printer set makes the shown mappings refer to old printers, so their
                // text is cleared; SaveSetData in fixed mode then rejects the empty mapping.
                if (view.printers != this.rtbPrinter.Text)
                {
                    rtbMatchShip.Text = string.Empty;
                }
                this.rtbPrinter.Text = view.printers;
            }
        }

        /// <summary>
        /// Rebinds the default-template combo to the subset chosen in the dialog, then tries to
        /// reselect the previous template by its display text.
        /// </summary>
        private void btnShip_Click(object sender, EventArgs e)
        {
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = Presenter;
            IList<Sys_shipTemplate> listShipTemplate = Presenter.GetUserShipTemplate();
            view.InitalView(listShipTemplate);
            if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                List<Sys_shipTemplate> listUseShipTemplate = view.listUsesShipTemplate;
                string txt = this.cmbShipTemplate.Text;
                string shipName = string.Empty;
                foreach (Sys_shipTemplate shipTem in listUseShipTemplate)
                {
                    // Joins names with a full-width '，' here, unlike the ';' InitalView uses for
                    // the same box.
                    shipName += shipTem.ShipTemplateName + "，";
                }
                shipName = shipName.TrimEnd('，');

                this.rtbShipTemplate.Text = shipName;
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listUseShipTemplate;
                this.cmbShipTemplate.Text = txt;
            }
        }

        /// <summary>
        /// Runs the sender-address dialog through the delivery presenter; when Start hands back an
        /// address, reloads the list and selects that address by its Id string, the Value format
        /// InitalDeliverInfo binds.
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = ManDeleveryPresenter;
            Bill_deliveryAddress delivery = null;
            view.Presenter.Start(out delivery);
            if (delivery != null)
            {
                IList<Bill_deliveryAddress> listDelivers = Presenter.GetDelivers();
                InitalDeliverInfo(listDelivers);
                cmbDeliver.SelectedValue = delivery.Id.ToString();
            }
        }

        /// <summary>
        /// On OK, rebinds the invoice-template combo to the full list from the invoice presenter;
        /// no saved or preferred template is reselected.
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = InvoiceTmpPresenter;
            view.InitalView();
            if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            { 
                // 刷新发货单模版
                IList<Sys_invoiceTmp> listInvpoiceTmp = this.InvoiceTmpPresenter.GetAllInvoiceTem();
                this.cmbInvoceTmp.DisplayMember = "Tmpname";
                this.cmbInvoceTmp.ValueMember = "Id";
                this.cmbInvoceTmp.DataSource = listInvpoiceTmp;
            }
        }

        /// <summary>
        /// Single-shop mode: the shop combo is editable and the per-shop assignment button is
        /// disabled.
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

        /// <summary>
        /// Delegates the per-shop assignment dialog to the presenter; nothing on this control is
        /// refreshed afterwards.
        /// </summary>
        private void btnSetShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowSetShopView();
        }


        /// <summary>
        /// Same enable toggle as the first shop group, for cmbDYShop and btnSetDYShop; SaveSetData
        /// stores which of the two radio buttons is checked.
        /// </summary>
        private void rdbDYSetOnly_Click(object sender, EventArgs e)
        {
            cmbDYShop.Enabled = true;
            btnSetDYShop.Enabled = false;
        }

        private void rdbDYSetMore_Click(object sender, EventArgs e)
        {
            cmbDYShop.Enabled = false;
            btnSetDYShop.Enabled = true;
        }

        private void btnSetDYShop_Click(object sender, EventArgs e)
        {
            Presenter.ShowMELLEDORSetShopView();
        }

        /// <summary>
        /// Opens the printer-to-template mapping dialog. It requires a printer list and at least
        /// one shipping template, passes the printers split on ';' (e.g. "P1;P2" gives two entries)
        /// and rewrites rtbMatchShip from the result.
        /// </summary>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            if (rtbPrinter.Text == "")
            {
                 DevExpress.XtraEditors.XtraMessageBox.Show("请先选择多台打印快递单的打印机", "操作提示");
                                   return;
 
            }
            string[] printers = this.rtbPrinter.Text.Split(';');
            IList<Sys_shipTemplate> listShipTemplate = Presenter.GetUserShipTemplate();
            if (listShipTemplate == null || listShipTemplate.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("您尚未创建快递单模板，请先创建", "操作提示");
                return;
            }
            // Loaded once and then reused, so changes made elsewhere after the first load are not
            // picked up until the field is reset.
            if (this.listPrinterToTmp == null)
            {
                this.listPrinterToTmp = Presenter.GetAllPrinterToTmp();
            }
            PrinterToShipTemplateView view = new PrinterToShipTemplateView();
            view.Presenter = Presenter;
            view.InitalView(printers, listShipTemplate, this.listPrinterToTmp);
            if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.listPrinterToTmp = view.listPrinterToTemplate;
                string txt = string.Empty;
                foreach (Bill_printerToTemplate printerToTmp in listPrinterToTmp)
                {
                    txt += printerToTmp.Printers + "-->" + printerToTmp.Logisticstmpname + ";";
                }
                this.rtbMatchShip.Text = txt.TrimEnd(';');
            }
        }

        /// <summary>
        /// Random mode needs no mapping, so the mapping button is disabled.
        /// </summary>
        private void rdbNoFixed_Click(object sender, EventArgs e)
        {
            this.rdbFixed.Checked = false;
            this.btnSetPrinter.Enabled = false;
        }

        /// <summary>
        /// Fixed mode enables the mapping button; SaveSetData then requires non-empty mapping text.
        /// </summary>
        private void rdbFixed_Click(object sender, EventArgs e)
        {
            this.rdbNoFixed.Checked = false;
            this.btnSetPrinter.Enabled = true;
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        public void SaveSetData()
        {
            // Validates, builds a new Bill_printSet from the controls, writes the config entries,
            // then calls the presenter's three save methods. Any exception is logged and
            // swallowed, so the caller is not told about failures, and config writes already done
            // stay in place.
            try
            {
                Bill_printSet printSet = new Bill_printSet();
                printSet.Id = UCPrintSetView.Id;
                // Failed validation shows a message and returns before anything is written.
                if (this.rdbMultiPrint.Checked)
                {
                    if (this.rtbPrinter.Text == "")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("选择多台快递单打印机时，请选择相应的打印机", "操作提示");
                        return;
                    }
                    if (this.rdbFixed.Checked && this.rtbMatchShip.Text == "")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("选择多台打印机对应的快递单模板", "操作提示");
                        return;
                    }
                }
                else
                {
                    if (this.cmbPrinter.SelectedIndex <= -1)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("请选择单台打印机", "操作提示");
                        return;
                    }
                }
                // Single mode stores the selected printer name; multi mode stores the
                // ';'-separated rtbPrinter text in the same field.
                if (this.rdbOnePrint.Checked)
                {
                    printSet.Usemultiprinter = false;
                    printSet.Logisticsprinters = this.cmbPrinter.Text;
                }
                else
                {
                    printSet.Usemultiprinter = true;
                    printSet.Logisticsprinters = this.rtbPrinter.Text;
                }
                // DataConvert turns the combo values into ints; an unbound or empty combo gives a
                // null SelectedValue here.
                printSet.Defaultlogisticsid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                printSet.Invoicetmpprinter = this.cmbInvoicePrint.Text;
                printSet.Defaultinvoicetmpid = DataConvert.ToInt(this.cmbInvoceTmp.SelectedValue);
                printSet.Modifytime = DateTime.Now;
                printSet.Fixlogisticsprintertotmp = false;
                if (this.rdbFixed.Checked)
                {
                    printSet.Fixlogisticsprintertotmp = true;
                }
                // The shared printer config entry is rewritten only when switching from multi to
                // single mode, or when the single printer name changed; with no previous settings
                // it is not written at all.
                if (_printSet != null)
                {
                    if (!printSet.Usemultiprinter && _printSet.Usemultiprinter)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);
                    }
                    else if (!printSet.Usemultiprinter && !_printSet.Usemultiprinter
                        && printSet.Logisticsprinters != this._printSet.Logisticsprinters)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", printSet.Logisticsprinters);
                    }
                }
                // Written as "false" on every save; the rdbAllTBShop and rdbSetTBShop buttons only
                // toggle controls and are not read here.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetDzmdShop", "IsSetDzmdShopValue", "false");

          

                
                // For each shop combo, the placeholder value -1 or an unbound combo stores an
                // empty string; any other value stores the shop id as text, which InitalView
                // parses back.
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

                // Stored as "true" or "false", the exact strings InitalView compares against when
                // restoring the mode.
                if (rdbDYSetOnly.Checked)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "true");
                }

                if (cmbDYShop.SelectedValue != null)
                {
                    if (cmbDYShop.SelectedValue.ToString() == "-1")
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");
                    }
                    else
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", cmbDYShop.SelectedValue.ToString());

                    }
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", "");

                }
          
                // The presenter calls come after all config writes, so a failure here leaves the
                // config saved but the print settings possibly not.
                Presenter.SavePrintSet(printSet);
                Presenter.SaveDefaultDeliver(DataConvert.ToInt(cmbDeliver.SelectedValue));
                Presenter.SetBuyerMessage(chkNotMess.Checked);
            }
            catch (Exception e)
            {
                Log.WriteLog("保存设置报错，" + e);
            }
        }

        /// <summary>
        /// 取消设置，用以首次安装时使用
        /// </summary>
        public void CancelSet()
        {
            // Saves a minimal single-printer record from the current combo selections, only when
            // no settings exist yet; any existing _printSet, including one made by
            // btnSelectPrinter_Click, means nothing is saved.
            if (this._printSet == null)
            {
                this._printSet = new Bill_printSet();
                this._printSet.Usemultiprinter = false;
                this._printSet.Logisticsprinters = this.cmbPrinter.Text;
                this._printSet.Defaultinvoicetmpid = DataConvert.ToInt(this.cmbInvoceTmp.SelectedValue);
                this._printSet.Defaultlogisticsid = DataConvert.ToInt(this.cmbShipTemplate.SelectedValue);
                this._printSet.Modifytime = DateTime.Now;
                Presenter.SavePrintSet(this._printSet);
            }
        }

        /// <summary>
        /// Standard dispose; components is never assigned in this class, so only the base disposal
        /// does work.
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
        /// Creates and places every control and wires the click handlers by name, so renaming a
        /// handler means changing it here too; panelMatch starts hidden, and rdbSetTBShop and
        /// btnSetShop are never shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.btnSetDYShop = new DevExpress.XtraEditors.SimpleButton();
            this.rdbDYSetMore = new System.Windows.Forms.RadioButton();
            this.rdbDYSetOnly = new System.Windows.Forms.RadioButton();
            this.cmbDYShop = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelPddChoiceShop = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbPddShop = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.rdbOnePrint = new System.Windows.Forms.RadioButton();
            this.panelChoiceShop = new System.Windows.Forms.Panel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.cmbWJChoiceShop = new System.Windows.Forms.ComboBox();
            this.rdbSetTBShop = new System.Windows.Forms.RadioButton();
            this.rdbAllTBShop = new System.Windows.Forms.RadioButton();
            this.btnSetShop = new DevExpress.XtraEditors.SimpleButton();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbChoiceShop = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkNotMess = new System.Windows.Forms.CheckBox();
            this.cmbPrinter = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rdbMultiPrint = new System.Windows.Forms.RadioButton();
            this.panelMatch = new System.Windows.Forms.Panel();
            this.btnSetPrinter = new DevExpress.XtraEditors.SimpleButton();
            this.rtbMatchShip = new System.Windows.Forms.RichTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.rdbFixed = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rdbNoFixed = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.rtbPrinter = new System.Windows.Forms.RichTextBox();
            this.btnSelectPrinter = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.btnInvoice = new DevExpress.XtraEditors.SimpleButton();
            this.rtbShipTemplate = new System.Windows.Forms.RichTextBox();
            this.cmbInvoceTmp = new System.Windows.Forms.ComboBox();
            this.btnShip = new DevExpress.XtraEditors.SimpleButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbInvoicePrint = new System.Windows.Forms.ComboBox();
            this.cmbShipTemplate = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnDeliver = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDeliver = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panelPddChoiceShop.SuspendLayout();
            this.panelChoiceShop.SuspendLayout();
            this.panelMatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(13, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(278, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "请在开始打印之前，先完成以下打印设置";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.btnSetDYShop);
            this.panel2.Controls.Add(this.rdbDYSetMore);
            this.panel2.Controls.Add(this.rdbDYSetOnly);
            this.panel2.Controls.Add(this.cmbDYShop);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Location = new System.Drawing.Point(8, 499);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(729, 78);
            this.panel2.TabIndex = 51;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label17.ForeColor = System.Drawing.Color.DarkViolet;
            this.label17.Location = new System.Drawing.Point(173, 9);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(310, 14);
            this.label17.TabIndex = 44;
            this.label17.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // btnSetDYShop
            // 
            this.btnSetDYShop.Location = new System.Drawing.Point(273, 54);
            this.btnSetDYShop.Name = "btnSetDYShop";
            this.btnSetDYShop.Size = new System.Drawing.Size(125, 23);
            this.btnSetDYShop.TabIndex = 43;
            this.btnSetDYShop.Text = "分配可打印店铺";
            this.btnSetDYShop.Click += new System.EventHandler(this.btnSetDYShop_Click);
            // 
            // rdbDYSetMore
            // 
            this.rdbDYSetMore.AutoSize = true;
            this.rdbDYSetMore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbDYSetMore.Location = new System.Drawing.Point(30, 54);
            this.rdbDYSetMore.Name = "rdbDYSetMore";
            this.rdbDYSetMore.Size = new System.Drawing.Size(205, 18);
            this.rdbDYSetMore.TabIndex = 43;
            this.rdbDYSetMore.TabStop = true;
            this.rdbDYSetMore.Text = "设置不同店铺用不同抖音店铺打印";
            this.rdbDYSetMore.UseVisualStyleBackColor = true;
            this.rdbDYSetMore.Click += new System.EventHandler(this.rdbDYSetMore_Click);
            // 
            // rdbDYSetOnly
            // 
            this.rdbDYSetOnly.AutoSize = true;
            this.rdbDYSetOnly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbDYSetOnly.Location = new System.Drawing.Point(30, 30);
            this.rdbDYSetOnly.Name = "rdbDYSetOnly";
            this.rdbDYSetOnly.Size = new System.Drawing.Size(229, 18);
            this.rdbDYSetOnly.TabIndex = 42;
            this.rdbDYSetOnly.TabStop = true;
            this.rdbDYSetOnly.Text = "设置所有店铺都用同一个抖音店铺打印";
            this.rdbDYSetOnly.UseVisualStyleBackColor = true;
            this.rdbDYSetOnly.Click += new System.EventHandler(this.rdbDYSetOnly_Click);
            // 
            // cmbDYShop
            // 
            this.cmbDYShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDYShop.FormattingEnabled = true;
            this.cmbDYShop.Location = new System.Drawing.Point(273, 30);
            this.cmbDYShop.Name = "cmbDYShop";
            this.cmbDYShop.Size = new System.Drawing.Size(157, 20);
            this.cmbDYShop.TabIndex = 40;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(7, 7);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(140, 17);
            this.label20.TabIndex = 38;
            this.label20.Text = "I:抖音电子面单设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "A: 快递单打印设置";
            // 
            // panelPddChoiceShop
            // 
            this.panelPddChoiceShop.Controls.Add(this.label16);
            this.panelPddChoiceShop.Controls.Add(this.cmbPddShop);
            this.panelPddChoiceShop.Controls.Add(this.label19);
            this.panelPddChoiceShop.Location = new System.Drawing.Point(8, 465);
            this.panelPddChoiceShop.Name = "panelPddChoiceShop";
            this.panelPddChoiceShop.Size = new System.Drawing.Size(729, 28);
            this.panelPddChoiceShop.TabIndex = 47;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(165, 7);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(260, 17);
            this.label16.TabIndex = 41;
            this.label16.Text = "设置所有店铺都用同一个拼多多店铺打印";
            // 
            // cmbPddShop
            // 
            this.cmbPddShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPddShop.FormattingEnabled = true;
            this.cmbPddShop.Location = new System.Drawing.Point(429, 5);
            this.cmbPddShop.Name = "cmbPddShop";
            this.cmbPddShop.Size = new System.Drawing.Size(157, 20);
            this.cmbPddShop.TabIndex = 40;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(7, 7);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(159, 17);
            this.label19.TabIndex = 38;
            this.label19.Text = "H:拼多多电子面单设置";
            // 
            // rdbOnePrint
            // 
            this.rdbOnePrint.AutoSize = true;
            this.rdbOnePrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbOnePrint.Location = new System.Drawing.Point(42, 64);
            this.rdbOnePrint.Name = "rdbOnePrint";
            this.rdbOnePrint.Size = new System.Drawing.Size(244, 18);
            this.rdbOnePrint.TabIndex = 2;
            this.rdbOnePrint.TabStop = true;
            this.rdbOnePrint.Text = "我只用1台打印机,打印快递单,该打印机为";
            this.rdbOnePrint.UseVisualStyleBackColor = true;
            this.rdbOnePrint.Click += new System.EventHandler(this.rdbOnePrint_Click);
            // 
            // panelChoiceShop
            // 
            this.panelChoiceShop.Controls.Add(this.radioButton1);
            this.panelChoiceShop.Controls.Add(this.cmbWJChoiceShop);
            this.panelChoiceShop.Controls.Add(this.rdbSetTBShop);
            this.panelChoiceShop.Controls.Add(this.rdbAllTBShop);
            this.panelChoiceShop.Controls.Add(this.btnSetShop);
            this.panelChoiceShop.Controls.Add(this.label15);
            this.panelChoiceShop.Controls.Add(this.cmbChoiceShop);
            this.panelChoiceShop.Controls.Add(this.label14);
            this.panelChoiceShop.Location = new System.Drawing.Point(8, 344);
            this.panelChoiceShop.Name = "panelChoiceShop";
            this.panelChoiceShop.Size = new System.Drawing.Size(727, 117);
            this.panelChoiceShop.TabIndex = 37;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButton1.Location = new System.Drawing.Point(32, 61);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(229, 18);
            this.radioButton1.TabIndex = 45;
            this.radioButton1.Text = "设置所有店铺都用同一个京东店铺打印";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // cmbWJChoiceShop
            // 
            this.cmbWJChoiceShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWJChoiceShop.FormattingEnabled = true;
            this.cmbWJChoiceShop.Location = new System.Drawing.Point(267, 61);
            this.cmbWJChoiceShop.Name = "cmbWJChoiceShop";
            this.cmbWJChoiceShop.Size = new System.Drawing.Size(156, 20);
            this.cmbWJChoiceShop.TabIndex = 44;
            // 
            // rdbSetTBShop
            // 
            this.rdbSetTBShop.AutoSize = true;
            this.rdbSetTBShop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbSetTBShop.Location = new System.Drawing.Point(32, 85);
            this.rdbSetTBShop.Name = "rdbSetTBShop";
            this.rdbSetTBShop.Size = new System.Drawing.Size(205, 18);
            this.rdbSetTBShop.TabIndex = 43;
            this.rdbSetTBShop.Text = "设置不同店铺用不同淘宝店铺打印";
            this.rdbSetTBShop.UseVisualStyleBackColor = true;
            this.rdbSetTBShop.Visible = false;
            this.rdbSetTBShop.Click += new System.EventHandler(this.rdbSetTBShop_Click);
            // 
            // rdbAllTBShop
            // 
            this.rdbAllTBShop.AutoSize = true;
            this.rdbAllTBShop.Checked = true;
            this.rdbAllTBShop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbAllTBShop.Location = new System.Drawing.Point(32, 37);
            this.rdbAllTBShop.Name = "rdbAllTBShop";
            this.rdbAllTBShop.Size = new System.Drawing.Size(229, 18);
            this.rdbAllTBShop.TabIndex = 42;
            this.rdbAllTBShop.TabStop = true;
            this.rdbAllTBShop.Text = "设置所有店铺都用同一个淘宝店铺打印";
            this.rdbAllTBShop.UseVisualStyleBackColor = true;
            this.rdbAllTBShop.Click += new System.EventHandler(this.rdbAllTBShop_Click);
            // 
            // btnSetShop
            // 
            this.btnSetShop.Location = new System.Drawing.Point(267, 84);
            this.btnSetShop.Name = "btnSetShop";
            this.btnSetShop.Size = new System.Drawing.Size(125, 23);
            this.btnSetShop.TabIndex = 40;
            this.btnSetShop.Text = "分配可打印店铺";
            this.btnSetShop.Visible = false;
            this.btnSetShop.Click += new System.EventHandler(this.btnSetShop_Click);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label15.ForeColor = System.Drawing.Color.DarkViolet;
            this.label15.Location = new System.Drawing.Point(174, 14);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(313, 14);
            this.label15.TabIndex = 38;
            this.label15.Text = "备注：所有订单的电子面单信息从当前分配的网店中获取";
            // 
            // cmbChoiceShop
            // 
            this.cmbChoiceShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChoiceShop.FormattingEnabled = true;
            this.cmbChoiceShop.Location = new System.Drawing.Point(267, 37);
            this.cmbChoiceShop.Name = "cmbChoiceShop";
            this.cmbChoiceShop.Size = new System.Drawing.Size(156, 20);
            this.cmbChoiceShop.TabIndex = 36;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(7, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(162, 17);
            this.label14.TabIndex = 35;
            this.label14.Text = "G: 多店铺电子面单设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(63, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 14);
            this.label3.TabIndex = 3;
            // 
            // chkNotMess
            // 
            this.chkNotMess.AutoSize = true;
            this.chkNotMess.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkNotMess.Location = new System.Drawing.Point(172, 324);
            this.chkNotMess.Name = "chkNotMess";
            this.chkNotMess.Size = new System.Drawing.Size(170, 18);
            this.chkNotMess.TabIndex = 34;
            this.chkNotMess.Text = "打印时，是否进行备注提醒";
            this.chkNotMess.UseVisualStyleBackColor = true;
            // 
            // cmbPrinter
            // 
            this.cmbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinter.FormattingEnabled = true;
            this.cmbPrinter.Location = new System.Drawing.Point(312, 61);
            this.cmbPrinter.Name = "cmbPrinter";
            this.cmbPrinter.Size = new System.Drawing.Size(349, 20);
            this.cmbPrinter.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(15, 323);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 17);
            this.label4.TabIndex = 32;
            this.label4.Text = "F: 系统设置";
            // 
            // rdbMultiPrint
            // 
            this.rdbMultiPrint.AutoSize = true;
            this.rdbMultiPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbMultiPrint.Location = new System.Drawing.Point(42, 91);
            this.rdbMultiPrint.Name = "rdbMultiPrint";
            this.rdbMultiPrint.Size = new System.Drawing.Size(261, 18);
            this.rdbMultiPrint.TabIndex = 5;
            this.rdbMultiPrint.TabStop = true;
            this.rdbMultiPrint.Text = "我用多台打印机,同时打印快递单,该打印机有";
            this.rdbMultiPrint.UseVisualStyleBackColor = true;
            this.rdbMultiPrint.Click += new System.EventHandler(this.rdbMultiPrint_Click);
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
            this.panelMatch.Location = new System.Drawing.Point(10, 580);
            this.panelMatch.Name = "panelMatch";
            this.panelMatch.Size = new System.Drawing.Size(727, 149);
            this.panelMatch.TabIndex = 31;
            this.panelMatch.Visible = false;
            // 
            // btnSetPrinter
            // 
            this.btnSetPrinter.Location = new System.Drawing.Point(556, 96);
            this.btnSetPrinter.Name = "btnSetPrinter";
            this.btnSetPrinter.Size = new System.Drawing.Size(105, 23);
            this.btnSetPrinter.TabIndex = 32;
            this.btnSetPrinter.Text = "分配打印机";
            this.btnSetPrinter.Click += new System.EventHandler(this.btnSetPrinter_Click);
            // 
            // rtbMatchShip
            // 
            this.rtbMatchShip.Location = new System.Drawing.Point(67, 95);
            this.rtbMatchShip.Name = "rtbMatchShip";
            this.rtbMatchShip.Size = new System.Drawing.Size(486, 47);
            this.rtbMatchShip.TabIndex = 35;
            this.rtbMatchShip.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(224, 85);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(0, 14);
            this.label12.TabIndex = 34;
            // 
            // rdbFixed
            // 
            this.rdbFixed.AutoSize = true;
            this.rdbFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbFixed.Location = new System.Drawing.Point(43, 71);
            this.rdbFixed.Name = "rdbFixed";
            this.rdbFixed.Size = new System.Drawing.Size(293, 18);
            this.rdbFixed.TabIndex = 33;
            this.rdbFixed.TabStop = true;
            this.rdbFixed.Text = "有固定,我现在就要分配各打印机对应的快递单模板";
            this.rdbFixed.UseVisualStyleBackColor = true;
            this.rdbFixed.Click += new System.EventHandler(this.rdbFixed_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(224, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 14);
            this.label13.TabIndex = 32;
            // 
            // rdbNoFixed
            // 
            this.rdbNoFixed.AutoSize = true;
            this.rdbNoFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbNoFixed.Location = new System.Drawing.Point(43, 47);
            this.rdbNoFixed.Name = "rdbNoFixed";
            this.rdbNoFixed.Size = new System.Drawing.Size(165, 18);
            this.rdbNoFixed.TabIndex = 31;
            this.rdbNoFixed.TabStop = true;
            this.rdbNoFixed.Text = "不固定,随机分配,随便打印";
            this.rdbNoFixed.UseVisualStyleBackColor = true;
            this.rdbNoFixed.Click += new System.EventHandler(this.rdbNoFixed_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(23, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(497, 17);
            this.label11.TabIndex = 30;
            this.label11.Text = "示例: A打印机总是打印圆通快递的快递单，B打印机总是打印申通快递的快递单";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(5, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(463, 17);
            this.label10.TabIndex = 29;
            this.label10.Text = "J: 打印快递单时,每台打印机都是固定打印指定快递公司的快递单吗？";
            // 
            // rtbPrinter
            // 
            this.rtbPrinter.Location = new System.Drawing.Point(312, 91);
            this.rtbPrinter.Name = "rtbPrinter";
            this.rtbPrinter.Size = new System.Drawing.Size(349, 23);
            this.rtbPrinter.TabIndex = 7;
            this.rtbPrinter.Text = "";
            // 
            // btnSelectPrinter
            // 
            this.btnSelectPrinter.Location = new System.Drawing.Point(667, 91);
            this.btnSelectPrinter.Name = "btnSelectPrinter";
            this.btnSelectPrinter.Size = new System.Drawing.Size(75, 23);
            this.btnSelectPrinter.TabIndex = 8;
            this.btnSelectPrinter.Text = "选择打印机";
            this.btnSelectPrinter.Click += new System.EventHandler(this.btnSelectPrinter_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 115);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(132, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "B: 常用快递单模板";
            // 
            // btnInvoice
            // 
            this.btnInvoice.Location = new System.Drawing.Point(575, 291);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new System.Drawing.Size(105, 23);
            this.btnInvoice.TabIndex = 21;
            this.btnInvoice.Text = "管理发货单模板";
            this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
            // 
            // rtbShipTemplate
            // 
            this.rtbShipTemplate.Location = new System.Drawing.Point(77, 136);
            this.rtbShipTemplate.Name = "rtbShipTemplate";
            this.rtbShipTemplate.Size = new System.Drawing.Size(492, 55);
            this.rtbShipTemplate.TabIndex = 10;
            this.rtbShipTemplate.Text = "";
            // 
            // cmbInvoceTmp
            // 
            this.cmbInvoceTmp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoceTmp.FormattingEnabled = true;
            this.cmbInvoceTmp.Location = new System.Drawing.Point(172, 294);
            this.cmbInvoceTmp.Name = "cmbInvoceTmp";
            this.cmbInvoceTmp.Size = new System.Drawing.Size(397, 20);
            this.cmbInvoceTmp.TabIndex = 20;
            // 
            // btnShip
            // 
            this.btnShip.Location = new System.Drawing.Point(575, 136);
            this.btnShip.Name = "btnShip";
            this.btnShip.Size = new System.Drawing.Size(105, 23);
            this.btnShip.TabIndex = 11;
            this.btnShip.Text = "选择快递单模板";
            this.btnShip.Click += new System.EventHandler(this.btnShip_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(15, 294);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 17);
            this.label9.TabIndex = 19;
            this.label9.Text = "E: 默认发货单";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(74, 199);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 14);
            this.label6.TabIndex = 12;
            this.label6.Text = "最常用的快递单模板为";
            // 
            // cmbInvoicePrint
            // 
            this.cmbInvoicePrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInvoicePrint.FormattingEnabled = true;
            this.cmbInvoicePrint.Location = new System.Drawing.Point(172, 263);
            this.cmbInvoicePrint.Name = "cmbInvoicePrint";
            this.cmbInvoicePrint.Size = new System.Drawing.Size(397, 20);
            this.cmbInvoicePrint.TabIndex = 18;
            // 
            // cmbShipTemplate
            // 
            this.cmbShipTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShipTemplate.FormattingEnabled = true;
            this.cmbShipTemplate.Location = new System.Drawing.Point(207, 198);
            this.cmbShipTemplate.Name = "cmbShipTemplate";
            this.cmbShipTemplate.Size = new System.Drawing.Size(362, 20);
            this.cmbShipTemplate.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(15, 263);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(147, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "D: 默认发货单打印机";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(15, 231);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(132, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "C: 默认发货人信息";
            // 
            // btnDeliver
            // 
            this.btnDeliver.Location = new System.Drawing.Point(575, 233);
            this.btnDeliver.Name = "btnDeliver";
            this.btnDeliver.Size = new System.Drawing.Size(105, 23);
            this.btnDeliver.TabIndex = 16;
            this.btnDeliver.Text = "管理发货人信息";
            this.btnDeliver.Click += new System.EventHandler(this.btnDeliver_Click);
            // 
            // cmbDeliver
            // 
            this.cmbDeliver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliver.FormattingEnabled = true;
            this.cmbDeliver.Location = new System.Drawing.Point(172, 232);
            this.cmbDeliver.Name = "cmbDeliver";
            this.cmbDeliver.Size = new System.Drawing.Size(397, 20);
            this.cmbDeliver.TabIndex = 15;
            // 
            // UCPrintSetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDeliver);
            this.Controls.Add(this.panelPddChoiceShop);
            this.Controls.Add(this.btnDeliver);
            this.Controls.Add(this.rdbOnePrint);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panelChoiceShop);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbShipTemplate);
            this.Controls.Add(this.chkNotMess);
            this.Controls.Add(this.cmbInvoicePrint);
            this.Controls.Add(this.cmbPrinter);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.rdbMultiPrint);
            this.Controls.Add(this.btnShip);
            this.Controls.Add(this.panelMatch);
            this.Controls.Add(this.cmbInvoceTmp);
            this.Controls.Add(this.rtbPrinter);
            this.Controls.Add(this.rtbShipTemplate);
            this.Controls.Add(this.btnSelectPrinter);
            this.Controls.Add(this.btnInvoice);
            this.Controls.Add(this.label5);
            this.Name = "UCPrintSetView";
            this.Size = new System.Drawing.Size(745, 737);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelPddChoiceShop.ResumeLayout(false);
            this.panelPddChoiceShop.PerformLayout();
            this.panelChoiceShop.ResumeLayout(false);
            this.panelChoiceShop.PerformLayout();
            this.panelMatch.ResumeLayout(false);
            this.panelMatch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
