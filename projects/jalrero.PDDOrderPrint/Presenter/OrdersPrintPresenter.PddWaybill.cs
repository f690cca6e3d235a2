/*
 * Prints, discards and re-fetches Pdd electronic waybills for bill orders, as one part of the
 * partial OrdersPrintPresenter. PddWaybillPrint runs these steps in order: it saves the orders,
 * can screen destinations, groups orders by logistics key and checks the remaining waybill quota.
 * It then converts each order to Bill_orders and hands the groups to PddWaybillCodeGetPresenter,
 * copies the printed results back onto the original orders and refreshes the print view chosen by
 * its flags. PddWaybillDisCard and PddWaybillNewCodeGet first reduce the input to one order per
 * waybill number, then call the discard or re-fetch API once per number. The isPddNot flag
 * switches each method between the NotPdd and Pdd API variants.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Domain;

namespace jalrero.PDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Several steps end the method early without printing: a cancelled address dialog, no
        /// orders left after filtering, a declined quota prompt, an invalid local sender, or an
        /// empty decryption result. isView narrows printing to one group, isSingle picks the
        /// single-print views over the plurality view, and isUnite is passed through to the
        /// grouping step.
        /// </summary>
        public void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF,bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot)
        {
            // An empty list skips everything, including the final upload of printed counts.
            if (_billOrderList.Count > 0)
            {
                if (isPddNot)
                {
                    string CurrentDzmdToken = ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");

                    // A missing token only opens the setup view; the method does not stop here and
                    // goes on to save the orders.
                    if (string.IsNullOrEmpty(CurrentDzmdToken))
                    {
                        OrderListPresenter.ShowNotPddSetView();
                    }
                }
                
                // SaveOrder runs under a progress bar, and its returned list replaces the caller's
                // list, so every later step works on the saved orders; the as-cast yields null if
                // the result is not an IList<Bill_order>.
                _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", SaveOrder, new object[] { _billOrderList, }) as IList<Bill_order>;
                // Screening runs when this setting is false, which is also its default, so it is
                // on unless the user switches it off.
                if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")) == false)
                {
                    // These locals receive the five result slots of either checker: a string per
                    // order, a LogisticsPartner per order, a bool per order, an order list, and a
                    // count that opens the dialog when above zero.
                    Dictionary<Bill_order, string> dic = null;
                    IList<Bill_order> billOrderList = null;
                    Dictionary<Bill_order, bool> dicIf = null;
                    int cou = 0;
                    Dictionary<Bill_order, LogisticsPartner> ppDic = null;
                    bool isQFKD = false;
                    //除全峰快递外，其他快递的地址校验移到打印时校验，
                    if (_billOrderList != null && _billOrderList.Count >= 0 && GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                    {
                        isQFKD = true;
                    }
                    // QFKD templates use this class's own SmartCheckProvinceWithBill on Bill_order
                    // directly. Every other carrier goes through
                    // LogisticsAddressReachablePresenter, which works on Bill_orders, so its
                    // dictionaries are mapped back to Bill_order keys with ConvertDic.
                    if (isQFKD)
                    {
                        object[] objs_1 = SmartCheckProvinceWithBill(_billOrderList);
                        dic = objs_1[0] as Dictionary<Bill_order, string>;
                        ppDic = objs_1[1] as Dictionary<Bill_order, LogisticsPartner>;
                        dicIf = objs_1[2] as Dictionary<Bill_order, bool>;
                        billOrderList = objs_1[3] as IList<Bill_order>;
                        cou = DataConvert.ToInt(objs_1[4]);

                    }
                    else
                    {
                        object[] orderObjs = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                        Dictionary<Bill_orders, string> convertDic = orderObjs[0] as Dictionary<Bill_orders, string>;
                        Dictionary<Bill_orders, LogisticsPartner> convertppDic = orderObjs[1] as Dictionary<Bill_orders, LogisticsPartner>;
                        Dictionary<Bill_orders, bool> convertdicIf = orderObjs[2] as Dictionary<Bill_orders, bool>;
                        billOrderList = orderObjs[3] as IList<Bill_order>;
                        cou = DataConvert.ToInt(orderObjs[4]);
                        // dic is converted first because the other two conversions take it as an
                        // argument.
                        dic = ConvertDic(convertDic);
                        ppDic = ConvertDic(dic, convertppDic);
                        dicIf = ConvertDic(dic, convertdicIf);
                    }

                    // A positive count opens the province dialog, and its ReturnValue decides the
                    // outcome. PRINTALL keeps every order, PRINTRIGHT keeps only the orders the
                    // dialog marked true, and any other value abandons printing.
                    if (cou > 0)
                    {
                        ProvincesOrderListView.showView(dicIf, ppDic, dic, true);
                        string strReturn = ProvincesOrderListView.ReturnValue;
                        if (strReturn == "PRINTALL")
                        {
                        }
                        else if (strReturn == "PRINTRIGHT")
                        {
                            Dictionary<Bill_order, bool> left = ProvincesOrderListView.ReturnDic;
                            // Removal matches orders by Id, not by reference. The break right
                            // after Remove leaves the inner foreach before the modified list is
                            // enumerated again.
                            foreach (Bill_order o in left.Keys)
                            {
                                if (!left[o])
                                {
                                    foreach (Bill_order oDic in _billOrderList)
                                    {
                                        if (oDic.Id == o.Id)
                                        {
                                            if (left[o])
                                            {
                                                break;
                                            }
                                            _billOrderList.Remove(oDic);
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
                    // If nothing is left, the user is told to pick another waybill or change the
                    // template's destination, and printing stops.
                    if (_billOrderList == null || _billOrderList.Count == 0)
                    {
                        XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                        _billOrderList = billOrderList;
                        return;
                    }
                }
                // The groups and the working list hold the same order objects, so each later
                // removal has to touch both collections.
                Dictionary<string, IList<Bill_order>> dicLogistics = new Dictionary<string, IList<Bill_order>>();
                string strcheckPayBill = string.Empty;
                //按照物流公司分组
                dicLogistics = ExcuteUseProgessBar.Excute("获取打印编号", AutoSaveLogisticCompany, new object[] { _billOrderList, isUnite }) as Dictionary<string, IList<Bill_order>>;
                #region 获取打印编号
                // Only the first order's template name is tested, so its result applies to the
                // whole batch. When the test passes, orders whose Buyeremail is "1" are taken out
                // after SFRecommand is shown.
                if (_billOrderList.Count > 0 && _billOrderList[0].Logisticsprinttmpname.Contains("顺丰") == false)
                {
                    var dels = new List<Bill_order>();
                    foreach (var item in _billOrderList)
                    {
                        if (item.Buyeremail == "1")
                        {
                            dels.Add(item);
                        }
                    }
                    if (dels.Count > 0)
                    {
                        LogisticsSinglePrintView.SFRecommand();
                        foreach (var item in dels)
                        {
                            _billOrderList.Remove(item);
                            // The keys are copied into a new list because removing an emptied
                            // group from dicLogistics while enumerating its own Keys would throw.
                            foreach (string key in new List<string>(dicLogistics.Keys))
                            {
                                dicLogistics[key].Remove(item);
                                if (dicLogistics[key].Count == 0)
                                {
                                    dicLogistics.Remove(key);
                                }
                            }
                        }
                        // If every order was removed, the single-print view is reinitialised with
                        // the now empty list and nothing is printed.
                        if (_billOrderList.Count <= 0)
                        {
                            LogisticsSinglePrintView.InitView(_billOrderList);
                            return;
                        }
                    }

                }
                PddWaybillDelivery pddDelivery = null;

                // The quota check runs only when the print type is ByPDD or ByNotPDD and sharing
                // is off; ShareOpen is compared with "true" after ToLower.
                string ShareOpen = ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
                string PrintType = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");

                if (PrintType == "ByPDD" || PrintType == "ByNotPDD")
                {
                    if (ShareOpen.ToLower() != "true")
                    {
                        //判断电子面单的剩余数量
                        if (isPddNot)
                        {
                            // The NotPdd check uses the first order's Logisticscompanyid for the
                            // whole batch and may fill strcheckPayBill by ref. A batch larger than
                            // the remaining count makes CountRecommand ask the user, and a false
                            // answer stops printing; for example, 120 orders against a remaining
                            // count of 100 triggers the prompt.
                            pddDelivery = PddWaybillCodeGetPresenter.NotPddWaybillPrintCheck(_billOrderList[0].Logisticscompanyid, ref strcheckPayBill);
                            if (pddDelivery != null)
                            {
                                if (_billOrderList.Count > pddDelivery.count)
                                {
                                    if (!LogisticsSinglePrintView.CountRecommand(pddDelivery.count))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Distinct shop ids are collected so the check can return one
                            // remaining-count record per shop.
                            List<int> shopIds = new List<int>();
                            foreach (var item in _billOrderList)
                            {
                                if (!shopIds.Contains(item.Shopid))
                                {
                                    shopIds.Add(item.Shopid);
                                }
                            }
                            Dictionary<int, PddWaybillDelivery> shopRecordRemainNumDic = PddWaybillCodeGetPresenter.PddWaybillPrintCheck(_billOrderList[0].Logisticscompanyid, _billOrderList[0].Shopid,
                                ref strcheckPayBill, shopIds);
                            PddWaybillDelivery pddDelivery2 = null;
                            if (shopRecordRemainNumDic != null)
                            {
                                foreach (int key in shopRecordRemainNumDic.Keys)
                                {
                                    pddDelivery2 = shopRecordRemainNumDic[key];
                                    if (pddDelivery2 != null)
                                    {
                                        // Each shop's remaining count is compared with the size of
                                        // the whole batch, not with that shop's share. For
                                        // example, 30 orders split 20/10 across shops holding 25
                                        // and 50 still trigger the prompt for the first shop; the
                                        // first declined prompt stops printing.
                                        if (_billOrderList.Count > pddDelivery2.count)
                                        {
                                            if (!LogisticsSinglePrintView.CountRecommand(pddDelivery2.count))
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                #endregion

                // The sender check looks only at the first order of the first group the dictionary
                // yields; if dicLogistics has no groups, bo stays the Bill_order constructed on
                // the next line.
                bool isSender = false;
                Bill_order bo = new Bill_order();
                foreach (string key in dicLogistics.Keys)
                {
                    bo = dicLogistics[key][0];
                    break;
                }
                int deliveryAddressId = bo.Deliveryaddressid;
                if (deliveryAddressId == 0)
                {//表示发件人是本地联系信息
                    IList<Bill_deliveryAddress> listDeliver = GetBillDeliveryAddressesList();
                    // The default-sender rule is enforced only when more than one local address
                    // exists; with zero or one address the check is skipped and printing goes on.
                    if (listDeliver != null && listDeliver.Count > 1)
                    {
                        foreach (Bill_deliveryAddress tempD in listDeliver)
                        {
                            if (tempD.Isdefault)
                            {
                                isSender = true;
                                break;
                            }
                        }
                        if (!isSender)
                        {
                            MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                            return;

                        }
                    }
                }

                //按照物流公司对应的打印模板进行分组
                Dictionary<string, string> strField = new Dictionary<string, string>();
                // In view mode only the first group the enumeration yields is kept, so each call
                // prints one logistics group.
                if (isView)
                {
                    Dictionary<string, IList<Bill_order>> dicLogistics2 = new Dictionary<string, IList<Bill_order>>();
                    foreach (string key in dicLogistics.Keys)
                    {
                        dicLogistics2.Add(key, dicLogistics[key]);
                        break;
                    }
                    dicLogistics = dicLogistics2;
                }
                //将批拆单之类没有收件人信息的过滤掉，否则导致打印取的地区没有数据！
                Dictionary<string, IList<Bill_orders>> dicLogisticsWMS = new Dictionary<string, IList<Bill_orders>>();
                // strField is filled only on this NotPdd path, and its per-order-code text is
                // appended to error messages later; on the Pdd path it stays the empty dictionary
                // created above. An empty decryption result aborts. Filtration then updates the
                // list and both dictionaries through ref before the conversion loop below adds
                // groups.
                if (isPddNot)
                {//非拼多多电子面单渠道  需要用户自己输入手机号码和收货人姓名。
                    //触发解密
                    _billOrderList = GatewayDecrypt(_billOrderList, DzmdRequestSource.CaiNiao, out strField);
                    if (_billOrderList == null || _billOrderList.Count <= 0)
                    {
                        return;
                    }
                    Filtration(ref _billOrderList, ref dicLogistics, ref dicLogisticsWMS);
                }

                //新版WMS路面单打印流程
                foreach (string key in dicLogistics.Keys)
                {
                    IList<Bill_orders> tempList = new List<Bill_orders>();
                    foreach (Bill_order item in dicLogistics[key])
                    {
                        item.IsCaiNiaoPrint = isCaiNiaoPrint;
                       
                        Bill_orders hyOrder = GetConvertOrder(item);

                        tempList.Add(hyOrder);
                    }
                    if (tempList.Count > 0)
                    {
                        dicLogisticsWMS.Add(key, tempList);
                    }
                }

                //打印订单到面单上

                //执行打印WMS
                if (isPddNot)
                {
                    PddWaybillCodeGetPresenter.NotPddWaybillPrint(dicLogisticsWMS, isCaiNiaoPrint, sysId, false, null);
                }
                else
                {
                    //获取打印前，判断面单信息是否有效，如果收货人信息包含*，则代表加密没生效(直接发货下载)，一进过滤掉
                    IList<Bill_orders> actionErrorList =new List<Bill_orders>();
                    // An order is treated as unusable when any encrypted receiver field is empty
                    // and its plain address, name or phone contains "*". Contains is called on
                    // those plain fields, so none of them may be null.
                    IList<Bill_order> actionErrorBillList = new List<Bill_order>();
                    foreach (IList<Bill_orders> temp in dicLogisticsWMS.Values)
                    {
                        foreach (Bill_orders temp2 in temp)
                        {
                            if (string.IsNullOrEmpty(temp2.EncryptReceiverAddress) || string.IsNullOrEmpty(temp2.EncryptReceiverName) || string.IsNullOrEmpty(temp2.EncryptReceiverPhone))
                            {
                                if (temp2.Receiverstreetaddress.Contains("*")||temp2.Receivername.Contains("*")||temp2.Receiverphone.Contains("*"))
                                {
                                    if (!actionErrorList.Contains(temp2))
                                    {
                                        actionErrorList.Add(temp2);
                                    }
                                }
                            }
                        }
                    }
                    // The same test runs over the original Bill_order groups so that both parallel
                    // collections can be pruned.
                    foreach (IList<Bill_order> temp in dicLogistics.Values)
                    {
                        foreach (Bill_order temp2 in temp)
                        {
                            if (string.IsNullOrEmpty(temp2.EncryptReceiverAddress) || string.IsNullOrEmpty(temp2.EncryptReceiverName) || string.IsNullOrEmpty(temp2.EncryptReceiverPhone))
                            {
                                if (temp2.Receiverstreetaddress.Contains("*") || temp2.Receivername.Contains("*") || temp2.Receiverphone.Contains("*"))
                                {
                                    if (!actionErrorBillList.Contains(temp2))
                                    {
                                        actionErrorBillList.Add(temp2);
                                    }
                                }
                            }
                        }
                    }
                    // Both collections are pruned only when the converted list has hits. Remove is
                    // called on every group, and a group that does not hold the order simply
                    // returns false.
                    if (actionErrorList.Count>0)
                    {
                        foreach (Bill_orders temp2 in actionErrorList)
                        {
                            foreach (IList<Bill_orders> temp in dicLogisticsWMS.Values)
                            {
                                temp.Remove(temp2);
                            }
                        }
                        foreach (Bill_order temp2 in actionErrorBillList)
                        {
                            foreach (IList<Bill_order> temp in dicLogistics.Values)
                            {
                                temp.Remove(temp2);
                            }
                        }
                        XtraMessageBox.Show("选择打印的订单中包含没有加密数据的订单,请重新下载订单后再进行打印! 本次打印将会过滤这部分订单!", "提示");
                    }
                    // The merge below reads Logisticsno, ErrorMsg and the other result fields from
                    // these same Bill_orders objects after this call.
                    PddWaybillCodeGetPresenter.PddWaybillPrint(dicLogisticsWMS, isCaiNiaoPrint, sysId, false, null);
                }

                #region 记录指定时间段的批量打印单量

                // MLSPrintTime keeps a comma-separated history of print times. With more than five
                // entries, or when the entry count plus the 19-character timestamp reaches 200,
                // the oldest entry is dropped before the new time is appended; otherwise the time
                // is added after a comma. For example, "t1,t2,t3,t4,t5,t6" becomes
                // "t2,t3,t4,t5,t6,now", so the history stays at six entries.
                string strConfigTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                string[] arrConfigTime = strConfigTime.Split(',');
                int currentConfigPrintLength = 200;

                if (arrConfigTime.Length > 5 || (arrConfigTime.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= currentConfigPrintLength))
                {
                    bool need = true;
                    strConfigTime = "";
                    foreach (string temp in arrConfigTime)
                    {
                        if (need)
                        {
                            need = false;
                        }
                        else
                        {
                            strConfigTime += temp + ",";
                        }
                    }
                    strConfigTime = strConfigTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    strConfigTime = strConfigTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                strConfigTime = strConfigTime.Trim();
                // As a last guard, a value of 200 or more characters loses everything before its
                // first comma, and Trim(',') strips the comma that Substring keeps.
                if (strConfigTime.Length >= currentConfigPrintLength)
                {
                    strConfigTime = strConfigTime.Substring(strConfigTime.IndexOf(',')).Trim(',');
                }
                ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", strConfigTime);
                #endregion

                string strError = string.Empty;

                //将完成面单打印的订单有效信息更新到打印订单信息中
                Dictionary<string, IList<Bill_orders>> hyPluralityPrintViewOri = new Dictionary<string, IList<Bill_orders>>();
                // Printed results are copied onto the original orders by matching Ordercode within
                // groups of the same key. Orders without ErrorMsg are collected per key into
                // hyPluralityPrintViewOri. The codes of failing orders go into strError, each with
                // a trailing comma, for the clipboard copy later.
                foreach (string key in dicLogistics.Keys)
                {
                    foreach (string key2 in dicLogisticsWMS.Keys)
                    {
                        if (key2 == key)
                        {
                            IList<Bill_orders> tempList = new List<Bill_orders>();
                            IList<Bill_orders> hyList = dicLogisticsWMS[key2];
                            IList<Bill_order> pList = dicLogistics[key];
                            foreach (Bill_orders hyOrder in hyList)
                            {
                                foreach (Bill_order pOrder in pList)
                                {
                                    if (pOrder.Ordercode == hyOrder.Ordercode)
                                    {
                                        pOrder.Logisticsno = hyOrder.Logisticsno;
                                        pOrder.ShortAddress = hyOrder.ShortAddress;
                                        pOrder.SellShopName = hyOrder.SellShopName;
                                        pOrder.PackageCenterCode = hyOrder.PackageCenterCode;
                                        pOrder.PackageCenterName = hyOrder.PackageCenterName;
                                        pOrder.IsPackage = hyOrder.IsPackage;
                                        pOrder.ShippingBranchName = hyOrder.ShippingBranchName;
                                        pOrder.ShippingBranchCode = hyOrder.ShippingBranchCode;
                                        pOrder.MonthAccount = hyOrder.MonthAccount;
                                        pOrder.CardNumber = hyOrder.CardNumber;
                                        pOrder.PrintBatchTime = hyOrder.PrintBatchTime;
                                        pOrder.PrintPageIndex = hyOrder.PrintPageIndex;
                                        pOrder.Buyernick = hyOrder.Buyernick;
                                        pOrder.Buyermessage = hyOrder.Buyermessage;
                                        pOrder.Orderremark = hyOrder.Orderremark;
                                        pOrder.RouteCode = hyOrder.RouteCode;
                                        pOrder.ErrorMsg = hyOrder.ErrorMsg;
                                        if (string.IsNullOrEmpty(hyOrder.ErrorMsg))
                                        {
                                            tempList.Add(hyOrder);
                                        }
                                        else
                                        {
                                            strError = strError + hyOrder.Ordercode + ",";
                                        }
                                    }
                                }
                            }
                            if (tempList.Count > 0)
                            {
                                if (!hyPluralityPrintViewOri.ContainsKey(key2))
                                {
                                   hyPluralityPrintViewOri.Add(key2, tempList);
                                }
                            }
                            // Keys are unique, so once the matching key has been processed the
                            // inner search can end.
                            break;
                        }
                    }
                }


                string message = string.Empty;
                int cPrintedNum = 0;
                foreach (string key in dicLogistics.Keys)
                {
                    IList<Bill_order> tempList2 = dicLogistics[key];
                    if (tempList2.Count > 0)
                    {
                        foreach (Bill_order item in tempList2)
                        {
                            if (!string.IsNullOrEmpty(item.ErrorMsg))
                            {
                                string strK = string.Empty;
                                // strK stays empty unless decryption produced text for this order
                                // code.
                                if (strField.ContainsKey(item.Ordercode))
                                {
                                    strK = strField[item.Ordercode];
                                }
                                message += item.ErrorMsg + strK + "；";
                                // With no waybill number, the company name and id are cleared
                                // before saving, so the order no longer points to a logistics
                                // company.
                                if (string.IsNullOrEmpty(item.Logisticsno))
                                {
                                    item.Logisticscompany = "";
                                    item.Logisticscompanyid = 0;
                                    _orderListService.SaveOrderDetail(item);
                                }
                                else
                                {
                                    // A PPCod with exactly four semicolon-separated parts sets
                                    // company name, company id, template name and template id in
                                    // that order; "A;12;T;7", for example, gives company id 12 and
                                    // template id 7. Any other shape saves the order unchanged.
                                    if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))
                                    {
                                        string[] arr = item.PPCod.Split(';');
                                        if (arr.Length == 4)
                                        {
                                            item.Logisticscompany = arr[0];
                                            item.Logisticscompanyid = DataConvert.ToInt(arr[1]);
                                            item.Logisticsprinttmpname = arr[2];
                                            item.Logisticsprinttmpid = DataConvert.ToInt(arr[3]);
                                        }
                                    }
                                    _orderListService.SaveOrderDetail(item);
                                }
                            }
                            else//插入打印分包信息
                            {
                                // Only orders without ErrorMsg count toward cPrintedNum, which
                                // decides whether the views below are refreshed.
                                cPrintedNum++;
                                // The split record is looked up by order code, waybill number and
                                // the PDD type and is inserted only when absent, so printing the
                                // same waybill again adds no duplicate.
                                Bill_SplitRecord splitRecord = _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "PDD");
                                if (splitRecord == null)
                                {
                                    splitRecord = new Bill_SplitRecord();
                                    splitRecord.OrderCode = item.Ordercode;
                                    splitRecord.WaybillCode = item.Logisticsno;
                                    splitRecord.PrintType = "PDD";
                                    splitRecord.IsSinglePrinted = 1;
                                    splitRecord.CreateTime = DateTime.Now;
                                    _orderListService.InsertOrUpdate(splitRecord);
                                }
                            }
                        }
                    }
                }
                // The failure list is shown with copy-and-filter on, and the flag is reset after
                // the dialog closes. OK copies the failed order codes to the clipboard and swaps
                // in the success-only dictionary, so the services below receive only orders that
                // got a waybill. A clipboard exception is logged and leaves dicLogisticsWMS as it
                // was.
                if (!string.IsNullOrEmpty(message))
                {
                    message = message.Trim(',');
                    message = "以下订单获取电子面单失败，请查看订单信息是否有误" + System.Environment.NewLine + message;
                    ShowLogisticsNoRecordView.isShowCopyAndFilter = true;
                    ShowLogisticsNoRecordView.Start(message);
                    DialogResult dr = ShowLogisticsNoRecordView.ShowDialog();
                    ShowLogisticsNoRecordView.isShowCopyAndFilter = false;
                    if (dr == DialogResult.OK)
                    {
                        try
                        {
                            Clipboard.SetDataObject(strError.TrimEnd(','));
                            dicLogisticsWMS = hyPluralityPrintViewOri;

                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                        }
                    }
                }
                // Views and printed-state handling run only if at least one order succeeded. In
                // single mode, text returned in strP that contains 订单编号 goes to the record dialog,
                // and any other text goes to a message.
                if (cPrintedNum > 0)
                {
                    string strP = string.Empty;
                    if (isSingle)
                    {
                        if (isView)
                        {
                            if (isLogisticsAndDelivery)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicLogistics);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(dicLogistics);
                            }
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicLogistics, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicLogisticsWMS, ref strP);
                        }
                        else
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicLogistics, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicLogisticsWMS, ref strP);
                        }
                        if (!string.IsNullOrEmpty(strP))
                        {
                            if (strP.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(strP);
                                ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                            {
                                LogisticsSinglePrintView.ShowMsg(strP);
                            }
                        }
                        // UpLogisticsNosFunction receives the whole working list, including orders
                        // that failed.
                        UpLogisticsNosFunction(_billOrderList);
                    }
                    else
                    {
                        if (isView)
                        {
                            LogisticsPrintSetView.RefDataGrid(dicLogistics);
                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(dicLogistics);
                        }
                    }
                }

                // This runs whenever the list was non-empty at entry and no early return happened,
                // even if nothing printed. The count is the size of the working list after
                // filtering, not the number of successful prints.
                UploadPrintedNums(_billOrderList.Count, true);
            }
        }

        /// <summary>
        /// Discards waybills with one API call per distinct waybill number, then clears that number
        /// from every order that shares it. It returns the error texts joined, each followed by
        /// ";", so an empty string means every discard succeeded.
        /// </summary>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            /*作废物流单号相同的订单*/
            //去除重复的单号
            IList<Bill_order> newCodeList = new List<Bill_order>();
            // Keeps the first order for each Logisticsno: flag ends true only if no kept order
            // matched, because a match sets it false and breaks. For numbers A, A, B the kept list
            // is A, B.
            foreach (var item in _billOrderList)
            {
                bool flag = false;
                if (newCodeList.Count > 0)
                {
                    foreach (var bill in newCodeList)
                    {
                        if (bill.Logisticsno == item.Logisticsno)
                        {
                            flag = false;
                            break;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    newCodeList.Add(item);
                }
            }
            //执行物流作废
            string returnMsg = string.Empty;
           
            IList<Bill_order> updateOrderList = new List<Bill_order>();
            //按照单号作废
            foreach (Bill_order item in newCodeList)
            {
                //查询相同单号所有订单
                IList<Bill_order> tempList = _orderListService.GetOrderByLogisticNo(item.Logisticsno);
                //取拼多多渠道的shopId(所有相同运单号相同快递公司的为同一个shopid)
                int shopid = 0;
                // The discard call uses PrintedShopId when it is set, otherwise the
                // PddChoiceShopid setting. When that setting converts to 0, the order's own Shopid
                // is used.
                if (item.PrintedShopId != 0)
                {
                    shopid = item.PrintedShopId;
                }
                else
                {
                    shopid = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (shopid == 0)
                    {
                        shopid = item.Shopid;
                    }
                }

                //执行作废接口
                string result = string.Empty;
                // The NotPdd call needs only the number and company id; the Pdd call also takes
                // the chosen shop and the order's own Shopid.
                if (isPddNot)
                {
                    result = PddWaybillCodeGetPresenter.NotPddWaybillDiscard(item.Logisticsno, item.Logisticscompanyid);
                }
                else
                {
                    result = PddWaybillCodeGetPresenter.PddWaybillDiscard(item.Logisticsno, shopid, item.Logisticscompanyid, item.Shopid);
                }
                // An empty result means success; any returned text is treated as the error and
                // collected.
                if (string.IsNullOrEmpty(result))
                {
                    // Every order that shares the number is cleared and queued for saving, and its
                    // Bill_LogisticsNoCount number list is updated when one exists.
                    foreach (Bill_order V2 in tempList)
                    {
                        string discard = V2.Logisticsno;
                        V2.Logisticsno = "";
                        V2.Logisticscompany = "";
                        V2.IsPackage = 0;
                        V2.Deliveryprintno = "";
                        updateOrderList.Add(V2);
                        /*
                         * 对订单已获取的物流单号列表中的物流单号
                         * 将对应的物流单号清空或记录
                         */
                        Bill_LogisticsNoCount count = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(V2.Ordercode);
                        if (count != null)
                        {
                            //从已获取的物流单号列表中，将物流单号剔除
                            string logistcsNo = string.Empty;
                            // Replace removes the discarded number wherever it appears, and the
                            // rebuild drops empty pieces between commas: discarding B from "A,B,C"
                            // gives "A,,C" and then "A,C". A value with no comma after Replace is
                            // kept as it is, so "B" alone becomes an empty string.
                            count.LogisticsNo = count.LogisticsNo.Replace(discard, "");
                            if (count.LogisticsNo.Contains(","))
                            {
                                foreach (string tempCount in count.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(tempCount))
                                    {
                                        logistcsNo = logistcsNo + tempCount + ",";
                                    }
                                }
                                count.LogisticsNo = logistcsNo.Trim(',');
                            }
                            count.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(count);
                        }
                    }
                    //将清空物流公司的信息入库
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updateOrderList);
                    // The cancel update above and updatedOrderList both use the same accumulating
                    // list. It grows across waybills, so each save call also repeats the orders
                    // cleared for earlier numbers.
                    updatedOrderList = updateOrderList;


                    // The count record is written once per successful discard, from the kept
                    // order, not once per order that shares the number.
                    SaveWaybillCountRecord(item.Ordercode, item.Logisticsno, item.Logisticscompanyid,item.Logisticscompany, 26, "拼多多电子面单接口", 2);
                }
                else
                {
                    returnMsg += result + ";";
                }
            }
            return returnMsg;
            
        }

        /// <summary>
        /// 重新获取拼多多物流信息
        /// </summary>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            // Failing orders are skipped, and their errors are returned, each followed by "；".
            // updatedOrderList must be a non-null list from the caller, because successful orders
            // are added to it.
            string returnMessage = string.Empty;
            IList<Bill_order> newCodeList = new List<Bill_order>();

            /*对获取重新获取的订单进行去重处理，同时将所有的去重后的订单列表放在一个集合中*/
            foreach (Bill_order item in _billOrderList)
            {
                // Uses the same first-occurrence dedupe by Logisticsno as PddWaybillDisCard; only
                // the kept order of each number is re-fetched, and other orders sharing that
                // number are not touched here.
                bool flag = false;
                if (newCodeList.Count > 0)
                {
                    foreach (Bill_order bill in newCodeList)
                    {
                        if (bill.Logisticsno == item.Logisticsno)
                        {
                            flag = false;
                            break;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    newCodeList.Add(item);
                }
            }

            foreach (Bill_order item in newCodeList)
            {
                Bill_orders order = GetConvertOrder(item);

                Bill_orders newOrder = null;
                // Both variants take the converted order and the literal 26. The result is
                // dereferenced directly, so they must return an object and report failure through
                // ErrorMsg.
                if (isPddNot)
                {
                    newOrder = PddWaybillCodeGetPresenter.NotPddNewWaybillGet(order, 26);
                }
                else
                {
                    newOrder = PddWaybillCodeGetPresenter.PddNewWaybillGet(order, 26);
                }
                if (!string.IsNullOrEmpty(newOrder.ErrorMsg))
                {
                    returnMessage += newOrder.ErrorMsg + "；";
                    continue;
                }
                //将新获取的物流单号更新到订单列表表中
                GetBill(item, newOrder, 0);
                // After GetBill, the order is saved on its own and added to the caller's list.
                // UpLogisticsNosFunction then runs on the whole accumulated list, so after the
                // third success it receives three orders.
                IList<Bill_order> list = new List<Bill_order>();
                list.Add(item);
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                updatedOrderList.Add(item);
                UpLogisticsNosFunction(updatedOrderList);
            }
            return returnMessage;
        }
    }
}
