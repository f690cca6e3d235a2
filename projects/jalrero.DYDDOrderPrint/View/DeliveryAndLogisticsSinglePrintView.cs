// DeliveryAndLogisticsSinglePrintView: no part of this tool holds it; copied after the KS tool's (part 127), typed against this tool's interfaces.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace jalrero.DYDDOrderPrint.View
{
    public partial class DeliveryAndLogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        public DeliveryAndLogisticsSinglePrintView()
        {
            InitializeComponent();
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }
        public IOrdersPrintPresenter Presenter { get; set; }

        private IList<Bill_order> _billOrderList;
        private bool _printReachedEnd;

        /// <summary>
        /// Presenter must be set before this call, because each row asks it for the shop. A null or
        /// empty list clears the grid and returns. It leaves the previous list and the button
        /// states as they were, and the merge label is not refreshed.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            foreach (Bill_order billorder in billOrderList)
            {
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[index];
                row.Cells["Id"].Value = billorder.Id;
                row.Cells["sort"].Value = "";
                var shop = Presenter.GetShopById(billorder.Shopid);
                // An order whose shop is not found keeps a blank platform icon and shop name.
                if (shop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    row.Cells["shop"].Value = shop.Name;
                }
                row.Cells["orderCode"].Value = billorder.Ordercode;
                row.Cells["productName"].Value = billorder.Productname;
                row.Cells["buyerNick"].Value = billorder.Buyernick;
                row.Cells["logisticsCompanyId"].Value = billorder.Logisticscompanyid;
                row.Cells["logisticsCompany"].Value = billorder.Logisticscompany;
                row.Cells["logisticsNo"].Value = billorder.Logisticsno;
                row.Cells["isLogisticsPrinted"].Value = billorder.Islogisticsprinted == 1 ? "已打印" : "未打印";
                row.Cells["isDeliveryPrinted"].Value = billorder.Isdeliveryprinted == 1 ? "已打印" : "未打印";
            }
            // Numbering runs after all rows are added, so it reflects the final row order.
            SortGridRowHeaderIndex(dgvPrintInfo);
            btnPrintLogistics.Enabled = true;
            btnPrintLogisticsView.Enabled = true;
            // Delivery notes stay disabled until the waybills are printed with the print button;
            // preview does not unlock them.
            btnPrintDeliveryView.Enabled = false;
            btnPrintDelivery.Enabled = false;

            // The merge label needs _billOrderList, so it is refreshed only after the list is
            // stored.
            MergerPrintChange();
        }

        /// <summary>
        /// The label shows how many waybills will be produced. For example, three orders where two
        /// share the recipient, address and phone would show 2 when merged and 3 when split, if the
        /// presenter counts that way.
        /// </summary>
        private void MergerPrintChange()
        {
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + count.ToString() + ")单";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + count.ToString() + ")单";
            }
        }

        //排序
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows get a number, counting from 1 with no gaps. Hidden rows keep their
            // old value.
            int intSortNumber = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible == true)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = intSortNumber.ToString();
                        intSortNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Both checks return an empty string when valid. Messages are joined with no separator,
        /// and callers test for empty.
        /// </summary>
        private string CheckLogistics()
        {
            string errMsg = string.Empty;
            errMsg += Presenter.CheckSaler(); //验证所选发货单/快递单模板是否支持所属一号多区
            errMsg += Presenter.CheckShipTmpAndLogisticNo();
            return errMsg;
        }

        private string CheckDelivery()
        {
            string errMsg = string.Empty;
            errMsg += Presenter.CheckSaler(); //验证所选发货单/快递单模板是否支持所属一号多区
            errMsg += Presenter.CheckPrinterAndTmp();
            return errMsg;
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }

        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        public DevExpress.XtraEditors.XtraUserControl ChoosePrinterAndTmpView1
        {
            get { return choosePrinterAndTmpView1; }
        }

        /// <summary>
        /// 显示菜鸟推荐组件提示
        /// </summary>
        /// <returns>组件是否存在</returns>
        public bool ShowCNRecommend(string toolName)
        {
            // Returns true only when the named component is detected. An empty name is treated as
            // the PDD component.
            bool exist1 = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                exist1 = false;
                if (string.IsNullOrEmpty(toolName) || toolName== "pddtool")
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // A configured download address overrides the built-in default.
                        string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                        if (string.IsNullOrEmpty(url))
                        {
                            url = "http://mcdn.yangkeduo.com/windows_dev/2019-01-17/1b1e80954cce955b8533abf64c9b160b.exe";
                        }
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                    }
                }
               else if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
            }

            return exist1;
        }

        private string Check()
        {
            string txt = string.Empty;
            txt += Presenter.CheckSaler(); //验证所选发货单/快递单模板是否支持所属一号多区
            txt += Presenter.CheckShipTmpAndLogisticNo();
            return txt;

        }

        /// <summary>
        /// Check() returns the joined validation text, and this method reads it as a set of flags
        /// by searching for substrings. Changing any message wording in the presenter silently
        /// changes which branch runs here.
        /// </summary>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            _printReachedEnd = false;
            string text = Check();
            // A missing sender or a missing start waybill number stops the print outright. A start
            // number that fails the courier's rule only asks the user, who may continue.
            if (text.IndexOf("请选择发货人")>=0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }
            if (text.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }
            if (!string.IsNullOrEmpty(text))
            {
                if (text.IndexOf("起始运单号不符合快递公司规则") >= 0)
                {
                    text = text + "，您是否要继续打印快递单";
                    if (MessageBox.Show(text, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
            }

            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            string cnpType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            string toolType = ToolServer.ConfigData.GetUserConfig("AppConfig", "ksTool", "ksToolValue", "");
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");

            // Only electronic waybills go through the platform and component routing below. All
            // other templates fall through to the plain print or preview at the end.
            if (text.IndexOf("电子面单") >= 0)
            {//且为菜鸟电子面单
                // ByPDD and ByNotPDD both need the pddtool component. Every other type refuses
                // pddtool, so each pairing of type and tool is checked before anything is sent.
                if (cnpType == "ByPDD" || cnpType == "ByNotPDD")
                {
                    if (toolType != "pddtool")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else
                {
                    if (toolType == "pddtool")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }

                // Url plus image printing is on for every tool except pttool, including when no
                // tool is configured.
                bool isUryImgPrint = true; //(快递公司电子面单合并打印)是否快递公司 Url+img方式打印
                if (!string.IsNullOrEmpty(toolType) && toolType == "pttool")
                {
                    isUryImgPrint = false;
                }

                // This tests the whole check text, so it is true for a 顺丰 network account as well
                // as for other 顺丰 electronic waybills.
                bool isSf = false; //是否顺丰电子面单
                if (text.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }

                //电子面单（网点账号）
                bool isLogisitcs = false;
                bool isLpinterDgram = false; //物流公司数据报文打印
                string logisticName = string.Empty; //物流公司名称
                // Network-account text must be tested before the bare courier names. The account
                // message also contains names like 中通 or 顺丰, and would otherwise land in the
                // data-message branch.
                if (text.IndexOf("网点账号") >= 0)
                {
                    isLogisitcs = true;
                    if (text.IndexOf("圆通网点账号") >= 0)
                    {
                        logisticName = "圆通";
                    }
                    else if (text.IndexOf("中通网点账号") >= 0)
                    {
                        logisticName = "中通";
                    }
                    else if (text.IndexOf("申通网点账号") >= 0)
                    {
                        logisticName = "申通";
                    }
                    else if (text.IndexOf("韵达网点账号") >= 0)
                    {
                        logisticName = "韵达";
                    }
                    else if (text.IndexOf("安能网点账号") >= 0)
                    {
                        logisticName = "安能";
                    }
                    else if (text.IndexOf("顺丰网点账号") >= 0)
                    {
                        logisticName = "顺丰";
                    }
                    else if (text.IndexOf("百世网点账号") >= 0)
                    {
                        logisticName = "百世";
                    }
                }
                else if (text.IndexOf("中通") >= 0)
                {
                    if (cnpType == "ByKdn")
                    {
                        isLpinterDgram = true;
                    }
                    logisticName = "中通";
                }
                else if (text.IndexOf("顺丰") >= 0)
                {
                    if (cnpType == "ByKdn")
                    {
                        isLpinterDgram = true;
                    }
                    logisticName = "顺丰";
                }


                if (isLogisitcs || isLpinterDgram)
                {
                    // isOnlyGet fetches waybill numbers without printing or previewing. It never
                    // asks whether the print component is running. It takes priority over isPrint.
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(logisticName, _billOrderList, chkMergePrint.Checked, false, false, false);
                    }
                    else if (isPrint)
                    {
                        // ShowCNRecommend returns false whenever the component is not detected,
                        // even if the user then chooses to install it. Nothing is printed in that
                        // case.
                        if (ShowCNRecommend(toolType))
                        {
                            Presenter.LogisticsPrintedViewDzmd(logisticName, _billOrderList, chkMergePrint.Checked, false, false, true);
                        }
                    }
                    else
                    {
                        // Preview is refused for 韵达 network accounts, so the user must print
                        // directly.
                        if (logisticName == "韵达")
                        {
                            ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                        }
                        else
                        {
                           Presenter.LogisticsPrintedViewDzmd(logisticName, _billOrderList, chkMergePrint.Checked, false, true, true);
                        }
                     
                    }
                }
                else if (cnpType == "ByShop")
                {
                    // Across ByShop, ByAccount, ByPDD and ByNotPDD the three flags before the
                    // system id mean preview, print and a third always-true flag. isOnlyGet passes
                    // false for both preview and print.
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, false, true, SysHelper.CurrSysId);
                    }
                    else
                    {
                        if (ShowCNRecommend(toolType))
                        {
                            if (isPrint)
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, true, true, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, true, true, true, SysHelper.CurrSysId);
                            }
                        }
                    }
                }
                else if (cnpType == "ByAccount")
                {
                    if (isOnlyGet)
                    {
                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, false, true, SysHelper.CurrSysId);
                    }
                    else
                    {
                        if (ShowCNRecommend(toolType))
                        {
                            if (isPrint)
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, true, true, SysHelper.CurrSysId);
                            }
                            else
                            {
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, true, true, true, SysHelper.CurrSysId);
                            }
                        }
                    }
                }
                else if (cnpType == "ByPDD")
                {
                    if (isOnlyGet)
                    {
                        Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, false, true, SysHelper.CurrSysId,false);
                    }
                    else
                    {
                        if (ShowCNRecommend(toolType))
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, true, true, SysHelper.CurrSysId,false);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, true, true, true, SysHelper.CurrSysId,false);
                            }
                        }
                    }
                }
                else if (cnpType == "ByNotPDD")
                {
                    // ByNotPDD uses the same call as ByPDD, differing only in the last argument,
                    // true.
                    if (isOnlyGet)
                    {
                        Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, false, true, SysHelper.CurrSysId,true);
                    }
                    else
                    {
                        if (ShowCNRecommend(toolType))
                        {
                            if (isPrint)
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, false, true, true, SysHelper.CurrSysId, true);
                            }
                            else
                            {
                                Presenter.PddWaybillPrint(_billOrderList, chkMergePrint.Checked, isSf, isUryImgPrint, true, true, true, SysHelper.CurrSysId, true);
                            }
                        }
                    }
                }
                else if (cnpType == "ByJdAlpha")
                {

                    // The JD Alpha waybill needs single-store mode and a chosen JD shop from the
                    // print settings. Otherwise it stops before any waybill is requested.
                    string IsMultiStoreValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "IsMultiStore", "IsMultiStoreValue", "false");
                    string wjChoiceShop = ToolServer.ConfigData.GetUserConfig("AppConfig", "WJChoiceShop", "WJChoiceShopid", "");
                    if (IsMultiStoreValue == "true" || string.IsNullOrEmpty(wjChoiceShop))
                    {
                        MessageBox.Show("请先指定已开通无界电子面单的京东店铺！（步骤：系统设置-打印设置）");
                        return;
                    }
                    if (isOnlyGet)
                    {
                        Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked,  isUryImgPrint, false, false, false, 0);
                    }
                    else
                    {
                        // Without url plus image printing, that is under pttool, the component
                        // check is skipped and JD Alpha printing goes straight to the presenter.
                        if (isUryImgPrint)
                        {
                            if (ShowCNRecommend(toolType))
                            {
                                if (isPrint)
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUryImgPrint, false, true, false, 0);
                                }
                                else
                                {
                                    Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUryImgPrint, true, true, false, 0);
                                }
                            }
                        }
                        else
                        {
                            if (isPrint)
                            {
                                Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUryImgPrint, false, true, false, 0);
                            }
                            else
                            {
                                Presenter.PrintAlphaDzmd(_billOrderList, chkMergePrint.Checked, isUryImgPrint, true, true, false, 0);
                            }
                        }
                       
                    }

                }

            }
            else
            {
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked,false);
                }
            }


            // The form closes after a print or a fetch but stays open after a preview, so the user
            // can still print. It also closes after the cases that only returned nothing, such as
            // a declined component prompt.
            _printReachedEnd = true;
            if (isPrint | isOnlyGet)
            {
                this.Close();
            }
        }

        #region 事件处理

        private void btnPrintLogistics_Click(object sender, EventArgs e)
        {
            Print(true,false);
            // These run only when Print got past its checks, so a check that stopped it leaves
            // the courier buttons for a retry.
            if (_printReachedEnd)
            {
                btnPrintLogistics.Enabled = false;
                btnPrintLogisticsView.Enabled = false;
                btnPrintDelivery.Enabled = true;
                btnPrintDeliveryView.Enabled = true;
            }
        }

        private void btnPrintLogisticsView_Click(object sender, EventArgs e)
        {
            Print(false, false);
        }

        private void btnPrintDeliveryView_Click(object sender, EventArgs e)
        {
            // Delivery notes print on the single printer chosen in the delivery settings, and only
            // when the sender and printer/template checks return nothing.
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                Presenter.DeliveryPrintedView(_billOrderList, chkMergePrint.Checked);
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnPrintDelivery_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(CheckDelivery()))
            {
                Presenter.DeliveryPrinted(_billOrderList, chkMergePrint.Checked);
                this.Close();
            }
            else
            {
                MessageBox.Show(CheckDelivery(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //直接做套打快递单切换为分布套打发货单和快递单，导致现在的套打中没法切换到多台打印机同时打印
        //这时可以提供这样的超链接，切换到多台打印机同时打印的方式
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes before the multi-printer view is opened with the same order list.
            this.Close();
            Presenter.DeliveryAndLogisticChangeView(_billOrderList);
        }


        #endregion

        //把处理好的运单号回写到主表
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Rows are matched to orders through the hidden Id column. DataGridView looks up
            // column names without regard to case, so "id" finds it. If an order id appears under
            // several print numbers, the last match wins. Row.Tag then holds the updated order
            // object.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var o in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == o.Id)
                        {
                            row.Cells["logisticsCompany"].Value = o.Logisticscompany;
                            row.Cells["logisticsNo"].Value = o.Logisticsno;
                            row.Tag = o; 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggling merge or split only refreshes the count label. The flag is read again at each
        /// print.
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            MergerPrintChange();
        }
    }
}
