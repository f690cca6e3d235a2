/*
 * Shows and edits the print settings: one or several express-bill printers, common express
 * templates, the default sender, the invoice printer and template, the buyer-note reminder, and
 * the multi-shop e-waybill options. The caller assigns the presenters and calls InitalView with
 * the loaded data before the form is shown. InitalView binds the combos and sets control states
 * from the saved Bill_printSet. The click handlers open sub-dialogs through the presenters and
 * refresh the summary texts. btnConfirm_Click checks the choices, writes user-config entries and
 * passes a new Bill_printSet to Presenter.SavePrintSet. State shared across these methods sits in
 * _printSet, listPrinterToTmp, the static Id and HasPrinter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Common;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.View;

namespace jalrero.JdOrderPrint.View
{
    public partial class PrintSetView : DevExpress.XtraEditors.XtraForm
    {
        #region id、变量
        /// <summary>
        /// 打印设置Presenter
        /// </summary>
        public IPrintSetPresenter Presenter;
        /// <summary>
        /// 发货人管理Presenter
        /// </summary>
        public IManageDeleveryPresenter ManDeleveryPresenter;
        /// <summary>
        /// 发货单模板管理Presenter
        /// </summary>
        public IInvoiceTemplateManagePresenter InvoiceTmpPresenter;
        /// <summary>
        /// 当前打印设置
        /// </summary>
        private Bill_printSet _printSet = null;
        /// <summary>
        /// 打印机和快递单模板的匹配
        /// </summary>
        private IList<Bill_printerToTemplate> listPrinterToTmp = null;
        /// <summary>
        /// 是否存在打印机
        /// </summary>
        public bool HasPrinter = true;

        /// <summary>
        /// id
        /// </summary>
        public static int Id;
        #endregion

        #region 控件展示
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintSetView()
        {
            // After the designer setup, the defaults are single-printer mode and the fixed
            // printer-to-template option. The multi-printer picker and the matching panel stay off
            // until multi mode is chosen, and InitalView may override any of these from saved
            // settings.
            InitializeComponent();
            this.rtbPrinter.ReadOnly = true;
            this.rtbShipTemplate.ReadOnly = true;
            this.rtbMatchShip.ReadOnly = true;
            this.panelMatch.Visible = false;
            this.btnSelectPrinter.Enabled = false;
            this.rdbOnePrint.Checked = true;
            this.rdbFixed.Checked = true;
            this.btnSetPrinter.Enabled = false;
            // Keeps the printer summary as plain text rather than link-formatted.
            this.rtbPrinter.DetectUrls = false;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }


        /// <summary>
        /// 初始化界面信息
        /// </summary>
        /// <param name="printSet"></param>
        /// <param name="listDelivers"></param>
        /// <param name="listShipTemplate"></param>
        /// <param name="listPrinters"></param>
        public void InitalView(Bill_printSet printSet,
            IList<Bill_deliveryAddress> listDelivers,
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> listShipTemplate,
            IList<string> listPrinters,
            IList<Bill_printerToTemplate> listPrinterToTem,
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> listInvoiceTmp)
        {
            // Kept so btnSelectPrinter_Click, btnConfirm_Click and btnCancel_Click can compare
            // with or fill in the loaded settings; null means nothing was saved before.
            this._printSet = printSet;

            //是否开启备注提醒
            bool ildNotMess = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("OrderPrint", "SetBuyerMessage", "Show", "true"));
            // The reminder flag is read with default "true", so the box starts checked when
            // nothing is stored; btnConfirm_Click hands the box state back through
            // Presenter.SetBuyerMessage.
            this.chkNotMess.Checked = ildNotMess;

            #region 初始化京东快递单打印机
            // With no printers both printer combos stay unbound and HasPrinter becomes false,
            // which PrintSetView_Load uses to warn and disable the confirm button.
            if (listPrinters != null && listPrinters.Count > 0)
            {
                // Two separate lists hold the same Bean objects, so each combo gets its own
                // CurrencyManager and picking an express printer does not move the invoice printer
                // selection.
                List<Bean> source1 = new List<Bean>();
                List<Bean> source2 = new List<Bean>();
                Bean b = null;
                foreach (string p in listPrinters)
                {
                    b = new Bean();
                    b.Name = p;
                    b.Value = p;
                    source1.Add(b);
                    source2.Add(b);
                }
                cmbPrinter.DisplayMember = "Name";
                cmbPrinter.ValueMember = "Value";
                cmbPrinter.DataSource = source1;
                cmbPrinter.SelectedIndex = 0;

                cmbInvoicePrint.DisplayMember = "Name";
                cmbInvoicePrint.ValueMember = "Value";
                cmbInvoicePrint.DataSource = source2;
                cmbPrinter.SelectedIndex = 0;
            }
            else
            {
                this.HasPrinter = false;
            }
            #endregion

            #region 初始化默认发货人信息
            // Also called by btnDeliver_Click to rebind after a sender is added.
            this.InitalDeliverInfo(listDelivers);
            #endregion

            #region 初始化常用快递单模板信息
            // When there are no common templates, the summary text and the template combo are left
            // untouched.
            if (listShipTemplate != null && listShipTemplate.Count > 0)
            {
                //查询出常用的快递单模板显示出来
                string strTmp = string.Empty;
                foreach (Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate s in listShipTemplate)
                {
                    // Names are joined with ';' for the read-only summary, e.g. templates X and Y
                    // build "X;Y;", and TrimEnd turns it into "X;Y".
                    strTmp = strTmp + s.ShipTemplateName + ";";
                }
                this.rtbShipTemplate.Text = strTmp.TrimEnd(';');

                cmbShipTemplate.DisplayMember = "ShipTemplateName";
                cmbShipTemplate.ValueMember = "Id";
                cmbShipTemplate.DataSource = listShipTemplate;
                // The first template is preselected; a saved Defaultlogisticsid further down
                // replaces it when settings exist.
                cmbShipTemplate.SelectedIndex = 0;
            }
            #endregion

            #region 初始化打印机与快递单模板匹配
            // Only the summary text is filled here, one "printer-->template" entry per mapping,
            // e.g. "P1-->T1;P2-->T2"; listPrinterToTmp stays null until btnSetPrinter_Click loads
            // it.
            if (listPrinterToTem != null && listPrinterToTem.Count > 0)
            {
                string strTmp = string.Empty;
                foreach (Bill_printerToTemplate ptt in listPrinterToTem)
                {
                    strTmp = strTmp + ptt.Printers + "-->" + ptt.Logisticstmpname + ";";
                }
                this.rtbMatchShip.Text = strTmp.TrimEnd(';');
            }
            #endregion

            #region 初始化默认发货单模板
            cmbInvoceTmp.DisplayMember = "Tmpname";
            cmbInvoceTmp.ValueMember = "Id";
            cmbInvoceTmp.DataSource = listInvoiceTmp;
            #endregion

            //默认设置
            if (listInvoiceTmp.Count > 0)
            {
                // Picks the template named 京东发货单 as the preferred default; the loop does not
                // break, so if several share that name the last one wins.
                for (int i = 0; i < listInvoiceTmp.Count; i++)
                {
                    if (listInvoiceTmp[i].Tmpname == "京东发货单")
                    {
                        cmbInvoceTmp.SelectedValue = listInvoiceTmp[i].Id;
                    }
                }
            }

            #region 设置界面控件
            // On first use this block is skipped, leaving the constructor defaults and the
            // preferred choices made above.
            if (printSet != null)
            {
                //初始化编辑的时候的ID
                Id = printSet.Id;
                //是否使用了多台打印机
                if (printSet.Usemultiprinter)
                {
                    // Multi mode shows the saved printer string in rtbPrinter, which
                    // btnSetPrinter_Click later splits on ';'.
                    this.rdbMultiPrint.Checked = true;
                    this.btnSelectPrinter.Enabled = true;
                    this.panelMatch.Visible = true;
                    this.rtbPrinter.Text = printSet.Logisticsprinters;
                }
                else
                {
                    this.rdbOnePrint.Checked = true;
                    // On a drop-down-list combo, setting Text selects the item whose display text
                    // matches the saved printer name.
                    this.cmbPrinter.Text = printSet.Logisticsprinters;
                }
                //常用的快递单模板
                this.cmbShipTemplate.SelectedValue = printSet.Defaultlogisticsid;
                // The saved invoice template wins over the preferred one, unless it no longer exists.
                int invoiceTmpIndex = this.cmbInvoceTmp.SelectedIndex;
                this.cmbInvoceTmp.SelectedValue = printSet.Defaultinvoicetmpid;
                // Assigning a SelectedValue not in the bound list leaves SelectedIndex at -1; e.g.
                // preferred template at index 2, saved id no longer present, the index becomes -1
                // and is put back to 2.
                if (this.cmbInvoceTmp.SelectedIndex < 0)
                {
                    this.cmbInvoceTmp.SelectedIndex = invoiceTmpIndex;
                }

                //默认发货单打印机
                this.cmbInvoicePrint.Text = printSet.Invoicetmpprinter;

                //是否固定多台打印机打印指定快递单模板的信息
                if (printSet.Fixlogisticsprintertotmp)
                {
                    // Fixed mode also enables the button that assigns templates to printers.
                    this.rdbFixed.Checked = true;
                    this.btnSetPrinter.Enabled = true;
                }
                else
                {
                    // rdbFixed is unchecked explicitly because the constructor checked it.
                    this.rdbNoFixed.Checked = true;
                    this.rdbFixed.Checked = false;
                    this.btnSetPrinter.Enabled = false;
                } 
            }
            #endregion

            #region 初始化多网店选择
            bool _isSelect = false;
            // Shops are queried for the current system id only.
            int[] polr = new int[] { SysHelper.CurrSysId };
            IList<Sys_shop> listShops = ToolServer.ShopData.GetShopsBySys(polr);
            string todayChoiceShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            //当前选择存在的配置
            if (listShops.Count > 0)
            {
                // A placeholder with Id -1 is put first so that "no shop" can be chosen;
                // btnConfirm_Click stores -1 back as an empty config value.
                Sys_shop noneShop = new Sys_shop();
                noneShop.Name = "请选择";
                noneShop.Id = -1;

                listShops.Insert(0, noneShop);

                this.panelChoiceShop.Visible = true;
                cmbChoiceShop.DisplayMember = "Name";
                cmbChoiceShop.ValueMember = "Id";
                cmbChoiceShop.DataSource = listShops;
                if (string.IsNullOrEmpty(todayChoiceShop))
                {
                    this.cmbChoiceShop.SelectedIndex = 0;
                }
                else
                {
                    // The stored shop id must still be in the list; otherwise the placeholder is
                    // selected and the stale value is cleared from config.
                    foreach (Sys_shop shop in listShops)
                    {
                        if (Convert.ToInt32(todayChoiceShop) == shop.Id)
                        {
                            _isSelect = true;
                            break;
                        }
                    }
                    if (_isSelect)
                    {
                        this.cmbChoiceShop.SelectedValue = Convert.ToInt32(todayChoiceShop);
                    }
                    else
                    {
                        this.cmbChoiceShop.SelectedIndex = 0;
                        //移除配置文件里错误的选择值
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                    }
                }
            }
            else
            {
                this.panelChoiceShop.Visible = false;
            }
            #endregion

            #region 多店铺对应快递电子面单配置
            // Only the exact text "true" turns on per-shop mode; any other stored value gives
            // single-shop mode. The enabled states match rdbSetTBShop_Click and
            // rdbAllTBShop_Click.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false") == "true")
            {
                rdbSetTBShop.Checked = true;//设置不同店铺用不同京东店铺打印
                rdbAllTBShop.Checked = false;//所有店铺用同一个京东店铺打印

                this.cmbChoiceShop.Enabled = false;
                this.btnSetShop.Enabled = true;
                this.btnSetShopToCode.Enabled = true;
            }
            else
            {
                rdbSetTBShop.Checked = false;//设置不同店铺用不同京东打印
                rdbAllTBShop.Checked = true;//所有店铺用同一个京东店铺打印

                this.cmbChoiceShop.Enabled = true;
                this.btnSetShop.Enabled = false;
                this.btnSetShopToCode.Enabled = false;
            }
            #endregion
        }
        #endregion

        #region 设置界面值方法
        /// <summary>
        /// 单台打印
        /// </summary>
        private void rdbOnePrint_Click(object sender, EventArgs e)
        {
            // Single-printer mode hides the matching panel and disables the multi-printer picker;
            // btnConfirm_Click then takes the printer from cmbPrinter.
            this.btnSelectPrinter.Enabled = false;
            this.rdbMultiPrint.Checked = false;
            this.panelMatch.Visible = false;
        }

        /// <summary>
        /// 多台打印
        /// </summary>
        private void rdbMultiPrint_Click(object sender, EventArgs e)
        {
            // btnSetPrinter is enabled only if the fixed option is also chosen, the same rule that
            // rdbFixed_Click and rdbNoFixed_Click keep.
            this.rdbOnePrint.Checked = false;
            this.btnSelectPrinter.Enabled = true;
            this.panelMatch.Visible = true;
            if (this.rdbFixed.Checked)
            {
                this.btnSetPrinter.Enabled = true;
            }
        }

        /// <summary>
        /// 不固定快递单模板
        /// </summary>
        private void rdbNoFixed_Click(object sender, EventArgs e)
        {
            // Non-fixed mode needs no printer-to-template matches, so the assign button is
            // disabled.
            this.rdbFixed.Checked = false;
            this.btnSetPrinter.Enabled = false;
        }

        /// <summary>
        /// 固定打印指定快递单模板
        /// </summary>
        private void rdbFixed_Click(object sender, EventArgs e)
        {
            // Fixed mode needs matches, which btnConfirm_Click later requires in multi-printer
            // mode.
            this.rdbNoFixed.Checked = false;
            this.btnSetPrinter.Enabled = true;
        }

        /// <summary>
        /// 选择多台打印机
        /// </summary>
        private void btnSelectPrinter_Click(object sender, EventArgs e)
        {
            // Printers are queried again at click time instead of reusing the list passed to
            // InitalView.
            IList<string> listPrinters = this.Presenter.GetPrinters();
            if (listPrinters == null || listPrinters.Count == 0)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装","操作提示");
                return;
            }

            SelectShipPtinterView view = new SelectShipPtinterView();

            view.InitalView(listPrinters);
            if (view.ShowDialog() == DialogResult.OK)
            {
                // _printSet is created here if it is absent so the chosen printers are kept;
                // btnCancel_Click then skips its first-use save because _printSet is no longer
                // null.
                if (_printSet == null)
                {
                    _printSet = new Bill_printSet();
                }
                _printSet.Logisticsprinters = view.printers;
                // The shown matches were made for the old printer set, so any change clears them;
                // in fixed mode btnConfirm_Click then refuses to save until new matches exist.
                if (view.printers != this.rtbPrinter.Text)
                {
                    //原有的打印机与现有打印机选择不一样
                    this.rtbMatchShip.Text = string.Empty;
                }
                this.rtbPrinter.Text = view.printers;
            }
            view = null;
        }

        /// <summary>
        /// 选择常用快递单模板
        /// </summary>
        private void btnShip_Click(object sender, EventArgs e)
        {
            // The dialog gets this Presenter and the user's templates; on OK its
            // listUsesShipTemplate becomes the new source of cmbShipTemplate.
            SelectShipTemplateView view = new SelectShipTemplateView();
            view.Presenter = this.Presenter;
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> shipTmps = this.Presenter.GetUserShipTemplate();
            view.InitalView(shipTmps);
            if (view.ShowDialog() == DialogResult.OK)
            {
                List<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> listshipTmpTmps = view.listUsesShipTemplate;
                // The current selection text is taken before rebinding and set again afterwards,
                // so the chosen template stays selected if it is still in the new list.
                string strCurr = this.cmbShipTemplate.Text;
                string strSh = string.Empty;
                foreach (Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate sh in listshipTmpTmps)
                {
                    // Here the summary joins names with a full-width comma, trimmed at the end the
                    // same way.
                    strSh = strSh + sh.ShipTemplateName + "，";
                }
                strSh = strSh.TrimEnd('，');
                this.rtbShipTemplate.Text = strSh;
                //类容改变了
                this.cmbShipTemplate.DisplayMember = "ShipTemplateName";
                this.cmbShipTemplate.ValueMember = "Id";
                this.cmbShipTemplate.DataSource = listshipTmpTmps;
                this.cmbShipTemplate.Text = strCurr;
            }
            view = null;
        }

        /// <summary>
        /// 发货人信息管理
        /// </summary>
        private void btnDeliver_Click(object sender, EventArgs e)
        {
            // Start returns the added sender through its out argument; null means nothing was
            // added and the combo is left as it is.
            ManageDeleveryView view = new ManageDeleveryView();
            view.Presenter = this.ManDeleveryPresenter;
            Bill_deliveryAddress deAdd = null;
            view.Presenter.Start(out deAdd);
            // The list is reread and rebound before selecting; the id goes through ToString
            // because InitalDeliverInfo stores Bean values as strings.
            if (deAdd != null)
            {
                //执行了添加
                IList<Bill_deliveryAddress> delivers = this.Presenter.GetDelivers();
                //刷新列表
                InitalDeliverInfo(delivers);
                //选择添加的发货人信息
                this.cmbDeliver.SelectedValue = deAdd.Id.ToString();
            }
            view = null;
        }

        /// <summary>
        /// 分配打印机设置
        /// </summary>
        private void btnSetPrinter_Click(object sender, EventArgs e)
        {
            // Matching needs the multi-printer string first; it is split on ';' into the printer
            // names passed to the dialog.
            if (this.rtbPrinter.Text == "")
            {
                XtraMessageBox.Show("请先选择多台打印快递单的打印机","操作提示");
                return;
            }
            else
            {
                string[] printers = this.rtbPrinter.Text.Split(';');

                IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> shipTmps = this.Presenter.GetUserShipTemplate();
                if (shipTmps == null || shipTmps.Count == 0)
                {
                    XtraMessageBox.Show("您尚未创建快递单模板，请先创建","操作提示");
                    return;
                }
                else
                {
                    // Stored matches are loaded from Presenter once and cached; later openings
                    // reuse listPrinterToTmp, which holds the result of the last OK.
                    if (this.listPrinterToTmp == null)
                    {
                        this.listPrinterToTmp = this.Presenter.GetAllPrinterToTmp();
                    }
                    PrinterToShipTemplateView view = new PrinterToShipTemplateView();
                    view.Presenter = this.Presenter;
                    view.InitalView(printers, shipTmps, this.listPrinterToTmp);
                    if (view.ShowDialog() == DialogResult.OK)
                    {
                        // The summary is rebuilt in the same "printer-->template" format as in
                        // InitalView.
                        listPrinterToTmp = view.listPrinterToTemplate;
                        string strTmp = string.Empty;
                        foreach (Bill_printerToTemplate pt in listPrinterToTmp)
                        {
                            strTmp = strTmp + pt.Printers + "-->" + pt.Logisticstmpname + ";";
                        }
                        this.rtbMatchShip.Text = strTmp.TrimEnd(';');
                    }
                }
            }
        }

        /// <summary>
        /// 管理发货单模板
        /// </summary>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            // After OK the templates are reread from InvoiceTmpPresenter and rebound, so changes
            // made in the dialog show in cmbInvoceTmp.
            InvoiceTemplateManageView view = new InvoiceTemplateManageView();
            view.Presenter = this.InvoiceTmpPresenter;
            view.InitalView();
            if (view.ShowDialog() == DialogResult.OK)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> listTmp = this.InvoiceTmpPresenter.GetAllInvoiceTem();
                //初始化发货单模板
                cmbInvoceTmp.DisplayMember = "Tmpname";
                cmbInvoceTmp.ValueMember = "Id";
                cmbInvoceTmp.DataSource = listTmp;
            }
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // A new Bill_printSet is built instead of editing _printSet. Id comes from the static
            // Id that InitalView sets from loaded settings, so without loaded settings it keeps
            // whatever value it already held.
            Bill_printSet newSet = new Bill_printSet();
            newSet.Id = Id;
            // All checks run before anything is written. Multi mode needs a printer string and,
            // when fixed, a non-empty match summary; single mode needs a selected printer.
            if (this.rdbMultiPrint.Checked)
            {
                if (rtbPrinter.Text == "")
                {
                    XtraMessageBox.Show("选择多台快递单打印机时，请选择相应的打印机","操作提示");
                    return;
                }
                else
                {
                    if (this.rdbFixed.Checked && rtbMatchShip.Text == "")
                    {
                        XtraMessageBox.Show("选择多台打印机对应的快递单模板","操作提示");
                        return;
                    }
                }
            }
            else
            {
                if (this.cmbPrinter.SelectedIndex <= -1)
                {
                    XtraMessageBox.Show("请选择单台打印机","操作提示");
                    return;
                }
            }

            //使用一个还是多个打印机
            if (this.rdbOnePrint.Checked)
            {
                newSet.Usemultiprinter = false;
                newSet.Logisticsprinters = this.cmbPrinter.Text;
            }
            else
            {
                newSet.Usemultiprinter = true;
                newSet.Logisticsprinters = this.rtbPrinter.Text;
            }

            // Template ids come from the bound combos' SelectedValue, while the invoice printer is
            // saved by its display text.
            newSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            newSet.Invoicetmpprinter = this.cmbInvoicePrint.Text;
            newSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
            newSet.Modifytime = DateTime.Now;
            // The fixed flag follows rdbFixed even in single-printer mode; as the constructor
            // checks rdbFixed, it is true unless the non-fixed option was chosen or loaded.
            newSet.Fixlogisticsprintertotmp = false;
            if (this.rdbFixed.Checked)
            {
                newSet.Fixlogisticsprintertotmp = true;
            }

            //是否更改了默认打印机
            if (this._printSet != null)
            {
                // The config printer entry is written only when the result is single-printer mode
                // and either the mode changed from multi or the printer name changed; nothing is
                // written when no settings were loaded.
                if (newSet.Usemultiprinter == false && _printSet.Usemultiprinter == true)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig" , "ShipTemplate", "Printer", newSet.Logisticsprinters);
                }
                else if (newSet.Usemultiprinter == false && _printSet.Usemultiprinter == false && newSet.Logisticsprinters != _printSet.Logisticsprinters)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "Printer", newSet.Logisticsprinters);
                }
            }

            #region 多网店处理
            // Stored as the text "true" or "false", which InitalView compares with "true".
            if (this.rdbAllTBShop.Checked)//所有店铺用同一个京东店铺打印
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "true");
            }

            // SelectedValue is null when the shop combo is unbound, e.g. no shops for this system;
            // that case and the -1 placeholder both clear the stored shop id.
            if (this.cmbChoiceShop.SelectedValue != null)
            {
                if (this.cmbChoiceShop.SelectedValue.ToString() == "-1")
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                }
                else
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", this.cmbChoiceShop.SelectedValue.ToString());
                }
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
            }
            #endregion
 
            //保存打印设置信息
            this.Presenter.SavePrintSet(newSet);
            //保存默认发货人信息
            this.Presenter.SaveDefaultDeliver(DataConvert.ToInt(this.cmbDeliver.SelectedValue));
            // The config entries above are written before these presenter calls, and the form
            // closes only after all of them return.
            this.Presenter.SetBuyerMessage(this.chkNotMess.Checked);
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //取消的时候如果是初次打开，保存基本的界面信息
            if (this._printSet == null)
            {
                // On a first-time cancel, a baseline single-printer setting is saved from the
                // current combo choices, so the next opening finds saved settings.
                this._printSet = new Bill_printSet();
                this._printSet.Usemultiprinter = false;
                this._printSet.Logisticsprinters = this.cmbPrinter.Text;
                this._printSet.Defaultinvoicetmpid = DataConvert.ToInt(cmbInvoceTmp.SelectedValue);
                this._printSet.Defaultlogisticsid = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
                this._printSet.Modifytime = DateTime.Now;
                this.Presenter.SavePrintSet(this._printSet);
            }
            this.Close();
        }

        /// <summary>
        /// 加载
        /// </summary>
        private void PrintSetView_Load(object sender, EventArgs e)
        {
            // HasPrinter is set by InitalView, so InitalView must run before the form loads for
            // this check to take effect.
            if (!this.HasPrinter)
            {
                XtraMessageBox.Show("您的当前电脑尚未安装打印机，请先安装","操作提示");
                this.btnConfirm.Enabled = false;
            }
        }
        #endregion

        #region 其它方法
        /// <summary>
        /// 初始化发货人信息
        /// </summary>
        private void InitalDeliverInfo(IList<Bill_deliveryAddress> listDelivers)
        {
            // A null or empty list leaves cmbDeliver as it was.
            if (listDelivers != null && listDelivers.Count > 0)
            {
                List<Bean> source = new List<Bean>();
                Bean b = null;
                string strDeliverId = string.Empty;
                foreach (Bill_deliveryAddress de in listDelivers)
                {
                    b = new Bean();
                    // For example name N, province "P ", city " C", district "D" and mobile "M"
                    // give "N,PC,D,手机M".
                    b.Name = de.Deliveryname + "," + de.Province.Trim() + de.City.Trim() + "," + de.District.Trim() + ",手机" + de.Mobile.Trim();
                    b.Value = de.Id.ToString();
                    source.Add(b);
                    // The last sender flagged as default wins; with none flagged, the first entry
                    // is selected.
                    if (de.Isdefault)
                    {
                        strDeliverId = de.Id.ToString();
                    }
                }
                cmbDeliver.DisplayMember = "Name";
                cmbDeliver.ValueMember = "Value";
                cmbDeliver.DataSource = source;
                if (strDeliverId.Length > 0)
                {
                    cmbDeliver.SelectedValue = strDeliverId;
                }
                else
                {
                    cmbDeliver.SelectedIndex = 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// 09-5-7 多网店设置京东店铺
        /// </summary>
        private void btnSetShop_Click(object sender, EventArgs e)
        {
            //多网店分别设置京东店铺
            this.Presenter.ShowSetShopView();
        }

        /// <summary>
        /// Single-shop mode: only the shop combo is usable, the same states InitalView sets when
        /// the stored flag is not "true".
        /// </summary>
        private void rdbAllTBShop_Click(object sender, EventArgs e)
        {
            this.cmbChoiceShop.Enabled = true;
            this.btnSetShop.Enabled = false;
            this.btnSetShopToCode.Enabled = false;
        }

        /// <summary>
        /// 创建和管理可打印订单店铺
        /// </summary>
        private void rdbSetTBShop_Click(object sender, EventArgs e)
        {
            // Per-shop mode disables the single-shop combo and enables both per-shop setup
            // buttons.
            this.cmbChoiceShop.Enabled = false;
            this.btnSetShop.Enabled = true;
            this.btnSetShopToCode.Enabled = true;
        }

        /// <summary>
        /// Opens the per-store e-waybill binding through Presenter; as with btnSetShop_Click,
        /// nothing on this form is refreshed afterwards.
        /// </summary>
        private void btnSetShopToCode_Click(object sender, EventArgs e)
        {
            //绑定多电子面单信息
            this.Presenter.ShowMuiltStoreView();
        }
    }
}
