/*
 * Fills a grid with the orders chosen for waybill printing, lets the user edit package counts and
 * switch between merged and split printing, then hands the same order objects to Presenter to
 * print or preview. InitView stores the list and fills rows; the checkbox handler, the
 * package-count edit and both buttons then work on that stored list. Both buttons read a
 * validation string from the presenter and pick a print route by searching it for fixed
 * substrings, together with the user config value JDCaiNiaoPrintType. Presenter must be assigned
 * before InitView, because InitView and the checkbox handler both call into it. RefDataGrid lets
 * updated logistics data be written back into the matching rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Drawing;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.Common;

namespace jalrero.JdOrderPrint.View
{
    public partial class LogisticsPrintSetView : XtraForm
    {
        public LogisticsPrintSetView()
        {
            InitializeComponent();
            // The icon is set after InitializeComponent, once the designer has built the form.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 订单预览打印的Presenter
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// Holds the orders last given to InitView with at least one item. The package-count edits
        /// change these objects in place, and every print or preview call passes them on.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Rows are cleared before the empty check. A null or empty list therefore leaves an
            // empty grid, while _billOrderList keeps whatever it held before.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (var item in billOrderList)
            {
                // Rows.Add() with no arguments appends a blank row and returns its index. The row
                // is then filled cell by cell using column names.
                var index = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = item.Id;
                // Numbering is left blank here. SortGridRowHeaderIndex fills it in once all rows
                // exist.
                row.Cells["sort"].Value = "";

                // One shop lookup supplies both the platform image (through the shop's Sysid) and
                // the shop name column.
                var shop = Presenter.GetShopById(item.Shopid);
                row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                row.Cells["shop"].Value = shop.Name;

                row.Cells["orderCode"].Value = item.Ordercode;
                row.Cells["productName"].Value = item.Productname;
                row.Cells["buyerNick"].Value = item.Buyernick;
                // A count below one is raised to one on the order object itself, not only in the
                // cell, so later print calls see at least one package. For example, 0 or -2
                // becomes 1.
                if (item.PackageNum < 1)
                {
                    item.PackageNum = 1;
                }
                row.Cells["packageCount"].Value = item.PackageNum;
                row.Cells["logisticsCompanyId"].Value = item.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = item.Logisticscompany;
                row.Cells["logisticsNo"].Value = item.Logisticsno;
                // Only a flag value of exactly 1 shows as printed; 0 or any other value shows as
                // not printed.
                row.Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 1 ? "已打印" : "未打印";

            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Calling the checkbox handler directly refreshes its caption with the count for the
            // newly loaded list, without waiting for a click.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        ///  给行索引排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            //给datagridview的行索引排序
            int i = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int k = 0; k < dgvGrid.Rows.Count; k++)
                {
                    // Only visible rows are numbered, counting up from 1, and hidden rows keep
                    // their old value. For rows that are visible, hidden and visible, the numbers
                    // are 1, unchanged and 2.
                    if (dgvGrid.Rows[k].Visible)
                    {
                        dgvGrid.Rows[k].Cells["sort"].Value = i.ToString();
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新DataGrid
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {

            // Every grid row is compared by Id with every order in every group of the dictionary.
            // The keys are only used to reach the groups. A matching row gets that order's
            // company, company Id and waybill number, and the order object is stored in the row's
            // Tag. If an Id appears in several groups, the last match wins.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (var key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var item in dicPrintNoAndOrderList[key])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == item.Id)
                        {
                            row.Cells["logisticsCompanyId"].Value = item.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = item.Logisticscompany;
                            row.Cells["logisticsNo"].Value = item.Logisticsno;
                            row.Tag = item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 菜鸟模板和运单号
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            // Returns the embedded template and waybill-number control typed as XtraUserControl,
            // so callers must cast it to reach its own members.
            get { return this.shipTmpAndLogisticNoView1; }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Check returns the presenter's validation text. The branches below read it only
            // through substring searches, so the wording returned by CheckShipTmpAndLogisticNo
            // decides the route.
            string checkResult = Check();
            // A missing starting waybill number stops here with a notice, and nothing is printed.
            if (checkResult.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A starting number that breaks the carrier's rule only warns. Answering Yes continues
            // with the print.
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult += "，您是否继续预览快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // The values recognised below are ByShop (the default), ByAccount and ByJdAlpha. Any
            // other value matches no branch, so no electronic waybill call is made.
            string jdCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");
            // Text that contains the electronic waybill marker selects the electronic routes. Any
            // other text uses the plain template call in the else branch.
            if (checkResult.IndexOf("电子面单") >= 0)
            {
                bool isShunFeng = false;
                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isShunFeng = true;
                }
                bool isWangDian = false;
                string wangDianType = string.Empty;
                // If none of the four named carriers matches, wangDianType stays empty and is
                // still passed on.
                if (checkResult.IndexOf("网点账号") >= 0)
                {
                    isWangDian = true;
                    if (checkResult.IndexOf("圆通网点账号") >= 0)
                    {
                        wangDianType = "圆通";
                    }
                    else if (checkResult.IndexOf("中通网点账号") >= 0)
                    {
                        wangDianType = "中通";
                    }
                    else if (checkResult.IndexOf("韵达网点账号") >= 0)
                    {
                        wangDianType = "韵达";
                    }
                    else if (checkResult.IndexOf("安能网点账号") >= 0)
                    {
                        wangDianType = "安能";
                    }
                }

                bool isCaiNiaoPrint = false;
                if (checkResult.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiaoPrint = true;
                }
                // Branch-account printing comes before every other electronic route and does not
                // read the print type setting.
                if (isWangDian)
                {
                    Presenter.LogisticsPrintedViewDzmd(wangDianType, this._billOrderList, chkMergePrint.Checked, false, false, false);
                    return;
                }

                // Both branches choose among the same three configured routes. The only difference
                // is that the else branch first sends text containing the JD express marker to
                // SetPrintInfoDzmdJD.
                if (isCaiNiaoPrint && checkResult.IndexOf("京东快递") < 0)
                {
                    if (jdCaiNiaoPrintType == "ByShop")
                    {
                        // Compared with btnView_Click, these print calls pass false where the
                        // preview passes true: the fifth argument of LogisticsPrintedDzmd,
                        // TMSPrint and LogisticsPrintedViewDzmd, and the fourth of PrintAlphaDzmd.
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByAccount")
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByJdAlpha")
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                }
                else
                {
                    if (checkResult.IndexOf("京东快递") >= 0)
                    {
                        Presenter.SetPrintInfoDzmdJD(_billOrderList, chkMergePrint.Checked, false);
                        return;
                    }
                    if (jdCaiNiaoPrintType == "ByShop")
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByAccount")
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByJdAlpha")
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isCaiNiaoPrint, false, false, false, SysHelper.CurrSysId);
                        return;
                    }
                }
            }
            else
            {
                // Plain templates pass only the order list and the merge flag.
                Presenter.SetPrintInfo(_billOrderList, chkMergePrint.Checked);
            }
        }

        /// <summary>
        /// 预览结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnView_Click(object sender, EventArgs e)
        {
            // Validation and the rule warning follow the same steps as btnOk_Click.
            string checkResult = Check();
            if (checkResult.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult += "，您是否继续预览快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            string jdCaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", "ByShop");

            // This second setting is read only for preview, and its default is the string "true".
            string useycn = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            if (checkResult.IndexOf("电子面单") >= 0)
            {
                bool isWangDian = false;
                string wangDianType = String.Empty;
                if (checkResult.IndexOf("网点账号") >= 0)
                {
                    isWangDian = true;
                    if (checkResult.IndexOf("圆通网点账号") >= 0)
                    {
                        wangDianType = "圆通";
                    }
                    else if (checkResult.IndexOf("中通网点账号") >= 0)
                    {
                        wangDianType = "中通";
                    }
                    else if (checkResult.IndexOf("韵达网点账号") >= 0)
                    {
                        wangDianType = "韵达";
                    }
                    else if (checkResult.IndexOf("安能网点账号") >= 0)
                    {
                        wangDianType = "安能";
                    }
                }
                if (isWangDian)
                {
                    // When the setting equals "true" exactly, branch-account waybills are not
                    // previewed and the user is told to print directly. Any other value lets the
                    // preview call run.
                    if (useycn == "true")
                    {
                        this.ShowMsg("电子面单（网点账号）版无法预览，请直接打印！");
                        return;
                    }
                    Presenter.LogisticsPrintedViewDzmd(wangDianType, this._billOrderList, chkMergePrint.Checked, false, true, false);
                    return;
                }
                // The SF and CaiNiaoPrint flags are worked out after the branch-account exit. The
                // result is the same as in btnOk_Click, because that route uses neither flag.
                bool isShunFeng = false;
                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isShunFeng = true;
                }

                bool isCaiNiaoPrint = false;
                if (checkResult.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiaoPrint = true;
                }
                if (isCaiNiaoPrint && checkResult.IndexOf("京东快递") < 0)
                {
                    if (jdCaiNiaoPrintType == "ByShop")
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByAccount")
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByJdAlpha")
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                }
                else
                {
                    if (checkResult.IndexOf("京东快递") >= 0)
                    {
                        // JD express preview goes through LogisticsPrintedViewJD, not the
                        // SetPrintInfoDzmdJD call used when printing.
                        Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, false, isCaiNiaoPrint, false);
                        return;
                    }
                    if (jdCaiNiaoPrintType == "ByShop")
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByAccount")
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunFeng, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                    else if (jdCaiNiaoPrintType == "ByJdAlpha")
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isCaiNiaoPrint, true, false, false, SysHelper.CurrSysId);
                        return;
                    }
                }
            }
            else
            {
                // Plain templates preview through SetPrintInfoView with the merge flag.
                Presenter.SetPrintInfoView(_billOrderList, chkMergePrint.Checked);
            }
        }

        public void QuantityTips(string companyName) 
        {
            // The message always states zero available numbers for the named company, whatever the
            // real count is.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public void printRecommand() 
        {
            // Shows a fixed notice that electronic waybill template printing needs a Taobao or
            // distribution shop to be configured.
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 界面检查
        /// </summary>
        /// <returns></returns>
        private string Check()
        {
            // Starting from an empty string means a null result from the presenter still yields an
            // empty string, not null. This keeps the IndexOf calls in both buttons working.
            string curResult = string.Empty;
            curResult += Presenter.CheckShipTmpAndLogisticNo();
            return curResult;
        }

        /// <summary>
        /// 是否合并打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter counts how many print jobs the stored list gives for the chosen mode,
            // and the caption switches between merged and split wording around that number.
            // InitView also calls this handler.
            int printCount = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + printCount.ToString() + "单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + printCount.ToString() + "单)";
            }
        }

        private void dgvPrintInfo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Events for header cells, which have index -1, are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;
            if (dgv.Columns[e.ColumnIndex].Name == "packageCount")
            {
                int packageCount = 1;
                // An empty edit returns at once, so the order's PackageNum keeps its earlier
                // value.
                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    packageCount = 1;
                    return;
                }
                // Digits only are accepted. For example "12" gives 12, while "a" falls back to 1.
                // "0" passes and is stored as 0.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^\\d+$");
                if (!regex.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    packageCount = 1;

                }
                else
                {
                    packageCount = DataConvert.ToInt(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);

                }
                // Every order with the same order code as the edited row gets the new count, so
                // orders that share a code change together. FindAll belongs to List<T>, which is
                // reached by casting the stored list, and it returns an empty list when nothing
                // matches.
                var items = (_billOrderList as List<Bill_order>).FindAll(p => p.Ordercode == DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["orderCode"].Value));
                if (items != null && items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        // Only the order objects change here. Later print calls and count calls
                        // read PackageNum from them.
                        item.PackageNum = packageCount;
                    }
                }

            }
        }
    }
}
