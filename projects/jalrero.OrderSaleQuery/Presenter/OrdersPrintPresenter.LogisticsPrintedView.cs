/*
 * Prepares selected orders for logistics-slip printing: it saves them, optionally screens each one
 * against remark, province and delivery-network coverage rules, assigns logistics numbers, and
 * then sends the result to the print grid and the print service. When screening is on, three
 * dictionaries keyed by order are built in parallel. One holds a pass/fail flag, one the network
 * rule found and one a comma-joined list of reasons. Any order that needs notice opens a dialog
 * whose return value decides whether to print all, print only passing orders, or stop. Numbering,
 * extra data for some carriers, and the grid refresh plus print call come after screening, in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil.Exception;
using jalrero.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// isUnite is passed straight to logistics-number creation, and isLogisticsAndDelivery
        /// picks which print view's grid is refreshed.
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite,bool isLogisticsAndDelivery)
        {
             // The list returned by SaveOrder replaces the caller's list, so every later check and
             // the printing work on the saved orders.
             _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            // The stored setting means "do not check", so it is negated. With the default "false",
            // screening is on.
            bool IsCheckProvinces = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (IsCheckProvinces)
            {
                // Clones are taken before any order can be removed by the dialog. They are used if
                // no orders are left after filtering.
                IList<Bill_order> tmpOrders = new List<Bill_order>();
                tmpOrders.Clear();
                for (int t = 0; t < _billOrderList.Count; t++)
                {
                    tmpOrders.Add(_billOrderList[t].Clone());
                }
                // Maps each screened order to true (fine to print) or false (needs attention). A
                // false set by an earlier check is never turned back to true, because the later
                // "pass" branches only add missing keys.
                Dictionary<Bill_order, bool> dic = new System.Collections.Generic.Dictionary<Bill_order, bool>();
                // Holds the network rule from CheckLogistics for each order that has one, so the
                // dialog can show it.
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicNetWorkRule = new System.Collections.Generic.Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
                // Collects the labels of every failed check for an order, joined with ", ".
                Dictionary<Bill_order, string> dicShowMsg = new System.Collections.Generic.Dictionary<Bill_order, string>();
                // Counts flagged orders and decides whether the dialog is shown. For example, an
                // order that fails only the seller-remark check gets a false flag and one label,
                // and the count becomes 1.
                int noticeCount = 0;
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    // CheckRemark gives the carrier codes named in the seller remark. The order is
                    // flagged only when codes were found and none matches the code of the current
                    // template's shipping company.
                    IList<string> CmresultID = CheckRemark(_billOrderList[i].Orderremark);
                    if (CmresultID != null && CmresultID.Count > 0)
                    {
                        if (!CmresultID.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                dic.Add(_billOrderList[i], false);
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自卖家备注");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自卖家备注";
                                noticeCount++;
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自卖家备注");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自卖家备注";
                            }
                        }
                    }
                    // The same carrier-code test is applied to the buyer message, and its own
                    // label is appended to any earlier one.
                    IList<string> BmresultID = CheckRemark(_billOrderList[i].Buyermessage);
                    if (BmresultID != null && BmresultID.Count > 0)
                    {
                        if (!BmresultID.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                dic.Add(_billOrderList[i], false);
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自买家留言");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自买家留言";
                                noticeCount++;
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自买家留言");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自买家留言";
                            }
                        }
                    }

                    // Province coverage is checked against the current ship template for the
                    // receiver's district.
                    bool provincecovered = CheckProvinces(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);
                    if (!provincecovered)
                    {
                        if (!dic.ContainsKey(_billOrderList[i]))
                        {
                            dic.Add(_billOrderList[i], false);
                            if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                dicShowMsg.Add(_billOrderList[i], "来自省份默认快递");
                            else
                                dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自省份默认快递";
                            noticeCount++;
                        }
                        else
                        {
                            dic[_billOrderList[i]] = false;
                            if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                dicShowMsg.Add(_billOrderList[i], "来自省份默认快递");
                            else
                                dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自省份默认快递";
                        }
                    }
                    else
                    {
                        // A covered order is marked as passing only if no earlier check has
                        // already flagged it.
                        if (!dic.ContainsKey(_billOrderList[i]))
                            dic.Add(_billOrderList[i], true);
                    }
                    
                    // The network check runs only for orders with a nonzero receiver district id.
                    // Others keep whatever flag the earlier checks gave.
                    if (_billOrderList[i].Receiverdistrictid != 0)
                    {
                        // A null result from CheckLogistics means no network rule was found, and
                        // the order is flagged in the last else branch.
                        Top.Api.Domain.LogisticsPartner _NetWorkRule = CheckLogistics(_billOrderList[i]);
                        if (_NetWorkRule != null)
                        {
                            dicNetWorkRule.Add(_billOrderList[i], _NetWorkRule);
                            // Uncovered-area text is compared with the street address only when
                            // the province itself is covered.
                            if (provincecovered)
                            {
                                // An empty uncovered remark means the whole destination is
                                // reachable.
                                if (string.IsNullOrEmpty(_NetWorkRule.UncoverRemark))
                                {
                                    //到达地网点
                                    if (!dic.ContainsKey(_billOrderList[i]))
                                        dic.Add(_billOrderList[i], true);
                                }
                                else if (_NetWorkRule.UncoverRemark.IndexOf(",") > 0 || _NetWorkRule.UncoverRemark.IndexOf("，") > 0 || _NetWorkRule.UncoverRemark.IndexOf("、") > 0)
                                {
                                    // Full-width commas and enumeration commas are turned into
                                    // ASCII commas so a single Split handles all three. For
                                    // example, "X，Y" becomes "X,Y" and is split into "X" and "Y".
                                    // Only a separator after the first character sends the remark
                                    // down this branch.
                                    String uncoverRemarks = _NetWorkRule.UncoverRemark.Replace("，",",").Replace("、",",");
                                    String[] remarks = uncoverRemarks.Split(new char[] { ',' });
                                    foreach (String tmps in remarks)
                                    {
                                        // Empty pieces from doubled or trailing separators are
                                        // skipped, because IndexOf("") would match every address.
                                        if (string.IsNullOrEmpty(tmps)) continue;

                                        // Any listed area that appears in the street address marks
                                        // the order as not covered by the network.
                                        if (_billOrderList[i].Receiverstreetaddress.IndexOf(tmps) >= 0)
                                        {
                                            //到达地未覆盖
                                            if (!dic.ContainsKey(_billOrderList[i]))
                                            {
                                                dic.Add(_billOrderList[i],false);
                                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                                    dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                dic[_billOrderList[i]] = false;
                                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                                    dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                                else
                                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自网点查询";
                                                noticeCount++;
                                                break;
                                            }
                                        }
                                        else
                                            continue;
                                    }
                                }
                                else
                                {
                                    // With a single area in the remark, the same substring test is
                                    // used, except when the remark is the literal placeholder
                                    // value the code excludes.
                                    if (_billOrderList[i].Receiverstreetaddress.IndexOf(_NetWorkRule.UncoverRemark) >= 0 &&
                                        _NetWorkRule.UncoverRemark != "无")
                                    {
                                        //到达地未覆盖
                                        if (!dic.ContainsKey(_billOrderList[i]))
                                        {
                                            dic.Add(_billOrderList[i], false);
                                            if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                                dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                            else
                                                dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自网点查询";
                                        }
                                        else
                                        {
                                            dic[_billOrderList[i]] = false;
                                            if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                                dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                            else
                                                dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自网点查询";
                                            noticeCount++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Having no network rule at all is treated as a network-check failure.
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                dic.Add(_billOrderList[i], false);
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自网点查询";
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicShowMsg.ContainsKey(_billOrderList[i]))
                                    dicShowMsg.Add(_billOrderList[i], "来自网点查询");
                                else
                                    dicShowMsg[_billOrderList[i]] = dicShowMsg[_billOrderList[i]] + ", 来自网点查询";
                                noticeCount++;
                            }
                        }
                    }
                }
                // The dialog opens only when at least one order was counted, and its ReturnValue
                // is read after showView returns.
                if (noticeCount>0)
                {
                    ProvincesOrderListView.showView(dic, dicNetWorkRule,dicShowMsg,false);
                    string returnV = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" leaves the list unchanged, so flagged orders are printed too.
                    if (returnV == "PRINTALL")
                    {
                    }
                    else if (returnV == "PRINTRIGHT")
                    {
                        // ReturnDic comes back from the dialog, and every order flagged false
                        // there is removed from the list to be printed.
                        Dictionary<Bill_order, bool> dicNew = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order bfkey in dicNew.Keys)
                        {
                            if (!dicNew[bfkey])
                                _billOrderList.Remove(bfkey);
                        }
                    }
                    else
                    {
                        // Any other return value, such as closing the dialog, ends the method
                        // without numbering or printing.
                        return;
                    }
                }
                // Filtering may have removed every order. A message is then shown and the method
                // returns before any numbers are created.
                if ( _billOrderList  == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList  = tmpOrders;
                    return;
                }

            }
            // Maps a group key to the orders in that group. The string keys come from
            // AutoCreateLogisticNo.
            Dictionary<string, IList<Bill_order>> dicBillList = new Dictionary<string, IList<Bill_order>>();
            string errorMsg = string.Empty;
            // Assigns logistics numbers to the remaining orders, grouped by key. Any failure text
            // is returned in errorMsg instead of being thrown.
            dicBillList=ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite,false,out errorMsg);
            foreach (string tmp in dicBillList.Keys)
            {
                IList<Bill_order> billOrderListTmp = dicBillList[tmp];

                foreach (Bill_order billOrderTmp in billOrderListTmp)
                {
                    // For orders whose logistics company name contains the matched text, three
                    // routing fields are copied from the order that GetDistributeinfo returns.
                    if (billOrderTmp.Logisticscompany.Contains("中通"))
                    {
                        Bill_order ztoInfo = GetDistributeinfo(billOrderTmp);
                        billOrderTmp.ShortAddress = ztoInfo.ShortAddress;
                        billOrderTmp.PackageCenterCode = ztoInfo.PackageCenterCode;
                        billOrderTmp.PackageCenterName = ztoInfo.PackageCenterName;
                    }
                }
            }
            // The grid and print service are used only when numbering reported no error. Otherwise
            // only the message is shown.
            if (string.IsNullOrEmpty(errorMsg))
            {
                if (isLogisticsAndDelivery)
                {
                    // The combined logistics-and-delivery view shows the grouped orders when that
                    // mode was asked for.
                    this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicBillList);
                }
                else
                {
                    this.LogisticsSinglePrintView.RefDataGrid(dicBillList);
                }

                // The grouped orders and the current ship template are passed to the service,
                // after the view has been refreshed with the same groups.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicBillList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
            }
            else
            {
                // The numbering error text is shown, and nothing is printed.
                _logisticsSinglePrintView.ShowMsg(errorMsg);
            }
        }
    }
}
