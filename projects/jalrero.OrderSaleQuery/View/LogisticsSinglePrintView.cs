/*
 * Lists the selected sale orders in a grid and turns the print, preview and "get numbers only"
 * buttons into one Print call that picks a presenter method. InitView fills the grid and keeps the
 * order list in _billOrderList, which every later action reuses, so Presenter must be set and
 * InitView called before any button is used. Print joins the presenter's sender and template
 * checks into one string and branches on phrases inside it, plus two user config values, to choose
 * an electronic waybill route or plain template printing. RefDataGrid later writes the assigned
 * courier and waybill numbers back into the matching rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderSaleQuery.View
{
    public partial class LogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        public LogisticsSinglePrintView()
        {
            InitializeComponent();
            // The icon comes from the shared ToolServer, so every tool window shows the same one.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// InitView and the merge checkbox handler call this without a null check, so it must be
        /// assigned before InitView runs.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// The orders currently shown; Print, the merge count and the switch to the multi-printer
        /// view all pass this same list to the presenter.
        /// </summary>
        IList<Bill_order> _billOrderList;

        public void InitView(IList<Bill_order> billOrderList)
        {
            // Rows are cleared first so a second call replaces the grid instead of adding to it;
            // on null or empty input the method returns here with an empty grid and leaves
            // _billOrderList as it was.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            { return; }
            _billOrderList = billOrderList;
            if (billOrderList == null)
            { return; }
            foreach (Bill_order iterBillOrder in billOrderList)
            {
                int rowIndex = dgvPrintInfo.Rows.Add();
                DataGridViewRow gridView = dgvPrintInfo.Rows[rowIndex];
                gridView.Cells["Id"].Value = iterBillOrder.Id;
                // Left blank here and filled by SortGridRowHeaderIndex once every row exists.
                gridView.Cells["sort"].Value = "";
                Sys_shop shopEntity = Presenter.GetShopById(iterBillOrder.Shopid);
                // When the shop lookup returns null, the platform image, shop name and platform id
                // cells stay empty for that row.
                if (shopEntity != null)
                {
                    gridView.Cells["sys"].Value = Presenter.GetSysImg(shopEntity.Sysid);
                    gridView.Cells["shop"].Value = shopEntity.Name;
                    gridView.Cells["sysId"].Value = shopEntity.Sysid;
                }
                gridView.Cells["orderCode"].Value = iterBillOrder.Ordercode;
                gridView.Cells["productName"].Value = iterBillOrder.Productname;
                gridView.Cells["buyerNick"].Value = iterBillOrder.Buyernick;
                gridView.Cells["logisticsCompany"].Value = iterBillOrder.Logisticscompany;
                gridView.Cells["logisticsNo"].Value = iterBillOrder.Logisticsno;
                // Only the value 1 counts as printed; 0 or any other value shows as not printed.
                gridView.Cells["isLogisticsPrinted"].Value = iterBillOrder.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(dgvPrintInfo);
            // Called directly because the checkbox state did not change, so its event would not
            // fire and the count in its text would be stale.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            // The stored setting means "do not check", so the checkbox shows its negation; with no
            // stored value the default "false" leaves the box checked.
            ckbCheckProvince.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
        }

        /// <summary>
        /// 重新生成dgv的rowheader列的值
        /// </summary>
        /// <param name="dgvGrid">dgv对象</param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, starting at 1: with three rows where the second is
            // hidden, the first gets "1", the third gets "2", and the hidden row keeps its old
            // value.
            int rowIndex = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = rowIndex.ToString();
                        rowIndex++;
                    }
                }
            }
        }

        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Returns true when the print component is ready. With isUse "true" it asks the presenter
        /// whether the print client is running; otherwise it checks the COM registration under the
        /// given registry path. When not ready it offers to open a download page in the default
        /// browser, but the result stays false whichever button is clicked, so the caller skips
        /// printing.
        /// </summary>
        public bool ShowCNRecommend(string isUse)
        {
            bool result = true;
            if (isUse == "true")
            {
                bool isInstall = Presenter.CheckIsExit();
                if (!isInstall)
                {
                    result = false;
                    DialogResult dr = XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示",
                                                 MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                }
            }
            else
            {
                string keyPath = @"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32";
                bool isRegister = ComRegisterState.GetComRegisterState(keyPath);
                if (!isRegister)
                {
                    result = false;
                    DialogResult dr = XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel);
                    if (dr == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// isPrint true prints, isOnlyGet true only fetches waybill numbers, and both false
        /// previews. The button handlers never pass both as true.
        /// </summary>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            string checkResult = Check();
            // A missing sender or missing start number stops here without closing the form.
            if (checkResult.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (checkResult.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A start number that breaks the courier's rule only warns; the presenter's own
            // message is kept and a question is appended, and Yes continues.
            if (!string.IsNullOrEmpty(checkResult) && checkResult.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                checkResult = checkResult + "，您是否要继续打印快递单";
                if (MessageBox.Show(checkResult, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
            }
            
            // The inverse of the checkbox is stored before printing, so the next InitView shows
            // the same choice.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }
            // Defaults apply when nothing is stored: "true" for the component mode passed to
            // ShowCNRecommend and "ByShop" for the print type.
            string isCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            string usePrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            // The platform id is taken from the first order's shop only; shop id 0 or an unknown
            // shop leaves it at 0. An empty list makes this index throw.
            int shopId = _billOrderList[0].Shopid;
            int sysId = 0;
            if (shopId != 0)
            {
                Sys_shop sysShop = ToolServer.ShopData.GetShopById(shopId);
                if (sysShop != null)
                    sysId = sysShop.Sysid;
            }
            else
            {
                sysId = 0;
            }
            // Electronic waybill printing; every branch below is chosen by phrases searched in
            // checkResult, so renaming them in the presenter's messages changes the route.
            if (checkResult.IndexOf("电子面单") >= 0)
            {
                bool isShunfeng = false;
                if (checkResult.IndexOf("顺丰") >= 0)
                {
                    isShunfeng = true;
                }
                bool ydOrZtAccount = false;
                bool ydOrZtByKdn = false;
                string toLogisticsCompany = string.Empty;
                // A station-account phrase wins over the others; the courier is the first phrase
                // matched in this fixed order, and none matched leaves toLogisticsCompany empty.
                if (checkResult.IndexOf("网点账号") >= 0)
                {
                    ydOrZtAccount = true;
                    if (checkResult.IndexOf("圆通网点账号") >= 0)
                    {
                        toLogisticsCompany = "圆通";
                    }
                    else if (checkResult.IndexOf("中通网点账号") >= 0)
                    {
                        toLogisticsCompany = "中通";
                    }
                    else if (checkResult.IndexOf("韵达网点账号") >= 0)
                    {
                        toLogisticsCompany = "韵达";
                    }
                    else if (checkResult.IndexOf("安能网点账号") >= 0)
                    {
                        toLogisticsCompany = "安能";
                    }
                    else if (checkResult.IndexOf("顺丰网点账号") >= 0)
                    {
                        toLogisticsCompany = "顺丰";
                    }
                }
                else if (checkResult.IndexOf("中通") >= 0)
                {
                    // Without a station account, only these two couriers take the station route,
                    // and only when the print type is "ByKdn".
                    if (usePrintType == "ByKdn")
                    {
                        ydOrZtByKdn = true;
                    }
                    toLogisticsCompany = "中通";
                }
                else if (checkResult.IndexOf("顺丰") >= 0)
                {
                    if (usePrintType == "ByKdn")
                    {
                        ydOrZtByKdn = true;
                    }
                    toLogisticsCompany = "顺丰";
                }

                // The component check later on runs only when the check text carries this marker.
                bool isCaiNiao = false;
                if (checkResult.IndexOf("CaiNiaoPrint") >= 0)
                {
                    isCaiNiao = true;
                }

                // Only-get passes false for the last three flags; print first requires
                // ShowCNRecommend to return true; preview sets the preview flag. One courier
                // cannot be previewed on this route, so it only shows a message.
                if (ydOrZtAccount || (ydOrZtByKdn))
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(toLogisticsCompany, _billOrderList, chkMergePrint.Checked, false, false, false, sysId);
                    }
                    else
                    {
                        if (isPrint)
                        {
                            bool notExcute = ShowCNRecommend(isCaiNiaoPrint);
                            if (notExcute)
                                Presenter.LogisticsPrintedViewDzmd(toLogisticsCompany, _billOrderList, chkMergePrint.Checked, false, false, true, sysId);
                        }
                        else
                        {
                            if (toLogisticsCompany == "韵达")
                                ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            else
                                Presenter.LogisticsPrintedViewDzmd(toLogisticsCompany, _billOrderList, chkMergePrint.Checked, false, true, true, sysId);
                        }
                    }
                }
                else if (checkResult.IndexOf("京东快递") >= 0)
                {
                    // An empty stored shop setting stops here without closing the form.
                    string flag = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "Query-JDShopId", "");
                    if (string.IsNullOrEmpty(flag))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    if (isPrint)
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, false, true, isCaiNiao, false, sysId);
                    }
                    else
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, chkMergePrint.Checked, false, false, isCaiNiao, false, sysId);
                    }
                }
                else
                {
                    // Reaching here with "ByKdn" means the courier is not one the station route
                    // handles, so the user must pick another print type.
                    if (usePrintType == "ByKdn")
                    {
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }
                    // "ByShop" calls LogisticsPrintedDzmd and "ByAccount" calls TMSPrint; any
                    // other stored value calls neither, but the form still closes when printing or
                    // fetching.
                    if (usePrintType == "ByShop")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, false, false, sysId);
                        }
                        else
                        {
                            // The component check applies only when the marker was found; both
                            // branches then make the same print or preview call.
                            if (isCaiNiao)
                            {
                                bool notExcute = ShowCNRecommend(isCaiNiaoPrint);
                                if (notExcute)
                                {
                                    if (isPrint)
                                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, true, false, sysId);
                                    else
                                        Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, true, true, false, sysId);
                                }
                            }
                            else
                            {
                                if (isPrint)
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, true, false, sysId);
                                else
                                    Presenter.LogisticsPrintedDzmd(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, true, true, false, sysId);
                            }
                        }
                    }
                    else if (usePrintType == "ByAccount")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, false, false, sysId);
                        }
                        else
                        {
                            if (isCaiNiao)
                            {
                                bool notExcute = ShowCNRecommend(isCaiNiaoPrint);
                                if (notExcute)
                                {
                                    if (isPrint)
                                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, true, false, sysId);
                                    else
                                        Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, true, true, false, sysId);
                                }
                            }
                            else
                            {
                                if (isPrint)
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, false, true, false, sysId);
                                else
                                    Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isShunfeng, isCaiNiao, true, true, false, sysId);
                            }
                        }
                    }
                }
            }
            else
            {
                // Plain template printing when no electronic waybill phrase is present.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, chkMergePrint.Checked, false);
                }
            }
            // Preview leaves the form open so the user can print afterwards; the early returns
            // above also skip this close.
            if (isPrint || isOnlyGet)
                Close();
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false, false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true, false);
        }

        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when the user answers Yes to continuing with too few available
        /// waybills.
        /// </summary>
        public bool CountRecommand(int count)
        {
            bool excuteResult = false;
            DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("店铺可用单数为" + count + ",不足以打印当前所选订单，是否继续打印？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (dr == DialogResult.Yes)
            {
                excuteResult = true;
            }
            return excuteResult;
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <returns>提示信息</returns>
        private string Check()
        {
            // Each presenter check returns text, and an empty result means no problem; Print
            // searches the joined string with IndexOf, so the order of the two parts does not
            // affect which branch is taken.
            string info = string.Empty;
            info += Presenter.CheckSaler();
            info += Presenter.CheckShipTmpAndLogisticNo();
            return info;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView
        {
            get
            {
                return shipTmpAndLogisticNoView1;
            }
        }

        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1
        {
            get
            {
                return chooseSalerView1;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form is closed before the list is handed over, so the multi-printer view is
            // opened by the presenter.
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        /// <summary>
        /// Each grid row is compared with every order in every group by Id, so the work grows with
        /// rows times orders; the group keys are not used. A match updates the courier and waybill
        /// cells and stores the order in the row's Tag, and when an order appears in several groups
        /// the last match wins.
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            foreach (DataGridViewRow iterGridRow in dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order iterBillOrder in dicPrintNoAndOrderList[key])
                    {
                        if (DataConvert.ToInt(iterGridRow.Cells["id"].Value) == iterBillOrder.Id)
                        {
                            iterGridRow.Cells["logisticsCompany"].Value = iterBillOrder.Logisticscompany;
                            iterGridRow.Cells["logisticsNo"].Value = iterBillOrder.Logisticsno;
                            iterGridRow.Tag = iterBillOrder;
                        }
                    }
                }
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter works out the count for the current mode, so the label always shows
            // how many waybills will be produced, merged or split.
            int count = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);
            if (chkMergePrint.Checked)
            {
                chkMergePrint.Text = "合并打印(合并后共" + count + "单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + count + "单)";
            }
        }

        public void QuantityTips(string companyName)
        {
            // Shown when a courier has no waybill numbers left; the count in the text is fixed at
            // 0.
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowJDShopTip()
        {
            Presenter.ShowJDShop();
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Only fetches waybill numbers: Print then takes only the only-get routes and closes
            // the form afterwards.
            Print(false, true);
        }
    }
}
