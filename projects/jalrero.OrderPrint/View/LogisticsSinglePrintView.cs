/*
 * Shows the selected orders in a grid and turns the print, preview and get-number buttons into a
 * call on the presenter's print methods. InitView stores the order list and fills the grid, so
 * Presenter must be assigned before it runs. Print first gathers validation text from the
 * presenter through Check. It may then drop orders whose recommended courier differs from the
 * chosen template, and picks a print path from keywords in that text. Print, the merge checkbox
 * handler, the outlet search and the mode-switch link all share _billOrderList, and Print can
 * shrink it. After printing, the presenter can call RefDataGrid to write waybill numbers back into
 * rows by order Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity.Enum;

namespace jalrero.OrderPrint.View
{
    public partial class LogisticsSinglePrintView : XtraForm
    {
        /// <summary>
        /// Holds the list object passed to InitView, not a copy. Orders that Print filters out are
        /// removed from the caller's list as well.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        public LogisticsSinglePrintView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be set before InitView, because InitView and the merge checkbox handler call into
        /// it right away.
        /// </summary>
        public IOrdersPrintPresenter Presenter { get; set; }
        /// <summary>
        /// Adds one grid row per order. For a null or empty list it only clears the grid and
        /// returns, leaving _billOrderList as it was.
        /// </summary>
        public void InitView(IList<Bill_order> billOrderList)
        {
            // Clearing first keeps repeated InitView calls from appending to the rows of an
            // earlier list.
            dgvPrintInfo.Rows.Clear();
            if (billOrderList == null || billOrderList.Count <= 0)
                return;


            _billOrderList = billOrderList;
            if (billOrderList == null) return;

            // Ends up true as soon as one order has Payacounttype other than 3. For types 3 and 3
            // it stays false; for types 3 and 1 it becomes true.
            bool IsInclude = false;//判断是否包含派费宝的物流

            foreach (Bill_order order in billOrderList)
            {
                // Rows.Add() returns the new row's index, and the row is then filled cell by cell
                // using the column names from the designer.
                int rowIndex = dgvPrintInfo.Rows.Add();
                DataGridViewRow row = dgvPrintInfo.Rows[rowIndex];
                row.Cells["Id"].Value = order.Id;
                // Left blank here and numbered by SortGridRowHeaderIndex once every row exists.
                row.Cells["sort"].Value = "";
                // When the shop is not found, the platform image and shop name cells stay empty,
                // but the row is still added.
                Sys_shop sysShop = Presenter.GetShopById(order.Shopid);
                if (sysShop != null)
                {
                    row.Cells["Sys"].Value = Presenter.GetSysImg(sysShop.Sysid);
                    row.Cells["shop"].Value = sysShop.Name;
                }
                row.Cells["orderCode"].Value = order.Ordercode;
                row.Cells["productName"].Value = order.Productname;
                row.Cells["buyerNick"].Value = order.Buyernick;
                row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                row.Cells["logisticsNo"].Value = order.Logisticsno;
                // Only the value 1 shows the printed text; 0 or any other value shows not printed.
                row.Cells["isLogisticsPrinted"].Value = order.Islogisticsprinted == 1 ? "已打印" : "未打印";
                if (order.Payacounttype != 3)
                {
                    IsInclude = true;//派费宝的（货到付款）不能置灰
                }
            }

            // The flag is passed straight on to the template and number control, so its auto-check
            // follows whether any order in the list is not type 3.
            if (!IsInclude)
            {
                shipTmpAndLogisticNoView1.isCheckAuto(false);
            }
            else
            {
                shipTmpAndLogisticNoView1.isCheckAuto(true);
            }

            // Numbers rows in grid order, after all rows are added.
            SortGridRowHeaderIndex(dgvPrintInfo);
            // The handler is called directly so the merge or split label shows the count for the
            // new list. It must run after _billOrderList is assigned, because the presenter counts
            // that list.
            chkMergePrint_CheckedChanged(this, EventArgs.Empty);
            //初始化 物流可配送检测
            this.ckbCheckProvince.Checked = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
        }

        /// <summary>
        ///     设置行头序号（序号列绑定无法重新排序）
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered, and hidden rows do not use up a number. Visible,
            // hidden, visible gives 1, unchanged, 2.
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index = index + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Public so the presenter can show plain notices through the view.
        /// </summary>
        public void ShowMsg(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The view itself shows nothing here; it hands the tip straight back to the presenter.
        /// </summary>
        public void ShowJDShopTip()
        {
            Presenter.ShowJDShop();
        }

        /// <summary>
        /// Returns true only when Presenter.CheckIsExit finds the named tool. Otherwise it returns
        /// false whatever the user picks, and OK only opens the install page, so the user has to
        /// print again after installing.
        /// </summary>
        public bool ShowCNRecommend(string toolName)
        {
            bool ret = true;
            if (!Presenter.CheckIsExit(toolName))
            {
                ret = false;
                if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                }
               
            }
            return ret;
        }

        /// <summary>
        /// The buttons call this as (false,false) for preview, (true,false) for print and
        /// (false,true) for get number only. Every path ends in one presenter print call or an
        /// early return.
        /// </summary>
        public void Print(bool isPrint, bool isOnlyGet)
        {
            string cpCode = string.Empty;
            // Check joins the presenter's messages into one string. Everything below branches on
            // substrings of it, so changing the presenter's wording changes the flow. cpCode is
            // filled by the template check.
            string check = Check(ref cpCode);
            // A missing sender or a missing start number stops printing. A start number that
            // breaks the courier's rule only asks whether to go on.
            if (check.Contains("请选择发货人"))
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (check.Contains("请输入起始运单号"))
            {
                MessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (!string.IsNullOrEmpty(check) && check.Contains("起始运单号不符合快递公司规则"))
            {
                check += "，您是否要继续打印快递单";
                if (MessageBox.Show(check, "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                { return; }
            }
            string SfServiceCode = "";
            //获取快递的ServiceCode
            SfServiceCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");
            // Maps the user's configured service code through a system config of ';'-separated
            // pairs written as key_value. With config "A_X;B_Y" and user code "B" the result is
            // "Y". With no match, the code stays as configured.
            if (!string.IsNullOrEmpty(SfServiceCode))
            {
                string configValue = ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "");//SFservicetitlecode
                string[] servicetitlecodeArray = configValue.Split(new char[] { ';' });
                foreach (var str in servicetitlecodeArray)
                {

                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] servicetitlecode = str.Split(new char[] { '_' });
                        if (SfServiceCode == servicetitlecode[0])
                        {
                            SfServiceCode = servicetitlecode[1];//顺丰菜鸟电子面单中serviceType
                            break;
                        }
                    }
                }
            }
            //判断是否合并打印
            if (chkMergePrint.Checked && Presenter.NoasdpAds != null && Presenter.NoasdpAds.Count > 0)
            {
                // Builds a label from Presenter.NoasdpAds; codes other than 201 and 202 add
                // nothing to it.
                StringBuilder strAds = new StringBuilder();
                foreach (var item in Presenter.NoasdpAds)
                {
                    switch (item)
                    {
                        case "201":
                            strAds.Append("【送货上门】");
                            break;
                        case "202":
                            strAds.Append("【顺丰配送】");
                            break;
                    }
                }
                // Answering No returns before any filtering, printing or closing.
                if (XtraMessageBox.Show("合并订单中包含不同服务" + strAds + "的订单，如果合并会导致其中一个服务订单被判责(若不想合并订单请拆分打印订单！)，确认是否操作？ \r\n\r\n 是:继续打印  \r\n\r\n 否: 停止打印 ", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            // The selected template's company id gives the code. A code of "s", in any case, is
            // treated as empty, which also turns off the mapping-null rule below because that rule
            // needs a non-empty code.
            string logisticsCompanyCode = LogisticsCompanyGetter.GetLogisticsCompany(Presenter.GetSelectShipId().Shipcompanyid);
            if (logisticsCompanyCode.ToLower() == "s")
                logisticsCompanyCode = "";
            // Falls back to the template's company name with fixed words stripped. Its first two
            // characters are what the matching rules below compare against.
            string logisticsCompanyCodeName = !string.IsNullOrEmpty(LogisticsCompanyGetter.GetLogisticsCompanyName(logisticsCompanyCode)) ? LogisticsCompanyGetter.GetLogisticsCompanyName(logisticsCompanyCode) : Presenter.GetSelectShipId().Shipcompanyname.Replace("系统", "").Replace("-", "").Replace("电子面单", "");//快递公司名简化


            // Mismatched orders are collected first and removed after the loop, since removing
            // from _billOrderList inside its own foreach would throw InvalidOperationException.
            IList<Bill_order> orderToRemove = new List<Bill_order>();
            //通过物流公司名检测订单中的快递
            
            var aspd = new List<string>{ "201", "202" };
            // Only orders with a non-empty Delivery_cps are checked; all others are always kept.
            foreach (var item in _billOrderList)
            {
                if (!string.IsNullOrEmpty(item.Delivery_cps))
                {
                    User_deliveryMapping mapping = Presenter.GetDeliveryInfoByShipNameAndShipType(item.Delivery_cps);
                    if (mapping == null)
                    {
                        // With no mapping, an order is flagged only if its AsdpBizType_Ads
                        // contains logistics_upgrade, its AsdpAds holds 201 or 202, and its
                        // Delivery_cps contains neither the chosen code nor the first two
                        // characters of the chosen name.
                        if (!string.IsNullOrEmpty(item.AsdpBizType_Ads) && item.AsdpBizType_Ads.Contains("logistics_upgrade") && aspd.Exists(a => item.AsdpAds.Contains(a)) &&
                       !string.IsNullOrEmpty(item.Delivery_cps) && !string.IsNullOrEmpty(logisticsCompanyCode) && !item.Delivery_cps.Contains(logisticsCompanyCode) &&
                         !string.IsNullOrEmpty(logisticsCompanyCodeName) && !item.Delivery_cps.Contains(logisticsCompanyCodeName.Substring(0, 2)))
                        {
                            orderToRemove.Add(item);
                        }
                    }
                    else if (string.IsNullOrEmpty(mapping. ChildType))
                    {
                        // With a mapping but no ChildType, an order is flagged when the mapping's
                        // company name does not contain Delivery_cps, or when Delivery_cps lacks
                        // the chosen name's first two characters.
                        if (!mapping.ShipCompanyName.Contains(item.Delivery_cps))
                        {
                            orderToRemove.Add(item);
                        }
                        else if (!item.Delivery_cps.Contains(logisticsCompanyCodeName.Substring(0, 2)))
                        {
                            orderToRemove.Add(item);
                        }
                    }
                    else
                    {
                        // With a ChildType, Delivery_cps is split on '-', so "AB-1" gives company
                        // "AB" and type "1". The order is flagged when there is no second part,
                        // when either part differs from the mapping, or when the company lacks the
                        // chosen name prefix or the type differs from SfServiceCode.
                        var delivs = item.Delivery_cps.Split(new char[] { '-' });
                        if (delivs.Length < 2)
                        {
                            orderToRemove.Add(item);
                        }
                        else if (!mapping.ShipCompanyName.Contains(delivs[0]) || mapping.ChildType != delivs[1])
                        {
                            orderToRemove.Add(item);
                        }
                        else if (!delivs[0].Contains(logisticsCompanyCodeName.Substring(0,2)) ||  delivs[1] != SfServiceCode)
                        {
                            orderToRemove.Add(item);
                        }
                    }
                }
            }
            if (orderToRemove.Count > 0)
            {
                //将匹配失败的排除
                StringBuilder strAds = new StringBuilder();
                // The label is built from aspd, not from the flagged orders, so the prompt always
                // names both service types.
                foreach (var item in aspd)
                {
                    switch (item)
                    {
                        case "201":
                            strAds.Append("【送货上门】");
                            break;
                        case "202":
                            strAds.Append("【顺丰配送】");
                            break;
                    }
                }
                // Yes removes the flagged orders from the shared list; No prints every order
                // unchanged.
                if (XtraMessageBox.Show("选择的数据中存在" + strAds +  "订单且推荐快递与当前打印的快递不一致,可能会影响" + strAds + "服务，是否过滤这部分订单？ \r\n\r\n 是: 过滤这部分订单  \r\n\r\n 否: 继续打印不过滤订单 ", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    foreach (var item in orderToRemove)
                    {
                        _billOrderList.Remove(item);
                    }
                }
           }
            //判断是否全部的都不符合要求 结束

            if (_billOrderList.Count == 0)
                return;
            
            // Only the first order's TmallDelivery flag is read. When it is set, merging is forced
            // off, and a DeliveryCps without cpCode triggers a warning that does not stop
            // printing.
            bool tmallDelivery = false;
            bool isMerge = false;
            if (_billOrderList[0].TmallDelivery == 1)
            {
                tmallDelivery = true;
            }
            if (tmallDelivery)
            {
                isMerge = false;
                if (!_billOrderList[0].DeliveryCps.Contains(cpCode))
                {
                    MessageBox.Show("亲，您选择的订单是天猫直送订单，除非买家主动要求，请谨慎更换快递，买家如果投诉未按时效送达的话，商家是需赔偿的。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                isMerge = chkMergePrint.Checked;
            }
            // The setting is stored inverted: checked writes false under NotCheckProvince, and
            // InitView negates it back when it reads it.
            if (ckbCheckProvince.Checked)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false");
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "true");
            }
            ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true");
            // Defaults to ByShop; the branches below treat ByKdn and ByShop differently.
            string cnPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
            // The electronic-waybill keyword in the check text picks this branch. Without it, the
            // order-import print path at the end is used.
            if (check.IndexOf("电子面单") >= 0)//电子面单打印逻辑开始
            {
                
                // Passed to LogisticsPrintedDzmd only, as its third argument.
                bool isOldImpl = false;
                if (check.IndexOf("顺丰") >= 0)
                {
                    isOldImpl = true;
                }

                bool isdzmdwd = false;//电子面单（网点账号）
                bool isByKdn = false;//电子面单二次加密
                string logisticsCompanyDzmdwd = string.Empty;

                //淘宝 电子面单（网点账号）
                if (check.IndexOf("网点账号") >= 0 || check.IndexOf("海外G") >= 0)
                {
                    isdzmdwd = true;
                    if (check.IndexOf("圆通网点账号") >= 0)
                    {
                        logisticsCompanyDzmdwd = "圆通";

                    }
                    else if (check.IndexOf("中通网点账号") >= 0)
                    {
                        logisticsCompanyDzmdwd = "中通";

                    }
                    else if (check.IndexOf("韵达网点账号") >= 0)
                    {
                        logisticsCompanyDzmdwd = "韵达";

                    }
                    else if (check.IndexOf("安能网点账号") >= 0)
                    {
                        logisticsCompanyDzmdwd = "安能";
                    }
                    else if (check.IndexOf("顺丰网点账号") >= 0)
                    {
                        logisticsCompanyDzmdwd = "顺丰";
                    }

                    if (check.IndexOf("圆通海外G") >= 0)
                    {
                        logisticsCompanyDzmdwd = "圆通海外G";
                    }
                }

                //淘宝 电子面单 中通、顺丰
                else if (check.IndexOf("中通") >= 0)
                {
                    if (cnPrintType == "ByKdn")
                    {
                        isByKdn = true;
                    }
                    logisticsCompanyDzmdwd = "中通";
                }
                else if (check.IndexOf("顺丰") >= 0)
                {
                    if (cnPrintType == "ByKdn")
                    {
                        isByKdn = true;
                    }
                    logisticsCompanyDzmdwd = "顺丰";
                }


                // pttool stays true unless the tbTool setting is exactly "pttool". The same
                // setting is also the tool name given to ShowCNRecommend.
                bool pttool = true; 
                string tbTool = ToolServer.ConfigData.GetUserConfig("AppConfig", "tbTool", "tbToolValue", "");
                if (!string.IsNullOrEmpty(tbTool) && tbTool == "pttool")
                {
                    pttool = false;
                }

                // Get-only calls LogisticsPrintedViewDzmd with its last three flags
                // false,false,false. Print uses false,false,true and only after ShowCNRecommend
                // succeeds. Preview uses false,true,true, except for one courier, which shows a
                // message instead.
                if (isdzmdwd|| isByKdn)
                {
                    if (isOnlyGet)
                    {
                        Presenter.LogisticsPrintedViewDzmd(logisticsCompanyDzmdwd, _billOrderList, isMerge, false, false, false);
                    }
                    else
                    {
                        if (isPrint)
                        {
                            if (ShowCNRecommend(tbTool))
                            {
                                Presenter.LogisticsPrintedViewDzmd(logisticsCompanyDzmdwd, _billOrderList, isMerge, false, false, true);
                            }
                        }
                        else
                        {
                            if (logisticsCompanyDzmdwd == "韵达")
                            {
                                ShowMsg("韵达电子面单（网点账号）版无法预览，请直接打印！");
                            }
                            else
                            {
                                Presenter.LogisticsPrintedViewDzmd(logisticsCompanyDzmdwd, _billOrderList, isMerge, false, true, true);
                            }

                        }
                    }

                }
                else if (check.IndexOf("京东快递") >= 0)
                {
                    // Without a stored merchant shop id this returns before any call, so the form
                    // stays open. With isOnlyGet set, isPrint is false and the else call runs.
                    if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "")))
                    {
                        MessageBox.Show("请先选择将要使用的京东店铺！");
                        return;
                    }
                    if (isPrint)
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, isMerge, false, true, pttool,false);
                    }
                    else
                    {
                        Presenter.LogisticsPrintedViewJD(_billOrderList, isMerge, false, false, pttool,false);
                    }
                }
                else//快卖
                {
                    // ByKdn stops with a prompt. ByShop prints. Any other value makes no presenter
                    // call, though the form can still close below.
                    bool ret = false;
                    bool isPt = true;
                    if (cnPrintType == "ByKdn")
                    {
                        MessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }

                    if (cnPrintType == "ByShop")
                    {
                        if (isOnlyGet)
                        {
                            Presenter.LogisticsPrintedDzmd(_billOrderList, isMerge, isOldImpl, pttool, false, false, false, 1);//快卖 获取物流单号

                        }
                        else
                        {
                            // With pttool on, printing waits for ShowCNRecommend. With it off,
                            // that check is skipped. isPt is false for print and true for preview.
                            if (pttool)
                            {
                                ret = ShowCNRecommend(tbTool);//快卖 使用P+加载菜鸟工具，如果尚未安装菜鸟组件提示安装
                            }
                            if (ret || !pttool)
                            {
                                if (isPrint) { isPt = false; }
                                Presenter.LogisticsPrintedDzmd(_billOrderList, isMerge, isOldImpl,pttool, isPt, true, false, 1);

                            }
                        }
                    }
                }
            }//电子面单打印逻辑结束
            else//订单导入打印逻辑开始
            {
                // Templates without the electronic-waybill keyword print directly, or preview with
                // the last flag false.
                if (isPrint)
                {
                    Presenter.LogisticsPrinted(_billOrderList, isMerge);
                }
                else
                {
                    Presenter.LogisticsPrintedView(_billOrderList, isMerge, false);
                }
            }//订单导入打印逻辑结束
            // Preview leaves the form open for another try, while print and get-only close it.
            // Every early return above also leaves it open.
            if (isPrint || isOnlyGet)
            {
                Close();
            }
        }

        private void btnPrintView_Click(object sender, EventArgs e)
        {
            Print(false, false);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print(true, false); 
        }

        /// <summary>
        /// 没有推荐快递
        /// </summary>
        public void printRecommand()
        {
            MessageBox.Show("您当前没有配置淘宝/分销店铺，暂不能使用电子面单模板打印", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Sender check first, then template check. Their messages are joined with no separator and
        /// read by substring in Print and btnSearchOutlets_Click.
        /// </summary>
        private string Check(ref string cpCode)
        {
            string msg = string.Empty;
            msg += Presenter.CheckSaler();                                      //检测发货人设置
            msg += Presenter.CheckShipTmpAndLogisticNo(ref cpCode);                //检测快递单模板
            return msg;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Exposes the embedded template and number control so other code can reach it through the
        /// view.
        /// </summary>
        public XtraUserControl ShipTmpAndLogisticNoView
        {
            get { return shipTmpAndLogisticNoView1; }
        }
        public XtraUserControl ChooseSalerView1
        {
            get { return chooseSalerView1; }
        }

        /// <summary>
        /// Closes first, then hands the current, possibly filtered, list to the presenter to switch
        /// to the multi-printer mode.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
            Presenter.LogisticsChangeView(_billOrderList);
        }

        /// <summary>
        /// 打印后更新dataGridView的快递公司和运单号
        /// </summary>
        public void RefDataGrid(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // Walks every row against every order under every key, so the cost is rows times total
            // orders. Matching is by the hidden Id cell, and the printed order is kept in row.Tag.
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                foreach (string key in dicPrintNoAndOrderList.Keys)
                {
                    foreach (Bill_order order in dicPrintNoAndOrderList[key])
                    {
                        //标记
                        if (DataConvert.ToInt(row.Cells["id"].Value) == order.Id)
                        {
                            //更新
                            row.Cells["logisticsCompany"].Value = order.Logisticscompany;
                            row.Cells["logisticsNo"].Value = order.Logisticsno;
                            row.Tag = order;//记录下打印订单信息
                        }
                    }

                }
            }
        }

        private void chkMergePrint_CheckedChanged(object sender, EventArgs e)
        {
            // The label count comes from the presenter for the current list and merge state. It
            // runs on every toggle and once from InitView.
            int totalPrintRows = Presenter.GetTotalPrintCount(_billOrderList, chkMergePrint.Checked);

            if (chkMergePrint.Checked)
                chkMergePrint.Text = "合并打印(合并后共" + totalPrintRows.ToString() + ")单";
            else
                chkMergePrint.Text = "拆分打印(拆分后共" + totalPrintRows.ToString() + ")单";
        }

        /// <summary>
        /// Called with a company name when its available waybill count is zero.
        /// </summary>
        public void QuantityTips(string companyName)
        {
            MessageBox.Show(companyName + "的可用单数是：0，需要找网点帮加单号。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
        }

        /// <summary>
        /// Outlet search applies only to non-electronic templates. Electronic ones return here,
        /// with a notice only when the branch-account keyword is present.
        /// </summary>
        private void btnSearchOutlets_Click(object sender, EventArgs e)
        {
            string cpCode = string.Empty;
            string check = Check(ref cpCode);
            //如果是电子面单
            if (check.IndexOf("电子面单") >= 0)
            {
                if (check.IndexOf("网点账号") >= 0)//电子面单（网点账号）版无需进行网点查询，请直接打印！
                {
                    ShowMsg("电子面单（网点账号）版无需进行网点查询，请直接打印！");
                }
                return;
            }

            string addressSearchText = "";
            //获取当前选择的地址
            if (_billOrderList.Count > 0 && _billOrderList[0] != null)
            {
                // Only the first order's district and street address are used. The text is
                // URL-encoded and appended as the searchText query value.
                addressSearchText = _billOrderList[0].Receiverdistrict + _billOrderList[0].Receiverstreetaddress;
            }
            string searchOutLetsUrl = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "OutletsSearch", "http://www.kuaidi100.com/network.jsp");
            searchOutLetsUrl = searchOutLetsUrl + "?searchText=" + HttpUtility.UrlEncode(addressSearchText);
            if (!string.IsNullOrEmpty(searchOutLetsUrl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(searchOutLetsUrl);
            }
        }

        private void linklblTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            XtraMessageBox.Show("目前只支持以下13家快递公司，其余快递将不会进行检测。现已支持：快捷，全封，优速，圆通，中通，宅急送，顺丰，韵达，安能，国通，德邦", "提示");
        }

        /// <summary>
        /// Get-number-only mode: Print fetches numbers without printing and closes the form on
        /// completion.
        /// </summary>
        private void btnGetCode_Click(object sender, EventArgs e)
        {
            Print(false, true);
        }

        private void btnGetCode_MouseEnter(object sender, EventArgs e)
        {
            // Builds a fresh ToolTip on each hover to attach the explanatory text to the button.
            ToolTip toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(btnGetCode, "此操作只能获取到电子面单，并不进行打印操作，供特殊情况使用，正常打印的用户请使用‘立即打印’功能");
        }

        private void btnPrint_MouseEnter(object sender, EventArgs e)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(btnPrint, "获取单号并打印出纸");
        }

        /// <summary>
        /// Returns true only when the user answers Yes to printing with too few available waybills.
        /// </summary>
        public bool CountRecommand(int count)
        {
            bool ret = false;
            if (XtraMessageBox.Show("店铺可用单数为" + count.ToString() + ",不足以打印当前所选订单，是否继续打印？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                ret = true;
            return ret;
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the fixed route-lookup page in the default browser.
            string lineSearchUrl = "https://fahuo.cainiao.com/consigns/recovery/info";
            UrlUtil.OpenUrlUseDefaultBrowser(lineSearchUrl);
        }
    }
}
