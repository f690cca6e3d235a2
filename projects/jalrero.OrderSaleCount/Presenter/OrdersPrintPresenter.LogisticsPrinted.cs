/*
 * Runs the logistics-slip print path for selected orders. The orders are saved first, then, unless
 * a user setting turns it off, each one is screened against its seller remark, its buyer message,
 * the template's destination provinces and the carrier outlet lookup. The screening results are
 * kept in three dictionaries keyed by the order objects. When any order is flagged, they are shown
 * in ProvincesOrderListView, whose return value decides whether to print all, print only passing
 * orders, or stop. The remaining orders then get tracking numbers from
 * ShipTmpAndLogisticNoPresenter, are printed through the print service, and the printed count is
 * uploaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;
using Jalrero.OrderCommon.Common;
using jalrero.Tool;
using RenrafenCommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections;
using Renrafen.ToolBox.Logic;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.YTOSDK.YTOSDKHandle;
using Jalrero.ZTOSDK.ZTOSDKHandle;
using Jalrero.YunDaSDK.YunDaSDKHandle;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 打印物流单：校验备注及到达地后生成运单号并打印
        /// </summary>
        /// <param name="_billOrderList">打印的订单集合</param>
        /// <param name="isUnite">是否打印集合单</param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite) {
            // The list is replaced by what SaveOrder returns, so every later step works on the
            // saved orders rather than the caller's originals.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            //判断是省份是否判断
            bool checkProvince = !Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (checkProvince) {
                #region 判断备注、分配省份
                // A cloned copy of the orders is taken before any can be removed by the review
                // dialog; it is assigned back in the empty-result branch.
                IList<Bill_order> tempBillOrderList=new List<Bill_order>();
                tempBillOrderList.Clear();
                for (int i = 0; i < _billOrderList.Count; i++) {
                    tempBillOrderList.Add(_billOrderList[i].Clone());
                }
                // Maps each order to whether it may be printed. A false value, once set, is never
                // turned back to true, and the PRINTRIGHT choice removes every order whose value
                // ends up false.
                Dictionary<Bill_order, bool> provincesOrderList = new Dictionary<Bill_order, bool>();
                // Holds the outlet partner found for each order, passed to the review dialog
                // alongside the pass/fail map.
                Dictionary<Bill_order, LogisticsPartner> uncoverDic = new Dictionary<Bill_order, LogisticsPartner>();
                // Collects why each order was flagged; several reasons for one order are joined
                // with ", ".
                Dictionary<Bill_order, String> remarkDic = new Dictionary<Bill_order, string>();
                // Counts flagged orders; any value above zero opens the review dialog before
                // printing.
                int needIntercept = 0;
                for (int i = 0; i < _billOrderList.Count; i++) {
                    //卖家备注是否需要拦截
                    IList<string> supportedSender = CheckRemark(_billOrderList[i].Orderremark);
                    // CheckRemark yields the carrier codes a remark allows. A null or empty result
                    // means no restriction. Otherwise the order is flagged when the template's
                    // carrier code is absent, e.g. allowed codes A and B with template code C.
                    if (supportedSender != null && supportedSender.Count > 0 && !(supportedSender.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))) {
                        if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                            provincesOrderList.Add(_billOrderList[i], false);
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i], "来自卖家备注");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自卖家备注";
                            }
                            // An order is counted only when it is first entered in the map; a
                            // second reason for the same order only appends text, so one order
                            // adds at most one here.
                            needIntercept++;
                        } else {
                            provincesOrderList[_billOrderList[i]] = false;
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i], "来自卖家备注");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自卖家备注";
                            }
                        }
                    }
                    //买家留言是否需要拦截
                    supportedSender =CheckRemark(_billOrderList[i].Buyermessage);
                    // Same rule as the seller remark, applied to the buyer message; an order
                    // flagged by both gets both reasons but is counted once.
                    if (supportedSender!=null&&supportedSender.Count>0&&!(supportedSender.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))) {
                        if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                            provincesOrderList.Add(_billOrderList[i], false);
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i], "来自买家留言");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自买家留言";
                            }
                            needIntercept++;
                        } else {
                            provincesOrderList[_billOrderList[i]] = false;
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i], "来自买家留言");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自买家留言";
                            }
                        }
                    }


                    //判断收货地址是否可以用该物流发货
                    bool checkProvinces = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);

                    // A false result means the template's destinations do not cover the order's
                    // receiver district.
                    if (!checkProvinces) {
                        if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                            provincesOrderList.Add(_billOrderList[i], false);
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i],"来自省份默认快递");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自省份默认快递";
                            }
                            needIntercept++;
                        } else {
                            provincesOrderList[_billOrderList[i]] =false;   
                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                remarkDic.Add(_billOrderList[i], "来自省份默认快递");
                            } else {
                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自省份默认快递";
                            }
                        }
                    } else {
                        // A pass is recorded only when no earlier step flagged the order, so a
                        // remark flag is not overwritten. After this step every order has an entry
                        // in the map.
                        if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                            provincesOrderList.Add(_billOrderList[i], true);
                        }
                    }

                    //判断该物流是否发送该地址
                    if (_billOrderList[i].Receiverdistrictid != 0) {
                        LogisticsPartner tempPartner = CheckLogistics(_billOrderList[i]);
                        if (tempPartner != null) {
                            uncoverDic.Add(_billOrderList[i], tempPartner);
                            // Uncovered-area text is matched only when the province check passed;
                            // an order that already failed keeps its false value regardless.
                            if (checkProvinces) {
                                // An empty UncoverRemark means the outlet lists no excluded areas.
                                if (string.IsNullOrEmpty(tempPartner.UncoverRemark)) { 
                                    if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                                        provincesOrderList.Add(_billOrderList[i], true);
                                    }
                                } else if (tempPartner.UncoverRemark.IndexOf(",") > 0 || tempPartner.UncoverRemark.IndexOf("，") > 0 || tempPartner.UncoverRemark.IndexOf("、") > 0) {
                                    string uncoverRemark = tempPartner.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                    string[] uncoverRemSize = uncoverRemark.Split(',');
                                    foreach (string uncoverStrLog in uncoverRemSize) {
                                        if (!string.IsNullOrEmpty(uncoverStrLog) && _billOrderList[i].Receiverstreetaddress.IndexOf(uncoverStrLog) >= 0) {
                                            // Because the province step has already entered every
                                            // order, an address match here flips the existing
                                            // entry to false, appends the outlet reason and counts
                                            // the order.
                                            if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                                                provincesOrderList.Add(_billOrderList[i], false);
                                                if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                                    remarkDic.Add(_billOrderList[i], "来自网点查询");
                                                }
                                            } else {
                                                provincesOrderList[_billOrderList[i]] = false;
                                                if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                                    remarkDic.Add(_billOrderList[i], "来自网点查询");
                                                } else {
                                                    remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自网点查询";
                                                }
                                                needIntercept++;
                                                break;
                                            }
                                        }
                                    }
                                } else {
                                    // A single uncovered-area value is matched as a substring of
                                    // the street address, except the literal 无 placeholder, which
                                    // never flags an order.
                                    if (_billOrderList[i].Receiverstreetaddress.IndexOf(tempPartner.UncoverRemark) >=
                                        0 && tempPartner.UncoverRemark != "无") {
                                        if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                                            provincesOrderList.Add(_billOrderList[i], false);
                                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                                remarkDic.Add(_billOrderList[i], "来自网点查询");
                                            } else {
                                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自网点查询";
                                            }
                                        } else {
                                            provincesOrderList[_billOrderList[i]] = false;
                                            if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                                remarkDic.Add(_billOrderList[i], "来自网点查询");
                                            } else {
                                                remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自网点查询";
                                            }
                                            needIntercept++;
                                        }
                                    }
                                }
                            }
                        } else {
                            // When the outlet lookup returns no partner, the order is flagged with
                            // the outlet-query reason.
                            if (!provincesOrderList.ContainsKey(_billOrderList[i])) {
                                provincesOrderList.Add(_billOrderList[i], false);
                                if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                    remarkDic.Add(_billOrderList[i], "来自网点查询");
                                } else {
                                    remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自网点查询";
                                }
                            } else {
                                provincesOrderList[_billOrderList[i]] = false;
                                if (!remarkDic.ContainsKey(_billOrderList[i])) {
                                    remarkDic.Add(_billOrderList[i], "来自网点查询");
                                } else {
                                    remarkDic[_billOrderList[i]] = remarkDic[_billOrderList[i]] + ", 来自网点查询";
                                }
                                needIntercept++;
                            } 
                        }
                    }

                }
                if (needIntercept > 0) {
                    // The dialog's ReturnValue and ReturnDic are read as soon as showView returns,
                    // and they decide how printing continues.
                    ProvincesOrderListView.showView(provincesOrderList, uncoverDic, remarkDic, true);
                    string isPrint = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order, flagged ones included.
                    if (isPrint == "PRINTALL") {
                        //执行打印动作
                    } else if (isPrint == "PRINTRIGHT") {
                        // PRINTRIGHT removes the orders the dialog marked false. Removal matches
                        // the same object references that key the dictionaries.
                        Dictionary<Bill_order, bool> tempValue = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order o in tempValue.Keys) {
                            if (!tempValue[o]) {
                                _billOrderList.Remove(o);
                            }
                        }
                    } else {
                        // Any other dialog result cancels the whole print, so no tracking numbers
                        // are created.
                        return;
                    }
                }
                // If review or filtering left no orders, the user is told to change the slip or
                // template destinations and nothing is printed.
                if (_billOrderList == null || _billOrderList.Count == 0) {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = tempBillOrderList;
                    return;
                }
                #endregion
            }
            IList<Bill_order> billOrderListtt = new List<Bill_order>();
            foreach (var order in _billOrderList) {
                var tmpOrder = _orderListService.GetOrder(order.Id);
                if (tmpOrder.Islogisticsprinted == 0) billOrderListtt.Add(tmpOrder);
            }
            Dictionary<string, IList<Bill_order>>  billOrderlist = new Dictionary<string,IList<Bill_order>>();
            
            string errMsg = string.Empty;
            // AutoCreateLogisticNo assigns tracking numbers to the remaining orders and groups
            // them under string keys. A non-empty errMsg stops the printing below but not the
            // enrichment loop.
            billOrderlist = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out errMsg);
            foreach (string key in billOrderlist.Keys) {
                var orders = billOrderlist[key];
                foreach (var bill_Order in orders) {
                    // Orders whose Logisticscompany contains 中通 get ShortAddress and the
                    // package-centre code and name copied from GetDistributeinfo before printing.
                    if (bill_Order.Logisticscompany.Contains("中通")) {
                        var tempinfo = GetDistributeinfo(bill_Order);
                        bill_Order.ShortAddress = tempinfo.ShortAddress;
                        bill_Order.PackageCenterCode = tempinfo.PackageCenterCode;
                        bill_Order.PackageCenterName = tempinfo.PackageCenterName;
                    }
                }
            }
            // Printing happens only when number creation reported no error; otherwise the error
            // text is shown to the user.
            if (string.IsNullOrEmpty(errMsg)) {
                _ordersPrintLogisticsSingleService.LogisticsPrinted(billOrderlist, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false);
            } else {
                _logisticsSinglePrintView.ShowMsg(errMsg);
            }

            // The uploaded count is the size of the screened order list. It runs whether or not
            // printing took place.
            UploadPrintedNums(_billOrderList.Count, true);

        }
    }
}
