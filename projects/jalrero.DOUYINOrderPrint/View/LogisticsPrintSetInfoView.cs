/*
 * Lets the user pick print settings for a list of orders and checks them before accepting.
 * InitView fills a read-only grid from the orders, asking Presenter for each order's shop and
 * platform image, then numbers the visible rows. btnOk_Click reads settings from the embedded
 * template control into _printSettings and rejects bad pairings of template, print type and print
 * tool. It then shows tips and checks the tool connection, and only if all of these pass does it
 * close with DialogResult.OK. Presenter must be set before InitView or OK is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.View
{
    public partial class LogisticsPrintSetInfoView : XtraForm
    {
        public IOrdersPrintPresenter Presenter { get; set; }

        public XtraUserControl ShipTmpAndLogisticNoView
        {
            get
            {
                return this.shipTmpAndLogisticNoView1;
            }
        }

        
        /// <summary>
        /// Holds the settings the caller reads after an OK result. InitView resets it to an empty
        /// instance, and each OK click replaces it.
        /// </summary>
        public PrintSettingsEntity _printSettings = new PrintSettingsEntity();

        public LogisticsPrintSetInfoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 初始化面板
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            this.dgvPrintInfo.Rows.Clear();
            _printSettings = new PrintSettingsEntity();

            // A null or empty list leaves the grid empty, and no numbering is run.
            if (null == billOrderList || billOrderList.Count <= 0)
            {
                return;
            }
            foreach (Bill_order bill in billOrderList)
            {

                int rowIndex = dgvPrintInfo.Rows.Add();
                DataGridViewRow dr = dgvPrintInfo.Rows[rowIndex];
                dr.Cells["Id"].Value = bill.Id;
                // The number is left blank here and filled once all rows exist.
                dr.Cells["sort"].Value = "";
                // Makes one presenter lookup per order; the shop's Sysid then selects the platform
                // image.
                Sys_shop shopInfo = Presenter.GetShopById(bill.Shopid);
                dr.Cells["Sys"].Value = Presenter.GetSysImg(shopInfo.Sysid); //对应平台
                dr.Cells["shop"].Value = shopInfo.Name; //对应店铺
                dr.Cells["orderCode"].Value = bill.Ordercode;
                dr.Cells["productName"].Value = bill.Productname;
                dr.Cells["logisticsCompanyId"].Value = bill.Logisticscompanyid;
                dr.Cells["logisticsCompany"].Value = bill.Logisticscompany;
                dr.Cells["logisticsNo"].Value = bill.Logisticsno;
                // Only the value 1 counts as printed; any other value shows as not printed.
                dr.Cells["isLogisticsPrinted"].Value = bill.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(this.dgvPrintInfo);
        }

        /// <summary>
        /// 排序
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbering starts at 1 and skips hidden rows. For example, rows that are visible,
            // hidden and visible get 1, an unchanged value and 2.
            int rowNum = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    DataGridViewRow dr = dgvGrid.Rows[i];
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dr.Cells["sort"].Value = rowNum.ToString();
                        rowNum++;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _printSettings = new PrintSettingsEntity();
            // The checks below run in order. The first one that fails shows a message and returns,
            // so the dialog stays open.
            _printSettings = shipTmpAndLogisticNoView1.GetPrintSettings();

            if (!_printSettings.Sys_shipTemplate.IsDzmd)
            {
                XtraMessageBox.Show("不支持非电子面单，请重新选快递单模板");
                return;
            }

            // The template's company name only has to contain the text. If it does, the ByMELLEDOR
            // print type requires the dytool tool.
            if (_printSettings.Sys_shipTemplate.Shipcompanyname.IndexOf("丰网速运") >= 0
                 && _printSettings.PrintType == "ByMELLEDOR"
                 && _printSettings.ToolName != "dytool")
            {
                XtraMessageBox.Show("丰网速运打抖音电子面单只能用抖音组件打印，请先切换组件！");
                return;
            }

            // dytool prints only ByMELLEDOR.
            if (_printSettings.ToolName == "dytool"
                && _printSettings.PrintType != "ByMELLEDOR")
            {
                XtraMessageBox.Show("抖音打印组件只能打印抖音电子面单，请先切换组件！");
                return;
            }

            // ByMELLEDOR accepts only dytool or sszgtool.
            if (_printSettings.PrintType == "ByMELLEDOR"
                && _printSettings.ToolName != "dytool"
                && _printSettings.ToolName != "sszgtool")//必须使用抖音或菜鸟打印组件
            {
                XtraMessageBox.Show("抖音电子面单只能用菜鸟或抖音组件打印，请先切换组件！");
                return;
            }

            // The pairing rule applies only when this user config lookup returns "true". In that
            // case ByPDD and ByNotPDD require pddtool, and every other print type forbids it.
            if (ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true") == "true")
            {
                if (_printSettings.PrintType == "ByPDD" || _printSettings.PrintType == "ByNotPDD")
                {
                    if (_printSettings.ToolName != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else
                {
                    if (_printSettings.ToolName == "pddtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
            }

            // Tips show for every pairing except ByMELLEDOR with dytool, before the connection check.
            if (!(_printSettings.PrintType == "ByMELLEDOR" && _printSettings.ToolName == "dytool"))
            {
                this.Presenter.ShowMelledorTips();
            }

            // The tool name is mapped to a tool type. A failed connection check returns early and
            // leaves the form open.
            var toolType = PrintToolGetter.GetPrintTool(_printSettings.ToolName);
            SocketEnum result = default(SocketEnum);
            if (!Presenter.CheckPrintTool(toolType, ref result))//连接失败
            {
                return;
            }
            // The OK result tells the caller that _printSettings passed every check.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // _printSettings keeps whatever a rejected OK click last read, so only an OK
            // DialogResult marks it as accepted.
            this.Close();
        }
    }
}
