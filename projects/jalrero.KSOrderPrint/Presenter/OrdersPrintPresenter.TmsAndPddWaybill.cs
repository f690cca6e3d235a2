/*
 * Obtains, discards and prints electronic waybill numbers through two waybill services:
 * TmsWaybillCodeGetPresenter for the TMS methods and PddWaybillCodeGetPresenter for the Pdd
 * methods, where isPddNot switches to the Not* variants. The discard and new-number methods first
 * reduce the input to one order per waybill number and call the service once for each remaining
 * order. On success they persist through ShipTmpAndLogisticNoPresenter and report changed orders
 * through the ref list; service errors are joined into the returned string. PddWaybillPrint runs a
 * longer pipeline: it filters by address depth, saves and decrypts, optionally checks
 * reachability, groups orders, calls the print service on converted copies, copies the results
 * back, persists failures and routes the groups to a print view. Several steps read and write
 * per-user settings through ToolServer.ConfigData.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    ///     ORDERS打印Ctl
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        #region 淘运达
        /// <summary>
        /// TMS面单作废
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps only the first order for each distinct Logisticsno, compared with ==, so
            // orders sharing an empty number also collapse to one. For example, A("X1"), B("X1"),
            // C("X2") leaves A and C, so each waybill is discarded once even when several orders
            // carry it.
            IList<Bill_order> tempBill = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                bool bo = false;
                // bo is set to true on every non-matching entry and to false, with a break, on a
                // match, so after the scan it is true only when no earlier entry had the same
                // number.
                if (tempBill.Count > 0)
                {
                    foreach (Bill_order tBill in tempBill)
                    {
                        if (tBill.Logisticsno == billOrder.Logisticsno)
                        {
                            bo = false;
                            break;
                        }
                        else
                        {
                            bo = true;
                        }
                    }
                }
                else
                {
                    bo = true;
                }

                if (bo)
                {
                    tempBill.Add(billOrder);
                }
            }
            string strMsg = string.Empty;
            string dsserer = string.Empty;
            IList<Bill_order> updatedOrders = new List<Bill_order>();

            foreach (Bill_order billOrder in tempBill)
            {
                // Loads every stored order that carries this waybill number, so all orders sharing
                // it are cleared together, including ones that were not in the input list.
                IList<Bill_order> billOrderson = _orderListService.GetOrderByLogisticNo(billOrder.Logisticsno);
                // The company id is turned into a code, and GetCPCode then rewrites a few codes
                // before the discard request is sent.
                string code = LogisticsCompanyGetter.GetLogisticsCompany(billOrder.Logisticscompanyid);
                code = GetCPCode(code);
                // The service's return value is the error text: an empty or null result counts as
                // success, and anything else is reported back in strMsg.
                dsserer = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(code, billOrder.Logisticsno);

                if (string.IsNullOrEmpty(dsserer))
                {
                    foreach (Bill_order o in billOrderson)
                    {
                        string lastLogisticsno = o.Logisticsno;
                        // Blanks the number, company, package flag and delivery print number, so
                        // the order reads as having no waybill assigned.
                        o.Logisticsno = "";
                        o.Logisticscompany = "";
                        o.IsPackage = 0;
                        //快递单打印编号
                        o.Deliveryprintno = "";
                        updatedOrders.Add(o);
                        // The per-order record keeps a comma-separated list of numbers used for
                        // this order code; the discarded number is removed from that list below.
                        Bill_LogisticsNoCount _logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(o.Ordercode);
                        if (_logisticsNoCount != null)
                        {
                            string newLogisticsNo = string.Empty;
                            // Worked example: "X1,X2,X3" with X2 discarded becomes "X1,,X3" and is
                            // then rebuilt as "X1,X3". A lone "X2" becomes "" and, having no
                            // comma, is saved as is.
                            _logisticsNoCount.LogisticsNo = _logisticsNoCount.LogisticsNo.Replace(lastLogisticsno, "");
                            if (_logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                string[] numbers = _logisticsNoCount.LogisticsNo.Split(',');
                                foreach (string str in numbers)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        newLogisticsNo = newLogisticsNo + str + ",";
                                    }
                                }

                                // Rebuilding from the non-empty parts and trimming commas removes
                                // both the doubled comma left in the middle and any leading or
                                // trailing comma left by Replace.
                                _logisticsNoCount.LogisticsNo = newLogisticsNo.Trim(',');
                            }

                            _logisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(_logisticsNoCount);
                        }
                    }
                    // updatedOrders is declared outside the loop, so each successful waybill
                    // passes the whole accumulated list, earlier orders included, and
                    // updatedOrderList ends up holding every order cleared during the call.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrders);
                    updatedOrderList = updatedOrders;

                    // Records the discard against the deduplicated order's code, number and
                    // company, using the current system id and a source label.
                    SaveWaybillCountRecord(billOrder.Ordercode, billOrder.Logisticsno, billOrder.Logisticscompanyid, billOrder.Logisticscompany, KSOrderPrint.Common.SysHelper.CurrSysId, "淘宝菜鸟接口", 2);

                }
                else
                {
                    // A failure does not stop the loop; each message is appended with a ';'
                    // separator and the remaining waybills are still processed.
                    strMsg = strMsg + dsserer + ";";
                }
            }

            return strMsg;
        }

        /// <summary>
        /// TMS新增快递面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // 解密数据
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
            // strMsg collects one error message per failed request, each followed by a full-width
            // '；'; an empty result means no request failed.
            var strMsg = string.Empty;

            // Same de-duplication as in the discard method. Orders that share a waybill number
            // cause only one request; orders without a number each get their own request.
            IList<Bill_order> tempBill = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                bool bo = false;
                if (tempBill.Count > 0 && !string.IsNullOrEmpty(billOrder.Logisticsno))
                {
                    foreach (Bill_order tBill in tempBill)
                    {
                        if (tBill.Logisticsno == billOrder.Logisticsno)
                        {
                            bo = false;
                            break;
                        }
                        else
                        {
                            bo = true;
                        }
                    }
                }
                else
                {
                    bo = true;
                }

                if (bo)
                {
                    tempBill.Add(billOrder);
                }
            }


            foreach (Bill_order billOrder in tempBill)
            {
                // The order is converted to the service's order type, and the service returns a
                // separate result object whose ErrorMsg decides success.
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrder = GetConvertOrder(billOrder);
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrderSon = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(newOrder, KSOrderPrint.Common.SysHelper.CurrSysId);
                if (!string.IsNullOrEmpty(newOrderSon.ErrorMsg))
                {
                    strMsg = strMsg + newOrderSon.ErrorMsg + "；";
                }
                else
                {
                    // On success, the result is passed to GetBill together with the original
                    // order, and that order alone is then persisted through UpdateOrderLogisticNo.
                    GetBill(billOrder, newOrderSon, 0);

                    IList<Bill_order> updatedOrders = new List<Bill_order>();
                    updatedOrders.Add(billOrder);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updatedOrders);
                    // Unlike the discard methods, this appends to the caller's list instead of
                    // replacing it, so the caller must pass a non-null list.
                    updatedOrderList.Add(billOrder);
                }
            }

            return strMsg;
        }

        /// <summary>
        /// 显示领取淘宝面单界面
        /// </summary>
        public void ShowTMSSetView()
        {
            // Opens the settings view for obtaining TMS waybills; it takes no input from this
            // presenter.
            OrderPrintByCaiNiaoPresenter.showSetView();
        }

        public string GetCPCode(string cpCode)
        {
            // Replaces four specific codes with fixed values; any other input, including null, is
            // returned unchanged. TMSDisCard calls this between the company lookup and the discard
            // request.
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                //安能物流
                cpCode = "2608021499_235";
               
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";
            }
            return cpCode;
        }

        #endregion


        #region 拼多多


        /// <summary>
        /// Pdds the waybill print.
        /// </summary>
        /// <param name="_billOrderList">The _bill order list.</param>
        public void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot)
        {


            // When isPddNot is set and no stored token exists, the settings view is opened first;
            // printing continues afterwards whatever the user does there.
            if (isPddNot)
            {
                if (string.IsNullOrEmpty(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "")))
                {
                    ShowNotPddSetView();
                }
            }
            // isBoProvince marks that some order lacks a district level; boList collects the
            // orders that pass the address check.
            bool isBoProvince = false;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict area = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict province = null;
            IList<Bill_order> boList = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                // A district text without spaces is checked through the district table;
                // Receiverdistrict must not be null here, because Trim is called on it.
                if (!order.Receiverdistrict.Trim().Contains(" "))
                {
                    // Looks up the order's district, then its parent. A parent whose own Parentid
                    // is 0 sits at the top level, which means the order's district is only one
                    // level below the top.
                    area = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                    // If either lookup returns null, the order is neither kept nor flagged, so it
                    // is dropped only when some other order sets isBoProvince.
                    if (area != null)
                    {
                        province = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(area.Parentid);
                        if (province != null)
                        {
                            if (province.Parentid == 0)
                            {
                                // With a top-level parent, the order is still kept when the
                                // parent's name contains one of three markers; otherwise it counts
                                // as missing a district level.
                                if (province.District.Contains("省") || province.District.Contains("新疆") || province.District.Contains("内蒙"))
                                {
                                    boList.Add(order);
                                }
                                else
                                {
                                    isBoProvince = true;
                                }
                            }
                            else
                            {
                                // A parent that has a parent of its own means the address has
                                // enough depth, so the order is kept.
                                boList.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    // A district text with spaces that splits into exactly three parts is added
                    // to boList directly.
                    string[] sArray = order.Receiverdistrict.Trim().Split(' ');
                    if (sArray != null)
                    {
                        // Any split that does not give three parts (for example "A B") falls back
                        // to the district lookup. Here a top-level parent flags the order with no
                        // name-marker test.
                        if (sArray.Length != 3)
                        {
                            area = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                            if (area != null)
                            {
                                province = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(area.Parentid);
                                if (province != null)
                                {
                                    if (province.Parentid == 0)
                                    {
                                        isBoProvince = true;
                                    }
                                    else
                                    {
                                        boList.Add(order);
                                    }
                                }
                            }
                        }
                        else
                        {
                            boList.Add(order);
                        }
                    }
                }
            }

            // The filtered list replaces the input only when at least one order was flagged;
            // otherwise every order, including those whose lookups failed, goes ahead.
            if (isBoProvince)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("部分订单收货地址没有区级，已过滤此类订单，请修改地址后再打印！", "提示");
                _billOrderList = boList;
                if (_billOrderList.Count <= 0)
                {
                    return;
                }
            }
          

            // SaveOrder's result replaces the list, and decryption then reloads the stored data,
            // so later steps work on the saved and decrypted orders.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            // 打印快递单时重新从数据表获取数据进行解密
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);

            // The reachability check runs unless the NotCheckProvince setting is true; the stored
            // default "false" means it runs.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                object[] objarr;
                Dictionary<Bill_order, string> checkList = null;
                IList<Bill_order> orderList = null;
                Dictionary<Bill_order, bool> resultList = null;
                int canNotPrint = 0;
                Dictionary<Bill_order, LogisticsPartner> DicChangeShip = null;
                bool bo = false;
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // The shipping company code from the current ship template selects the
                    // checker: "QFKD" uses this class's SmartCheckProvinceWithBill, and any other
                    // code uses LogisticsAddressReachablePresenter.
                    string code = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (code == "QFKD")
                    {
                        bo = true;
                    }
                }
                if (bo)
                {
                    // Both checkers return the same slots: [0] message per order, [1] alternative
                    // partner per order, [2] pass flag per order, [3] an order list, and [4] the
                    // count of orders that cannot be printed.
                    objarr = SmartCheckProvinceWithBill(_billOrderList);
                    checkList = (Dictionary<Bill_order, string>)objarr[0];
                    DicChangeShip = (Dictionary<Bill_order, LogisticsPartner>)objarr[1];
                    resultList = (Dictionary<Bill_order, bool>)objarr[2];
                    orderList = (IList<Bill_order>)objarr[3];
                    canNotPrint = DataConvert.ToInt(objarr[4]);
                }
                else
                {
                    // This checker works on converted orders, so its three dictionaries are mapped
                    // back to the original orders through ConvertDic, and checkList is used to key
                    // the other two.
                    objarr = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> checkListNoEN = (Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>)objarr[0];

                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> DicChangeShipNoEN = (Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>)objarr[1];
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> resultListNoEN = (Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>)objarr[2];
                    orderList = (IList<Bill_order>)objarr[3];
                    canNotPrint = DataConvert.ToInt(objarr[4]);
                    checkList = ConvertDic(checkListNoEN);
                    DicChangeShip = ConvertDic(checkList, DicChangeShipNoEN);
                    resultList = ConvertDic(checkList, resultListNoEN);
                }

                // When some orders fail, a dialog lets the user choose: print all, print only
                // passing orders, or stop (any other return value).
                if (canNotPrint > 0)
                {
                    ProvincesOrderListView.showView(resultList, DicChangeShip, checkList, true);
                    string returnResult = ProvincesOrderListView.ReturnValue;
                    if (returnResult == "PRINTALL")
                    {

                    }
                    else if (returnResult == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> dicRight = ProvincesOrderListView.ReturnDic;
                        // The orders the user rejected are matched by Id and removed. The break
                        // right after Remove stops the enumeration of the changed list, because
                        // continuing would throw.
                        foreach (Bill_order tempOrder in dicRight.Keys)
                        {
                            if (!dicRight[tempOrder])
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Id == tempOrder.Id)
                                    {
                                        _billOrderList.Remove(order);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // Stops with a message when nothing is left to print after the checks and the
                // user's choice.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = orderList;
                    return;
                }
            }

            // SaveLogisticCompany runs under a progress bar and returns [0] the orders grouped by
            // a string key and [1] a result string.
            object[] obj = Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute("处理订单信息", new Renrafen.ToolBox.Common.ExcuteDelegate(SaveLogisticCompany), new object[] { _billOrderList, isUnite, true }) as object[];
            Dictionary<string, IList<Bill_order>> orderdic = obj[0] as Dictionary<string, IList<Bill_order>>;

            string strResult = DataConvert.ToString(obj[1]);

            // In preview mode only the first group, in dictionary enumeration order, is kept.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> temporderdic = new Dictionary<string, IList<Bill_order>>();
                foreach (string key in orderdic.Keys)
                {
                    temporderdic.Add(key, orderdic[key]);
                    break;
                }
                orderdic = temporderdic;
            }
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicOrderCom = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            // Each order is flagged with isCaiNiaoPrint before conversion. Groups that end up
            // empty are not added, so dicOrderCom can have fewer keys than orderdic.
            foreach (string key in orderdic.Keys)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> listCom = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderdic[key])
                {
                    order.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrder = GetConvertOrder(order);
                    listCom.Add(newOrder);
                }

                if (listCom.Count > 0)
                {
                    dicOrderCom.Add(key, listCom);
                }
            }

            // Both service variants receive the converted groups, and the code below reads the
            // waybill results back from those same converted objects.
            if (isPddNot)
            {
                PddWaybillCodeGetPresenter.NotPddWaybillPrint(dicOrderCom, isCaiNiaoPrint, sysId, false, null);
            }
            else
            {
                PddWaybillCodeGetPresenter.PddWaybillPrint(dicOrderCom, isCaiNiaoPrint, sysId, false, null);
            }
            #region 上传日志
            // Keeps a comma-separated list of print timestamps in the MLSPrintTime setting. With
            // more than five entries, the oldest is dropped before the new one is appended; for
            // example "a,b,c,d,e,f" becomes "b,c,d,e,f,<now>".
            string strTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] strLogs = strTime.Split(',');
            if (strLogs.Length > 5 || strLogs.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isBefour = true;
                strTime = "";
                foreach (string str in strLogs)
                {
                    // The first entry is skipped, and every later one is re-added with a trailing
                    // comma before the new timestamp goes at the end.
                    if (isBefour)
                    {
                        isBefour = false;
                    }
                    else
                    {
                        strTime = strTime + str + ",";
                    }
                }
                strTime = strTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                strTime = strTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            strTime = strTime.Trim();
            if (strTime.Length >= 200)
            {
                // If the list still reaches 200 characters, everything up to the first comma is
                // cut and the leading comma trimmed, which drops the oldest entry.
                strTime = strTime.Substring(strTime.IndexOf(',')).Trim(',');
            }

            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", strTime);
            #endregion

            #region 新的返回值赋值
            // Copies the service results back onto the original orders, matched by Ordercode
            // within the same group key. Keys missing from dicOrderCom are skipped, and the inner
            // loop stops at the matching key.
            foreach (string key in orderdic.Keys)
            {

                foreach (string keySon in dicOrderCom.Keys)
                {
                    if (keySon == key)
                    {
                        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orders = dicOrderCom[keySon];
                        IList<Bill_order> orderList11 = orderdic[key];

                        foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrder in orders)
                        {
                            foreach (Bill_order order in orderList11)
                            {
                                if (order.Ordercode == newOrder.Ordercode)
                                {
                                    order.Logisticsno = newOrder.Logisticsno;
                                    order.ShortAddress = newOrder.ShortAddress;
                                    order.SellShopName = newOrder.SellShopName;
                                    order.PackageCenterCode = newOrder.PackageCenterCode;
                                    order.PackageCenterName = newOrder.PackageCenterName;
                                    order.IsPackage = newOrder.IsPackage;
                                    order.ShippingBranchName = newOrder.ShippingBranchName;
                                    order.ShippingBranchCode = newOrder.ShippingBranchCode;
                                    order.MonthAccount = newOrder.MonthAccount;
                                    order.CardNumber = newOrder.CardNumber;
                                    order.PrintBatchTime = newOrder.PrintBatchTime;
                                    order.PrintPageIndex = newOrder.PrintPageIndex;
                                    //买家昵称
                                    order.Buyernick = newOrder.Buyernick;
                                    //买家留言
                                    order.Buyermessage = newOrder.Buyermessage;
                                    //订单备注
                                    order.Orderremark = newOrder.Orderremark;
                                    order.RouteCode = newOrder.RouteCode;
                                    order.ErrorMsg = newOrder.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }

            }
            // Every failed order adds its message to strErr, separated by a full-width '；', and is
            // saved again according to whether it received a waybill number.
            string strErr = string.Empty;
            foreach (string key in orderdic.Keys)
            {
                IList<Bill_order> billList = orderdic[key];
                if (billList.Count > 0)
                {
                    foreach (Bill_order order in billList)
                    {
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            strErr += order.ErrorMsg + "；";
                            // A failed order without a number has its company name and id cleared
                            // before saving, so it no longer appears assigned to a carrier.
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {
                                // An order that has a number restores its company and template
                                // from PPCod when that field holds exactly four ';' parts. For
                                // example, "Name;12;Tmpl;34" gives company "Name", company id 12,
                                // template "Tmpl" and template id 34.
                                if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                {
                                    string[] strLog = order.PPCod.Split(';');
                                    if (strLog.Length == 4)
                                    {
                                        order.Logisticscompany = strLog[0];
                                        order.Logisticscompanyid = DataConvert.ToInt(strLog[1]);
                                        order.Logisticsprinttmpname = strLog[2];
                                        order.Logisticsprinttmpid = DataConvert.ToInt(strLog[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                    }
                }
            }
            // All failures are shown together in one record dialog after every group has been
            // processed.
            if (!string.IsNullOrEmpty(strErr))
            {
                strErr = strErr.Trim(',');
                string strLog = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + strErr;
                ShowLogisticsNoRecordView.Start(strLog);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            #endregion

            #region 需要重新处理菜鸟面单单独打印其他的打印方式不变
            string strPrintLog = string.Empty;
            // Routes the result: single printing refreshes the combined or the logistics-only grid
            // in preview, or prints directly. Multiple printing refreshes the set view in preview,
            // or otherwise closes it and refreshes the plurality view.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderdic);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(orderdic);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderdic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicOrderCom, ref strPrintLog);

                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(orderdic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicOrderCom, ref strPrintLog);
                }
                if (!string.IsNullOrEmpty(strPrintLog))
                {
                    // A print log that contains the order-number label goes to the record dialog;
                    // any other text is shown through LogisticsSinglePrintView.ShowMsg.
                    if (strPrintLog.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(strPrintLog);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(strPrintLog);
                    }
                }

            }
            else
            {
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(orderdic);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(orderdic);
                }
            }
            #endregion

            // Uploads the size of the whole remaining list, including orders whose waybill request
            // failed.
            UploadPrintedNums(_billOrderList.Count, true);

        }
        /// <summary>
        /// Pdds the waybill dis card.
        /// </summary>
        /// <param name="_billOrderList">The _bill order list.</param>
        /// <returns>System.String.</returns>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            // 打印快递单时重新从数据表获取数据进行解密
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);

            // The same first-per-number reduction as in TMSDisCard, done after decryption, so
            // orders with equal or equally empty numbers produce one discard request.
            IList<Bill_order> tempBill = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                bool bo = false;
                if (tempBill.Count > 0)
                {
                    foreach (Bill_order tBill in tempBill)
                    {
                        if (tBill.Logisticsno == billOrder.Logisticsno)
                        {
                            bo = false;
                            break;
                        }
                        else
                        {
                            bo = true;
                        }
                    }
                }
                else
                {
                    bo = true;
                }

                if (bo)
                {
                    tempBill.Add(billOrder);
                }
            }
            string strMsg = string.Empty;
            string dsserer = string.Empty;
            IList<Bill_order> updatedOrders = new List<Bill_order>();

            foreach (Bill_order billOrder in tempBill)
            {
                IList<Bill_order> billOrderson = _orderListService.GetOrderByLogisticNo(billOrder.Logisticsno);
                // Chooses the shop id in order: PrintedShopId if it is set, else the
                // PddChoiceShopid setting, else the order's own Shopid. A missing or non-numeric
                // setting converts to 0 and falls through to the last choice.
                int shopid = 0;
                if (billOrder.PrintedShopId != 0)
                {
                    shopid = billOrder.PrintedShopId;
                }
                else
                {
                    shopid = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (shopid == 0)
                    {
                        shopid = billOrder.Shopid;
                    }
                }
                string strReSult = string.Empty;
                // The Not variant discards by number and company only; the other variant also
                // receives the chosen shop and the order's own shop.
                if (isPddNot)
                {
                    strReSult = PddWaybillCodeGetPresenter.NotPddWaybillDiscard(billOrder.Logisticsno, billOrder.Logisticscompanyid);
                }
                else
                {
                    strReSult = PddWaybillCodeGetPresenter.PddWaybillDiscard(billOrder.Logisticsno, shopid, billOrder.Logisticscompanyid, billOrder.Shopid);
                }

                // As in TMSDisCard, an empty result counts as success, and every stored order
                // sharing the number is cleared and removed from its number record.
                if (string.IsNullOrEmpty(strReSult))
                {
                    foreach (Bill_order o in billOrderson)
                    {
                        string lastLogisticsno = o.Logisticsno;
                        o.Logisticsno = "";
                        o.Logisticscompany = "";
                        o.IsPackage = 0;
                        //快递单打印编号
                        o.Deliveryprintno = "";
                        updatedOrders.Add(o);
                        Bill_LogisticsNoCount _logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(o.Ordercode);
                        if (_logisticsNoCount != null)
                        {
                            string newLogisticsNo = string.Empty;
                            _logisticsNoCount.LogisticsNo = _logisticsNoCount.LogisticsNo.Replace(lastLogisticsno, "");
                            if (_logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                string[] numbers = _logisticsNoCount.LogisticsNo.Split(',');
                                foreach (string str in numbers)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        newLogisticsNo = newLogisticsNo + str + ",";
                                    }
                                }

                                _logisticsNoCount.LogisticsNo = newLogisticsNo.Trim(',');
                            }

                            _logisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(_logisticsNoCount);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrders);
                    updatedOrderList = updatedOrders;

                    // Records the discard with 0 as the system id, where TMSDisCard passes
                    // CurrSysId.
                    SaveWaybillCountRecord(billOrder.Ordercode, billOrder.Logisticsno, billOrder.Logisticscompanyid, billOrder.Logisticscompany, 0, "拼多多电子面单接口", 2);

                }
                else
                {
                    // Failures are joined with ';', and the loop goes on to the next waybill.
                    strMsg = strMsg + strReSult + ";";
                }
            }

            return strMsg;
        }
        /// <summary>
        /// Pdds the new waybill code get.
        /// </summary>
        /// <param name="_billOrderList">The _bill order list.</param>
        /// <returns>System.String.</returns>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            // 打印快递单时重新从数据表获取数据进行解密
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);

            var strMsg = string.Empty;

            // Orders with an empty Logisticsno are always kept, so each one gets its own request,
            // while orders sharing a non-empty number collapse to the first.
            IList<Bill_order> tempBill = new List<Bill_order>();
            foreach (Bill_order billOrder in _billOrderList)
            {
                bool bo = false;
                if (tempBill.Count > 0 && !string.IsNullOrEmpty(billOrder.Logisticsno))
                {
                    foreach (Bill_order tBill in tempBill)
                    {
                        if (tBill.Logisticsno == billOrder.Logisticsno)
                        {
                            bo = false;
                            break;
                        }
                        else
                        {
                            bo = true;
                        }
                    }
                }
                else
                {
                    bo = true;
                }

                if (bo)
                {
                    tempBill.Add(billOrder);
                }
            }

            foreach (Bill_order billOrder in tempBill)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrder = GetConvertOrder(billOrder);
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders newOrderSon = null;
                // isPddNot chooses which service variant issues the new number; both take the
                // converted order and the current system id.
                if (isPddNot)
                {
                    newOrderSon = PddWaybillCodeGetPresenter.NotPddNewWaybillGet(newOrder, KSOrderPrint.Common.SysHelper.CurrSysId);
                }
                else
                {
                    newOrderSon = PddWaybillCodeGetPresenter.PddNewWaybillGet(newOrder, KSOrderPrint.Common.SysHelper.CurrSysId);
                }
                // A non-empty ErrorMsg on the returned object marks failure, and that order is
                // left untouched.
                if (!string.IsNullOrEmpty(newOrderSon.ErrorMsg))
                {
                    strMsg = strMsg + newOrderSon.ErrorMsg + "；";
                }
                else
                {
                    GetBill(billOrder, newOrderSon, 0);
                    IList<Bill_order> updatedOrders = new List<Bill_order>();
                    updatedOrders.Add(billOrder);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(updatedOrders);
                    // Appends to the caller's list, so it must already be initialized; each
                    // successful order is also persisted on its own before being appended.
                    updatedOrderList.Add(billOrder);
                }
            }

            return strMsg;
        }

        /// <summary>
        /// 快递单平打印
        /// </summary>
        public void ShowNotPddSetView()
        {
            // Opens the settings view that PddWaybillPrint shows when isPddNot is set and no token
            // is stored.
            OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }

        #endregion
    }
}
