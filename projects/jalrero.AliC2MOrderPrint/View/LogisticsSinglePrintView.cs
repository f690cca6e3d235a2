/*
 * Runs the single-printer shipping-label dialog. InitView fills the grid from the order list the
 * presenter passes in and stores that list in _billOrderList, which every later print, count and
 * view-switch call reuses. The preview, print and get-number buttons all go through Print. Print
 * runs Check to join the presenter's sender and template messages, then picks a presenter print
 * routine by searching that joined text for marker phrases and by reading user config values.
 * Presenter must be set before InitView, because filling rows and updating the merge-count label
 * both call it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class LogisticsSinglePrintView : XtraForm
    {
        //本次要打印的订单列表
        private IList<Bill_order> _billOrderList;

        public LogisticsSinglePrintView()
        {
            // The designer-created controls must exist before anything else touches them,
            // including the icon assignment below.
            InitializeComponent();
            //获取ToolBox的图标
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// 与窗体关联的Presenter
        /// 由Presenter初始化时初始化其实例
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        #region Presenter调用的方法
        /// <summary>
        /// 窗体初始化视图
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            #region 绑定列及显示数据
            // Rows are cleared before the empty check, so a null or empty list leaves an empty
            // grid instead of the previous orders.
            this.dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                // Returning here leaves _billOrderList unchanged, which is null on a fresh form,
                // and skips the merge-count label and the saved check-province setting.
                return;
            }
            this._billOrderList = billOrderList;
            if (billOrderList == null)
                return;
            foreach (var item in billOrderList)
            {
                // Rows.Add() appends a blank row and returns its index. Cells are then addressed
                // by column Name, so these strings must match the names set in the designer.
                int index = dgvPrintInfo.Rows.Add();
                DataGridViewRow dr = dgvPrintInfo.Rows[index];
                // The hidden Id column carries the order key that RefDataGrid later matches
                // against.
                dr.Cells["Id"].Value = item.Id;
                // The sequence number stays blank until every row exists, then
                // SortGridRowHeaderIndex fills it.
                dr.Cells["sort"].Value = "";
                // When no shop is found, the platform icon and shop name cells stay empty and the
                // row is still shown.
                var shop = Presenter.GetShopById(item.Shopid);
                if (shop != null)
                {
                    dr.Cells["Sys"].Value = Presenter.GetSysImg(shop.Sysid);
                    dr.Cells["shop"].Value = shop.Name;
                }
                dr.Cells["orderCode"].Value = item.Ordercode;
                dr.Cells["productName"].Value = item.Productname;
                dr.Cells["buyerNick"].Value = item.Buyernick;
                dr.Cells["logisticsCompany"].Value = item.Logisticscompany;
                dr.Cells["logisticsNo"].Value = item.Logisticsno;
                // Only a value of exactly 1 shows as printed. Any other value, such as 0 or 2,
                // shows as not printed.
                dr.Cells["isLogisticsPrinted"].Value = item.Islogisticsprinted == 1 ? "已打印" : "未打印";
            }
            SortGridRowHeaderIndex(this.dgvPrintInfo);
            #endregion
            //合并打印显示总共订单数量
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            // Restores the check-province toggle from user config, defaulting to "false" when
            // nothing is saved. Print writes this value back on every run.
            ckbCheckProvince.Checked = DataConvert.ToBoolean(
                        ToolServer.ConfigData.GetUserConfig(
                            "AppConfig",
                            "AliC2MCheckProvince", "AliC2MCheckProvince", "false"));
        }
        #region 重新排列序号
        /// <summary>
        /// 重新排列序号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // j counts only visible rows, so numbering stays continuous. With three rows where the
            // middle one is hidden, the first row gets "1", the third gets "2" and the hidden row
            // keeps its old value.
            int j = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = j.ToString();
                        j++;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsg(string msg)
        {
            // Information box with a single OK button, used by the presenter and by Print for
            // non-blocking notices.
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示菜鸟推荐（如果需要使用)
        /// </summary>
        /// <returns></returns>
        public bool ShowCNRecommend()
        {
            // Returns true only when the presenter reports that the print component is running.
            // Otherwise it prompts the user and returns false whichever button is pressed, so the
            // caller skips printing this time.
            bool isCaninao = true;
            if (!this.Presenter.CheckIsExit())
            {
                isCaninao = false;
                if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", 
                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Choosing OK opens the component's install page in the default browser. The
                    // method still returns false.
                    UrlUtil.OpenUrlUseDefaultBrowser(
                           "https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
            }
            return isCaninao;
        }
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="isPrint">是否是打印面单</param>
        /// <param name="isOnlyGet">是否仅获取单号</param>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            #region 打印前必须检查发货信息
            #region 发货人检查
            // errorMsg joins two presenter messages, and everything below searches it for
            // substrings. The presenter's wording must therefore contain these exact marker
            // phrases, and the order of the tests decides which one wins.
            string errorMsg = Check();
            // A missing sender blocks every action, including preview and number-only fetch, and
            // leaves the form open.
            if (errorMsg.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            // A missing starting waybill number also blocks and leaves the form open.
            if (errorMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            // A starting number that breaks the courier's rule is only a warning. The question is
            // appended to errorMsg, so the later marker searches run on this longer text.
            if (!string.IsNullOrEmpty(errorMsg) && errorMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                errorMsg = errorMsg + "，您是否要继续打印快递单";
                if (MessageBox.Show(errorMsg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            #endregion
            // The toggle is saved before any print routine runs, so the next InitView restores it
            // even if a later branch returns early.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig",
                       "AliC2MCheckProvince", "AliC2MCheckProvince", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig",
                     "AliC2MCheckProvince", "AliC2MCheckProvince", "false");
            }
            #endregion
            var useCloudPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint",
                                                                     "UseYunCaiNiao", "true");
            //含有电子面单模板打印
            var CaiNiaoPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType",
       "CaiNiaoPrintTypeValue", "ByShop");
            // The electronic-waybill marker (电子面单) selects the branching below. Without it the
            // classic template path at the final else is used.
            if (errorMsg.IndexOf("电子面单") >= 0)
            {
                //判断是否打印顺丰面单
                bool isSF = false;
                // isSF turns true whenever the 顺丰 marker appears anywhere in the text, including
                // inside the outlet-account phrase.
                if (errorMsg.IndexOf("顺丰") >= 0)
                {
                    isSF = true;
                }
                //进行判断是否按照网点账号打印
                bool Selcard = false;
                bool KDNTmplt = false;//快递鸟模板
                string KDName = string.Empty;
                //进行判断是否按照网点账号打印
                //中通/顺丰/德邦快递单电子面单（网点账号）普通版
                if (errorMsg.IndexOf("网点账号") >= 0)
                {
                    // For outlet-account text, KDName takes the first courier phrase that matches,
                    // in the order listed. It stays empty if none of the five match, and the dzmd
                    // call then receives an empty name.
                    Selcard = true;
                    if (errorMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        KDName = "圆通";
                    }
                    else if (errorMsg.IndexOf("中通网点账号") >= 0)
                    {
                        KDName = "中通";
                    }
                    else if (errorMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        KDName = "韵达";
                    }
                    else if (errorMsg.IndexOf("安能网点账号") >= 0)
                    {
                        KDName = "安能";
                    }
                    else if (errorMsg.IndexOf("顺丰网点账号") >= 0)
                    {
                        KDName = "顺丰";
                    }
                }
                //中通/顺丰快递单电子面单（默认模板ByKdn/电子面单模板ByShop）
                else if (errorMsg.IndexOf("中通") >= 0)
                {
                    // Outside outlet-account mode, KDNTmplt becomes true only when the print type
                    // is exactly "ByKdn". KDName is set either way, but the dzmd route below needs
                    // KDNTmplt.
                    if (CaiNiaoPrintType == "ByKdn")
                    {
                        KDNTmplt = true;
                    }
                    KDName = "中通";
                }
                else if (errorMsg.IndexOf("顺丰") >= 0)
                {
                    if (CaiNiaoPrintType == "ByKdn")
                    {
                        KDNTmplt = true;
                    }
                    KDName = "顺丰";
                }
                // Tool printing is on by default. Only the exact config value "pttool" turns it
                // off.
                var isToolPrint = true;
                var tool = ToolServer.ConfigData.GetUserConfig("AppConfig", "c2mTool", "c2mToolValue", "");
                if (!string.IsNullOrEmpty(tool) && tool == "pttool")
                {
                    isToolPrint = false;
                }
                // Outlet-account or ByKdn templates go to LogisticsPrintedViewDzmd. The last three
                // booleans differ by mode: number-only passes false,false,false; print passes
                // false,false,true; preview passes false,true,true.
                if (Selcard || KDNTmplt)
                {
                    //圆通/中通/韵达/顺丰
                    if (isOnlyGet)
                    {
                        // Number-only fetch skips the component check entirely.
                        Presenter.LogisticsPrintedViewDzmd(KDName, _billOrderList, this.chkMergePrint.Checked,
                            false,  false, false);
                    }
                    else
                    {
                        if (isPrint)
                        {
                            // Printing waits on ShowCNRecommend. If it returns false nothing is
                            // printed, but the form still closes at the end because isPrint is
                            // true.
                            if (ShowCNRecommend())
                            {
                                Presenter.LogisticsPrintedViewDzmd(KDName, _billOrderList, this.chkMergePrint.Checked,
                                false,  false, true);
                            }
                        }
                        else
                        {
                            // Preview is refused for the 韵达 outlet-account template, and the user
                            // is told to print directly.
                            if (KDName == "韵达")
                            {
                                this.ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            }
                            else
                            {
                                Presenter.LogisticsPrintedViewDzmd(KDName, _billOrderList, this.chkMergePrint.Checked,
                                    false,  true, true);
                            }
                        }
                    }
                }
                else if (errorMsg.IndexOf("新京东快递") >= 0)
                {
                    //判断的目的是给出提示
                    var jdShopName =
                        ToolServer.ConfigData.GetUserConfig("AppConfig",
                        "MerchantCode", "ZY-JDShopId", "");
                    // The JD route needs a saved JD shop id in user config. Without one it returns
                    // before the close step, so the form stays open.
                    if (string.IsNullOrEmpty(jdShopName))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    // The fourth argument mirrors isPrint: true prints, false previews.
                    if (isPrint)
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, this.chkMergePrint.Checked,
                            false,  true, isToolPrint);
                    }
                    else
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, this.chkMergePrint.Checked,
                            false,  false, isToolPrint);
                    }
                }
                else
                {
                    var isAlreadyPrint = false;
                    // Reaching this point with "ByKdn" means no 中通 or 顺丰 marker matched, so the
                    // user is asked to choose a print method and the form stays open.
                    if (CaiNiaoPrintType == "ByKdn")
                    {
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }
                    else
                    {
                        //按店铺配送
                        if (CaiNiaoPrintType == "ByShop")
                        {
                            // ByShop uses LogisticsPrintedDzmd. Flags after isToolPrint: the first
                            // is true only for preview, the second is false only for number-only
                            // fetch, and the third is always false. The trailing 51 is passed
                            // unchanged on every call.
                            if (isOnlyGet)
                            {
                                Presenter.LogisticsPrintedDzmd(_billOrderList, this.chkMergePrint.Checked,
                                    isSF,isToolPrint, false, false, false, 51);
                            }
                            else if (isToolPrint)
                            {
                                // The component check runs only when tool printing is on. The
                                // non-tool path below makes the same calls without it.
                                if (ShowCNRecommend())
                                {
                                    if (isPrint)
                                    {
                                        Presenter.LogisticsPrintedDzmd(_billOrderList,
                                            this.chkMergePrint.Checked, isSF,  isToolPrint, false, true, false, 51);
                                    }
                                    else
                                    {
                                        Presenter.LogisticsPrintedDzmd(_billOrderList,
                                            this.chkMergePrint.Checked, isSF, isToolPrint, true, true, false, 51);
                                    }
                                }
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList,
                                        this.chkMergePrint.Checked, isSF, isToolPrint, false, true, false, 51);
                                }
                                else
                                {
                                    Presenter.LogisticsPrintedDzmd(_billOrderList,
                                        this.chkMergePrint.Checked, isSF, isToolPrint, true, true, false, 51);
                                }
                            }
                        }
                        else
                        {
                            //按商户配送
                            if (isOnlyGet)
                            {
                                // Any print type other than ByShop or ByKdn routes through
                                // TMSPrint, using the same flag pattern as the ByShop calls.
                                Presenter.TMSPrint(_billOrderList,
                                    this.chkMergePrint.Checked, isSF,  isToolPrint, false, false, false, 51);
                            }
                            else if (isToolPrint)
                            {
                                if (ShowCNRecommend())
                                {
                                    if (isPrint)
                                    {
                                        Presenter.TMSPrint(_billOrderList,
                                            this.chkMergePrint.Checked, isSF,  isToolPrint, false, true, false, 51);
                                    }
                                    else
                                    {
                                        Presenter.TMSPrint(_billOrderList,
                                            this.chkMergePrint.Checked, isSF,  isToolPrint, true, true, false, 51);
                                    }
                                }
                            }
                            else
                            {
                                if (isPrint)
                                {
                                    Presenter.TMSPrint(_billOrderList,
                                        this.chkMergePrint.Checked, isSF,  isToolPrint, false, true, false, 51);
                                }
                                else
                                {
                                    Presenter.TMSPrint(_billOrderList,
                                        this.chkMergePrint.Checked, isSF, isToolPrint, true, true, false, 51);
                                }
                            }
                        }
                    }       
                }
            }
            else
            {
                // Classic template printing has no number-only mode. With isOnlyGet set, isPrint
                // is false, so this makes the preview call.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, this.chkMergePrint.Checked);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, this.chkMergePrint.Checked,
                        false);
                }
            }
            #region 打印完成后关闭窗体
            // Printing and number-only fetch close the dialog. Preview leaves it open so the user
            // can adjust settings and then print. Every early return above also skips this step.
            if (isPrint | isOnlyGet)
            {
                this.Close();
            }
            #endregion
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 切换到打印预览模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview: neither print nor number-only.
            this.Print(false, false);
        }
        /// <summary>
        /// 打印快递单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Real print: the presenter is asked to print, and the form closes afterwards.
            this.Print(true, false);
        }

        public void printRecommand()
        {
            // Fixed notice that electronic-waybill template printing needs a configured Taobao or
            // distribution shop.
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }
        //增加京东
        public void ShowJDShopTip()
        {
            // Only forwards to the presenter. This form holds no JD shop state of its own.
            this.Presenter.ShowJDShop();
        }
        #endregion
        #region 发件备注相关
        /// <summary>
        /// 发货人和运单信息是否正确
        /// </summary>
        /// <returns></returns>
        private string Check()
        {
            // Starting from an empty string means two empty presenter results give "", which
            // contains no markers. Print then takes the classic template path.
            string errorMsg = string.Empty;
            errorMsg += Presenter.CheckSaler();
            errorMsg += Presenter.CheckShipTmpAndLogisticNo();
            return errorMsg;
        }
        #endregion

        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closes without printing. The orders and settings are not saved here.
            this.Close();
        }

        /// <summary>
        /// 与窗体关联的运单模板View
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            // Exposes the embedded template/waybill control typed only as XtraUserControl, so
            // outside code sees just the base type.
            get { return shipTmpAndLogisticNoView1; }
        }
        /// <summary>
        /// 与窗体关联的发货人View
        /// </summary>
        public XtraUserControl ChooseSalerView1
        {
            // Same as above for the sender chooser control.
            get { return chooseSalerView1; }
        }

        /// <summary>
        /// 切换到多台打印机打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This form closes first, then the presenter switches to the multi-printer view with
            // the same order list.
            this.Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        /// <summary>
        /// 只是用于切换到多台打印机打印模式时进行的数据刷新
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            //只是用于切换到多台打印机打印模式的情况下
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                // Every grid row is compared with every order in every group, so the work grows
                // with rows times orders. A row with no matching order is left unchanged.
                foreach (var key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var bill_Order in dicPrintNoAndOrderList[key])
                    {
                        // The hidden Id cell value is converted to int before comparing. On a
                        // match the courier, waybill number and the order object in the row's Tag
                        // are all replaced.
                        if (DataConvert.ToInt(row.Cells["id"].Value) == bill_Order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = bill_Order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = bill_Order.Logisticsno;
                            row.Tag = bill_Order;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 显示订单要打印的快递单总数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter works out how many labels result from the current order list with
            // merging on or off. The label text is rebuilt to show that count.
            var totalOrder = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);

            if (chkMergePrint.Checked)
            {
                // For example, a total of 3 gives "合并打印(合并后共3单)". Unchecking shows the split count
                // with the split wording instead.
                chkMergePrint.Text = "合并打印(合并后共"+ totalOrder+"单)";
            }
            else
            {
                chkMergePrint.Text = "拆分打印(拆分后共" + totalOrder + "单)";
            }
        }
        /// <summary>
        /// 没有单子可用提示网点查询
        /// </summary>
        public void QuantityTips(string companyName)
        {
            // The message states that the courier's available count is 0 and that the outlet must
            // add waybill numbers.
            MessageBox.Show(
                companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }
        /// <summary>
        /// 网点查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            // Outlet search: electronic-waybill outlet-account text gets a notice, other
            // electronic-waybill text does nothing, and all remaining text opens a search for the
            // first order's address.
            string errorMsg = Check();
            if (errorMsg.IndexOf("电子面单") >= 0)
            {
                if (errorMsg.IndexOf("网点账号") >= 0)
                {
                    this.ShowMsg("电子面单（网点账号）版无需进行网点查询，请直接打印！");
                    return;
                }
            }
            else
            {
                string receivInfo = "";
                if (_billOrderList[0] != null)
                {
                    // The query is the first order's district followed by its street address. Only
                    // the first order in the list is used.
                    receivInfo = _billOrderList[0].Receiverdistrict + _billOrderList[0].Receiverstreetaddress;
                }
                // The search page address comes from system config, with a built-in default when
                // it is not set.
                string Url = ToolServer.ConfigData.GetSysConfig("AppConfig",
                                                               "Help", "OutletsSearch",
                                                               "http://www.kuaidi100.com/network.jsp");
                // The address is URL-encoded before being appended as searchText, so spaces and
                // Chinese characters survive the query string.
                Url = Url + "?searchText=" + System.Web.HttpUtility.UrlEncode(receivInfo);
                if (!string.IsNullOrEmpty(Url))
                {
                    UrlUtil.OpenUrlUseDefaultBrowser(Url);
                }
            }
        }
        /// <summary>
        /// 目前支持的快递公司的提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Static informational text only. Nothing here affects which couriers are actually
            // checked.
            XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }
        /// <summary>
        /// 仅获取单号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Number-only fetch: isPrint is false, and the form closes afterwards because
            // isOnlyGet is true.
            Print(false, true);
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // A new ToolTip is created on each hover and set to show even when the form is
            // inactive.
            ToolTip tip = new ToolTip();
            tip.ShowAlways = true;//一直显示
            tip.SetToolTip(this.btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            // Same hover pattern for the print button, with a text saying it fetches numbers and
            // prints to paper.
            ToolTip tip = new ToolTip();
            tip.ShowAlways = true;//一直显示
            tip.SetToolTip(this.btnPrint, "获取单号并打印出纸");
        }
    }
}
