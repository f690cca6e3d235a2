/*
 * Saves the selected orders, optionally checks each one against the current shipping template,
 * lets the user drop orders that fail, then assigns logistics numbers and refreshes the print
 * preview. The check looks at the seller remark, the buyer message, the province and the delivery
 * outlet. It fills three dictionaries keyed by order: pass or fail, the outlet partner found, and
 * a comma-joined list of reasons. A failure count decides whether the review dialog appears. The
 * dialog's answer keeps all orders, keeps only those marked true, or stops the print. Numbering
 * goes through ShipTmpAndLogisticNoPresenter, and its grouped result reaches the preview and the
 * print service only when no error message comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Top.Api.Domain;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 保存到本地数据库订单
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Everything after this works on the list returned by SaveOrder, which replaces the
            // parameter, so the filtering and numbering below apply to the saved orders.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            // The setting is a "not check" flag that defaults to "false", so the check runs unless
            // the user config turns it on; for example, a stored "true" makes isCheckInput false
            // and goes straight to numbering.
            bool isCheckInput = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));

            //如果启用诚信校验
            if (isCheckInput)
            {
                // Cloned copies of the saved orders, kept so the list can be put back when
                // filtering leaves nothing to print.
                IList<Bill_order> checkOrder = new List<Bill_order>();
                checkOrder.Clear();
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    checkOrder.Add(_billOrderList[i].Clone() as Bill_order);
                }

                //存储结果列表
                Dictionary<Bill_order, bool> checkResult = new Dictionary<Bill_order, bool>();//重新校验，确保所有需要打印的订单都已经正确
                // Partner found for each order by the outlet check, handed to the review dialog
                // together with the results.
                Dictionary<Bill_order, LogisticsPartner> checkLogistics = new Dictionary<Bill_order, LogisticsPartner>();//快递网点信息列表
                // Reasons build up per order as comma-joined text; for example, an order failing
                // both remark checks ends with the seller-remark reason, then ", ", then the
                // buyer-message reason.
                Dictionary<Bill_order, string> checkReason = new Dictionary<Bill_order, string>();//存储不匹配的信息

                //不匹配的，数量指示器
                int rightNum = 0;
                // rightNum goes up when the remark or province checks first add a failing order,
                // and when the outlet checks fail an order that is already a key; any value above
                // zero opens the review dialog.
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    //开始校验卖家信息是否正确
                    IList<string> saleCheck = CheckRemark(_billOrderList[i].Orderremark);
                    // CheckRemark returns strings that are compared with the code of the
                    // template's ship company; the order fails only when that list is non-empty
                    // and lacks the code, so a remark that yields nothing never fails the order.
                    if (saleCheck != null && saleCheck.Count > 0 && !saleCheck.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        //如果校验不正确，并且卖家信息不为空
                        if (!checkResult.ContainsKey(_billOrderList[i]))
                        {
                            // First failure for this order: record false, start its reason text
                            // and count it once.
                            checkResult.Add(_billOrderList[i], false);
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自卖家备注");
                            else
                                checkReason[_billOrderList[i]] += ", 来自卖家备注";
                            rightNum++;
                        }
                        else
                        {
                            // The order is already in the results, so it stays false and only its
                            // reason grows; the count is not raised again.
                            checkResult[_billOrderList[i]] = false;
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自卖家备注");
                            else
                                checkReason[_billOrderList[i]] += ", 来自卖家备注";
                        }
                    }

                    //开始校验买家信息是否正确
                    IList<string> buyerCheck = CheckRemark(_billOrderList[i].Buyermessage);
                    // Same rule as the seller check, applied to the buyer message; passing here
                    // never clears an earlier failure.
                    if (buyerCheck != null && buyerCheck.Count > 0 && !buyerCheck.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        //如果校验不正确，并且买家留言不为空
                        if (!checkResult.ContainsKey(_billOrderList[i]))
                        {
                            checkResult.Add(_billOrderList[i], false);
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自买家留言");
                            else
                                checkReason[_billOrderList[i]] += ", 来自买家留言";
                            rightNum++;
                        }
                        else
                        {
                            checkResult[_billOrderList[i]] = false;
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自买家留言");
                            else
                                checkReason[_billOrderList[i]] += ", 来自买家留言";
                        }
                    }

                    //开始校验该省是否是模板对应的省
                    bool condition = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);

                    //如果有条件，并且是不对应
                    if (!condition)
                    {
                        // A failed province check marks the order false and adds the
                        // province-default reason.
                        if (!checkResult.ContainsKey(_billOrderList[i]))
                        {
                            checkResult.Add(_billOrderList[i], false);
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自省份默认快递");
                            else
                                checkReason[_billOrderList[i]] += ", 来自省份默认快递";
                            rightNum++;
                        }
                        else
                        {
                            checkResult[_billOrderList[i]] = false;
                            //记录原因
                            if (!checkReason.ContainsKey(_billOrderList[i]))
                                checkReason.Add(_billOrderList[i], "来自省份默认快递");
                            else
                                checkReason[_billOrderList[i]] += ", 来自省份默认快递";
                        }
                    }
                    else
                    {
                        // A passing province check adds true only when no earlier check failed.
                        // After this step every order is a key in checkResult.
                        if (!checkResult.ContainsKey(_billOrderList[i]))
                        {
                            checkResult.Add(_billOrderList[i], true);
                        }
                    }

                    //网点校验

                    //如果是收件人ID为 0，表示这个地区根本就无网点
                    if (_billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The outlet lookup runs only for a nonzero district id, since zero means
                        // the area has no outlet; such orders keep their earlier result and get no
                        // partner entry.
                        LogisticsPartner partner = CheckLogistics(_billOrderList[i]);//当前网点验证是否正确
                        //如果当前省对应的快递符合网点直呼的快递要求
                        if (partner != null)
                        {
                            // The partner is recorded whether or not the province check passed,
                            // but the exclusion-keyword filter below runs only when it did.
                            checkLogistics.Add(_billOrderList[i], partner);

                            //如果有校验通过，不符合网点关键词的  不符合省份要求默认快递的单
                            if (condition)
                            {
                                //如果是空说明是通配符
                                if (string.IsNullOrEmpty(partner.UncoverRemark))
                                {
                                    // Empty exclusion text acts as a wildcard. Because the
                                    // province step has already added every order, this leaves the
                                    // earlier result as it was.
                                    if (!checkResult.ContainsKey(_billOrderList[i]))
                                        checkResult.Add(_billOrderList[i], true);
                                }
                                else
                                {
                                    //替换所有的全角为半角
                                    if (partner.UncoverRemark.IndexOf(",") >= 0 || partner.UncoverRemark.IndexOf("，") >= 0 || partner.UncoverRemark.IndexOf("、") >= 0)
                                    {
                                        // Full-width commas and enumeration commas are turned into
                                        // ASCII commas before splitting; for example, "A，B、C"
                                        // becomes A, B and C. Empty pieces from doubled separators
                                        // are skipped below.
                                        string uncoverRemark = partner.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                        string[] uncov = uncoverRemark.Split(',');
                                        foreach (string uncover in uncov)
                                        {
                                            if (!string.IsNullOrEmpty(uncover) && _billOrderList[i].Receiverstreetaddress.IndexOf(uncover) >= 0)
                                            {
                                                // The order is already a key here, so the else
                                                // branch is the one taken. It marks the order false,
                                                // appends the outlet reason, counts it and stops at
                                                // the first keyword found in the street address.
                                                if (!checkResult.ContainsKey(_billOrderList[i]))
                                                {
                                                    checkResult.Add(_billOrderList[i], false);
                                                    if (!checkReason.ContainsKey(_billOrderList[i]))
                                                        checkReason.Add(_billOrderList[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    checkResult[_billOrderList[i]] = false;
                                                    if (!checkReason.ContainsKey(_billOrderList[i]))
                                                        checkReason.Add(_billOrderList[i], "来自网点查询");
                                                    else
                                                        checkReason[_billOrderList[i]] += ", 来自网点查询";
                                                    rightNum++;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without separators the whole exclusion text is one
                                        // keyword, and the literal "无" never counts as a match.
                                        if (_billOrderList[i].Receiverstreetaddress.IndexOf(partner.UncoverRemark) >= 0 &&
                                            partner.UncoverRemark != "无")
                                        {
                                            if (!checkResult.ContainsKey(_billOrderList[i]))
                                            {
                                                checkResult.Add(_billOrderList[i], false);
                                                if (!checkReason.ContainsKey(_billOrderList[i]))
                                                    checkReason.Add(_billOrderList[i], "来自网点查询");
                                                else
                                                    checkReason[_billOrderList[i]] += ", 来自网点查询";
                                            }
                                            else
                                            {
                                                checkResult[_billOrderList[i]] = false;
                                                if (!checkReason.ContainsKey(_billOrderList[i]))
                                                    checkReason.Add(_billOrderList[i], "来自网点查询");
                                                else
                                                    checkReason[_billOrderList[i]] += ", 来自网点查询";
                                                rightNum++;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // No partner for a located district counts as an outlet failure. As
                            // above, the order is already a key, so this path appends the reason
                            // and raises the count.
                            if (!checkResult.ContainsKey(_billOrderList[i]))
                            {
                                checkResult.Add(_billOrderList[i], false);
                                if (!checkReason.ContainsKey(_billOrderList[i]))
                                    checkReason.Add(_billOrderList[i], "来自网点查询");
                                else
                                    checkReason[_billOrderList[i]] += ", 来自网点查询";
                            }
                            else
                            {
                                checkResult[_billOrderList[i]] = false;
                                if (!checkReason.ContainsKey(_billOrderList[i]))
                                    checkReason.Add(_billOrderList[i], "来自网点查询");
                                else
                                    checkReason[_billOrderList[i]] += ", 来自网点查询";
                                rightNum++;
                            }
                        }
                    }
                }

                if (rightNum > 0)
                {
                    // The dialog gets all three dictionaries with false as its last argument, and
                    // reports the user's choice through its static ReturnValue and ReturnDic.
                    ProvincesOrderListView.showView(checkResult, checkLogistics, checkReason, false);
                    string showResult = ProvincesOrderListView.ReturnValue;
                    switch (showResult)
                    {
                        case "PRINTALL":
                            break;
                        case "PRINTRIGHT":
                            {
                                //重新给了：字典需要打印的单
                                Dictionary<Bill_order, bool> rePrint = ProvincesOrderListView.ReturnDic;
                                // For PRINTRIGHT, orders the dialog marks false are removed from
                                // the list to print; Remove skips keys that are not in the list.
                                foreach (Bill_order _b in rePrint.Keys)
                                {
                                    if (!rePrint[_b])
                                        _billOrderList.Remove(_b);
                                }
                                break;
                            }
                        // Any other return value ends the method before any number is assigned or
                        // anything is printed.
                        default:
                            return;
                    }
                }

                // Reached when filtering has removed every order, or when the saved list was
                // empty; the user is told and nothing is numbered or printed.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = checkOrder;
                    return;
                }

            }

            Dictionary<string, IList<Bill_order>> billOrderDic = new Dictionary<string, IList<Bill_order>>();
            string errorMessage = string.Empty;
            // AutoCreateLogisticNo groups the orders under string keys and assigns numbers, with
            // isUnite passed through; a non-empty errorMessage decides the branch below.
            billOrderDic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out errorMessage);

            foreach (string key in billOrderDic.Keys)
            {
                IList<Bill_order> billOrderList = billOrderDic[key];
                foreach (Bill_order _b in billOrderList)
                {
                    // Orders whose company name contains this literal get their short address and
                    // package center fields copied from GetDistributeinfo. This runs before
                    // errorMessage is checked.
                    if (_b.Logisticscompany.Contains("中通"))
                    {
                        Bill_order distributeInfo = GetDistributeinfo(_b);
                        _b.ShortAddress = distributeInfo.ShortAddress;
                        _b.PackageCenterCode = distributeInfo.PackageCenterCode;
                        _b.PackageCenterName = distributeInfo.PackageCenterName;
                    }
                }
            }

            // Preview and printing happen only when the error message is empty. The flag picks
            // which print view's grid is refreshed, and the same grouped dictionary goes to the
            // print service with the current template.
            if (string.IsNullOrEmpty(errorMessage))
            {
                //刷新预览
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(billOrderDic);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(billOrderDic);
                }

                _ordersPrintLogisticsSingleService.LogisticsPrintedView(billOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
            }
            else
            {
                //显示错误信息
                _logisticsSinglePrintView.ShowMsg(errorMessage);
            }
        }
    }
}
