/*
 * Runs the electronic waybill print flow for a batch of orders. It saves the orders, optionally
 * checks that the ship template reaches each order's province and lets the user drop unreachable
 * ones, groups the orders by print number, decrypts them, and builds a parallel dictionary of
 * Bill_orders entries under the same keys. It then either asks OrderPrintByCaiNiaoPresenter
 * whether waybill fetching is open for the involved shops, or takes the share path when
 * 1_ShareOpenValue is "true", and fetches waybill data into the Bill_orders entries. The results
 * are copied back onto the matching Bill_order objects, failures are saved and shown, successes
 * get a split record, and the orders go to the single or batch print or preview views. When
 * fetching is not open, the orders are saved as they stand and are printed only if every one
 * already has a waybill number; otherwise the user gets a quantity tip or a purchase prompt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Tool;
using Jalrero.OrderCommon.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Tool;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.PrintInfo.DbEntity;
using Jalrero.OrderCommon.SmsTmp.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ConfigTool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api.Domain;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using Bill_deliveryAddress = jalrero.PDDOrderPrint.DbEntity.Bill_deliveryAddress;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using jalrero.SubPlatformModule;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印控制层
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 物流打印电子面单(单电子面单 / 拆分)
        /// </summary>
        /// <param name="_billOrderList">要打印的订单号集合</param>
        /// <param name="isUnite">是否是单电子面单</param>
        /// <param name="isSF">是否是顺丰快递</param>
        /// <param name="isCaiNiaoPrint">是否是菜鸟电子面单(TOP渠道专供)</param>
        /// <param name="isView">是否预览</param>
        /// <param name="isSingle">单模式/批量模式</param>
        /// <param name="isLogisticsAndDelivery">是否物流和发货单</param>
        /// <param name="sysId">平台Id</param>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Saving runs behind a progress bar, and its object result is cast back to the order
            // list. The rest of the method works on this returned list, not on the caller's
            // original.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", SaveOrder, _billOrderList) as IList<Bill_order>;
            #region 检测是否全省包邮

            // The province check runs unless the user config NotCheckProvince is set to true. A
            // missing value falls back to "false", so the check is on by default.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {

                #region 必须居先处理busy状态
                // These five values are filled from one object array returned by whichever check
                // runs. The slots are: 0 busy orders, 1 logistics partners, 2 reachability flags,
                // 3 the order list, and 4 a count that decides whether the province dialog is
                // shown.
                Dictionary<PDDOrderPrint.DbEntity.Bill_order, string> busyOrder = null;

                IList<PDDOrderPrint.DbEntity.Bill_order> _checkProvinceBillOrderList = null;
                Dictionary<PDDOrderPrint.DbEntity.Bill_order, bool> reachableOrder = null;
                int _b = 0;
                Dictionary<PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner> logisticsPartner = null;

                bool isNewCheck = false;
                // Only the ship company code "QFKD" selects this class's own
                // SmartCheckProvinceWithBill. Every other company goes through the shared
                // LogisticsAddressReachablePresenter check.
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    string comName = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (comName == "QFKD")
                    {
                        isNewCheck = true;
                    }
                }

                if (isNewCheck)
                {
                    // The local check works directly on Bill_order, so its dictionaries need no
                    // key conversion.
                    object[] collPDD = SmartCheckProvinceWithBill(_billOrderList);
                    busyOrder = collPDD[0] as Dictionary<PDDOrderPrint.DbEntity.Bill_order, string>;
                    logisticsPartner = collPDD[1] as Dictionary<PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner>;
                    reachableOrder = collPDD[2] as Dictionary<PDDOrderPrint.DbEntity.Bill_order, bool>;
                    _checkProvinceBillOrderList = collPDD[3] as IList<PDDOrderPrint.DbEntity.Bill_order>;
                    _b = DataConvert.ToInt(collPDD[4]);
                }
                else
                {
                    // The shared presenter works on Bill_orders converted from the order list and
                    // on the current ship template, so its busy, partner and reachability
                    // dictionaries come back keyed by Bill_orders.
                    object[] coll = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> busyOrder2 = coll[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> logisticsPartner2 = coll[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> reachableOrder2 = coll[2] as Dictionary<Bill_orders, bool>;
                    _checkProvinceBillOrderList = coll[3] as IList<PDDOrderPrint.DbEntity.Bill_order>;
                    _b = DataConvert.ToInt(coll[4]);

                    // ConvertDic re-keys the shared results by Bill_order so that they match the
                    // local path. The partner and reachability conversions also take the already
                    // converted busyOrder, which is why busyOrder is converted first.
                    busyOrder = ConvertDic(busyOrder2);
                    logisticsPartner = ConvertDic(busyOrder, logisticsPartner2);
                    reachableOrder = ConvertDic(busyOrder, reachableOrder2);
                }
                #endregion

                // A positive count from slot 4 opens the province dialog. Its ReturnValue decides
                // the next step: "PRINTALL" keeps every order, "PRINTRIGHT" keeps only the orders
                // the dialog marks true, and any other value ends the whole print without saving
                // anything further.
                if (_b > 0)
                {
                    ProvincesOrderListView.showView(reachableOrder, logisticsPartner, busyOrder, true);
                    string state = ProvincesOrderListView.ReturnValue;
                    switch (state)
                    {
                        case "PRINTALL":
                            break;
                        case "PRINTRIGHT":
                            Dictionary<PDDOrderPrint.DbEntity.Bill_order, bool> dicReturn = ProvincesOrderListView.ReturnDic;
                            // An order whose ReturnDic value is false is removed from
                            // _billOrderList by matching Id. The break right after Remove leaves
                            // the inner foreach before the list it is walking is enumerated again.
                            foreach (var inboolean in dicReturn.Keys)
                            {
                                if (!dicReturn[inboolean])
                                {
                                    foreach (PDDOrderPrint.DbEntity.Bill_order bill_Order in _billOrderList)
                                    {
                                        if (bill_Order.Id == inboolean.Id)
                                        {
                                            if (dicReturn[inboolean])
                                            {
                                                break;
                                            }
                                            _billOrderList.Remove(bill_Order);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            return;
                    }
                }

                // Removing orders can empty the list. In that case the user is told that no order
                // fits the template's destination, and nothing is printed.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = _checkProvinceBillOrderList;
                    return;
                }
            }

            #endregion 检测是否全省包邮

            //菜鸟是否调用过 bool值返回
            bool isAutoCaiNiaoPrint = false;
            //打印编号
            Dictionary<string, IList<Bill_order>> _logisticsPrintNos = new Dictionary<string, IList<Bill_order>>();
            //电子面单打印时,订单的无效原因
            string selectBillCanNotPrintReason = string.Empty;
            // AutoSaveLogisticCompany groups the orders into a dictionary keyed by print number,
            // and isUnite is passed through to it. Every later step walks these groups rather than
            // the flat list.
            _logisticsPrintNos = ExcuteUseProgessBar.Excute("获取打印编号", AutoSaveLogisticCompany, _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;

            bool isChooseBillAddress = false;
            // bOrder takes the first order of the first group, so that group must hold at least
            // one order. Only this one order's Deliveryaddressid decides whether the sender
            // address check below runs.
            Bill_order bOrder = new Bill_order();
            foreach (var k in _logisticsPrintNos.Keys)
            {
                bOrder = _logisticsPrintNos[k][0];
                break;
            }

            // With no delivery address on the order and more than one local sender address, one of
            // them must be flagged Isdefault or the print stops. With zero or one address the
            // check is skipped.
            if (bOrder.Deliveryaddressid == 0)
            {
                IList<Bill_deliveryAddress> billDeliveryAddressList = GetBillDeliveryAddressesList();
                if (billDeliveryAddressList != null && billDeliveryAddressList.Count > 1)
                {
                    foreach (Bill_deliveryAddress delivery in billDeliveryAddressList)
                    {
                        if (delivery.Isdefault)
                        {
                            isChooseBillAddress = true;
                            break;
                        }
                    }

                    if (!isChooseBillAddress)
                    {
                        MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                        return;
                    }
                }
            }

            // A preview keeps only the first print-number group. For example, three groups shrink
            // to the first one, so only that group is decrypted, fetched and shown.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> li = new Dictionary<string, IList<Bill_order>>();
                foreach (string s in _logisticsPrintNos.Keys)
                {
                    li.Add(s, _logisticsPrintNos[s]);
                    break;
                }
                _logisticsPrintNos = li;
            }

            // This dictionary mirrors _logisticsPrintNos key for key but holds Bill_orders. The
            // waybill fetch calls fill these entries, and the save step later copies their fields
            // back.
            Dictionary<string, IList<Bill_orders>> _logisticsPrintNo = new Dictionary<string, IList<Bill_orders>>();//key是运单号，value是要填写在面单上的数据
            Dictionary<string, string> dicCN_Encrypt = new Dictionary<string, string>();
            // GatewayDecrypt replaces the order list. It also outputs dicCN_Encrypt, keyed by
            // Ordercode, whose values are appended to the failure messages below. An empty result
            // ends the method.
            _billOrderList = GatewayDecrypt(_billOrderList, 1, out dicCN_Encrypt);
            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }
            // Filtration takes the order list and both dictionaries by ref, so the loop below
            // reads whatever groups it leaves.
            Filtration(ref _billOrderList, ref _logisticsPrintNos, ref _logisticsPrintNo);
            IList<int> shopIds = new List<int>();
            // Each group's orders are tagged with isCaiNiaoPrint before conversion, so every
            // Bill_orders built from them carries the flag. A group that ends up empty gets no
            // entry in _logisticsPrintNo.
            foreach (string str in _logisticsPrintNos.Keys)
            {
                IList<Bill_orders> billOrderslist = new List<Bill_orders>();
                IList<Bill_order> list = _logisticsPrintNos[str];
                foreach (Bill_order bill_Order in list)
                {
                    bill_Order.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders billOrders = GetConvertOrder(bill_Order);
                    billOrderslist.Add(billOrders);
                }
                if (billOrderslist.Count > 0)
                {
                    _logisticsPrintNo.Add(str, billOrderslist);
                }
                // shopIds collects each distinct Shopid across all groups. For example, orders
                // from shops 5, 5 and 8 give [5, 8], and only these shops are passed to the
                // CaiNiao state check.
                foreach (Bill_order bill in list)
                {
                    if (!shopIds.Contains(bill.Shopid))
                    {
                        shopIds.Add(bill.Shopid);
                    }
                }
            }
            #region 判断请求取号API计数
            List<Sys_shop> entity = new List<Sys_shop>();
            foreach (int ShopId in shopIds)
            {
                Sys_shop shp = ShopData.GetShopById(ShopId);
                entity.Add(shp);
            }
            // isRen stays true unless the recommendation below is shown. When fetching is not
            // open, a false isRen skips the purchase prompt at the end of the method.
            bool isRen = true;
            // 直播间线上单推荐
            if (string.IsNullOrEmpty(ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", ""))
                && ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false").ToLower() != "true")
            {
                // The recommendation appears only when no shop is chosen in config, share mode is
                // off, and no shop exists for either sys.Pdd or sys.PddDouyin.
                int[] Pdd = new int[] { (int)sys.Pdd };
                if (ShopData.GetShopsBySys(Pdd).Count <= 0)
                {
                    int[] PddDouyin = new int[] { (int)sys.PddDouyin };
                    if (ShopData.GetShopsBySys(PddDouyin).Count <= 0)
                    {
                        isRen = false;
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }
            // successCount starts as a new CaiNiaoEntity and is replaced by CheckCaiNiaoState only
            // outside share mode. The check uses the Logisticscompanyid of the first order in the
            // list.
            CaiNiaoEntity successCount = new CaiNiaoEntity();
            if (ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false").ToLower() != "true")
            {
                successCount = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(entity, _billOrderList[0].Logisticscompanyid);
            }
            #endregion

            // Share mode enters this branch whether or not IsOpen is set. Outside share mode,
            // IsOpen from the CaiNiao check decides between fetching waybills here and the
            // save-only branch below.
            if (successCount.IsOpen || ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false").ToLower() == "true")
            {
                #region 定制获取取号次数时间
                int _surplusCount = 0;
                bool isPrint = true;

                // When CheckCount reports too few remaining fetches, it sets _surplusCount. The
                // user is then asked through CountRecommand, and a refusal sets isPrint false. In
                // that case nothing after this point runs, and the method ends with no fetch, save
                // or print.
                if (!CheckCount(successCount, _logisticsPrintNos, ref _surplusCount))
                    if (!LogisticsSinglePrintView.CountRecommand(_surplusCount))
                    {
                        isPrint = false;
                    }

                if (isPrint)
                {
                    // For SF, the template's MonthAccount and CardNumber must both be present in
                    // config. If either is empty, the dzmd info presenter is started first, and
                    // the flow carries on afterwards.
                    if (isSF)
                    {
                        string MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                        string CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                        if (string.IsNullOrEmpty(MonthAccount) || string.IsNullOrEmpty(CardNumber))
                        {
                            AddDzmdInfoPresenter.Start();
                        }
                    }

                    #region 获取取号次数和时间
                    if (ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false").ToLower() == "true")
                    {
                        #region 直播间通过API上传订单获取单号
                        // In share mode the fetch goes through CNWaybillPrint. It receives only
                        // the Bill_orders dictionary, the CaiNiao flag, sysId, false and null.
                        CNWaybillCodeGetPresenter.CNWaybillPrint(_logisticsPrintNo, isCaiNiaoPrint, sysId, false, null);
                        #endregion
                    }
                    else
                    {
                        // Outside share mode the fetch uses the search lists, branch, shop id,
                        // Fenxiao flag and send address collected by CheckCaiNiaoState.
                        // isAutoCaiNiaoPrint is still false when passed here.
                        OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(_logisticsPrintNo, successCount.SearchList,
                            isAutoCaiNiaoPrint, successCount.Branch, successCount.shopID,
                            successCount.IsFenxiao, isCaiNiaoPrint, sysId, successCount.SendAddress, successCount.dicSearchList, successCount.dicBranchList);
                    }
                    #endregion
                    // selectBillCanNotPrintReason is set to empty before the fetch. When it is not
                    // empty, its text is shown instead of saving and printing.
                    if (string.IsNullOrEmpty(selectBillCanNotPrintReason))
                    {
                        #region 保存面单
                        //判断取号记录的条数，防止写入记录数过多，而导致长度溢出预设值
                        string MLSPrintTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                        // MLSPrintTime keeps a comma-joined list of fetch timestamps. With 5 or
                        // fewer entries, a new timestamp is appended. With more, the oldest entry
                        // is dropped before appending, so the list holds steady at 6 entries. An
                        // empty setting splits into one empty entry, which leaves a leading comma.
                        string[] splitTime = MLSPrintTime.Split(',');
                        if (splitTime.Length <= 5 && splitTime.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length < 200)
                        {
                            MLSPrintTime = MLSPrintTime
                                + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            bool isFirst = true;
                            MLSPrintTime = "";
                            foreach (string time in splitTime)
                            {
                                if (isFirst)
                                {
                                    isFirst = false;
                                    continue;
                                }
                                MLSPrintTime += time + ",";
                            }
                            MLSPrintTime = MLSPrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        MLSPrintTime = MLSPrintTime.Trim();
                        // A 6-entry list is 6 × 19 timestamp characters plus 5 commas, which is
                        // 119 characters. If the text ever reaches 200 characters, everything
                        // before the first comma is dropped and the surrounding commas are
                        // trimmed.
                        if (MLSPrintTime.Length >= 200)
                        {
                            MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(new char[] { ',' });
                        }
                        ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);

                        // Fetch results land on the Bill_orders entries. They are copied field by
                        // field onto the Bill_order with the same key and Ordercode, because the
                        // Bill_order groups are what get saved and printed. The break stops the
                        // key scan once the matching key is found.
                        foreach (string str in _logisticsPrintNos.Keys)
                        {
                            foreach (string s in _logisticsPrintNo.Keys)
                            {
                                if (s == str)
                                {
                                    IList<Bill_orders> bill_Orders = _logisticsPrintNo[s];
                                    IList<Bill_order> billOrders = _logisticsPrintNos[str];
                                    foreach (Bill_orders temp in bill_Orders)
                                    {
                                        foreach (Bill_order order in billOrders)
                                        {
                                            if (order.Ordercode == temp.Ordercode)
                                            {
                                                order.Logisticsno = temp.Logisticsno;
                                                order.ShortAddress = temp.ShortAddress;
                                                order.SellShopName = temp.SellShopName;
                                                order.HTKYDestAddress = temp.HTKYDestAddress;
                                                order.STODesteAddress = temp.STODesteAddress;
                                                order.PackageCenterCode = temp.PackageCenterCode;
                                                order.PackageCenterName = temp.PackageCenterName;
                                                order.IsPackage = temp.IsPackage;
                                                order.ShippingBranchName = temp.ShippingBranchName;
                                                order.ShippingBranchCode = temp.ShippingBranchCode;
                                                order.CN_ShopID = temp.CN_ShopID;
                                                order.CN_IsJoin = temp.CN_IsJoin;
                                                order.CN_IsFenxiao = temp.CN_IsFenxiao;
                                                order.PrintedShopId = temp.PrintedShopId;
                                                order.MonthAccount = temp.MonthAccount;
                                                order.CardNumber = temp.CardNumber;
                                                order.PrintBatchTime = temp.PrintBatchTime;
                                                order.PrintPageIndex = temp.PrintPageIndex;

                                                order.Buyernick = temp.Buyernick;
                                                order.Buyermessage = temp.Buyermessage;
                                                order.Orderremark = temp.Orderremark;

                                                order.RouteCode = temp.RouteCode;//区块时效码回传顺丰
                                                order.ErrorMsg = temp.ErrorMsg;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        #endregion
                        #region 保存失败订单信息
                        // Failed orders are the ones with an ErrorMsg. Each message, followed by
                        // its dicCN_Encrypt value if one exists, is joined into one text with a
                        // full-width semicolon after it.
                        string billOrderFailure = string.Empty;
                        foreach (string s in _logisticsPrintNos.Keys)
                        {
                            IList<Bill_order> temp = _logisticsPrintNos[s];
                            if (temp.Count > 0)
                            {
                                foreach (Bill_order bill in temp)
                                {

                                    if (!string.IsNullOrEmpty(bill.ErrorMsg))
                                    {
                                        string userName = string.Empty;
                                        if (dicCN_Encrypt.ContainsKey(bill.Ordercode))
                                        {
                                            userName = dicCN_Encrypt[bill.Ordercode];
                                        }
                                        billOrderFailure = billOrderFailure + bill.ErrorMsg + userName + "；";
                                        //到这里说明获取电子面单失败，存储失败原因,并且去掉物流公司和模板Id
                                        //订单没有成功获取物流单号，说明获取电子面单失败
                                        if (string.IsNullOrEmpty(bill.Logisticsno))
                                        {
                                            //设置为空
                                            bill.Logisticscompany = "";
                                            bill.Logisticscompanyid = 0;
                                            _orderListService.SaveOrderDetail(bill);
                                        }
                                        else
                                        {
                                            // PPCod holding exactly four semicolon-separated parts
                                            // restores company, company id, template name and
                                            // template id. For example, "A;3;B;7" gives company
                                            // "A", id 3, template "B" and template id 7. Any other
                                            // shape leaves these fields unchanged before the save.
                                            if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                                            {
                                                string[] spl = bill.PPCod.Split(new char[] { ';' });
                                                if (spl.Length == 4)
                                                {
                                                    bill.Logisticscompany = spl[0];
                                                    bill.Logisticscompanyid = DataConvert.ToInt(spl[1]);
                                                    bill.Logisticsprinttmpname = spl[2];
                                                    bill.Logisticsprinttmpid = DataConvert.ToInt(spl[3]);

                                                }
                                            }
                                            _orderListService.SaveOrderDetail(bill);
                                        }
                                    }
                                    else
                                    {
                                        // An order with no error gets a split record for its order
                                        // code, waybill number and type "CN". A new one is
                                        // inserted only if none exists, marked with
                                        // IsSinglePrinted 1 and the current time.
                                        var splitRecord = _orderListService.GetSplitRecord(bill.Ordercode, bill.Logisticsno, "CN");
                                        if (splitRecord == null)
                                        {
                                            splitRecord = new Bill_SplitRecord();
                                            splitRecord.OrderCode = bill.Ordercode;
                                            splitRecord.WaybillCode = bill.Logisticsno;
                                            splitRecord.PrintType = "CN";
                                            splitRecord.IsSinglePrinted = 1;
                                            splitRecord.CreateTime = DateTime.Now;
                                            _orderListService.InsertOrUpdate(splitRecord);
                                        }
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(billOrderFailure))
                        {
                            // The trailing full-width semicolon is trimmed. The joined failures
                            // are then shown in a modal dialog, before any printing starts.
                            billOrderFailure = billOrderFailure.Trim(new char[] { '；' });
                            string allTheMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + billOrderFailure;
                            ShowLogisticsNoRecordView.Start(allTheMsg);
                            ((Form)ShowLogisticsNoRecordView).ShowDialog();
                        }
                        #endregion

                        #region 打印面单
                        string beeLogisNo = string.Empty; //获取取货码或取件码失败的提示信息

                        // In single mode, a preview first refreshes either the combined delivery
                        // and logistics grid or the logistics-only grid, then calls
                        // LogisticsPrintedView. Without preview it calls LogisticsPrinted. Both
                        // return pickup-code problems through beeLogisNo.
                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(_logisticsPrintNos);
                                else LogisticsSinglePrintView.RefDataGrid(_logisticsPrintNos);
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(_logisticsPrintNos, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, _logisticsPrintNo, ref beeLogisNo);
                            }
                            else _ordersPrintLogisticsSingleService.LogisticsPrinted(_logisticsPrintNos, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, _logisticsPrintNo, ref beeLogisNo);

                            if (!string.IsNullOrEmpty(beeLogisNo))
                            {
                                // A message containing the text "订单编号" is shown in the modal
                                // record dialog. Any other message goes to the single print view's
                                // ShowMsg.
                                if (beeLogisNo.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(beeLogisNo);
                                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(beeLogisNo);
                                }
                            }
                            // UpLogisticsNosFunction gets the decrypted, filtered order list, and
                            // runs in single mode only.
                            UpLogisticsNosFunction(_billOrderList);
                        }
                        else
                        {
                            // In batch mode, a preview refreshes the print set grid. Otherwise the
                            // print set form is closed and the groups are handed to the plurality
                            // print view.
                            if (isView)
                            {
                                LogisticsPrintSetView.RefDataGrid(_logisticsPrintNos);
                            }
                            else
                            {
                                ((Form)LogisticsPrintSetView).Close();
                                LogisticsPluralityPrintView.RefDataGrid(_logisticsPrintNos);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(selectBillCanNotPrintReason);
                    }
                    // The uploaded count is the order list size after decryption and filtration.
                    // It is uploaded whether or not the save and print steps ran.
                    UploadPrintedNums(_billOrderList.Count, true);
                    return;
                }
                #endregion
            }
            else
            {
                #region 保存面单
                // With fetching not open, every order is saved with whatever waybill number it
                // already has. The clear and PPCod rules are the same as in the failure handling
                // above, but they apply to all orders, not only those with an ErrorMsg.
                foreach (string s in _logisticsPrintNos.Keys)
                {
                    IList<Bill_order> boos = _logisticsPrintNos[s];
                    foreach (Bill_order bill in boos)
                    {
                        if (string.IsNullOrEmpty(bill.Logisticsno))
                        {
                            //设置为空
                            bill.Logisticscompany = "";
                            bill.Logisticscompanyid = 0;
                            _orderListService.SaveOrderDetail(bill);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                            {
                                string[] spl = bill.PPCod.Split(new char[] { ';' });
                                if (spl.Length == 4)
                                {
                                    bill.Logisticscompany = spl[0];
                                    bill.Logisticscompanyid = DataConvert.ToInt(spl[1]);
                                    bill.Logisticsprinttmpname = spl[2];
                                    bill.Logisticsprinttmpid = DataConvert.ToInt(spl[3]);

                                }
                            }
                            _orderListService.SaveOrderDetail(bill);
                        }
                    }
                }
                #endregion

                // With IsRecommand set, printing goes ahead only if every order already has a
                // waybill number. The first order found without one shows a quantity tip naming
                // its group's first company and stops the scan.
                if (successCount.IsRecommand)
                {
                    bool isOver = false;
                    foreach (string s in _logisticsPrintNos.Keys)
                    {
                        IList<Bill_order> temp = _logisticsPrintNos[s];
                        if (temp.Count > 0)
                        {
                            foreach (Bill_order bill in temp)
                            {
                                if (string.IsNullOrEmpty(bill.Logisticsno))
                                {
                                    isOver = true;
                                    LogisticsSinglePrintView.QuantityTips(temp[0].Logisticscompany);
                                    break;
                                }
                            }
                        }
                        if (isOver)
                        {
                            break;
                        }
                    }

                    // This print path matches the one above, except that it returns right after
                    // any pickup-code message. It never calls UpLogisticsNosFunction or
                    // UploadPrintedNums.
                    if (!isOver && _logisticsPrintNos.Count > 0)
                    {
                        string beeLogisNo = string.Empty; //获取取货码或取件码失败的提示信息

                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(_logisticsPrintNos);
                                else LogisticsSinglePrintView.RefDataGrid(_logisticsPrintNos);
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(_logisticsPrintNos, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, _logisticsPrintNo, ref beeLogisNo);
                            }
                            else _ordersPrintLogisticsSingleService.LogisticsPrinted(_logisticsPrintNos, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, _logisticsPrintNo, ref beeLogisNo);

                            if (!string.IsNullOrEmpty(beeLogisNo))
                            {
                                if (beeLogisNo.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(beeLogisNo);
                                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(beeLogisNo);
                                }
                                return;
                            }
                        }
                        else
                        {
                            if (isView)
                            {
                                LogisticsPrintSetView.RefDataGrid(_logisticsPrintNos);
                                return;
                            }

                            ((Form)LogisticsPrintSetView).Close();
                            LogisticsPluralityPrintView.RefDataGrid(_logisticsPrintNos);
                            return;
                        }
                    }
                }
                else if (isRen)
                {
                    #region 推荐购买快递单
                    // The purchase prompt shows only when IsRecommand is false and the
                    // recommendation earlier in this method was not shown.
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                    #endregion
                }
            }
        }
    }
}
