/*
 * Handles the print request for courier waybills on a batch of trade orders. The orders are saved
 * first. Unless a user config value turns the check off, each order is then tested against the
 * ship template held by ShipTmpAndLogisticNoPresenter: ship-company codes named in the seller
 * remark or buyer message, the template's province coverage, and the partner branch found for the
 * receiver's district. Each order's pass/fail verdict, the branch found and the joined reasons go
 * to a review dialog, whose answer decides whether all orders, only passing ones, or none go on.
 * The remaining orders then get logistic numbers and, for one carrier, extra distribution data.
 * They are printed through the service, and the printed count is uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.Common;
using jalrero.Common;
using Renrafen.ToolBox.BaseData;
using jalrero.Tool.Common;
using DevExpress.XtraEditors;
using Top.Api.Domain;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 交易快递单打印触发方法
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            // Work continues on the list SaveOrder returns, not the one passed in, so every later
            // check, numbering and print sees the saved orders.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            // Per-order verdict: true means the checks so far passed, false marks the order for
            // review. Once an order is set to false it never returns to true, because every later
            // true is written only through a guarded Add when the key is absent.
            Dictionary<Bill_order, bool> dic;
            // Partner branch that CheckLogistics found for each order; it is passed to the review
            // dialog together with the verdicts.
            Dictionary<Bill_order, LogisticsPartner> dicLp;
            // Reasons for each flagged order, with the label of every failing check joined by ", "
            // in the order the checks run. A seller-remark failure followed by a province failure
            // gives two labels in one string.
            Dictionary<Bill_order, string> dicMessage;
            IList<Bill_order> _billOrderListCloned;
            // When this config value converts to true, the whole checking block is skipped and
            // every saved order goes straight to numbering and printing.
            if (!ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false").ToBoolean())
            {
                // Each order is cloned so the pre-check list can be put back if the review leaves
                // nothing to print.
                _billOrderListCloned = new List<Bill_order>();
                _billOrderListCloned.Clear();
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    _billOrderListCloned.Add(_billOrderList[i].Clone());
                }
                dic = new Dictionary<Bill_order, bool>();
                dicLp = new Dictionary<Bill_order, LogisticsPartner>();
                dicMessage = new Dictionary<Bill_order, string>();
                // count gates the review dialog: the failing checks below raise it, and the dialog
                // appears only if it ends above zero.
                int count = 0;
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    // CheckRemark yields ship-company codes found in the text. An order is flagged
                    // only when codes were found and none equals the code of the template's ship
                    // company; a null or empty result leaves the verdict alone.
                    IList<string> shipCompanyMap = CheckRemark(_billOrderList[i].Orderremark);
                    if (shipCompanyMap != null && shipCompanyMap.Count > 0)
                    {
                        if (!shipCompanyMap.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                // First failure for this order: it is recorded and counted. The
                                // else branch below only adds a reason to an order that is already
                                // in the map and leaves count unchanged.
                                dic.Add(_billOrderList[i], false);
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自卖家备注";
                                }
                                count++;
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自卖家备注");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自卖家备注";
                                }
                            }
                        }
                    }
                    // Same test against the buyer's message. An order failing both remark tests
                    // gets two labels but raises count only once, because only the first Add
                    // increments it.
                    IList<string> buyMessageMap = CheckRemark(_billOrderList[i].Buyermessage);
                    if (buyMessageMap != null && buyMessageMap.Count > 0)
                    {
                        if (!buyMessageMap.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                        {
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                dic.Add(_billOrderList[i], false);
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自买家留言";
                                }
                                count++;
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自买家留言");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自买家留言";
                                }
                            }
                        }
                    }
                    //订单省份为物流公司的省份
                    bool provinceCheck = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);
                    // provinceCheck comes from CheckProvinces on the template id and the receiver
                    // district. It also gates the branch-remark test further down.
                    if (!provinceCheck)
                    {
                        if (!dic.ContainsKey(_billOrderList[i]))
                        {
                            dic.Add(_billOrderList[i], false);
                            if (!dicMessage.ContainsKey(_billOrderList[i]))
                            {
                                dicMessage.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicMessage[_billOrderList[i]] += ", 来自省份默认快递";
                            }
                            count++;
                        }
                        else
                        {
                            dic[_billOrderList[i]] = false;
                            if (!dicMessage.ContainsKey(_billOrderList[i]))
                            {
                                dicMessage.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicMessage[_billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A passing province check writes true only for an order that no earlier
                        // check has flagged.
                        if (!dic.ContainsKey(_billOrderList[i]))
                        {
                            dic.Add(_billOrderList[i], true);
                        }
                    }
                    //地址库中无此网点地址

                    if (_billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The branch lookup runs only for orders with a nonzero district id.
                        // Orders with id 0 skip it and keep whatever verdict they already have.
                        LogisticsPartner lp = CheckLogistics(_billOrderList[i]);
                        if (lp != null)
                        {
                            // Unlike the other maps, dicLp.Add is unguarded. The list must
                            // therefore not hold the same order twice, since Dictionary.Add throws
                            // on a repeated key.
                            dicLp.Add(_billOrderList[i], lp);
                            // The branch's UncoverRemark is examined only when the province check
                            // passed. An empty remark counts as a pass.
                            if (provinceCheck)
                            {
                                if (string.IsNullOrEmpty(lp.UncoverRemark))
                                {
                                    if (!dic.ContainsKey(_billOrderList[i]))
                                    {
                                        dic.Add(_billOrderList[i], true);
                                    }
                                }
                                else
                                {
                                    // The remark is treated as a list only when a comma or "、"
                                    // appears after the first character. "A，B、C" becomes A, B
                                    // and C.
                                    if (lp.UncoverRemark.IndexOf(",") > 0 || lp.UncoverRemark.IndexOf("，") > 0 || lp.UncoverRemark.IndexOf("、") > 0)
                                    {
                                        // Full-width commas and 、 are turned into ASCII commas so
                                        // one Split handles all three separators. Empty pieces, as
                                        // from "A,,B", are skipped below.
                                        string remark = lp.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                        string[] remarks = remark.Split(',');
                                        foreach (string s in remarks)
                                        {
                                            if (!string.IsNullOrEmpty(s))
                                            {
                                                // Any piece found as a substring of the street
                                                // address flags the order. With remark "East
                                                // Rd,North Lane" and address "12 North Lane", the
                                                // second piece matches.
                                                if (_billOrderList[i].Receiverstreetaddress.IndexOf(s) >= 0)
                                                {
                                                    if (!dic.ContainsKey(_billOrderList[i]))
                                                    {
                                                        dic.Add(_billOrderList[i], false);
                                                        if (!dicMessage.ContainsKey(_billOrderList[i]))
                                                        {
                                                            dicMessage.Add(_billOrderList[i], "来自网点查询");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dic[_billOrderList[i]] = false;
                                                        if (!dicMessage.ContainsKey(_billOrderList[i]))
                                                        {
                                                            dicMessage.Add(_billOrderList[i], "来自网点查询");
                                                        }
                                                        else
                                                        {
                                                            dicMessage[_billOrderList[i]] += ", 来自网点查询";
                                                        }

                                                        count++;
                                                        // Leaving the loop here ends the piece scan for this
                                                        // order.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (_billOrderList[i].Receiverstreetaddress.IndexOf(lp.UncoverRemark) >= 0 && lp.UncoverRemark != "无")
                                    {
                                        // A single-item remark flags the order when the whole
                                        // remark occurs in the street address. The literal "无" is
                                        // excluded and never treated as an area.
                                        if (!dic.ContainsKey(_billOrderList[i]))
                                        {
                                            dic.Add(_billOrderList[i], false);
                                            if (!dicMessage.ContainsKey(_billOrderList[i]))
                                            {
                                                dicMessage.Add(_billOrderList[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                dicMessage[_billOrderList[i]] += ", 来自网点查询";
                                            }
                                           
                                        }
                                        else
                                        {
                                            dic[_billOrderList[i]] = false;
                                            if (!dicMessage.ContainsKey(_billOrderList[i]))
                                            {
                                                dicMessage.Add(_billOrderList[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                dicMessage[_billOrderList[i]] += ", 来自网点查询";
                                            }
                                            count++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No branch was found for this district, so the order is flagged with
                            // the branch-lookup label.
                            if (!dic.ContainsKey(_billOrderList[i]))
                            {
                                dic.Add(_billOrderList[i], false);
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自网点查询");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自网点查询";
                                }
                            }
                            else
                            {
                                dic[_billOrderList[i]] = false;
                                if (!dicMessage.ContainsKey(_billOrderList[i]))
                                {
                                    dicMessage.Add(_billOrderList[i], "来自网点查询");
                                }
                                else
                                {
                                    dicMessage[_billOrderList[i]] += ", 来自网点查询";
                                }
                                count++;
                            }
                        }
                    }
                }
                // The review dialog is shown only when some check counted a failure; otherwise
                // every order continues unchanged.
                if (count > 0)
                {
                    // The dialog receives the verdicts, branches and reasons. It reports the
                    // user's choice through ReturnValue and, for PRINTRIGHT, the verdicts to apply
                    // through ReturnDic.
                    ProvincesOrderListView.showView(dic, dicLp, dicMessage, true);
                    string ret = ProvincesOrderListView.ReturnValue;
                    switch (ret)
                    {
                        // PRINTALL keeps every order, flagged or not.
                        case "PRINTALL":
                            break;
                        case "PRINTRIGHT":
                            // PRINTRIGHT removes each order whose returned verdict is false.
                            // Removal is from _billOrderList while the loop iterates ReturnDic's
                            // keys, so the enumeration is not disturbed.
                            Dictionary<Bill_order, bool> dicReturn = ProvincesOrderListView.ReturnDic;
                            foreach (Bill_order billreceive in dicReturn.Keys)
                            {
                                if (!dicReturn[billreceive])
                                {
                                    _billOrderList.Remove(billreceive);
                                }
                            }
                            break;
                        // Any other answer, including a null ReturnValue, ends the method with
                        // nothing numbered, printed or uploaded.
                        default:
                            return;
                    }
                }
                // An empty list stops here: the user is told that no order matches the template's
                // destinations and that they should pick other waybills or change the template.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = _billOrderListCloned;
                    return;
                }
            }

            IList<Bill_order> _billOrderListNoPrint = new List<Bill_order>();
            foreach (Bill_order p in _billOrderList)
            {
                if (p.Islogisticsprinted==0)
                {
                    _billOrderListNoPrint.Add(p);
                }
            }
            Dictionary<string, IList<Bill_order>> _logisticOrderNoMap = new Dictionary<string, IList<Bill_order>>();
            string errorMsg = string.Empty;
            // AutoCreateLogisticNo assigns numbers to the orders and groups them under string
            // keys, with isUnite passed through unchanged. It receives every remaining order,
            // printed before or not, and reports failure through errorMsg.
            _logisticOrderNoMap = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out errorMsg);
            foreach (string key in _logisticOrderNoMap.Keys)
            {
                IList<Bill_order> billOrderlist = _logisticOrderNoMap[key];
                foreach (var o in billOrderlist)
                {
                    // Orders whose Logisticscompany contains this carrier name get short-address
                    // and package-centre fields from GetDistributeinfo. This enrichment runs
                    // before the error check, so it happens even when numbering reported an error.
                    if (o.Logisticscompany.Contains("中通"))
                    {
                        var data = GetDistributeinfo(o);
                        o.ShortAddress = data.ShortAddress;
                        o.PackageCenterCode = data.PackageCenterCode;
                        o.PackageCenterName = data.PackageCenterName;
                    }
                }
            }

            // Printing happens only when numbering reported no error. It uses the same ship
            // template that every check above was run against.
            if (string.IsNullOrEmpty(errorMsg))
            {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(_logisticOrderNoMap, ShipTmpAndLogisticNoPresenter.ShipTemplate,false);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errorMsg);
            }
            // The count is uploaded in both branches. It is the number of orders left after the
            // review, not the number actually printed.
            UploadPrintedNums(_billOrderList.Count, true);
        }


    }
}
