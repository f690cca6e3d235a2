/*
 * Shows a window that prints courier waybills for a batch of orders, where each order can be sent
 * to its own printer and shipping template. InitView fills the grid, and each row's Tag holds a
 * PrintPluralityEntity pairing the order with its settings, which start as null. The set-info
 * dialog is opened per row or for all selected rows; its chosen settings come back through the
 * public _printSettings field and are copied into the selected rows' Tags. Print then checks that
 * every row has settings, groups rows whose settings match, and sends each group to one presenter
 * print call chosen from the template name and the stored print-type config.
 * chkMergePrint_CheckedChanged is called after each change to refresh the merged or split waybill
 * count shown on the checkbox.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace jalrero.DOUYINOrderPrint.View
{
    /// <summary>
    /// Rows are read back through their Tag, so every row added to dgvPrintInfo must carry a
    /// PrintPluralityEntity; Check, GetBillOrderList and the click handlers cast the Tag and use it
    /// without a null test.
    /// </summary>
    public class LogisticsPluralityPrintView : XtraForm
    {
        /// <summary>
        /// Keeps the list last passed to InitView so linkLabel1 can pass the same orders to the
        /// single-printer view; it stays unset if InitView only ever received an empty list.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        private IContainer components;

        private GroupBox groupBox1;

        private SimpleButton btnCancle;

        private SimpleButton btnPrint;

        private SimpleButton btnPrintView;

        private LinkLabel linkLabel1;

        private LinkLabel linkAllFalse;

        private LinkLabel linkReverse;

        private LinkLabel linkAll;

        private Label label1;

        private Label label3;

        private SimpleButton btnSetPrint;

        public RenrafenDataGridViewWithCheckBox dgvPrintInfo;

        private ChooseSalerView chooseSalerView2;

        private Label lbMergeMessage;

        private CheckBox chkMergePrint;

        private Label label2;
        private DataGridViewTextBoxColumn Logisticsprinttmpid;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewImageColumn Sys;
        private DataGridViewTextBoxColumn shop;
        private DataGridViewTextBoxColumn orderCode;
        private DataGridViewLinkColumn SetPrint;
        private DataGridViewTextBoxColumn printer;
        private DataGridViewTextBoxColumn logisticsCompany;
        private DataGridViewTextBoxColumn logisticsNo;
        private DataGridViewTextBoxColumn Logisticscompanyid;
        private DataGridViewTextBoxColumn isLogisticsPrinted;
        private DataGridViewTextBoxColumn productName;

        /// <summary>
        /// Must be set before InitView, because filling the grid looks up shops and platform images
        /// through it.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        public XtraUserControl ChooseSalerView1 => chooseSalerView2;

        /// <summary>
        /// Hand-off slot for the settings dialog: each set-info action replaces it with a blank
        /// instance, opens the dialog, then reads it back. Rows are updated only when Printer is
        /// non-empty and Sys_shipTemplate is set afterwards.
        /// </summary>
        public PrintSettingsEntity _printSettings = new PrintSettingsEntity();

        /// <summary>
        /// Sets up the designer controls and takes the window icon from the toolbox.
        /// </summary>
        public LogisticsPluralityPrintView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// The checkbox column is added before the early return, so even an empty or null list
        /// leaves a cleared grid with the column shown, and the count label is not refreshed in
        /// that case.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.AddCheckBoxColumn();
            dgvPrintInfo.CheckBoxColumnVisible = true;
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order order in billOrderList)
            {
                int num = dgvPrintInfo.Rows.Add();
                DataGridViewRow dataGridViewRow = dgvPrintInfo.Rows[num];
                dataGridViewRow.Cells["Id"].Value = order.Id;
                // A shop that cannot be found leaves the platform image and shop name cells empty;
                // the row is still added.
                var m = Presenter.GetShopById(order.Shopid);
                if (m != null)
                {
                    dataGridViewRow.Cells["Sys"].Value = Presenter.GetSysImg(m.Sysid);
                    dataGridViewRow.Cells["shop"].Value = m.Name;
                }
                dataGridViewRow.Cells["orderCode"].Value = order.Ordercode;
                dataGridViewRow.Cells["productName"].Value = order.Productname;
                dataGridViewRow.Cells["printer"].Value = order.Logisticsprinter;
                // DataGridView looks up columns by name without regard to case, so this name
                // reaches the hidden Logisticscompanyid column.
                dataGridViewRow.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                dataGridViewRow.Cells["logisticsCompany"].Value = order.Logisticscompany;
                dataGridViewRow.Cells["logisticsNo"].Value = order.Logisticsno;
                dataGridViewRow.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1) ? "已打印" : "未打印";
                dataGridViewRow.Cells["SetPrint"].Value = "设置打印信息";
                // A new entity has no PrintSettingsEntity, so Check reports the row as unset until
                // the user gives it print settings.
                PrintPluralityEntity printPluralityEntity = new PrintPluralityEntity();
                printPluralityEntity.BillOrder = order;
                PrintPluralityEntity entity = printPluralityEntity;
                dataGridViewRow.Tag = entity;
                // Runs once per added row, so the row header numbers stay in step as the grid
                // grows.
                dgvPrintInfo.SortRowHeaderIndex();
            }
            // Called directly so the checkbox caption matches the new rows; it shows the "set
            // print info first" hint until every row has settings.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only selected rows are refreshed, by matching their hidden Id against every order in
        /// every group of the dictionary, so the cost is selected rows times total orders. A
        /// matched row gets a fresh entity without print settings, so it must be given settings
        /// again before Check passes.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow selectedRow in dgvPrintInfo.SelectedRows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order item in dicPrintNoAndOrderList[key])
                    {
                        if (DataConvert.ToInt(selectedRow.Cells["id"].Value) == item.Id)
                        {
                            selectedRow.Cells["printer"].Value = item.Logisticsprinter;
                            selectedRow.Cells["logisticsCompanyId"].Value = item.Logisticscompanyid;
                            selectedRow.Cells["logisticsCompany"].Value = item.Logisticscompany;
                            selectedRow.Cells["logisticsNo"].Value = item.Logisticsno;
                            selectedRow.Cells["Logisticsprinttmpid"].Value = item.Logisticsprinttmpid;
                            PrintPluralityEntity printPluralityEntity = new PrintPluralityEntity();
                            printPluralityEntity.BillOrder = item;
                            PrintPluralityEntity entity = printPluralityEntity;
                            selectedRow.Tag = entity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null or empty when printing may go ahead. The first row without a printer or
        /// template stops the scan with the unset-settings message; only when all rows pass is the
        /// saler choice checked through the presenter.
        /// </summary>
        private string Check()
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                PrintPluralityEntity pie = row.Tag as PrintPluralityEntity;
                if (pie.PrintSettingsEntity == null || string.IsNullOrEmpty(pie.PrintSettingsEntity.Printer) || pie.PrintSettingsEntity.Sys_shipTemplate == null)
                {
                    return "请先为所有订单设置打印信息";
                }
            }
            return Presenter.CheckSaler();
        }

        /// <summary>
        /// Batch version of the per-row SetPrint click. It works on highlighted rows (Selected),
        /// not on a separate check state, and does nothing but warn when none are selected.
        /// </summary>
        private void btnSetPrint_Click(object sender, EventArgs e)
        {
            _printSettings = new PrintSettingsEntity();
            IList<Bill_order> list = new List<Bill_order>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                if (dgvPrintInfo.Rows[i].Selected)
                {
                    PrintPluralityEntity pie = dgvPrintInfo.Rows[i].Tag as PrintPluralityEntity;
                    Bill_order billOrder = pie.BillOrder;
                    list.Add(billOrder);
                }
            }
            if (list.Count <= 0)
            {
                MessageBox.Show("请选择要设置打印信息的订单", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The dialog is modal as far as this code is concerned: _printSettings is read right
            // after the call returns.
            Presenter.StartLogisticsPrintSetInfoView(list);
            if (!string.IsNullOrEmpty(_printSettings.Printer) && _printSettings.Sys_shipTemplate != null)
            {
                // All selected rows receive the same PrintSettingsEntity instance, so later
                // changes to that object affect every one of them, and GetBillOrderList puts them
                // in the same group.
                for (int j = 0; j < dgvPrintInfo.Rows.Count; j++)
                {
                    if (dgvPrintInfo.Rows[j].Selected)
                    {
                        PrintPluralityEntity printPluralityEntity = dgvPrintInfo.Rows[j].Tag as PrintPluralityEntity;
                        printPluralityEntity.PrintSettingsEntity = _printSettings;
                        dgvPrintInfo.Rows[j].Cells["printer"].Value = _printSettings.Printer;
                        dgvPrintInfo.Rows[j].Cells["logisticsCompanyId"].Value = _printSettings.Sys_shipTemplate.Shipcompanyid;
                        dgvPrintInfo.Rows[j].Cells["logisticsCompany"].Value = _printSettings.Sys_shipTemplate.Shipcompanyname;
                        dgvPrintInfo.Rows[j].Tag = printPluralityEntity;
                    }
                }
            }
            // Refreshes the waybill count, since the set of configured rows may have changed.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shared by preview (false) and print (true). It validates first, then runs one print call
        /// per settings group; only a real print closes the window afterwards.
        /// </summary>
        private void Print(bool isPrint)
        {
            string text = Check();
            if (!string.IsNullOrEmpty(text))
            {
                MessageBox.Show(text, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Dictionary<string, PrintSettingsEntity> dicPrintSettings = new Dictionary<string, PrintSettingsEntity>();
            // Check has already passed, so every row has a non-null PrintSettingsEntity with a
            // template, which the grouping key needs.
            Dictionary<string, List<Bill_order>> billOrderList = GetBillOrderList(ref dicPrintSettings);
            foreach (string key in billOrderList.Keys)
            {
                PrintSettingsEntity printSettingsEntity = dicPrintSettings[key];
                IList<Bill_order> list = billOrderList[key];
                // Each group's choices are written to user config before dispatch and read back
                // just below, so the branch taken and any presenter code that reads the same
                // config keys see this group's tool and print type.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "dyTool", "dyToolValue", printSettingsEntity.ToolName);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", printSettingsEntity.PrintType);
                // Page type and standard flag are stored per template, with the template Id
                // prefixed to the value key, so different templates keep their own page settings.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintPage", printSettingsEntity.Sys_shipTemplate.Id + "CaiNiaoPrintPageValue", printSettingsEntity.PageType);
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotStandardTemplate", printSettingsEntity.Sys_shipTemplate.Id + "NotStandardTemplateValue", printSettingsEntity.StandardValue);
                // The normalized name, not the raw template name, drives the substring checks
                // below; for example a raw name containing 中通 and 网点账号 becomes 电子面单中通网点账号 and
                // takes the network-account path with cpCode 中通.
                string templateName = GetTemplateName(printSettingsEntity.Sys_shipTemplate.ShipTemplateName, printSettingsEntity.Sys_shipTemplate.Shipcompanyname);
                string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "dyTool", "dyToolValue", "");
                // When nothing is stored the default is ByShop, which sends electronic waybills
                // through LogisticsPrintedDzmd.
                string userConfig2 = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
                // Templates that are not electronic waybills skip all the branching below and go
                // straight to LogisticsPrinted or LogisticsPrintedView.
                if (printSettingsEntity.Sys_shipTemplate.IsDzmd)
                {
                    bool topTool = true;
                    // The stored tool value pttool switches off topTool; any other value,
                    // including empty, keeps it on.
                    if (!string.IsNullOrEmpty(userConfig) && userConfig == "pttool")
                    {
                        topTool = false;
                    }
                    bool needCainiaoSfHandle = false;
                    if (templateName.IndexOf("顺丰") >= 0)
                    {
                        needCainiaoSfHandle = true;
                    }
                    bool isNetworkName = false;
                    bool isDropOrder = false;
                    string cpCode = string.Empty;
                    // Network-account templates are tested before the plain courier names, so a
                    // name containing both 网点账号 and 中通 never reaches the ByKdn drop-order test
                    // below.
                    if (templateName.IndexOf("网点账号") >= 0)
                    {
                        isNetworkName = true;
                        if (templateName.IndexOf("圆通网点账号") >= 0)
                        {
                            cpCode = "圆通";
                        }
                        else if (templateName.IndexOf("中通网点账号") >= 0)
                        {
                            cpCode = "中通";
                        }
                        else if (templateName.IndexOf("申通网点账号") >= 0)
                        {
                            cpCode = "申通";
                        }
                        else if (templateName.IndexOf("韵达网点账号") >= 0)
                        {
                            cpCode = "韵达";
                        }
                        else if (templateName.IndexOf("安能网点账号") >= 0)
                        {
                            cpCode = "安能";
                        }
                        else if (templateName.IndexOf("顺丰网点账号") >= 0)
                        {
                            cpCode = "顺丰";
                        }
                        else if (templateName.IndexOf("百世网点账号") >= 0)
                        {
                            cpCode = "百世";
                        }
                    }
                    else if (templateName.IndexOf("中通") >= 0)
                    {
                        if (userConfig2 == "ByKdn")
                        {
                            isDropOrder = true;
                        }
                        cpCode = "中通";
                    }
                    else if (templateName.IndexOf("顺丰") >= 0)
                    {
                        if (userConfig2 == "ByKdn")
                        {
                            isDropOrder = true;
                        }
                        cpCode = "顺丰";
                    }
                    // Network-account and drop-order templates share one presenter call keyed by
                    // cpCode. The non-print path differs from printing only in isSfLocal, and the
                    // 韵达 network-account case gets a message instead.
                    if (isNetworkName || isDropOrder)
                    {
                        if (isPrint)
                        {
                            Presenter.LogisticsPrintedViewDzmd(cpCode, list, chkMergePrint.Checked, isPreView: false, isSfLocal: false, isNetwork: true);
                        }
                        else if (cpCode == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                        }
                        else
                        {
                            Presenter.LogisticsPrintedViewDzmd(cpCode, list, chkMergePrint.Checked, isPreView: false, isSfLocal: true, isNetwork: true);
                        }
                    }
                    else if (templateName.IndexOf("京东快递") > 0 && userConfig2 == "ByJdAlpha")
                    {
                        if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "DY-JDShopId", "")))
                        {
                            MessageBox.Show("请先选择将要使用的京东店铺！");
                            // This return, like the one in the ByJdAlpha branch, leaves the method
                            // entirely: groups already sent stay sent, later groups are skipped,
                            // and the window stays open.
                            return;
                        }
                        Presenter.LogisticsPrintedViewJD(list, chkMergePrint.Checked, isOutStore: false, isPrint, topTool, isFist: false, null);
                    }
                    else if (userConfig2 == "ByShop")
                    {
                        if (isPrint)
                        {
                            Presenter.LogisticsPrintedDzmd(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: false, isLeft: true, isFirst: false, SysHelper.CurrSysId, printSettingsEntity);
                        }
                        else
                        {
                            Presenter.LogisticsPrintedDzmd(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: true, isLeft: true, isFirst: false, SysHelper.CurrSysId, printSettingsEntity);
                        }
                    }
                    else if (userConfig2 == "ByAccount")
                    {
                        if (isPrint)
                        {
                            Presenter.TMSPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: false, isLeft: true, isFirst: false, SysHelper.CurrSysId, printSettingsEntity);
                        }
                        else
                        {
                            Presenter.TMSPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: true, isLeft: true, isFirst: false, SysHelper.CurrSysId, printSettingsEntity);
                        }
                    }
                    else if (userConfig2 == "ByPDD")
                    {
                        if (isPrint)
                        {
                            Presenter.PddWaybillPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: false, isLeft: true, isFirst: false, SysHelper.CurrSysId, isByLogisticsCode: false, printSettingsEntity);
                        }
                        else
                        {
                            Presenter.PddWaybillPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: true, isLeft: true, isFirst: false, SysHelper.CurrSysId, isByLogisticsCode: false, printSettingsEntity);
                        }
                    }
                    else if (userConfig2 == "ByNotPDD")
                    {
                        if (isPrint)
                        {
                            Presenter.PddWaybillPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: false, isLeft: true, isFirst: false, SysHelper.CurrSysId, isByLogisticsCode: true, printSettingsEntity);
                        }
                        else
                        {
                            Presenter.PddWaybillPrint(list, chkMergePrint.Checked, needCainiaoSfHandle, topTool, isPreview: true, isLeft: true, isFirst: false, SysHelper.CurrSysId, isByLogisticsCode: true, printSettingsEntity);
                        }
                    }
                    else if (userConfig2 == "ByJdAlpha")
                    {
                        // This path needs IsMultiStore to be off and a chosen shop id in
                        // WJChoiceShop; with the defaults (false and empty) it stops on the
                        // missing-shop message.
                        string userConfig3 = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                        string userConfig4 = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                        if (userConfig3 == "true" || string.IsNullOrEmpty(userConfig4))
                        {
                            MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                            return;
                        }
                        // When topTool is true the literal true passed here equals topTool, so
                        // both arms make the same calls and differ only in the preview flag.
                        if (topTool)
                        {
                            if (isPrint)
                            {
                                Presenter.PrintAlphaDzmd(list, chkMergePrint.Checked, pringTool: true, isPreView: false, isLeft: true, isFirst: false);
                            }
                            else
                            {
                                Presenter.PrintAlphaDzmd(list, chkMergePrint.Checked, pringTool: true, isPreView: true, isLeft: true, isFirst: false);
                            }
                        }
                        else if (isPrint)
                        {
                            Presenter.PrintAlphaDzmd(list, chkMergePrint.Checked, topTool, isPreView: false, isLeft: true, isFirst: false);
                        }
                        else
                        {
                            Presenter.PrintAlphaDzmd(list, chkMergePrint.Checked, topTool, isPreView: true, isLeft: true, isFirst: false);
                        }
                    }
                    else if (userConfig2 == "ByMELLEDOR")
                    {
                        // The print tool object is resolved from the tool value read back from
                        // config for this group.
                        var printTool = PrintToolGetter.GetPrintTool(userConfig);
                        if (isPrint)
                        {
                            Presenter.PrintedDYDzmd(list, chkMergePrint.Checked, isPreview: false, isLeft: false, printTool, printSettingsEntity);
                        }
                        else
                        {
                            Presenter.PrintedDYDzmd(list, chkMergePrint.Checked, isPreview: true, isLeft: false, printTool, printSettingsEntity);
                        }
                    }
                }
                else if (isPrint)
                {
                    Presenter.LogisticsPrinted(list, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(list, chkMergePrint.Checked, false);
                }
            }
            // Preview leaves the window open so the user can still change settings or print.
            if (isPrint)
            {
                Close();
            }
        }

        /// <summary>
        /// Groups every grid row by a key built from the settings fields joined with no separator,
        /// so rows share a group only when all those fields match. For example, printer P1 with
        /// ship company 5 and the same remaining fields gives one key, and those orders go to one
        /// print call. The dictionary passed by ref is replaced and receives the first settings
        /// object seen for each key; orders keep grid row order within their group.
        /// </summary>
        public Dictionary<string, List<Bill_order>> GetBillOrderList(ref Dictionary<string, PrintSettingsEntity> dicPrintSettings)
        {
            dicPrintSettings = new Dictionary<string, PrintSettingsEntity>();
            Dictionary<string, List<Bill_order>> dictionary = new Dictionary<string, List<Bill_order>>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                PrintPluralityEntity printPluralityEntity = dgvPrintInfo.Rows[i].Tag as PrintPluralityEntity;
                Bill_order billOrder = printPluralityEntity.BillOrder;
                PrintSettingsEntity printSettingsEntity = printPluralityEntity.PrintSettingsEntity;
                string key = printSettingsEntity.Printer + printSettingsEntity.Sys_shipTemplate.Shipcompanyid.ToString() + printSettingsEntity.PrintType + printSettingsEntity.ToolName + printSettingsEntity.PageType + printSettingsEntity.StandardValue + printSettingsEntity.JdShop+printSettingsEntity.DzmdID.ToString();
                if (dicPrintSettings.ContainsKey(key))
                {
                    dictionary[key].Add(billOrder);
                    continue;
                }
                dicPrintSettings.Add(key, printSettingsEntity);
                List<Bill_order> list = new List<Bill_order>();
                list.Add(billOrder);
                dictionary.Add(key, list);
            }
            return dictionary;
        }

        /// <summary>
        /// Reduces a free-form template name to a fixed pattern that Print searches by substring: a
        /// prefix (顺丰电子面单, 丰网速运电子面单 or 电子面单), then an optional network-account marker, then
        /// optional 百世供应链 and 京东快递 suffixes. For example, a template containing 顺丰 and 京东快递 yields
        /// 顺丰电子面单京东快递.
        /// </summary>
        public string GetTemplateName(string shipTemplateName, string shipCompanyName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (shipTemplateName.Contains("顺丰"))
            {
                stringBuilder.Append("顺丰电子面单");
            }
            else if (shipTemplateName.Contains("丰网速运"))
            {
                stringBuilder.Append("丰网速运电子面单");
            }
            else
            {
                stringBuilder.Append("电子面单");
            }
            // 圆通, 中通, 申通 and 韵达 are matched in the template name, while 安能 and 汇通 are matched in
            // the ship company name; 汇通 maps to the 百世 marker.
            if (shipTemplateName.Contains("网点账号"))
            {
                if (shipTemplateName.Contains("圆通"))
                {
                    stringBuilder.Append("圆通网点账号");
                }
                else if (shipTemplateName.Contains("中通"))
                {
                    stringBuilder.Append("中通网点账号");
                }
                else if (shipTemplateName.Contains("申通"))
                {
                    stringBuilder.Append("申通网点账号");
                }
                else if (shipTemplateName.Contains("韵达"))
                {
                    stringBuilder.Append("韵达网点账号");
                }
                else if (shipCompanyName.Contains("安能"))
                {
                    stringBuilder.Append("安能网点账号");
                }
                else if (shipCompanyName.Contains("汇通"))
                {
                    stringBuilder.Append("百世网点账号");
                }
            }
            if (shipTemplateName.Contains("供应链"))
            {
                stringBuilder.Append("百世供应链");
            }
            if (shipTemplateName.Contains("京东快递"))
            {
                stringBuilder.Append("京东快递");
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Groups all grid rows by their order's Deliveryprintno, keeping row order inside each
        /// list; a null Deliveryprintno makes Dictionary throw ArgumentNullException.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> GetPrintNoAndOrderList()
        {
            Dictionary<string, IList<Bill_order>> dictionary = new Dictionary<string, IList<Bill_order>>();
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                PrintPluralityEntity printPluralityEntity = dgvPrintInfo.Rows[i].Tag as PrintPluralityEntity;
                Bill_order billOrder = printPluralityEntity.BillOrder;
                string deliveryprintno = billOrder.Deliveryprintno;
                if (!dictionary.ContainsKey(deliveryprintno))
                {
                    List<Bill_order> value = new List<Bill_order>
                    {
                        billOrder
                    };
                    dictionary.Add(deliveryprintno, value);
                }
                else
                {
                    dictionary[deliveryprintno].Add(billOrder);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Builds a two-level grouping of all rows: first by the order's own Logisticsprinter, then
        /// by Deliveryprintno within each printer. It reads the printer stored on the order, not
        /// the printer chosen in the row's settings.
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> GetPrintNameAndSinglePrintInfo()
        {
            Dictionary<string, Dictionary<string, IList<Bill_order>>> dictionary = new Dictionary<string, Dictionary<string, IList<Bill_order>>>();
            Dictionary<string, IList<Bill_order>> ordersByDeliveryPrintNo = null;
            for (int i = 0; i < dgvPrintInfo.Rows.Count; i++)
            {
                PrintPluralityEntity printPluralityEntity = dgvPrintInfo.Rows[i].Tag as PrintPluralityEntity;
                Bill_order billOrder = printPluralityEntity.BillOrder;
                string logisticsprinter = billOrder.Logisticsprinter;
                string deliveryprintno = billOrder.Deliveryprintno;
                // An already seen printer reuses its inner dictionary; a new printer gets one that
                // starts with this order.
                if (dictionary.ContainsKey(logisticsprinter))
                {
                    ordersByDeliveryPrintNo = dictionary[logisticsprinter];
                    if (ordersByDeliveryPrintNo.ContainsKey(deliveryprintno))
                    {
                        ordersByDeliveryPrintNo[deliveryprintno].Add(billOrder);
                    }
                    else
                    {
                        ordersByDeliveryPrintNo[deliveryprintno] = new List<Bill_order>
                        {
                            billOrder
                        };
                    }
                    continue;
                }
                ordersByDeliveryPrintNo = new Dictionary<string, IList<Bill_order>>();
                ordersByDeliveryPrintNo[deliveryprintno] = new List<Bill_order>
                {
                    billOrder
                };
                dictionary.Add(logisticsprinter, ordersByDeliveryPrintNo);
            }
            return dictionary;
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only a plain left click on a SetPrint cell opens the dialog. Holding Shift alone or
        /// Control alone is left to the grid for multi-row selection, and header clicks (index -1)
        /// are ignored.
        /// </summary>
        private void dgvPrintInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Left && Control.ModifierKeys != Keys.Shift && Control.ModifierKeys != Keys.Control && dgvPrintInfo.Columns[e.ColumnIndex].Name == "SetPrint")
            {
                _printSettings = new PrintSettingsEntity();
                IList<Bill_order> list = new List<Bill_order>();
                DataGridViewRow dataGridViewRow = dgvPrintInfo.Rows[e.RowIndex];
                PrintPluralityEntity printPluralityEntity = dataGridViewRow.Tag as PrintPluralityEntity;
                Bill_order item = printPluralityEntity.BillOrder;
                list.Add(item);
                // Unlike the batch button, only this row's order goes to the dialog and only this
                // row is updated, using the same _printSettings round trip.
                Presenter.StartLogisticsPrintSetInfoView(list);
                if (!string.IsNullOrEmpty(_printSettings.Printer) && _printSettings.Sys_shipTemplate != null)
                {
                    printPluralityEntity.PrintSettingsEntity = _printSettings;
                    dataGridViewRow.Cells["printer"].Value = _printSettings.Printer;
                    dataGridViewRow.Cells["logisticsCompanyId"].Value = _printSettings.Sys_shipTemplate.Shipcompanyid;
                    dataGridViewRow.Cells["logisticsCompany"].Value = _printSettings.Sys_shipTemplate.Shipcompanyname;
                    dataGridViewRow.Tag = printPluralityEntity;
                }
                chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// These three links change row selection only; print settings and the Tags stay as they
        /// are.
        /// </summary>
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.SelectAll();
        }

        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.ReverseSelect();
        }

        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dgvPrintInfo.ClearSelect();
        }

        /// <summary>
        /// Rebuilds the checkbox caption. Only the unset-settings message from Check, detected by
        /// its 设置打印信息 text, blocks the count; a saler error still lets the count run. With every
        /// row set, the count adds the presenter's merged or split total for each settings group,
        /// for example 3 plus 2 shown as (合并后共5单).
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            int printCount = 0;
            string text = "(设置打印信息后计算数量)";
            if (!(Check() ?? string.Empty).Contains("设置打印信息"))
            {
                Dictionary<string, PrintSettingsEntity> dicPrintSettings = new Dictionary<string, PrintSettingsEntity>();
                Dictionary<string, List<Bill_order>> billOrderList = GetBillOrderList(ref dicPrintSettings);
                foreach (List<Bill_order> value in billOrderList.Values)
                {
                    printCount += Presenter.GetTotalPrintCount(value, chkMergePrint.Checked);
                }
                if (chkMergePrint.Checked)
                {
                    text = "(合并后共" + printCount + "单)";
                }
                else
                {
                    text = "(拆分后共" + printCount + "单)";
                }
                // The caption with a count is shorter than the placeholder text, so the hint label
                // is moved to sit just after the checkbox either way.
                lbMergeMessage.Location = new Point(184, 97);
            }
            else
            {
                lbMergeMessage.Location = new Point(244, 97);
            }
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印" + text;
            }
            else
            {
                chkMergePrint.Text = "拆分打印" + text;
            }
        }

        /// <summary>
        /// Closes this window first, then opens the single-printer view with the orders originally
        /// given to InitView, not with any later edits.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        /// <summary>
        /// Shows an informational box; Print uses it for the message that this template cannot be
        /// previewed.
        /// </summary>
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column Name values set here are the strings the code above uses to find cells, so
        /// renaming a column means changing those lookups too. chkMergePrint starts checked, so
        /// merged printing is the default.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbMergeMessage = new System.Windows.Forms.Label();
            this.chkMergePrint = new System.Windows.Forms.CheckBox();
            this.chooseSalerView2 = new jalrero.DOUYINOrderPrint.View.ChooseSalerView();
            this.btnCancle = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintView = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkAllFalse = new System.Windows.Forms.LinkLabel();
            this.linkReverse = new System.Windows.Forms.LinkLabel();
            this.linkAll = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetPrint = new DevExpress.XtraEditors.SimpleButton();
            this.dgvPrintInfo = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Logisticsprinttmpid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sys = new System.Windows.Forms.DataGridViewImageColumn();
            this.shop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetPrint = new System.Windows.Forms.DataGridViewLinkColumn();
            this.printer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.logisticsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Logisticscompanyid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isLogisticsPrinted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbMergeMessage);
            this.groupBox1.Controls.Add(this.chkMergePrint);
            this.groupBox1.Controls.Add(this.chooseSalerView2);
            this.groupBox1.Location = new System.Drawing.Point(10, 390);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(831, 120);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印设置";
            this.groupBox1.UseCompatibleTextRendering = true;
            // 
            // lbMergeMessage
            // 
            this.lbMergeMessage.AutoSize = true;
            this.lbMergeMessage.ForeColor = System.Drawing.Color.DarkViolet;
            this.lbMergeMessage.Location = new System.Drawing.Point(244, 97);
            this.lbMergeMessage.Name = "lbMergeMessage";
            this.lbMergeMessage.Size = new System.Drawing.Size(519, 14);
            this.lbMergeMessage.TabIndex = 64;
            this.lbMergeMessage.Text = "当收货人、收货人地址、收货人手机完全一致时,可以合并打印。合并后,两个订单的运单号将一致";
            // 
            // chkMergePrint
            // 
            this.chkMergePrint.AutoSize = true;
            this.chkMergePrint.Checked = true;
            this.chkMergePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergePrint.Location = new System.Drawing.Point(28, 96);
            this.chkMergePrint.Name = "chkMergePrint";
            this.chkMergePrint.Size = new System.Drawing.Size(216, 18);
            this.chkMergePrint.TabIndex = 63;
            this.chkMergePrint.Text = "合并打印(设置打印信息后计算数量)";
            this.chkMergePrint.UseVisualStyleBackColor = true;
            this.chkMergePrint.CheckedChanged += new System.EventHandler(this.chkMergePrint_CheckedChanged);
            // 
            // chooseSalerView2
            // 
            this.chooseSalerView2.Location = new System.Drawing.Point(21, 23);
            this.chooseSalerView2.Name = "chooseSalerView2";
            this.chooseSalerView2.Presenter = null;
            this.chooseSalerView2.Size = new System.Drawing.Size(716, 67);
            this.chooseSalerView2.TabIndex = 0;
            // 
            // btnCancle
            // 
            this.btnCancle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancle.Location = new System.Drawing.Point(757, 526);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(82, 26);
            this.btnCancle.TabIndex = 14;
            this.btnCancle.Text = "取消";
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(660, 526);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(82, 26);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "立即打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintView
            // 
            this.btnPrintView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintView.Location = new System.Drawing.Point(560, 526);
            this.btnPrintView.Name = "btnPrintView";
            this.btnPrintView.Size = new System.Drawing.Size(82, 26);
            this.btnPrintView.TabIndex = 15;
            this.btnPrintView.Text = "打印预览";
            this.btnPrintView.Click += new System.EventHandler(this.btnPrintView_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(7, 531);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(175, 14);
            this.linkLabel1.TabIndex = 16;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "切换到单台打印机同时打印模式";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkAllFalse
            // 
            this.linkAllFalse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAllFalse.AutoSize = true;
            this.linkAllFalse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAllFalse.Location = new System.Drawing.Point(85, 362);
            this.linkAllFalse.Name = "linkAllFalse";
            this.linkAllFalse.Size = new System.Drawing.Size(43, 14);
            this.linkAllFalse.TabIndex = 32;
            this.linkAllFalse.TabStop = true;
            this.linkAllFalse.Text = "全不选";
            this.linkAllFalse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAllFalse_LinkClicked);
            // 
            // linkReverse
            // 
            this.linkReverse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkReverse.AutoSize = true;
            this.linkReverse.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkReverse.Location = new System.Drawing.Point(49, 362);
            this.linkReverse.Name = "linkReverse";
            this.linkReverse.Size = new System.Drawing.Size(31, 14);
            this.linkReverse.TabIndex = 31;
            this.linkReverse.TabStop = true;
            this.linkReverse.Text = "反选";
            this.linkReverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReverse_LinkClicked);
            // 
            // linkAll
            // 
            this.linkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkAll.AutoSize = true;
            this.linkAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkAll.Location = new System.Drawing.Point(13, 362);
            this.linkAll.Name = "linkAll";
            this.linkAll.Size = new System.Drawing.Size(31, 14);
            this.linkAll.TabIndex = 30;
            this.linkAll.TabStop = true;
            this.linkAll.Text = "全选";
            this.linkAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAll_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 14);
            this.label1.TabIndex = 33;
            this.label1.Text = "打印信息设置";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.DarkViolet;
            this.label3.Location = new System.Drawing.Point(98, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(319, 14);
            this.label3.TabIndex = 59;
            this.label3.Text = "打印快递单前，请先为订单设置好打印机和快递模版等信息";
            // 
            // btnSetPrint
            // 
            this.btnSetPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetPrint.Location = new System.Drawing.Point(423, 4);
            this.btnSetPrint.Name = "btnSetPrint";
            this.btnSetPrint.Size = new System.Drawing.Size(117, 26);
            this.btnSetPrint.TabIndex = 61;
            this.btnSetPrint.Text = "批量设置打印信息";
            this.btnSetPrint.Click += new System.EventHandler(this.btnSetPrint_Click);
            // 
            // dgvPrintInfo
            // 
            this.dgvPrintInfo.AllowUserToAddRows = false;
            this.dgvPrintInfo.AllowUserToDeleteRows = false;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvPrintInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            this.dgvPrintInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPrintInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrintInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrintInfo.CheckBoxColumnVisible = true;
            this.dgvPrintInfo.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPrintInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPrintInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPrintInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Logisticsprinttmpid,
            this.Id,
            this.Sys,
            this.shop,
            this.orderCode,
            this.SetPrint,
            this.printer,
            this.logisticsCompany,
            this.logisticsNo,
            this.Logisticscompanyid,
            this.isLogisticsPrinted,
            this.productName});
            this.dgvPrintInfo.DispalyTotalInfo = true;
            this.dgvPrintInfo.Location = new System.Drawing.Point(10, 37);
            this.dgvPrintInfo.Margin = new System.Windows.Forms.Padding(2);
            this.dgvPrintInfo.MinimumSize = new System.Drawing.Size(298, 122);
            this.dgvPrintInfo.Name = "dgvPrintInfo";
            this.dgvPrintInfo.ReadOnly = true;
            this.dgvPrintInfo.RowHeadersWidth = 50;
            this.dgvPrintInfo.RowTemplate.Height = 18;
            this.dgvPrintInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPrintInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrintInfo.Size = new System.Drawing.Size(831, 311);
            this.dgvPrintInfo.TabIndex = 62;
            this.dgvPrintInfo.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvPrintInfo_CellMouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.DarkViolet;
            this.label2.Location = new System.Drawing.Point(188, 531);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(351, 14);
            this.label2.TabIndex = 65;
            this.label2.Text = "提示：“设置打印信息”不再直接获取单号，迁移到“立即打印”实现";
            // 
            // Logisticsprinttmpid
            // 
            this.Logisticsprinttmpid.HeaderText = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.Name = "Logisticsprinttmpid";
            this.Logisticsprinttmpid.ReadOnly = true;
            this.Logisticsprinttmpid.Visible = false;
            // 
            // Id
            // 
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            // 
            // Sys
            // 
            this.Sys.HeaderText = "平台";
            this.Sys.Name = "Sys";
            this.Sys.ReadOnly = true;
            this.Sys.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Sys.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Sys.Width = 55;
            // 
            // shop
            // 
            this.shop.HeaderText = "网店";
            this.shop.Name = "shop";
            this.shop.ReadOnly = true;
            this.shop.Width = 85;
            // 
            // orderCode
            // 
            this.orderCode.HeaderText = "订单编号";
            this.orderCode.Name = "orderCode";
            this.orderCode.ReadOnly = true;
            // 
            // SetPrint
            // 
            this.SetPrint.HeaderText = "设置打印信息";
            this.SetPrint.Name = "SetPrint";
            this.SetPrint.ReadOnly = true;
            this.SetPrint.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SetPrint.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SetPrint.Width = 95;
            // 
            // printer
            // 
            this.printer.HeaderText = "打印机";
            this.printer.Name = "printer";
            this.printer.ReadOnly = true;
            // 
            // logisticsCompany
            // 
            this.logisticsCompany.HeaderText = "快递公司";
            this.logisticsCompany.Name = "logisticsCompany";
            this.logisticsCompany.ReadOnly = true;
            // 
            // logisticsNo
            // 
            this.logisticsNo.HeaderText = "运单号";
            this.logisticsNo.Name = "logisticsNo";
            this.logisticsNo.ReadOnly = true;
            // 
            // Logisticscompanyid
            // 
            this.Logisticscompanyid.HeaderText = "Logisticscompanyid";
            this.Logisticscompanyid.Name = "Logisticscompanyid";
            this.Logisticscompanyid.ReadOnly = true;
            this.Logisticscompanyid.Visible = false;
            // 
            // isLogisticsPrinted
            // 
            this.isLogisticsPrinted.HeaderText = "打印状态";
            this.isLogisticsPrinted.Name = "isLogisticsPrinted";
            this.isLogisticsPrinted.ReadOnly = true;
            this.isLogisticsPrinted.Width = 90;
            // 
            // productName
            // 
            this.productName.HeaderText = "商品名称";
            this.productName.Name = "productName";
            this.productName.ReadOnly = true;
            // 
            // LogisticsPluralityPrintView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(852, 563);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvPrintInfo);
            this.Controls.Add(this.btnSetPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.linkAllFalse);
            this.Controls.Add(this.linkReverse);
            this.Controls.Add(this.linkAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPrintView);
            this.Controls.Add(this.linkLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogisticsPluralityPrintView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打印快递单（多台打印机）";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrintInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Row payload kept in each grid row's Tag: the order being printed and, once the user has
        /// chosen them, its print settings. A null PrintSettingsEntity means the row is not yet set
        /// up, which is how Check finds unset rows.
        /// </summary>
        public class PrintPluralityEntity
        {
            public jalrero.DOUYINOrderPrint.DbEntity.Bill_order BillOrder { get; set; }

            public PrintSettingsEntity PrintSettingsEntity { get; set; }
        }
    }
}
