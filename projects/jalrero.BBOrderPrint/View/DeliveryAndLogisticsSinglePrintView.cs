/*
 * Shows a list of bill orders in a grid and prints their courier labels and delivery notes through
 * an IOrdersPrintPresenter on a single printer. InitView fills the grid, numbers its rows and
 * enables only the courier-label buttons. When a courier-label print gets past its checks, the
 * delivery-note buttons are enabled in their place. Print builds validation text from the
 * presenter, reads user config values and uses both to pick one presenter print call. The delivery
 * buttons run their own check and then call the presenter directly. Every presenter print call
 * receives the order list stored by InitView and the state of the merge checkbox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO.Compression;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections;
using jalrero.BBOrderPrint.IPresenter;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.Common;
namespace jalrero.BBOrderPrint.View
{
    public partial class DeliveryAndLogisticsSinglePrintView : XtraForm
    {
        public DeliveryAndLogisticsSinglePrintView()
        {
            // Builds the designer controls. The merge checkbox starts out checked, and its
            // CheckedChanged handler is attached only after Checked is set, so building the form
            // does not run MergerPrintChange.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before InitView or any button is used, because every method here calls
        /// it without a null check.
        /// </summary>
        public IOrdersPrintPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by InitView when it gets a non-empty list. The same list is passed on to every
        /// presenter print call, the merge count and the view switch.
        /// </summary>
        IList<Bill_order> _billOrderList;
        /// <summary>
        /// Cleared at the start of Print and set just before its closing step. Any early return
        /// from a validation message leaves it false, and btnPrintLogistics_Click reads it to
        /// decide whether to swap the buttons.
        /// </summary>
        bool _printReachedEnd;
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Rows are cleared first, so a repeated call replaces the grid rather than appending
            // to it.
            this.dgvPrintInfo.Rows.Clear();
            // On a null or empty list the grid stays empty and the method returns. The stored
            // list, the button states and the checkbox text are all left as they were.
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            int rowIndex = 0;
            DataGridViewRow row;

            foreach (var order in billOrderList)
            {
                rowIndex = this.dgvPrintInfo.Rows.Add();
                row = this.dgvPrintInfo.Rows[rowIndex];

                // The hidden Id column keeps the order key that RefDataGrid later matches rows
                // against.
                row.Cells["Id"].Value = order.Id;
                // Left blank here and numbered once all rows exist, by SortGridRowHeaderIndex.
                row.Cells["sort"].Value = "";
                // If the shop lookup returns null, the platform image and shop name cells stay
                // empty and the rest of the row is still filled.
                var shop = Presenter.GetShopById(order.Shopid);
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }

                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;

                row.Cells["logisticsCompanyId"].Value = order.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;

                // Only a flag value of exactly 1 counts as printed. Any other value, such as 0 or
                // 2, shows as not printed.
                row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                row.Cells["isDeliveryPrinted"].Value = order.Isdeliveryprinted == 1 ? "已打印" : "未打印";
            }

            SortGridRowHeaderIndex(this.dgvPrintInfo);

            //默认先打印快递单
            this.btnPrintLogistics.Enabled = true;//打印快递单
            // Only the courier-label pair starts out enabled. The delivery-note pair stays
            // disabled until btnPrintLogistics_Click swaps the two pairs.
            this.btnPrintLogisticsView.Enabled = true;//快递单预览
            this.btnPrintDeliveryView.Enabled = false;//发货单预览
            this.btnPrintDelivery.Enabled = false;//打印发货单
            // Runs after _billOrderList is stored, so the checkbox text shows the count for the
            // new list.
            MergerPrintChange();
        }

        /// <summary>
        /// 拆分打印的单子数变化时，
        /// 更改---拆分打印(拆分后共N单)
        /// </summary>
        private void MergerPrintChange()
        {
            // The presenter works out the count from the list and the merge flag, and the checkbox
            // text is rebuilt in full each time. For example, three orders that merge into two
            // give a checked text showing 2; unchecking the box asks for the split count instead.
            int splitCount = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + splitCount + "单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + splitCount + "单)";
            }
        }

        /// <summary>
        /// Numbers only the visible rows, starting at 1. For example, rows that are visible, hidden
        /// and visible get "1", no change and "2", so a hidden row keeps whatever value it had
        /// before.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// The presenter messages are joined into one string, so an empty result means every check
        /// passed.
        /// </summary>
        string CheckLogistics()
        {
            string retMsg = string.Empty;
            retMsg += Presenter.CheckSaler();
            retMsg += Presenter.CheckShipTmpAndLogisticNo();
            return retMsg;
        }

        /// <summary>
        /// Works like CheckLogistics, but checks the delivery-note printer and template in place of
        /// the courier template and starting waybill number.
        /// </summary>
        string CheckDelivery()
        {
            string retMsg = string.Empty;
            retMsg += Presenter.CheckSaler();
            retMsg += Presenter.CheckPrinterAndTmp();
            return retMsg;
        }

        /// <summary>
        /// A plain information box used by the presenter and by Print for messages that need no
        /// answer.
        /// </summary>
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// These three properties hand out the designer-built child views, typed as
        /// XtraUserControl.
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            get
            {
                return this.shipTmpAndLogisticNoView1;
            }
        }

        public XtraUserControl ChooseSalerView1
        {
            get
            {
                return this.chooseSalerView1;
            }
        }

        public XtraUserControl ChoosePrinterAndTmpView1
        {
            get
            {
                return this.choosePrinterAndTmpView1;
            }
        }

        /// <summary>
        /// Returns true only when the presenter reports that the tool is present. Otherwise the
        /// method returns false whether the user clicks OK or Cancel; OK only opens an install page
        /// in the default browser.
        /// </summary>
        public bool ShowCNRecommend(string toolName)
        {
            bool flag = true;
            bool isInstall;
            isInstall = Presenter.CheckIsExit(toolName);
            //打印前检测是否已安装菜鸟推荐控件
            if (isInstall == false)
            {
                flag = false;
                // A null or empty tool name is handled the same way as "pddtool", so with no
                // configured tool the user sees the pddtool prompt.
                if(string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    DialogResult result = XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        // The download address comes from system config. The built-in address is
                        // used only when the config value is empty.
                        string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(url))
                        {
                            url = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                }
                else
                {
                    DialogResult result = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the same text as CheckLogistics. Print does not only test whether it is empty; it
        /// searches it for substrings that pick the branch to take.
        /// </summary>
        string Check()
        {
            string retMsg = string.Empty;
            retMsg += Presenter.CheckSaler();
            retMsg += Presenter.CheckShipTmpAndLogisticNo();
            return retMsg;
        }

        //isOnlyGet表示用来获取动态链接库里处理的报文而不打印时用到（对应菜鸟不同窗口模式），默认预览
        //isPrint 菜鸟需要打印界面和预览界面区别 true 为打印 false 为预览 
        public void Print(bool isPrint, bool isOnlyGet)
        {
            // Reset first, so a value left over from an earlier call cannot make the caller think
            // this call finished.
            _printReachedEnd = false;
            string retMsg = Check();
            // Missing sender and missing starting waybill number each stop Print. A starting
            // number that breaks the courier's rules only asks the user whether to go on.
            if (retMsg.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (retMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!string.IsNullOrEmpty(retMsg) && retMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                retMsg += "，您是否要继续打印快递单";
                DialogResult d = MessageBox.Show(retMsg, "提示", MessageBoxButtons.YesNo);
                if (d == DialogResult.No)
                {
                    return;
                }
            }

            // The label type defaults to "ByShop" and the tool defaults to an empty string. Both
            // values steer the branches below.
            string fapiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop"); //当前发货人的菜鸟电子面单类型(按店铺(ByShop)、按发货人(BySaler))
            string cntool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");//当前发货人的使用的菜鸟工具

            string PDDEncypt = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDEncypt", "PDDEncyptValue", "true");
            string IsCaiNiaoPrintConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // The electronic-waybill path is chosen when the check text contains that marker. Any
            // other text goes to the plain courier-label print at the end.
            if (retMsg.IndexOf("电子面单") >= 0)
            {
                // With the default "true" setting, the label type and the tool must match. For
                // example, fapiao "ByShop" with cntool "pddtool" shows the second message and
                // returns before any printing.
                if (PDDEncypt == "true")
                {
                    if((fapiao == "ByPDD" || fapiao == "ByNotPDD") && cntool != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                    else if(fapiao != "ByPDD" && fapiao != "ByNotPDD" && cntool == "pddtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                    
                }

                //电子面单
                //是菜鸟工具
                bool isCaiNiao = false;
                // Only "pttool" gives false, so an empty or any other tool name counts as true.
                if (cntool == "pttool")
                {
                    isCaiNiao = false; //菜鸟工具false
                }
                else
                {
                    isCaiNiao = true;//菜鸟工具true
                }

                bool isSFJD = false; //是否顺丰
                if (retMsg.IndexOf("顺丰") >= 0)
                {
                    isSFJD = true;
                }

                bool isDzmdNetSite = false; //是否是电子面单网点模式
                bool isDzmdNetSiteButNotOpen = false;//是否是电子面单网点模式但是没有开通
                string logistCompany = string.Empty;

                // A net-site marker in the check text switches to net-site mode. logistCompany is
                // set from the first courier marker that matches; if none matches it stays empty,
                // and net-site mode still applies.
                if (retMsg.IndexOf("网点账号") >= 0)
                {
                    isDzmdNetSite = true;

                    if (retMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        logistCompany = "圆通";
                    }
                    else if (retMsg.IndexOf("中通网点账号") >= 0)
                    {
                        logistCompany = "中通";
                    }
                    else if(retMsg.IndexOf("申通网点账号") >= 0)
                    {
                        logistCompany = "申通";
                    }
                    else if (retMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        logistCompany = "韵达";
                    }
                    else if (retMsg.IndexOf("安能网点账号") >= 0)
                    {
                        logistCompany = "安能";
                    }
                    else if(retMsg.IndexOf("顺丰网点账号") >= 0)
                    {
                        logistCompany = "顺丰";
                    }
                    else if(retMsg.IndexOf("百世网点账号") >= 0)
                    {
                        logistCompany = "百世";
                    }
                }
                else if (retMsg.IndexOf("中通") >= 0)
                {
                    // Without a net-site marker, these two couriers use the same path as net-site
                    // mode only when fapiao is "ByKdn". With any other fapiao they fall through to
                    // the fapiao branches below.
                    if(fapiao == "ByKdn")
                    {
                        isDzmdNetSiteButNotOpen = true;
                    }
                    logistCompany = "中通";
                }
                else if(retMsg.IndexOf("顺丰") >= 0)
                {
                    if(fapiao == "ByKdn")
                    {
                        isDzmdNetSiteButNotOpen = true;
                    }
                    logistCompany = "顺丰";
                }

                if (isDzmdNetSite || isDzmdNetSiteButNotOpen)
                {
                    // isOnlyGet calls the presenter at once, with no install check. Printing runs
                    // the install check first. Preview skips it, and for one courier it refuses
                    // with a message.
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(logistCompany, _billOrderList, this.chkMergePrint.Checked, false, false, false);//直接获取报文打印
                    }
                    else
                    {
                        if (isPrint)
                        {
                            //检测是否已安装菜鸟推荐控件
                            bool flag = ShowCNRecommend(cntool);
                            if (flag)
                            {
                                Presenter.LogisticsPrintedViewDzmd(logistCompany, _billOrderList, this.chkMergePrint.Checked, false, false, true);
                            }
                        }
                        else
                        {
                            if (logistCompany == "韵达")
                            {
                                ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            }
                            else
                            {
                                Presenter.LogisticsPrintedViewDzmd(logistCompany, _billOrderList, this.chkMergePrint.Checked, false, true, true);
                            }
                        }
                    }
                }
                else
                {
                    // One presenter call is chosen by fapiao, and within it the same pattern is
                    // used each time. isOnlyGet passes false, false for the fifth and sixth
                    // arguments and skips the install check; print passes false, true; preview
                    // passes true, true.
                    if (fapiao == "ByShop")//新版电子面单菜鸟
                    {
                        if (isOnlyGet)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao,false, false, true, SysHelper.CurrSysId);
                        }
                        else
                        {
                            //检测是否已安装菜鸟推荐控件
                            bool flag = ShowCNRecommend(cntool);

                            if (flag)
                            {
                                if (isPrint)
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, true, true, SysHelper.CurrSysId);//电子面单 
                                }
                                else
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, true, true, true, SysHelper.CurrSysId);//电子面单 
                                }
                            }
                        }
                    }
                    else if (fapiao == "ByAccount")//传统电子面单
                    {
                        if (isOnlyGet)
                        {
                            Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao,false, false, true, SysHelper.CurrSysId);
                        }
                        else
                        {
                            //检测是否已安装菜鸟推荐控件
                            bool flag = ShowCNRecommend(cntool);

                            if (flag)
                            {
                                if (isPrint)
                                {
                                    Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, true, true, SysHelper.CurrSysId);
                                }
                                else
                                {
                                    Presenter.TMSPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, true, true, true, SysHelper.CurrSysId);
                                }
                            }
                        }
                    }
                    else if (fapiao == "ByPDD")  //拼多多
                    {
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, false, true, SysHelper.CurrSysId, false);
                        }
                        else
                        {
                            //检测是否已安装菜鸟推荐控件
                            bool flag = ShowCNRecommend(cntool);

                            if (flag)
                            {
                                if (isPrint)
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, true, true, SysHelper.CurrSysId, false);
                                }
                                else
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, true, true, true, SysHelper.CurrSysId, false);
                                }
                            }
                        }
                    }
                    else if (fapiao == "ByNotPDD")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, false, true, SysHelper.CurrSysId, true);
                        }
                        else
                        {
                            //检测是否已安装菜鸟推荐控件
                            bool flag = ShowCNRecommend(cntool);

                            if (flag)
                            {
                                if (isPrint)
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, false, true, true, SysHelper.CurrSysId, true);
                                }
                                else
                                {
                                    Presenter.PddWaybillPrint(_billOrderList, this.chkMergePrint.Checked, isSFJD, isCaiNiao, true, true, true, SysHelper.CurrSysId, true);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //普通单
                if (isPrint)
                {
                    // The plain label path does not depend on any config value or on isOnlyGet;
                    // isPrint alone picks print or preview.
                    Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked, false);//默认传统预览
                }
            }
            // Reached even when the install check returned false or no fapiao branch matched, so
            // it records only that no validation return happened.
            _printReachedEnd = true;
            // Printing or fetching closes the form. Preview leaves it open, so the user can change
            // settings and try again.
            if (isPrint)
            {
                this.Close();
            }
            else if (isOnlyGet)
            {
                this.Close();
            }
        }

        #region 打印事件
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            // Courier labels come first, then delivery notes. Print closes the form after
            // printing; the buttons switch only when Print got that far.
            Print(true, false);
            if (_printReachedEnd)
            {
                this.btnPrintLogistics.Enabled = false;//打印快递单
                this.btnPrintLogisticsView.Enabled = false;//快递单预览
                this.btnPrintDelivery.Enabled = true;//打印发货单
                this.btnPrintDeliveryView.Enabled = true;//发货单预览
            }
        }

        /// <summary>
        /// 运单预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintLogisticsView_Click(object sender, EventArgs e)
        {
            // Preview never moves the buttons on, because btnPrintLogistics_Click is the only
            // place that checks _printReachedEnd.
            Print(false, false);
        }

        /// <summary>
        /// 发货单预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintDeliveryView_Click(object sender, EventArgs e)
        {
            // If the check fails it runs a second time to build the message, so the presenter
            // checks are evaluated twice.
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                Presenter.DeliveryPrintedView(_billOrderList, this.chkMergePrint.Checked);
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                // The form closes only after a print that passed its checks. A failed check shows
                // the messages and leaves the form open.
                Presenter.DeliveryPrinted(_billOrderList, this.chkMergePrint.Checked);
                this.Close();
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first. The same order list then goes to the presenter so it can open
            // the other print view.
            this.Close();
            Presenter.DeliveryAndLogisticChangeView(_billOrderList);
        }


        /// <summary>
        /// Each grid row is compared with every order in every group, so the work grows with rows
        /// times orders. A row whose Id matches no order keeps its cells. If an order appears in
        /// more than one group, the last match wins. The cells take the order's own company and
        /// number, not the dictionary key.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                foreach (var logisticsNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var order in dicPrintNoAndOrderList[logisticsNo])
                    {
                        if (row.Cells["id"].Value.ToInt() == order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                            // The matched order object is kept on the row as its Tag.
                            row.Tag = order;
                        }
                    }
                }
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // Re-asks the presenter for the count with the new flag and relabels the checkbox as
            // merge or split to match.
            MergerPrintChange();
        }
    }
}
