/*
 * Shows a dialog that lists the orders chosen for waybill printing and lets the user print,
 * preview or cancel. InitView fills the grid from an order list, asking Presenter for each order's
 * shop and platform image, and keeps that list in _billOrderList, which the merge checkbox and
 * both buttons then reuse. The OK and preview buttons both go through Print, which reads the text
 * returned by the presenter's template check and several user config values, then picks one
 * presenter print routine by substring matches on that text. The RefDataGrid overloads let a
 * caller write assigned waybill data back into the matching rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;

namespace jalrero.PDDOrderPrint.View
{
    public partial class LogisticsPrintSetView : XtraForm
    {
        /// <summary>
        /// Orders shown in the grid, set by InitView only when the list is non-empty; Print can
        /// swap it for a filtered list through the ref call to FiltrationPromise, and the merge
        /// checkbox handler passes it to GetTotalPrintCount.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        public LogisticsPrintSetView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before InitView or any button click, because those paths call it
        /// without a null check.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// Rows are always cleared first, so an empty or null list leaves an empty grid; in that
        /// case the stored list and the checkbox caption are left unchanged.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (var billOrder in billOrderList)
            {
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = billOrder.Id;
                row.Cells["sort"].Value = "";
                // One shop lookup runs per order; the shop's Sysid then selects the platform image
                // shown in the image column.
                Sys_shop currShop = Presenter.GetShopById(billOrder.Shopid);
                row.Cells["Sys"].Value = Presenter.GetSysImg(currShop.Sysid);
                row.Cells["shop"].Value = currShop.Name;
                row.Cells["orderCode"].Value = billOrder.Ordercode;
                row.Cells["productName"].Value = billOrder.Productname;
                row.Cells["buyerNick"].Value = billOrder.Buyernick;
                row.Cells["logisticsCompanyId"].Value = billOrder.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = billOrder.Logisticscompany;
                row.Cells["logisticsNo"].Value = billOrder.Logisticsno;
                // Only the value 1 counts as printed; any other value, such as 0 or 2, shows the
                // not-printed text.
                row.Cells["isLogisticsPrinted"].Value = billOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            // Serial numbers are filled only after every row exists, because the numbering skips
            // hidden rows.
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Runs the checkbox handler by hand so the caption shows the real count for this list;
            // the designer sets Checked before the handler is attached and before any list exists.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Numbers the visible rows from 1 in grid order. Hidden rows keep their earlier value, so
        /// for visible, hidden, visible rows the result is "1", unchanged, "2".
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int realOrderNum = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int n = 0; n < dgvGrid.Rows.Count; n++)
                {
                    if (dgvGrid.Rows[n].Visible)
                    {
                        dgvGrid.Rows[n].Cells["sort"].Value =realOrderNum.ToString();
                        realOrderNum ++;
                    }
                }
            }
        }

        /// <summary>
        /// 刷新datagridview
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">key:分单运单号, value:IList订单列表</param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Matches each row to orders by the hidden Id column only; the dictionary keys are not
            // used for matching. If the same Id appears under two keys, the later match overwrites
            // the cells and Tag.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (var v in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var item in dicPrintNoAndOrderList[v])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == item.Id)
                        {
                            row.Cells["logisticsCompanyId"].Value = item.Logisticscompanyid;
                            row.Cells["logisticsCompany"].Value = item.Logisticscompany;
                            row.Cells["logisticsNo"].Value = item.Logisticsno;
                            // The matched order object is kept in the row's Tag, next to the
                            // updated company and waybill cells.
                            row.Tag = item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same write-back as the other overload, for Bill_orders items: each row whose hidden Id
        /// matches gets the item's company and waybill number, and the item goes into the row's
        /// Tag.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (var v in dicCaiNiaoPrintOrderList.Keys)
                {
                    foreach (var item in dicCaiNiaoPrintOrderList[v])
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
        /// Exposes the embedded template and waybill-number control under its base control type.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// isPrint is true for the OK button and false for preview. Each blocking check shows a
        /// message and returns before any order filtering or presenter print call.
        /// </summary>
        private void Print(bool isPrint)
        {
            //检查运单模板等
            string checkResult = Check();
            // A missing start waybill number always stops; no choice is offered.
            if (checkResult.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A start number that breaks the carrier's rules only warns, and the user can still go
            // on by answering Yes.
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult += "，您是否继续预览快递单";
                DialogResult result = MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.No) return;
            }

            string isOpenCaiNiaoAble = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            string caiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            // Orders flagged by the blacklist check can only go out when the print type config is
            // "ByPDD"; otherwise the user is told to switch and nothing is printed.
            if (PddCheck.BlackListCheck(_billOrderList) && caiNiaoPrintType != "ByPDD")
            {
                XtraMessageBox.Show("当前选中订单的店铺只能使用拼多多电子面单进行取号，请选择“拼多多电子面单打印”");
                return;
            }
            else
            {
                // Stops when the check text names a carrier that the message says has been
                // renamed, and asks the user to pick the new name.
                if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("龙邦") >= 0)
                {
                    XtraMessageBox.Show("目前龙邦速递已经改名为极兔速递，请选择极兔速递进行打印");
                    return;
                }
            } 

            //检查已经选择订单
            Presenter.FiltrationPromise(ref _billOrderList);
            // The filtered list, not the one given to InitView, decides whether anything is left
            // to print.
            if (_billOrderList.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要打印的数据!");
                return;
            }
            // Electronic-waybill templates take the long branch below; any other template goes
            // straight to SetPrintInfo or SetPrintInfoView with the merge flag.
            if (checkResult.IndexOf("电子面单") >= 0)
            {
                bool isSFCloudPrint = false;//判断是否顺丰打印
                if (checkResult.IndexOf("顺丰") >= 0) { isSFCloudPrint = true;}
                //判断是否网点电子面单
                bool isWangDianDianZiMianDan = false;//判断是否网点电子面单
                string wangDianType = string.Empty;
                // A branch-account template takes its carrier label from the first listed
                // carrier-prefixed marker found in the text. If only the generic marker matches,
                // the flag is set but the label stays empty.
                if (checkResult.IndexOf("网点账号") >= 0)
                {   
                    isWangDianDianZiMianDan = true;
                    if (checkResult.IndexOf("圆通网点账号") >= 0)
                    {
                        wangDianType = "圆通";
                    }
                    else if (checkResult.IndexOf("中通网点账号") >= 0)
                    {
                        wangDianType = "中通";
                    }
                    else if (checkResult.IndexOf("申通网点账号") >= 0)
                    {
                        wangDianType = "申通";
                    }
                    else if (checkResult.IndexOf("韵达网点账号") >= 0)
                    {
                        wangDianType = "韵达";
                    }
                    else if (checkResult.IndexOf("安能网点账号") >= 0)
                    {
                        wangDianType = "安能";
                    }
                    else if (checkResult.IndexOf("百世网点账号") >= 0)
                    {
                        wangDianType = "百世";
                    }

                }
                else if (checkResult.IndexOf("供应链") >= 0)
                {
                    isWangDianDianZiMianDan = true;
                    wangDianType = "百世供应链";
                }

                bool aliPrintIsUsable = true;//菜鸟打印的验证
                bool isCaiNiaoPrint = false;//判断是否菜鸟打印
                bool showOther = PddCheck.GetPddShow();
                string noCaiNiaoCurrTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                string isCreaterDate = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
                // The print component chosen in config must fit the print type: "ByPDD" needs
                // "pddtool" and every other type needs "sszgtool". Any other value, including an
                // empty one, stops here.
                if (caiNiaoPrintType == "ByPDD")
                {
                    if (noCaiNiaoCurrTool != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else
                {
                    if (noCaiNiaoCurrTool != "sszgtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单只能使用菜鸟打印组件，请先切换组件！");
                        return;
                    }
                }


                // Because of the check above, the tool is "pddtool" or "sszgtool" by this point,
                // so the tests below are made against one of those two values.
                if (showOther == true)
                {
                    if (string.IsNullOrEmpty(noCaiNiaoCurrTool) || noCaiNiaoCurrTool == "pddtool")
                    {
                        isCaiNiaoPrint = true;
                    }
                    else
                    {
                        if (noCaiNiaoCurrTool == "sszgtool")
                        {
                            isCaiNiaoPrint = true;
                        }
                        else
                        {
                            if (noCaiNiaoCurrTool == "pttool")
                            {
                                isCaiNiaoPrint = false;
                            }
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(noCaiNiaoCurrTool))
                    {
                        if (isCreaterDate == "true")
                        {
                            isCaiNiaoPrint = true;
                        }
                        else
                        {
                            isCaiNiaoPrint = false;
                        }
                    }
                    else
                    {
                        if (noCaiNiaoCurrTool == "sszgtool" || noCaiNiaoCurrTool == "pddtool")
                        {
                            isCaiNiaoPrint = true;
                        }
                        else
                        {
                            if (noCaiNiaoCurrTool == "pttool")
                            {
                                isCaiNiaoPrint = false;
                            }
                        }
                    }
                }

                // The flag passed to the presenter as aliPrintIsUsable is true on preview and
                // false on a real print.
                if (isPrint) aliPrintIsUsable = false;
                // Branch-account templates go to a separate presenter routine with the carrier
                // label and skip the tip and print-type dispatch below.
                if (isWangDianDianZiMianDan)
                {
                    Presenter.LogisticsPrintedViewDzmd(wangDianType, _billOrderList, chkMergePrint.Checked, false, aliPrintIsUsable, false);
                }
                else
                {

                    if (caiNiaoPrintType == "ByShop" || caiNiaoPrintType == "ByAccount")
                    {

                        // The tip is shown at most once a day unless this config value is "false".
                        // The last date is stored as yyyy-MM-dd, so a stored "2024-05-01"
                        // suppresses the tip for the rest of that day, and a new date or an empty
                        // value shows it again and saves today.
                        string showPddTip = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", "");

                        if (showPddTip != "false")
                        {
                            string pddTipShowDateTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", "");
                            string nowDateTime = DateTime.Now.ToString("yyyy-MM-dd");
                            if (string.IsNullOrEmpty(pddTipShowDateTime))
                            {

                                //调用拼多多的提示方法
                                Presenter.ShowPddTips();

                                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", nowDateTime);
                            }
                            else
                            {
                                if (pddTipShowDateTime != nowDateTime)
                                {
                                    //调用拼多多的提示方法
                                    Presenter.ShowPddTips();
                                    ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", nowDateTime);

                                }
                            }
                        }
                    }



                    // Dispatches on the print type: "ByShop" uses LogisticsPrintedDzmd; "ByPDD"
                    // and "ByNotPDD" share PddWaybillPrint and differ only in the last argument;
                    // any other value, "ByAccount" included, falls to TMSPrint.
                    if (caiNiaoPrintType == "ByShop")
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSFCloudPrint, isCaiNiaoPrint, aliPrintIsUsable, false, false, 26);
                    }
                    else if (caiNiaoPrintType == "ByPDD")
                    {
                        Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFCloudPrint, isCaiNiaoPrint, aliPrintIsUsable, false, false, 26, false);

                    }
                    else if (caiNiaoPrintType == "ByNotPDD")
                    {
                        Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSFCloudPrint, isCaiNiaoPrint, aliPrintIsUsable, false, false, 26, true);

                    }
                    else
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSFCloudPrint, isCaiNiaoPrint, aliPrintIsUsable, false, false, 26);

                    }
                    
                }
                
                
            }
            else
            {
                if (isPrint) Presenter.SetPrintInfo(_billOrderList, chkMergePrint.Checked);
                else Presenter.SetPrintInfoView(_billOrderList, chkMergePrint.Checked);
            }
        }

        /// <summary>
        /// The OK button runs the real print.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Print(true);
        }

        /// <summary>
        /// The preview button runs the same checks and dispatch with isPrint false.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            Print(false);
        }

        /// <summary>
        /// Public message helpers; each shows a modal box on the UI thread and returns after the
        /// user closes it.
        /// </summary>
        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// The caller supplies the company name; the text reports that company's available count as
        /// zero.
        /// </summary>
        public void QuantityTips(string companyName)
        {
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

    
        /// <summary>
        /// Appending through a StringBuilder turns a null check result into an empty string, so the
        /// IndexOf calls in Print never run on null.
        /// </summary>
        private string Check()
        {
            StringBuilder result = new StringBuilder();
            result.Append( Presenter.CheckShipTmpAndLogisticNo());
            return result.ToString();
        }

        /// <summary>
        /// Asks the presenter for the print count under the current merge setting and writes it
        /// into the caption; for example, 5 orders that merge into 3 give a merged caption with 3,
        /// and unchecking shows the split count instead.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            int totalPrintCount = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + totalPrintCount.ToString() + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalPrintCount.ToString() + ")单";
            }
        }
    }
}
