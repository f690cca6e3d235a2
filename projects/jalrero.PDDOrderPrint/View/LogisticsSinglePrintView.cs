/*
 * Shows the orders picked for courier-label printing in a grid and collects sender, template and
 * merge choices; the presenter does the actual waybill fetching, previewing and printing.
 * Presenter must be set before InitView, which looks up shops and merge counts through it, fills
 * the grid and stores the order list that every later action reads. Print, reached from three
 * buttons, reads the presenter's check text and the user config to choose a print route and tool,
 * then calls one presenter method for that route. The presenter can call back into RefDataGrid and
 * the prompt methods to update rows or ask the user.
 */
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.View
{
    public partial class LogisticsSinglePrintView : DevExpress.XtraEditors.XtraForm
    {
        public LogisticsSinglePrintView()
        {
            // Builds the grid and controls; Presenter is still null here, so nothing that uses it
            // may run before the caller assigns it.
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// Orders behind the grid, read by Print, the merge count, package edits and the switch to
        /// the multi-printer view. It is only assigned when InitView gets a non-empty list, and
        /// Print may replace it through FiltrationPromise.
        /// </summary>
        private IList<Bill_order> _billOrderList;

        /// <summary>
        /// UI控制器
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="billOrderList"></param>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first lets InitView be called again on the same form. For null or empty
            // input the grid stays empty and _billOrderList keeps its earlier value, which is null
            // on the first call.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
            {
                return;
            }
            _billOrderList = billOrderList;
            if (billOrderList == null) return;
            foreach (Bill_order order in billOrderList)
            {
                // Rows.Add returns the new row's index; cells are then filled by column name, so
                // these names must match the Name values set on the grid columns.
                int i = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[i];

                row.Cells["Id"].Value = order.Id;
                // Left blank here; SortGridRowHeaderIndex numbers the rows once all of them are
                // added.
                row.Cells["sort"].Value = "";

                // When no shop is found for the order's Shopid, the platform image and shop name
                // cells stay empty.
                Sys_shop sysShop = this.Presenter.GetShopById(order.Shopid);
                if (sysShop != null)
                {

                    row.Cells["Sys"].Value = this.Presenter.GetSysImg(sysShop.Sysid);
                    row.Cells["shop"].Value = sysShop.Name;
                }
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;
                // Each row starts with one package; editing this column updates the order's
                // PackageNum in dgvPrintInfo_CellEndEdit.
                row.Cells["packageCount"].Value = "1";
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 shows as printed; 0 or any other value shows as not printed.
                row.Cells["isLogisticsPrinted"].Value = (order.Islogisticsprinted == 1 ? "已打印" : "未打印");

            }
            // Calling the handler directly refreshes the merge checkbox caption with the
            // presenter's count for the new list, even though the checked state did not change.
            this.SortGridRowHeaderIndex(dgvPrintInfo);
            // 开始设置合并打印的值
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);

            // The stored key holds the negation, "not check province", so the default "false"
            // leaves the box ticked. Print writes the box state back in the same inverted form.
            this.ckbCheckProvince.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));

            // Online ordering is switched off in config and on the hidden checkbox each time the
            // view is filled.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddOnlineCreate", "PddOnlineCreateValue", "false");
            ckbOnlineCreate.Checked = false;
        }

        /// <summary>
        /// 排序DataGrid控件的行标头
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are counted, so numbering has no gaps: with rows visible, hidden,
            // visible the numbers are "1", then nothing, then "2". A hidden row keeps whatever its
            // sort cell held.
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

        #region 消息提示
        /// <summary>
        /// 消息提示框
        /// </summary>
        /// <param name="msg"></param>       
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg,
                                "提示",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
        }

        #endregion

        #region 消息提醒
        /// <summary>
        /// Returns whether printing may go ahead. It asks the presenter whether the print tool
        /// named by toolName is running or installed; if not, the result is false and the user is
        /// offered an install page. The incoming isUse is replaced by "true" on entry, so the
        /// result rests on CheckIsExit.
        /// </summary>
        public bool ShowCNRecommend(string isUse, string toolName)
        {
            isUse = "true";
            bool isPrint = true;
            // This flag picks the prompt: when on, an empty tool name or "pddtool" gets the prompt
            // for that component and any other name gets the alternate one; when off, the
            // alternate prompt is always shown.
            bool isShow = PddCheck.GetPddShow();
            if (isUse == "true")
            {
                #region 新菜鸟判断
                if (!Presenter.CheckIsExit(toolName))
                {
                    isPrint = false;
                    if (isShow)
                    {
                        if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                // The download address comes from system config first, with a
                                // built-in address used when that setting is empty.
                                string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "PDDTOOLURL", "");
                                if (string.IsNullOrEmpty(url))
                                {
                                    url = "https://meta.pinduoduo.com/api/one/app/v1/lateststable?appId=com.xunmeng.pddprint&platform=windows&subType=main";
                                }
                                UrlUtil.OpenUrlUseDefaultBrowser(url);
                            }
                        }
                        else
                        {
                            if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                UrlUtil.OpenUrlUseDefaultBrowser(@"https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                            }
                        }
                    }
                    else
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser(@"https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region 老菜鸟判断
                //这里要检测是否安装了老菜鸟客户端，如果没有，就得提示，结束当前动作
                if (!ComRegisterState.GetComRegisterState("CLSID\\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\\InprocServer32"))
                {
                    isPrint = false;
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser(@"http://www.taobao.com/market/cainiao/eleprint.php");
                    }
                }
                #endregion
            }
            // The user's answer to the prompts only opens a browser; it never turns a failed tool
            // check into true.
            return isPrint;
        }
        #endregion

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="isPrint">true表示打印，false表示预览</param>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            // Check joins the presenter's sender and template messages into one string, and every
            // branch below is chosen by searching that text for fixed phrases. Rewording those
            // messages in the presenter therefore changes routing here. A missing sender or start
            // number stops; a start number that breaks the courier's rule asks Yes/No.
            string errMsg = Check();
            if (errMsg.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (errMsg.IndexOf("请输入起始运单号") >= 0)
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!string.IsNullOrEmpty(errMsg) && errMsg.IndexOf("起始运单号不符合快递公司规则") >= 0)
            {
                errMsg = errMsg + "，您是否要继续打印快递单";
                if (MessageBox.Show(errMsg, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            #region 是否开启检测
            // The ticked box is saved as "not check = false", matching the inverted read in
            // InitView.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }
            #endregion

            #region 检测是否可以打印
            //是否可以打印
            string isUseCaiNiao = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Print route stored in user config, defaulting to "ByShop"; the values tested below
            // are ByPDD, ByNotPDD, ByKdn, ByShop and ByAccount.
            string printType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

            // Orders whose shop fails the blacklist check may only use the ByPDD route; any other
            // route stops before anything is fetched.
            if (PddCheck.BlackListCheck(_billOrderList)) {
                if (printType != "ByPDD") {
                    XtraMessageBox.Show("当前选中订单的店铺只能使用拼多多电子面单进行取号，请选择“拼多多电子面单打印”");
                    return;
                }
            }
            #region 龙邦改极兔
            // A check message that mentions 龙邦 stops printing with a notice to choose 极兔 instead.
            if (!string.IsNullOrEmpty(errMsg)&& errMsg.IndexOf("龙邦") >=0)
            {
                XtraMessageBox.Show("目前龙邦速递已经改名为极兔速递，请选择极兔速递进行打印");
                return;
            }
            #endregion
            #endregion

            #region 预售处理
            // The presenter may shrink the list by reference; since the field itself is replaced,
            // filtered orders also drop out of later calls such as the view switch. If nothing is
            // left, printing stops.
            Presenter.FiltrationPromise(ref this._billOrderList);
            if (_billOrderList.Count <= 0)
            {
                XtraMessageBox.Show("请选择需要打印的数据!");
                return;
            }
            #endregion

            // Only check text containing 电子面单 takes the electronic-waybill route; any other text
            // leads to plain printing or to previewing through LogisticsPrintedView.
            if (errMsg.IndexOf("电子面单") >= 0)
            {
                #region 是否有顺丰标志
                // isSf is set whenever the message mentions 顺丰 and is passed on to the ByShop,
                // ByAccount and PDD waybill calls.
                bool isSf = false;
                if (errMsg.IndexOf("顺丰") >= 0)
                {
                    isSf = true;
                }
                #endregion
                #region 电子面单设置
                bool isPickUp = false;//是否网点账号
                bool isKdnPrint = false;
                string gpType = string.Empty;

                // Outlet-account route: gpType takes the first matching courier phrase, then 圆通海外G
                // is checked separately and overrides it. Text containing both 圆通网点账号 and 圆通海外G
                // ends with "圆通海外G"; text matching none leaves gpType empty.
                if (errMsg.IndexOf("网点账号")>=0|| errMsg.IndexOf("海外G") >= 0)
                {
                    isPickUp = true;
                    if (errMsg.IndexOf("圆通网点账号") >= 0)
                    {
                        gpType = "圆通";
                    }
                    else if (errMsg.IndexOf("中通网点账号") >= 0)
                    {
                        gpType = "中通";
                    }
                    else if (errMsg.IndexOf("韵达网点账号") >= 0)
                    {
                        gpType = "韵达";
                    }
                    else if (errMsg.IndexOf("安能网点账号") >= 0)
                    {
                        gpType = "安能";
                    }
                    else if (errMsg.IndexOf("顺丰网点账号") >= 0)
                    {
                        gpType = "顺丰";
                    }
                    if (errMsg.IndexOf("圆通海外G") >= 0)
                    {
                        gpType = "圆通海外G";
                    }
                }
                else if (errMsg.IndexOf("中通") >= 0)
                {
                    // With the ByKdn route, a 中通 or 顺丰 message sets isKdnPrint, which sends
                    // printing to LogisticsPrintedViewDzmd with gpType.
                    if (printType == "ByKdn")
                    {
                        isKdnPrint = true;
                    }
                    gpType = "中通";
                }
                else if (errMsg.IndexOf("顺丰") >= 0)
                {
                    if (printType == "ByKdn")
                    {
                        isKdnPrint = true;
                    }
                    gpType = "顺丰";
                }

                var ShipType = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");

                // The ByPDD route with a 顺丰 message is refused when the stored ship type value is
                // "242".
                if (printType == "ByPDD" && errMsg.Contains("顺丰") && ShipType == "242") {
                    XtraMessageBox.Show("顺丰拼多多电子面单（丰网速运）产品类型 已下线,请选择\"系统-电子面单-丰网速运\" 进行打印!","提示");
                    return;
                }
                #endregion
                bool isCaiNiao = false;
                #region 工具类型
                bool isShow = PddCheck.GetPddShow();
                string isPddTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                string IsCaiNiaoPrint = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "true");
                // The stored tool must match the route: ByPDD and ByNotPDD need "pddtool", every
                // other route must not use it.
                if (printType == "ByPDD" || printType == "ByNotPDD")
                {
                    if (isPddTool != "pddtool")
                    {
                        XtraMessageBox.Show("拼多多电子面单只能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                else
                {
                    if (isPddTool == "pddtool")
                    {
                        XtraMessageBox.Show("非拼多多电子面单不能使用拼多多打印组件，请先切换组件！");
                        return;
                    }
                }
                // isCaiNiao decides whether ShowCNRecommend gates printing and is passed to the
                // presenter. When isShow is on, an empty value, "pddtool" or "sszgtool" gives true
                // and "pttool" false. When off, an empty value falls back to the IsCaiNiaoPrint
                // setting being "true". Any other tool value leaves false.
                if (isShow)
                {
                    //新拼多多
                    if (string.IsNullOrEmpty(isPddTool) || isPddTool == "pddtool")
                    {
                        isCaiNiao = true;
                    }
                    else if (isPddTool == "sszgtool")
                    {
                        isCaiNiao = true;
                    }
                    else if (isPddTool == "pttool")
                    {
                        isCaiNiao = false;
                    }
                }
                else
                {
                    //旧的拼多多
                    if (string.IsNullOrEmpty(isPddTool))
                    {
                        if (IsCaiNiaoPrint == "true")
                        {
                            isCaiNiao = true;
                        }
                        else
                        {
                            isCaiNiao = false;
                        }
                    }
                    else if (isPddTool == "sszgtool" || isPddTool == "pddtool")
                    {
                        isCaiNiao = true;
                    }
                    else if (isPddTool == "pttool")
                    {
                        isCaiNiao = false;
                    }
                }
                #endregion
                // Kdn and outlet-account printing use one presenter call; only the last three
                // flags change: false, false, false to only fetch numbers, false, false, true to
                // print after the tool gate, and false, true, true to preview.
                if (isKdnPrint || isPickUp)
                {
                    if (isOnlyGet)
                    {
                        //电子面单模板
                        Presenter.LogisticsPrintedViewDzmd(gpType, this._billOrderList, this.chkMergePrint.Checked, false, false, false);
                    }
                    else if (isPrint)
                    {
                        if (ShowCNRecommend(isUseCaiNiao, isPddTool))
                        {
                            Presenter.LogisticsPrintedViewDzmd(gpType, this._billOrderList, this.chkMergePrint.Checked, false, false, true);
                        }
                    }
                    else
                    {
                        // Preview is refused for 韵达 outlet accounts; the form stays open so the
                        // user can print instead.
                        if (gpType == "韵达")
                        {
                            this.ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            return;
                        }
                        Presenter.LogisticsPrintedViewDzmd(gpType, this._billOrderList, this.chkMergePrint.Checked, false, true, true);
                    }
                }
                else if (errMsg.IndexOf("新京东快递") >= 0)
                {
                    // The new 京东 route needs a stored MerchantCode shop id. isPrint is passed
                    // straight through, so "get number only" reaches the presenter with isPrint
                    // false, the same as a preview.
                    if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "PDD-JDShopId", "")))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    Presenter.LogisticsPrintedViewJD(this._billOrderList, this.chkMergePrint.Checked, false, isPrint, isCaiNiao, false);
                }
                else
                {
                    // isPrint1 stays false unless the tool gate passes; isView stays true unless
                    // printing, so preview is the default mode for the calls below.
                    bool isPrint1 = false;
                    bool isView = true;
                    // ByKdn arrives here only when the message is neither 中通 nor 顺丰 nor an outlet
                    // account, so the user is asked to pick a print method.
                    if (printType == "ByKdn")
                    {
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }
                    // ByShop and ByAccount always show the platform notice. The extra tips run at
                    // most once per calendar day: the stored yyyy-MM-dd string is compared with
                    // today's, and the tip shows when they differ or none is stored, unless
                    // pddTipMessageShow is "false".
                    if (printType == "ByShop" || printType == "ByAccount")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("根据平台要求，后续只能打印拼多多电子面单或者网点电子面单，其他电子面单不再支持。", "提示");
                        PddCheck.isCheck();
                        if (ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipMessageShow", "pddTipMessageShowValue", "") != "false")
                        {
                            string oldTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", "");
                            string newTime = DateTime.Now.ToString("yyyy-MM-dd");
                            if (string.IsNullOrEmpty(oldTime))
                            {
                                Presenter.ShowPddTips();
                                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", newTime);
                            }
                            else
                            {
                                if (oldTime != newTime)
                                {
                                    Presenter.ShowPddTips();
                                    ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTipTime", "pddTipTimeValue", newTime);
                                }
                            }
                        }
                    }

                    // Each route below follows one pattern: fetching only calls the presenter with
                    // view false and the next flag false, skipping the tool gate; otherwise the
                    // gate runs when isCaiNiao is true, and the call is made when the gate passes
                    // or isCaiNiao is false.
                    if (printType == "ByShop")
                    {
                        if (isOnlyGet)
                        {
                            //电子面单模板
                            Presenter.LogisticsPrintedDzmd(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, false, false, false, 26);
                        }
                        else
                        {
                            if (isCaiNiao)
                            {
                                isPrint1 = ShowCNRecommend(isUseCaiNiao, isPddTool);
                            }
                            // If the gate fails nothing is printed, yet the form still closes at
                            // the end when isPrint is true.
                            if (isPrint1 || !isCaiNiao)
                            {
                                if (isPrint)
                                {
                                    isView = false;
                                }
                                //电子面单模板
                                Presenter.LogisticsPrintedDzmd(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, isView, true, false, 26);
                            }
                        }
                    }
                    else if (printType == "ByAccount")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiao, false, false, false, 26);
                        }
                        else
                        {
                            if (isCaiNiao)
                            {
                                isPrint1 = ShowCNRecommend(isUseCaiNiao, isPddTool);
                            }
                            if (isPrint1 || !isCaiNiao)
                            {
                                if (isPrint)
                                {
                                    isView = false;
                                }
                                Presenter.TMSPrint(_billOrderList, chkMergePrint.Checked, isSf, isCaiNiao, isView, true, false, 26);
                            }
                        }
                    }
                    else if (printType == "ByPDD")
                    {
                        // ByPDD and ByNotPDD make the same PddWaybillPrint calls and differ only
                        // in the last argument, false here and true for ByNotPDD.
                        if (isOnlyGet)
                        {//电子面单模板
                            Presenter.PddWaybillPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, false, false, false, 26, false);
                        }
                        else
                        {
                            if (isCaiNiao)
                            {
                                isPrint1 = ShowCNRecommend(isUseCaiNiao, isPddTool);
                            }
                            if (isPrint1 || !isCaiNiao)
                            {
                                if (isPrint)
                                {
                                    isView = false;
                                }
                                //电子面单模板
                                Presenter.PddWaybillPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, isView, true, false, 26, false);
                            }
                        }
                    }
                    else if (printType == "ByNotPDD")
                    {
                        if (isOnlyGet)
                        {//电子面单模板 优惠单
                            Presenter.PddWaybillPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, false, false, false, 26, true);
                        }
                        else
                        {
                            if (isCaiNiao)
                            {
                                isPrint1 = ShowCNRecommend(isUseCaiNiao, isPddTool);
                            }
                            if (isPrint1 || !isCaiNiao)
                            {
                                if (isPrint)
                                {
                                    isView = false;
                                }
                                //电子面单模板
                                Presenter.PddWaybillPrint(this._billOrderList, this.chkMergePrint.Checked, isSf, isCaiNiao, isView, true, false, 26, true);
                            }
                        }
                    }
                }
            }
            else if (isPrint)
            {
                // Non-electronic route: print all orders, or below preview them, honouring the
                // merge checkbox.
                Presenter.LogisticsPrinted(this._billOrderList, this.chkMergePrint.Checked);
            }
            else
            {
                Presenter.LogisticsPrintedView(this._billOrderList, this.chkMergePrint.Checked, false);
            }
            // After printing or fetching numbers the form closes whatever the presenter did; a
            // preview leaves it open so settings can be changed and printing started.
            if (isPrint || isOnlyGet)
            {
                Close();
                return;
            }
        }

        /// <summary>
        /// 预览首张
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            // Preview: Print(false, false) shows a first-sheet preview and keeps the form open.
            Print(false, false);
        }

        /// <summary>
        /// 立即打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Print: Print(true, false) fetches numbers, prints and closes the form.
            Print(true, false);
        }


        #region 消息提醒

        /// <summary>
        /// 消息提示
        /// </summary>
        /// <param name="count"></param>
        public bool CountRecommand(int count)
        {

            // Yes continues printing with too few available numbers; No or closing the box returns
            // false.
            bool isPrint = false;
            if (DevExpress.XtraEditors.XtraMessageBox.Show("店铺可用单数为" + count.ToString() + ",不足以打印当前所选订单，是否继续打印？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                isPrint = true;
            }
            return isPrint;
        }
        /// <summary>
        /// 消息提示
        /// </summary>
        public void SFRecommand()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("当前打印订单中包含有顺丰加价订单，此类订单只能打印顺丰快递，已帮您过滤，请稍后重新选择顺丰打印！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }
        /// <summary>
        /// 消息提示
        /// </summary>
        public void printRecommand()
        {
            // OK opens shop creation through the presenter; Cancel does nothing.
            if (System.Windows.Forms.MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk).Equals(DialogResult.OK))
            {

                Presenter.CreatNewShop();

            }
        }

        public void ShowJDShopTip() {

            Presenter.ShowJDShop();
        }

        #endregion
        #region 检查验证
        /// <summary>
        /// 检查
        /// </summary>
        /// <returns></returns>
        private string Check()
        {
            #region 发货人、发货地址、发货仓库分开设置
            // Messages from both checks are concatenated, so Print can see several problems in one
            // string; it is empty when both checks return nothing.
            string reMsg = string.Empty;
                reMsg += Presenter.CheckSaler();
            reMsg += Presenter.CheckShipTmpAndLogisticNo();
            #endregion

            return reMsg;
        }
        #endregion

        #region 关闭事件
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 快递单打印数据

        /// <summary>
        /// Exposes the embedded template and sender views as XtraUserControl so code outside the
        /// form can reach them.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl ShipTmpAndLogisticNoView { get { return this.shipTmpAndLogisticNoView1; } }

        public DevExpress.XtraEditors.XtraUserControl ChooseSalerView1 { get { return this.chooseSalerView1; } }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form closes first, then the presenter opens the multi-printer view with the
            // same, possibly filtered, order list.
            this.Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        #endregion

        #region 刷新数据
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Every row is compared by Id with every order in every group, so the cost grows with
            // rows times orders; rows with no match keep their values. A matched row shows the
            // company, the number cut at the first '-', so "A123-2" shows "A123", and keeps the
            // order in Tag.
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[printNo])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            if (order.Logisticsno.Contains("-"))
                            {
                                row.Cells["logisticsNo"].Value = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                            }
                            else
                            {
                                row.Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            row.Tag = order;
                        }
                    }
                }
            }
        }
         /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="dicCaiNiaoPrintOrderList"></param>
        public void RefDataGrid(Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList)
        {
            // Same update as the overload above, for Bill_orders groups.
            foreach (DataGridViewRow row in this.dgvPrintInfo.Rows)
            {
                foreach (string printNo in dicCaiNiaoPrintOrderList.Keys)
                {
                    foreach (Bill_orders order in dicCaiNiaoPrintOrderList[printNo])
                    {
                        if (DataConvert.ToInt(row.Cells["id"].Value) == order.Id)
                        {
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            if (order.Logisticsno.Contains("-"))
                            {
                                row.Cells["logisticsNo"].Value = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                            }
                            else
                            {
                                row.Cells["logisticsNo"].Value = order.Logisticsno;
                            }
                            row.Tag = order;
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 合并打印(合并后共1单)
        /// </summary>
        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The presenter counts the print jobs for the current list and box state, and the
            // caption shows that count for merged or split printing.
            int totalPrintCount = Presenter.GetTotalPrintCount(_billOrderList, this.chkMergePrint.Checked);
            if (this.chkMergePrint.Checked)
            {
                this.chkMergePrint.Text = "合并打印(合并后共" + totalPrintCount.ToString() + "单)";
            }
            else
            {
                this.chkMergePrint.Text = "拆分打印(拆分后共" + totalPrintCount.ToString() + "单)";
            }
        }
        /// <summary>
        /// 可用单数不足提醒
        /// </summary>
        public void QuantityTips(string companyName)
        {
            // Used when a courier has zero available numbers; the count shown is always 0.
            MessageBox.Show(companyName + "可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("目前只支持以下14家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");

        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
            Print(false, true);
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            ToolTip m_tooltip = new ToolTip();
            m_tooltip.ShowAlways = true;
            m_tooltip.SetToolTip(this.btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            ToolTip m_tooltip = new ToolTip();
            m_tooltip.ShowAlways = true;
            m_tooltip.SetToolTip(this.btnPrint, "获取单号并打印出纸");
        }

        private void dgvPrintInfo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header cells, which hold no order data.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            if (dgv.Columns[e.ColumnIndex].Name == "packageCount")
            {
                // Only the package-count column is handled. An empty entry returns early, so the
                // orders keep the PackageNum they already had.
                int orderPackageNum = 1;
                if (string.IsNullOrEmpty(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    orderPackageNum = 1;
                    return;
                }
                // Only digits match. "0" or "12" is used as typed, while "a" becomes 1.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\d+$");
                if (!regex.IsMatch(DataConvert.ToString(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue)))
                {
                    orderPackageNum = 1;
                }
                else
                {
                    orderPackageNum = DataConvert.ToInt(dgv[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                }
                // Every order in the list whose code equals this row's order code gets the number,
                // so orders sharing a code share one count. The grid cell keeps the text as typed,
                // even when 1 is stored instead.
                var tmpOrders = (_billOrderList as List<Bill_order>).FindAll(p => p.Ordercode == DataConvert.ToString(dgv.Rows[e.RowIndex].Cells["orderCode"].Value));
                if (tmpOrders != null && tmpOrders.Count > 0)
                {
                    foreach (var item in tmpOrders)
                    {
                        item.PackageNum = orderPackageNum;
                    }
                }

            }
        }

        private void ckbOnlineCreate_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking shows the presenter's tip and stores "true" for online ordering; unticking
            // stores "false".
            if (this.ckbOnlineCreate.Checked)
            {
                this.Presenter.ShowOnlineCreateTip();
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddOnlineCreate", "PddOnlineCreateValue", "true");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddOnlineCreate", "PddOnlineCreateValue", "false");
            }
        }
    }
}
