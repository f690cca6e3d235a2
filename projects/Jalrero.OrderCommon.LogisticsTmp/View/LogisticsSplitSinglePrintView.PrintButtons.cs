/*
 * Handles the preview and print buttons of a form that prints shipping labels split into several
 * packages per order. Each handler calls Check, which fills a company code by ref and returns a
 * message string. The handler searches that string for substrings to choose a warning or a print
 * path, and it validates every grid row's SplitNums cell and splitItem tag. The print path picks a
 * print-type config value by the first order's shop sysid and checks it against the configured
 * print component. It then either builds per-package orders with GetNewSplitOrders and passes them
 * to Presenter.LogisticsPrintedViewDzmd, or calls Print. GetNewSplitOrders derives each package's
 * SplitOrderCode suffix and indices from earlier split records, filters mismatched orders, and
 * runs DecryptData; GetDeliveryInfoByShipNameAndShipType supplies the mapping used by that filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Forms;
using System.Runtime.InteropServices;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors.Controls;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.ToolBox.DbEntity.Enum;
using DalreTro.Sdk.Internal.Core.Converters.JsonConverter;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class LogisticsSplitSinglePrintView : XtraForm
    {
        #region 事件

        /// <summary>
        /// 快递面单预览
        /// </summary>
        private void btnPrintView_Click(object sender, EventArgs e)
        {
            string logisticsCompanycode = string.Empty;
            // Check fills logisticsCompanycode and returns one text that can hold several messages
            // at once. The tests below run in a fixed priority: shipper, printer, the per-row
            // checks, and then the start waybill number, so the first matching message is the only
            // one shown.
            string isCheck = Check(ref logisticsCompanycode);
            if (isCheck.IndexOf("请选择发货人") >= 0)
            {
                XtraMessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            if (isCheck.IndexOf("请选择打印机") >= 0)
            {
                XtraMessageBox.Show("请选择打印机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                // The pattern rejects signs, decimals and spaces, but it also matches an empty
                // string. A blank cell therefore passes the pattern, and rejecting it rests on the
                // integer test that follows.
                Regex r = new Regex(@"^[0-9]*$");
                if (!r.Match(DataConvert.ToString(dr.Cells["SplitNums"].Value)).Success || DataConvert.ToInt(dr.Cells["SplitNums"].Value) <= 0)
                {
                    XtraMessageBox.Show("拆分包裹数填写不正确", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The splitItem cell's Tag carries the row's item split, keyed by int with an
                // inner string-to-count map. For _sysId 50 or 1066, a row without this tag stops
                // the preview, so items must be split before printing.
                Dictionary<int, Dictionary<string, int>> dicSplitItem = dr.Cells["splitItem"].Tag as Dictionary<int, Dictionary<string, int>>;
                if (_sysId == 50 || _sysId == 1066)
                {
                    if (dicSplitItem == null)
                    {
                        XtraMessageBox.Show("抖音小店订单必须拆分商品,请拆分商品后再打印!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            // This check comes after the row loop, so an invalid split count is reported before a
            // missing start number.
            if (isCheck.IndexOf("请输入起始运单号") >= 0)
            {
                XtraMessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only the rule-mismatch text asks the user to confirm. Any other non-empty text that
            // none of the earlier tests matched falls through, and the preview continues.
            if (!string.IsNullOrEmpty(isCheck))
            {
                if (isCheck.IndexOf("起始运单号不符合快递公司规则") >= 0)
                {
                    isCheck += "，您是否继续预览快递单";
                    DialogResult dr = XtraMessageBox.Show(isCheck, "提示", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            int sysid = 0;
            // _billOrderList must contain at least one order, because only the first order's shop
            // decides sysid. If the shop is not found, sysid stays 0 and the general
            // CaiNiaoPrintType key below is used.
            Sys_shop dzmdShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(_billOrderList[0].Shopid);
            if (dzmdShop != null)
            {
                sysid = dzmdShop.Sysid;
            }

            string cnType = string.Empty;
            // The preview separates only sysid 9. The print handler also gives sysid 1 and 49
            // their own config keys.
            if (sysid == 9)
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
            }
            else
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
            }

            // When the text mentions a branch account, the preview is refused with a message. No
            // return follows, so the last-template setting at the end is still saved.
            if (isCheck.IndexOf("网点账号") >= 0)
            {
                ShowMsg("电子面单（网点账号）版无法预览，请直接打印！");
            }
            else
            {
                bool isSF = false;
                if (isCheck.IndexOf("顺丰") >= 0)
                {
                    isSF = true;
                }

                bool isCaiNiao = false;
                if (isCheck.IndexOf("CaiNiaoPrint") >= 0)
                {
                    //如果当前是菜鸟组件
                    isCaiNiao = true;
                }

                // This branch returns before the last template is saved, unlike the branch-account
                // branch above.
                if (isCaiNiao)
                {
                    XtraMessageBox.Show("新版菜鸟组件不支持预览，请直接打印！", "提示", MessageBoxButtons.OK);
                    return;
                }
                else
                {
                    // A ByShop print type goes to LogisticsPrintedDzmd, and any other value goes
                    // to TMSSplitPrint. Both receive the same three dictionaries built from the
                    // grid: split counts, printed flags and split items.
                    if (cnType == EnumDZMDPrintType.ByShop.ToString())
                    {
                        Presenter.LogisticsPrintedDzmd(_billOrderList, false, isSF, isCaiNiao, true, true, false, GetOrderSplitNumDic(), GetisPrintedDic(), GetOderSplitItemDic());
                    }
                    else
                    {
                        Presenter.TMSSplitPrint(_billOrderList, false, isSF, isCaiNiao, true, true, false, GetOrderSplitNumDic(), GetisPrintedDic(), GetOderSplitItemDic());
                    }
                }
            }
            // Saves the selected template value under SplitDZMD/LastTemplate whenever the preview
            // reaches this point.
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SplitDZMD", "LastTemplate", DataConvert.ToString(cmbShipTemplate.SelectedValue));
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", cmbShipTemplate.Text);
        }

        /// <summary>
        /// 打印快递单
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string logisticsCompanycode = string.Empty;
            string isCheck = Check(ref logisticsCompanycode);
            // After the row loop, splitNums holds the last row's count. That value is passed on to
            // LogisticsPrintedViewDzmd on the branch-account path.
            int splitNums = 0;
            if (isCheck.IndexOf("请选择发货人") >= 0)
            {
                XtraMessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (isCheck.IndexOf("请选择打印机") >= 0)
            {
                XtraMessageBox.Show("请选择打印机", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                Regex r = new Regex(@"^[0-9]*$");
                // Printing limits the package count to 1..200, which is stricter than the
                // preview's check of only greater than zero.
                if (!r.Match(DataConvert.ToString(dr.Cells["SplitNums"].Value)).Success || DataConvert.ToInt(dr.Cells["SplitNums"].Value) <= 0 || DataConvert.ToInt(dr.Cells["SplitNums"].Value) > 200)
                {
                    XtraMessageBox.Show("拆分包裹数填写不正确,请填写1-200之间的数值", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                splitNums = DataConvert.ToInt(dr.Cells["SplitNums"].Value);

                //抖音小店必须拆分商品
                Dictionary<int, Dictionary<string, int>> dicSplitItem = dr.Cells["splitItem"].Tag as Dictionary<int, Dictionary<string, int>>;
                if (_sysId == 50 || _sysId == 1066)
                {
                    if (dicSplitItem == null)
                    {
                        XtraMessageBox.Show("抖音小店订单必须拆分商品,请拆分商品后再打印!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            if (isCheck.IndexOf("请输入起始运单号") >= 0)
            {
                XtraMessageBox.Show("请输入起始运单号！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool isTmallDelevery = false;
            // Only the first order's TmallDelivery flag is checked. When it is set, its
            // DeliveryCps text must contain the company code chosen by Check (a substring test),
            // or printing stops.
            if (_billOrderList[0].TmallDelivery == 1)
            {
                //天猫承诺直送
                isTmallDelevery = true;
            }
            if (isTmallDelevery)
            {
                if (!_billOrderList[0].DeliveryCps.Contains(logisticsCompanycode))
                {
                    XtraMessageBox.Show("当前选中快递非天猫后台承诺的直送快递，不支持换配，请重新选择！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // For company code SF, with chkSfzm unchecked and rdbPrintByKdn checked, every
            // selected order must already have a Logisticsno. One empty number stops the whole
            // print.
            if (logisticsCompanycode == "SF" && !chkSfzm.Checked && rdbPrintByKdn.Checked)
            {
                foreach (Bill_orders od in _billOrderList)
                {
                    if (string.IsNullOrEmpty(od.Logisticsno))
                    {
                        XtraMessageBox.Show("顺丰速递必须先获取母单号才能获取子单号,当前选中订单有未打印的订单，请重新选择！");
                        return;
                    }
                }
            }

            int sysid = 0;

            Sys_shop dzmdShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(_billOrderList[0].Shopid);
            if (dzmdShop != null)
            {
                sysid = dzmdShop.Sysid;
            }

            string cnType = string.Empty;
            if (sysid == 9)
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
                // The pddTool/pddToolValue setting names the print component. The value jdtool is
                // allowed only when the print type is ByJdAlpha.
                var isJDPrintCN = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                if (cnType != EnumDZMDPrintType.ByJdAlpha.ToString() && isJDPrintCN == "jdtool")
                {
                    XtraMessageBox.Show("非无界电子面单不能使用京东打印组件，请先切换组件！");
                    return;
                }
            }
            else if (sysid == 1)
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
            }
            else if (sysid == 49)
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType", "MTCaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
            }
            else
            {
                cnType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", EnumDZMDPrintType.ByShop.ToString());
            }

            // For sysid 26 or 57, a positive BlackListCheck on the selected orders forces the
            // ByPDD print type.
            if (sysid == 26 || sysid == 57)
            {

                if (Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.BlackListCheck(_billOrderList))
                {
                    if (cnType != EnumDZMDPrintType.ByPDD.ToString())
                    {
                        XtraMessageBox.Show("当前选中订单的店铺只能使用拼多多电子面单进行取号，请选择“拼多多电子面单打印”");
                        return;
                    }
                }
            }
            else if (sysid == 50)
            {
                // The component name is read again here from the same pddTool setting, to check it
                // against the print type for sysid 50.
                var isJDPrintDy = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                // The Douyin component prints only the ByMELLEDOR type. The ByMELLEDOR type prints only
                // with the dytool or sszgtool component.
                if (isJDPrintDy == "dytool" && cnType != EnumDZMDPrintType.ByMELLEDOR.ToString())
                {
                    XtraMessageBox.Show("抖音打印组件只能打印抖音电子面单，请先切换组件！");
                    return;
                }

                if (cnType == EnumDZMDPrintType.ByMELLEDOR.ToString() && isJDPrintDy != "dytool" && isJDPrintDy != "sszgtool")
                {
                    XtraMessageBox.Show("抖音电子面单只能用菜鸟或抖音组件打印，请先切换组件！");
                    return;
                }
            }

            // All printing happens inside this test. If Check's text has no 电子面单 substring,
            // nothing is printed, but the template is still saved and the form closes.
            if (isCheck.IndexOf("电子面单") >= 0)
            {
                bool isSF = false;
                if (isCheck.IndexOf("顺丰") >= 0)
                {
                    isSF = true;
                }

                bool isWd = false;
                bool isKdn = false;
                string ShipType = string.Empty;
                // On the branch-account path, ShipType comes from the first company in this chain
                // whose account text appears. If none of them matches, ShipType stays empty.
                if (isCheck.IndexOf("网点账号") >= 0)
                {
                    isWd = true;

                    if (isCheck.IndexOf("圆通网点账号") >= 0)
                    {
                        ShipType = "圆通";
                    }
                    else if (isCheck.IndexOf("中通网点账号") >= 0)
                    {
                        ShipType = "中通";
                    }
                    else if (isCheck.IndexOf("申通网点账号") >= 0)
                    {
                        ShipType = "申通";
                    }
                    else if (isCheck.IndexOf("韵达网点账号") >= 0)
                    {
                        ShipType = "韵达";
                    }
                    else if (isCheck.IndexOf("安能网点账号") >= 0)
                    {
                        ShipType = "安能";
                    }
                }
                else if (isCheck.IndexOf("中通") >= 0)
                {
                    if (cnType == EnumDZMDPrintType.ByKdn.ToString())
                    {
                        isKdn = true;
                    }
                    ShipType = "中通";
                }
                else if (isCheck.IndexOf("顺丰") >= 0)
                {
                    if (cnType == EnumDZMDPrintType.ByKdn.ToString())
                    {
                        isKdn = true;
                    }
                    ShipType = "顺丰";
                }

                bool isPrintToolSzmd = false;
                bool isPdd = false;
                // This tests the form's _sysId, not the shop's sysid found above. For the listed
                // ids, GetPddShow decides isPdd. For any other id, GetPddShow is called only when
                // the system setting isTBusedPDDDZMD is "true"; otherwise isPdd stays false.
                if (_sysId == 26 || _sysId == 57 || _sysId == -1 || _sysId == 0 || _sysId == 12 || _sysId == 49 || _sysId == 39 || _sysId == 50 || _sysId == 59 || _sysId == 22 || _sysId == 61 || _sysId == 42 || _sysId == 18 || _sysId == 63)
                {
                    isPdd = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.GetPddShow();
                }
                else
                {
                    if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "PDD", "isTBusedPDDDZMD", "") == "true")
                    {
                        isPdd = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.GetPddShow();
                    }
                }

                string isCNUse = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "");
                var dzmdType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "");
                // With isPdd set, an empty component name, pddtool, dytool or sszgtool selects the
                // component path, and pttool or any other name does not. For example, dytool gives
                // true here.
                if (isPdd)
                {
                    if (string.IsNullOrEmpty(dzmdType) || dzmdType == "pddtool" || dzmdType == "dytool")
                    {
                        isPrintToolSzmd = true;
                    }
                    else if (dzmdType == "sszgtool")
                    {
                        isPrintToolSzmd = true;
                    }
                    else if (dzmdType == "pttool")
                    {
                        isPrintToolSzmd = false;
                    }
                }
                else {
                    // Without isPdd, an empty component name falls back to the IsCaiNiaoPrint
                    // record. sszgtool, pddtool and jdtool select the component path, while
                    // pttool, dytool or any other name leave it false.
                    if (string.IsNullOrEmpty(dzmdType))
                    {
                        if (isCNUse == "true")
                        {
                            isPrintToolSzmd = true;
                        }
                        else
                        {
                            isPrintToolSzmd = false;
                        }
                    }
                    else if (dzmdType == "sszgtool" || dzmdType == "pddtool")
                    {
                        isPrintToolSzmd = true;
                    }
                    else if (dzmdType == "pttool")
                    {
                        isPrintToolSzmd = false;
                    }
                    else if (dzmdType == "jdtool")
                    {
                        isPrintToolSzmd = true;
                    }
                }

                // The non-short-circuit | gives the same result as || here, because both operands
                // are plain locals.
                if (isWd | isKdn)
                {

                    List<Bill_orders> orders = null;
                    // On this path the type is "WD", so inside GetNewSplitOrders every type test
                    // fails. Packages there get the C000 suffix, and no courier check is made.
                    orders = GetNewSplitOrders("WD", sysid, cnType);
                    // An empty result, for example when the user filters out every order, returns
                    // without saving the template or closing the form.
                    if (orders == null || orders.Count <= 0)
                    {
                        return;
                    }

                    // If ShowCNRecommend returns false, nothing is printed, but execution still
                    // reaches the template save and closes the form.
                    if (ShowCNRecommend(dzmdType))
                    {
                        Presenter.LogisticsPrintedViewDzmd(ShipType, orders, false, GetOrderSplitNumDic(), GetisPrintedDic(), GetOderSplitItemDic(), splitNums);
                    }
                }
                else
                {
                    // A ByKdn print type reaches here only when the text named no branch account,
                    // no 中通 and no 顺丰, so the user must pick another print method first.
                    if (cnType == EnumDZMDPrintType.ByKdn.ToString())
                    {
                        XtraMessageBox.Show("请先选择您要使用的打印方式！");
                        return;
                    }
                    // When the component path is chosen, ShowCNRecommend must agree before Print
                    // runs. Otherwise Print runs directly. PrintToolGetter turns the component
                    // name into the tool argument in both cases.
                    if (isPrintToolSzmd)
                    {
                        if (ShowCNRecommend(dzmdType))
                        {
                            Print(cnType, isSF, isPrintToolSzmd, sysid, Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintTool(dzmdType));
                        }
                    }
                    else
                    {
                        Print(cnType, isSF, isPrintToolSzmd, sysid, Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolGetter.GetPrintTool(dzmdType));
                    }
                }
                
            }
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SplitDZMD", "LastTemplate", DataConvert.ToString(cmbShipTemplate.SelectedValue));
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", cmbShipTemplate.Text);

            // The form closes on every path that reaches here, including when no print call was
            // made.
            this.Close();
        }

        #region 配置
        /// <summary>
        /// Returns one Bill_orders per package for every grid row. type selects which split records
        /// are read and the suffix format, sysId is used for the logistics-number lookup, and
        /// printType is passed only to DecryptData.
        /// </summary>
        private List<Bill_orders> GetNewSplitOrders(string type, int sysId, string printType)
        {
            string defaultPackageCode = string.Empty;
            List<Bill_orders> lb = new List<Bill_orders>();
            //如果是菜鸟面单电子面单组装物流号时需要首先去获取打印模板的快递类型
            Sys_shipTemplate shipTemplateInfo = PrintCommonPresenter.GetTemplateByShipTemplateId(Renrafen.CommonUtil.DataConvert.ToInt(cmbShipTemplate.SelectedValue));
            bool isReNewNum = false;
            // The first pass only decides whether to fetch new numbers. The first row found
            // already printed triggers a single prompt, and the loop breaks whether the answer is
            // yes or no. That one answer then applies to every row in the second pass.
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                bool isPrinted = false;
                string ordercode = DataConvert.ToString(dr.Cells["orderCode"].Value);
                IList<Bill_SplitRecord> splitInfoList = Presenter.GetSplitRecordList(ordercode, type);
                if (splitInfoList != null && splitInfoList.Count > 0)
                {
                    foreach (Bill_SplitRecord record in splitInfoList)
                    {
                        // A row counts as printed when any of its split records has IsSplitPrinted
                        // 1.
                        if (record.IsSplitPrinted == 1)
                        {
                            isPrinted = true;
                            break;
                        }
                    }
                }
                else
                {
                    // If a row has no split records, a stored LogisticsNo that contains a comma
                    // marks the row as printed instead.
                    Bill_LogisticsNoCounts count = Presenter.GetLogisticsNoCount(ordercode, sysId);
                    if (count != null)
                    {
                        if (count.LogisticsNo.Contains(','))
                        {
                            isPrinted = true;
                        }
                    }
                }

                if (isPrinted)
                {
                    if (XtraMessageBox.Show("是否获取新单号？（选择“是”打印新的单号，选择“否”打印以前获取过的单号）", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                    {
                        break;
                    }
                    else
                    {
                        isReNewNum = true;
                        break;
                    }
                }
            }

            // The second pass builds the packages. Four cases come from hasPrint, isReNewNum and
            // isSinglePrint.
            foreach (DataGridViewRow dr in dgvPrintInfo.Rows)
            {
                int logisticsCount = 0;

                bool hasPrint = false;
                bool isSinglePrint = false;

                int splitNums = DataConvert.ToInt(dr.Cells["SplitNums"].Value);
                string orderCode = DataConvert.ToString(dr.Cells["orderCode"].Value);

                IList<Bill_SplitRecord> splitInfoList = Presenter.GetSplitRecordList(orderCode, type);
                if (splitInfoList != null && splitInfoList.Count > 0)
                {
                    foreach (Bill_SplitRecord record in splitInfoList)
                    {
                        // Records with IsSplitPrinted 2 or 3 are skipped. Each other record adds
                        // its PrintIndex to logisticsCount. For example, two counted records with
                        // PrintIndex 2 and 3 give a logisticsCount of 5.
                        if (record.IsSplitPrinted != 2 && record.IsSplitPrinted != 3)
                        {
                            logisticsCount += record.PrintIndex;
                            if (record.IsSinglePrinted == 1)
                            {
                                isSinglePrint = true;
                            }
                            if (record.IsSplitPrinted == 1)
                            {
                                hasPrint = true;
                            }
                        }
                    }
                }
                else
                {
                    Bill_LogisticsNoCounts count = Presenter.GetLogisticsNoCount(orderCode, sysId);
                    if (count != null)
                    {
                        if (count.LogisticsNo.Contains(','))
                        {
                            // In the fallback, logisticsCount is the number of comma-separated
                            // numbers plus 5, so "A,B" gives 7. isSinglePrint stays false here.
                            logisticsCount = count.LogisticsNo.Split(',').Length + 5;
                            hasPrint = true;
                        }
                    }
                }

                if (hasPrint)
                {
                    if (isReNewNum)
                    {
                        //重新获取
                        for (int i = 1; i <= splitNums; i++)
                        {
                            Bill_orders order = Presenter.GetOrderByOrderCode(orderCode);
                            int kcind = 0;
                            int packageId = 0;
                            // For CN, PDD, MELLEDOR and DYDD, packageId always keeps the real
                            // position, even when kcind is fixed by the courier check.
                            if (type == "CN" || type == "PDD" || type == "MELLEDOR" || type == "DYDD")
                            {
                                // ck comes from CheckKY for CN and from CheckPddKY for PDD, and it
                                // stays false for MELLEDOR and DYDD. With logisticsCount 5 and
                                // splitNums 3, a false ck gives kcind 6, 7, 8. A true ck gives
                                // kcind 6, 6, 6, while packageId is still 6, 7, 8.
                                bool ck = false;
                                if (type == "CN")
                                {
                                    ck = PrintCommonPresenter.CheckKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                else if (type == "PDD")
                                {
                                    ck = PrintCommonPresenter.CheckPddKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                if (ck)
                                {
                                    kcind = logisticsCount + 1;
                                }
                                else
                                {
                                    kcind = logisticsCount + i;
                                }
                                packageId = logisticsCount + i; //菜鸟的真实位置
                            }
                            else
                            {
                                // For any other type, packageId is left at 0 in this branch.
                                kcind = logisticsCount + i;
                            }

                            if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                            {
                                // kcind is appended without padding, so 6 gives "00006" or
                                // "C0006", and 12 gives "000012" or "C00012". The result is
                                // appended to the order code to form SplitOrderCode.
                                defaultPackageCode = "0000" + kcind.ToString();
                            }
                            else
                            {
                                defaultPackageCode = "C000" + kcind.ToString();
                            }
                            order.SplitOrderCode = order.Ordercode + defaultPackageCode;
                            // Only the renew branch stores kcind in KcSaleCheckInId and sets
                            // IsSplitNew to true.
                            order.KcSaleCheckInId = kcind;
                            order.SplitNums = splitNums;
                            order.IsSplitNew = true;
                            order.SplitPackageId = packageId;
                            lb.Add(order);
                        }
                    }
                    else
                    {
                        if (isSinglePrint)
                        {
                            // Reprinting single-printed packages numbers the suffixes 1..splitNums
                            // and ignores logisticsCount. This branch sets neither KcSaleCheckInId
                            // nor IsSplitNew.
                            for (int i = 1; i <= splitNums; i++)
                            {
                                Bill_orders order = Presenter.GetOrderByOrderCode(orderCode);
                                if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                                {
                                    defaultPackageCode = "0000" + i.ToString();
                                }
                                else
                                {
                                    defaultPackageCode = "C000" + i.ToString();
                                }
                                order.SplitOrderCode = order.Ordercode + defaultPackageCode;
                                order.SplitNums = splitNums;
                                order.SplitPackageId = i;
                                lb.Add(order);
                            }
                        }
                        else
                        {
                            // Reprinting without renewing: i starts at 0 and the first package
                            // keeps the bare order code. Here only CN runs CheckKY, and packageId
                            // follows kcind, so a true check pins both values. For example, a
                            // non-CN row with logisticsCount 7 and 3 packages gives X, X+C0008 and
                            // X+C0009, with packageIds 7, 8 and 9.
                            for (int i = 0; i < splitNums; i++)
                            {
                                Bill_orders order = Presenter.GetOrderByOrderCode(orderCode);
                                int kcind = 0;

                                kcind = logisticsCount + i;
                                int packageId = kcind;
                                if (type == "CN")
                                {
                                    if (PrintCommonPresenter.CheckKY(shipTemplateInfo.Shipcompanyname, true))
                                    {
                                        kcind = logisticsCount + 1;
                                    }
                                    else
                                    {
                                        kcind = logisticsCount + i;
                                    }
                                    packageId = kcind; //菜鸟的真实位置
                                }
                                else
                                {
                                    kcind = logisticsCount + i; 
                                }

                                if (i == 0)
                                {
                                    defaultPackageCode = "";
                                }
                                else
                                {
                                    if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                                    {
                                        defaultPackageCode = "0000" + kcind.ToString();
                                    }
                                    else
                                    {
                                        defaultPackageCode = "C000" + kcind.ToString();
                                    }
                                }

                                order.SplitOrderCode = order.Ordercode + defaultPackageCode;
                                order.SplitNums = splitNums;
                                order.SplitPackageId = packageId;
                                lb.Add(order);
                            }
                        }
                        
                    }
                }
                else
                {
                    // A row can reach this branch when it has records marked IsSinglePrinted 1 but
                    // none marked IsSplitPrinted 1. Indices run from 1, and KcSaleCheckInId takes
                    // i rather than kcind.
                    if (isSinglePrint)
                    {
                        for (int i = 1; i <= splitNums; i++)
                        {
                            Bill_orders order = Presenter.GetOrderByOrderCode(orderCode);
                            int kcind = 0;
                            int packageId = 0;
                            if (type == "CN" || type == "PDD" || type == "MELLEDOR" || type == "DYDD")
                            {
                                bool ck = false;
                                if (type == "CN")
                                {
                                    ck = PrintCommonPresenter.CheckKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                else if (type == "PDD")
                                {
                                    ck = PrintCommonPresenter.CheckPddKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                if (ck)
                                {
                                    kcind = logisticsCount + 1;
                                }
                                else
                                {
                                    kcind = logisticsCount + i;
                                }
                                packageId = logisticsCount + i; //菜鸟的真实位置
                            }
                            else
                            {
                                kcind = logisticsCount + i;
                            }

                            if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                            {
                                defaultPackageCode = "0000" + kcind.ToString();
                            }
                            else
                            {
                                defaultPackageCode = "C000" + kcind.ToString();
                            }
                            order.SplitOrderCode = order.Ordercode + defaultPackageCode;
                            order.SplitNums = splitNums;
                            order.IsSplitNew = false;
                            order.KcSaleCheckInId = i;
                            order.SplitPackageId = packageId;
                            lb.Add(order);
                        }
                    }
                    else
                    {
                        // Never printed and not single: i runs from 0, and kcind and packageId
                        // follow the same rules as the renew branch.
                        for (int i = 0; i < splitNums; i++)
                        {
                            Bill_orders order = Presenter.GetOrderByOrderCode(orderCode);
                            int kcind = 0;
                            int packageId = 0;
                            if (type == "CN" || type == "PDD" || type == "MELLEDOR" || type == "DYDD")
                            {
                                bool ck = false;
                                if (type == "CN")
                                {
                                    ck = PrintCommonPresenter.CheckKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                else if (type == "PDD")
                                {
                                    ck = PrintCommonPresenter.CheckPddKY(shipTemplateInfo.Shipcompanyname, true);
                                }
                                if (ck)
                                {
                                    kcind = logisticsCount + 1;
                                }
                                else
                                {
                                    kcind = logisticsCount + i;
                                }
                                packageId = logisticsCount + i; //菜鸟的真实位置
                            }
                            else
                            {
                                kcind = logisticsCount + i;
                            }

                            if (i == 0)
                            {
                                // The first package keeps the bare order code only when the order
                                // has no Logisticsno yet. For example, type WD with no records and
                                // 2 packages gives X and X+C0001, or X+C0000 and X+C0001 when a
                                // number already exists.
                                if (!string.IsNullOrEmpty(order.Logisticsno))
                                {
                                    if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                                    {
                                        defaultPackageCode = "0000" + kcind.ToString();
                                    }
                                    else
                                    {
                                        defaultPackageCode = "C000" + kcind.ToString();
                                    }
                                }
                                else
                                {
                                    defaultPackageCode = "";
                                }

                            }
                            else
                            {
                                // As in the i == 0 branch, WJ, MELLEDOR and DYDD get the 0000
                                // prefix here. Every other type gets C000.
                                if (type == "WJ" || type == "MELLEDOR" || type == "DYDD")
                                {
                                    defaultPackageCode = "0000" + kcind.ToString();
                                }
                                else
                                {
                                    defaultPackageCode = "C000" + kcind.ToString();
                                }
                            }
                            order.SplitOrderCode = order.Ordercode + defaultPackageCode;
                            order.SplitNums = splitNums;
                            order.SplitPackageId = packageId;
                            order.IsSplitNew = false;
                            // KcSaleCheckInId is 0-based here and 1-based in the single-print
                            // branch above.
                            order.KcSaleCheckInId = i;
                            lb.Add(order);
                        }
                    }
                }
            }

            #region 必填

            //快递公司类型
            string kuaiDiNameType = string.Empty;
            // The user's SFKDNShipTypeValue is translated through the system ServiceTitle setting.
            // That setting is a ';'-separated list of key_value pairs, and the first pair whose
            // key matches replaces the value. For example, "a_b;c_d" turns "c" into "d", and a
            // value with no matching key is kept as it is.
            kuaiDiNameType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");

            if (!string.IsNullOrEmpty(kuaiDiNameType))
            {
                string[] robackendType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "").Split(new char[] { ';' });
                foreach (string info in robackendType)
                {
                    if (!string.IsNullOrEmpty(info))
                    {
                        string[] sh = info.Split(new char[] { '_' });
                        if (kuaiDiNameType == sh[0])
                        {
                            kuaiDiNameType = sh[1];
                            break;
                        }
                    }
                }
            }

            //快递公司
            string kdCompany = LogisticsCompanyGetter.GetLogisticsCompany(Convert.ToInt32(cmbShipTemplate.SelectedValue));

            //获取快递公司类型对应的简称
            if (kdCompany.ToLower() == "s")
            {
                kdCompany = string.Empty;
            }
            string shortName = LogisticsCompanyGetter.GetLogisticsCompanyName(kdCompany);
            // Without a short name, the template text is used with 系统, 电子面单 and hyphens removed;
            // for example, "系统中通电子面单" becomes "中通". The filter below compares only the first two
            // characters of this name.
            string selectedName = !string.IsNullOrEmpty(shortName) ? shortName : cmbShipTemplate.Text.Replace("系统", "").Replace("电子面单", "").Replace("-", "");

           

            //验证店铺特色是否开通和当前选取的打印模板是不是一样的 如果不一样则提示客户存在不一样的订单，是否忽视一样的快递服务。
            List<Bill_orders> removeorders = new List<Bill_orders>();
            
            // These two codes are matched as substrings of each order's AsdpAds and also supply
            // the labels for the prompt below.
            List<string> cosDeliverValue = new List<string>() { "201", "202" };

            // Only orders with a Delivery_cps value are checked. Flagged orders are gathered first
            // and removed only if the user agrees.
            foreach (var item in lb)
            {
                if (!string.IsNullOrEmpty(item.Delivery_cps))
                {
                    //根据创建的物流单中的物流公司去对应一下快递公司 如果不存在则返回null
                    User_deliveryMappings md = GetDeliveryInfoByShipNameAndShipType(item.Delivery_cps);

                    // With no mapping, an order is flagged only if its AsdpBizType_Ads contains
                    // logistics_upgrade, its AsdpAds contains 201 or 202, and its Delivery_cps
                    // lacks the first two characters of the selected name.
                    if (md == null)
                    {

                        if (!string.IsNullOrEmpty(item.AsdpBizType_Ads) && item.AsdpBizType_Ads.Contains("logistics_upgrade") && item.AsdpBizType_Ads.Contains("logistics_upgrade") && cosDeliverValue.Exists(a => item.AsdpAds.Contains(a)))
                        {
                            if (!string.IsNullOrEmpty(item.Delivery_cps) && !string.IsNullOrEmpty(selectedName) && !item.Delivery_cps.Contains(selectedName.Substring(0, 2)))
                            {
                                removeorders.Add(item);
                            }
                        }
                    }
                    else
                    {
                        // For a mapping without ChildType, the order is flagged when the mapping's
                        // ShipCompanyName does not contain Delivery_cps, or when Delivery_cps
                        // lacks the first two characters of the selected name.
                        if (string.IsNullOrEmpty(md.ChildType))
                        {
                            if (!md.ShipCompanyName.Contains(item.Delivery_cps))
                            {
                                //说明不一样，添加站点删除
                                removeorders.Add(item);
                            }
                            else
                            {
                                //验证打印机的简称是不是一样。
                                if (!item.Delivery_cps.Contains(selectedName.Substring(0, 2)))
                                {
                                    removeorders.Add(item);
                                }
                            }
                        }
                        else
                        {
                            string[] info = new string[2];

                            // For a mapping with ChildType, Delivery_cps must split on '-' into at
                            // least two parts, such as "A-B". A must appear in ShipCompanyName and
                            // in the selected name's first two characters, and B must equal both
                            // ChildType and kuaiDiNameType.
                            info = item.Delivery_cps.Split(new char[] { '-' });
                            if (info.Length < 2)
                            {
                                removeorders.Add(item);
                            }
                            else
                            {
                                if (!md.ShipCompanyName.Contains(info[0]) || md.ChildType != info[1])
                                {
                                    //说明不一样，添加站点删除
                                    removeorders.Add(item);
                                }
                                else
                                {
                                    //验证打印机的简称是不是一样。
                                    if (!info[0].Contains(selectedName.Substring(0, 2)) || info[1] != kuaiDiNameType)
                                    {
                                        removeorders.Add(item);
                                    }
                                }
                            }
                        }
                    }


                }
            }

            if (removeorders.Count > 0)
            {
                // The service labels come from the fixed cosDeliverValue list, not from the
                // flagged orders, so both labels always appear in the prompt.
                StringBuilder sb = new StringBuilder();

                foreach (string s in cosDeliverValue)
                {
                    switch (s)
                    {
                        case "201":
                            sb.Append("【送货上门】");
                            break;
                        case "202":
                            sb.Append("【顺丰配送】");
                            break;
                    }
                }

                // Yes removes every flagged order from lb. No keeps the whole list.
                if (XtraMessageBox.Show("选择的数据中存在" + sb.ToString().TrimEnd(new char[] { '/' }) + "订单且推荐快递与当前打印的快递不一致,可能会影响" + sb.ToString().TrimEnd(new char[] { '/' }) + "服务，是否过滤这部分订单？ \r\n\r\n 是: 过滤这部分订单  \r\n\r\n 否: 继续打印不过滤订单 ", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    foreach (Bill_orders order in removeorders)
                    {
                        lb.Remove(order);
                    }
                }
            }

            // Decryption runs after filtering, so only the orders that remain are passed to
            // DecryptData.
            lb = DecryptData(lb, type, sysId, printType);

            #endregion

            return lb;
        }
        #endregion
        #endregion

        /// <summary>
        /// Looks up a mapping in the session for sys id 1. A code with one part matches
        /// shipCompanyName by LIKE. With more parts, the first is matched by LIKE and the second
        /// must equal childType, and any parts after the second are ignored. The caller treats a
        /// null result as no mapping.
        /// </summary>
        public User_deliveryMappings GetDeliveryInfoByShipNameAndShipType(string DeliveryCode)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(1);
            string[] info = DeliveryCode.Split(new char[] { '-' });
            string whereClaus = string.Empty;
            if (info.Length == 1)
            {
                whereClaus = " shipCompanyName like '%" + EscapeSqlValue(info[0]) + "%'";
                return session.GetFristEntityByWhere<User_deliveryMappings>(whereClaus);
            }
            else
            {
                whereClaus = " shipCompanyName like '%" + EscapeSqlValue(info[0]) + "%'  and childType='" + EscapeSqlValue(info[1]) + "'";
                return session.GetFristEntityByWhere<User_deliveryMappings>(whereClaus);
            }
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps the value inside the quoted SQL literal it is placed
            // in, and null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
