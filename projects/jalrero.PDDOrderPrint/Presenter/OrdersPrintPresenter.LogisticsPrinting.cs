/*
 * Drives logistics (waybill) printing and preview for selected orders in the order-print
 * presenter. The print and preview entry points first let _ChooseSalerPresenter.SaveOrder adjust
 * the order set. Unless the NotCheckProvince setting is true, they then screen orders by
 * destination reachability and let the user drop unreachable ones through ProvincesOrderListView.
 * Surviving orders go through GatewayDecrypt and then
 * ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo, whose error text decides between printing or
 * previewing and showing a message. The single print path also records a rolling list of print
 * timestamps in user config, and both print paths pass printed orders to UpLogisticsNosFunction;
 * GetDeliveryMessage separately batches waybill numbers into Top API detail queries.
 */
#region



using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Common;
using Top.Api.Domain;
#endregion

namespace jalrero.PDDOrderPrint.Presenter
{
    ///<summary>
    ///  订单列表Presenter
    ///</summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Returns the order codes whose waybills the query reports with an empty PickupTime, and
        /// through NoorderCodeList the orders whose numbers the query reports as nonexistent. The
        /// carrier code goes into CpCode and shopId is passed to each call. Orders with an empty
        /// Logisticsno are never queried, so they appear in neither list. A null response skips
        /// that batch with no report. The FindAll calls cast orderList, so it must be a
        /// List&lt;Bill_order&gt; at runtime.
        /// </summary>
        private IList<string> GetDeliveryMessage(string code, IList<Bill_order> orderList, int shopId, out IList<Bill_order> NoorderCodeList)
        {
            NoorderCodeList = new List<Bill_order>();
            IList<string> result = new List<string>();
            // One request object serves every batch; only WaybillCodes is replaced before each
            // call, while CpCode and QueryBy = 0 stay fixed.
            WaybillDetailQueryRequest waybillDetailQueryRequest = new WaybillDetailQueryRequest();
            waybillDetailQueryRequest.CpCode = code;
            waybillDetailQueryRequest.QueryBy = 0;
            // Holds batches of at most 10 numbers keyed 1, 2, 3 and so on. k counts the numbers
            // added so far and j is the current batch key, advanced after every tenth number. For
            // 23 numbered orders, k 1..10 fill batch 1 (j becomes 2 at k = 10), 11..20 fill batch
            // 2 and 21..23 fill batch 3.
            Dictionary<int, List<string>> _diclogisticNos = new Dictionary<int, List<string>>();
            int k = 1;
            int j = 1;
            foreach (Bill_order order in orderList)
            {
                // Orders without a number do not advance k, so they take no batch slot.
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {
                    if (!_diclogisticNos.ContainsKey(j))
                    {
                        _diclogisticNos.Add(j, new List<string>() { order.Logisticsno });
                    }
                    else
                    {
                        _diclogisticNos[j].Add(order.Logisticsno);
                    }
                    if (k % 10 == 0)
                    {
                        j++;
                    }
                    k++;
                }
            }
            
            if (_diclogisticNos.Count > 0)
            {
                //接口一次只支持10个单号
                foreach (var diclogisticNos in _diclogisticNos)
                {
                    waybillDetailQueryRequest.WaybillCodes = diclogisticNos.Value;
                    Top.Api.Request.WlbWaybillIQuerydetailRequest request = new Top.Api.Request.WlbWaybillIQuerydetailRequest();
                    request.WaybillDetailQueryRequest_ = waybillDetailQueryRequest;
                    Top.Api.Response.WlbWaybillIQuerydetailResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.WlbWaybillIQuerydetail(request, shopId);
                    // A null response means the numbers in this batch are reported in neither
                    // output.
                    if (response != null)
                    {
                        if (response.InexistentWaybillCodes != null && response.InexistentWaybillCodes.Count > 0)
                        {
                            // A nonexistent number may belong to several orders. All of them are
                            // collected, and Contains keeps an order from being added twice across
                            // batches.
                            foreach (string logisticNo in response.InexistentWaybillCodes)
                            {
                                IList<Bill_order> findOrdersList = ((List<Bill_order>)orderList).FindAll(p => p.Logisticsno == logisticNo);
                                if (findOrdersList != null && findOrdersList.Count > 0)
                                {
                                    foreach (Bill_order order in findOrdersList)
                                    {
                                        if (!NoorderCodeList.Contains(order))
                                        {
                                            NoorderCodeList.Add(order);
                                        }
                                    }
                                }
                            }
                        }
                        if (response.WaybillDetails != null && response.WaybillDetails.Count > 0)
                        {
                            foreach (WaybillDetailQueryInfo waybill in response.WaybillDetails)
                            {
                                // A detail with no pickup time marks every order carrying that
                                // waybill code. Order codes are deduplicated, so a code appears
                                // once even if several orders share it.
                                if (string.IsNullOrEmpty(waybill.PickupTime))
                                {
                                    IList<Bill_order> findOrdersList = ((List<Bill_order>)orderList).FindAll(p => p.Logisticsno == waybill.WaybillCode);
                                    if (findOrdersList != null && findOrdersList.Count > 0)
                                    {
                                        foreach (Bill_order order in findOrdersList)
                                        {
                                            if (!result.Contains(order.Ordercode))
                                            {
                                                result.Add(order.Ordercode);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }     
            }
            
            // Codes appear in the order the query returned details, batch by batch.
            return result;
        }

        ///<summary>
        ///  开始拆分单打印
        ///</summary>
        ///<param name="selectedOrders">选择的要打印的列表</param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Each selected order is converted with GetConvertOrder into the Bill_orders shape
            // that LogisticsSplitSinglePrintPresenter.InitView takes, keeping the selection order.
            IList<Bill_orders> printBill_Orders = new List<Bill_orders>();
            foreach (Bill_order order in selectedOrders)
            {
                printBill_Orders.Add(GetConvertOrder(order));
            }
            this.LogisticsSplitSinglePrintPresenter.InitView(printBill_Orders);
        }

        ///<summary>
        ///  物流网点代打方法
        ///</summary>
        ///<param name="orderList">包含单号的orderlist集合</param>
        public void UpLogisticsNosFunction(IList<Bill_order> orderList)
        {
            // Copies each order into a Bill_orders holding only Ordercode, Shopid and Logisticsno,
            // splits the copies into numbered chunks, then files the whole chunk map under the
            // first order's Logisticscompanyid alone.
            IDictionary<int, IDictionary<int, IList<Bill_orders>>> LogisticsNummbers = new Dictionary<int, IDictionary<int, IList<Bill_orders>>>();
            IDictionary<int, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> CompanylogisticsNummbers = new Dictionary<int, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            int m = 0;
            if (orderList != null && orderList.Count > 0)
            {
                int n = 1;
                foreach (Bill_order order in orderList)
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders itemOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                    itemOrder.Ordercode = order.Ordercode;
                    itemOrder.Shopid = order.Shopid;
                    itemOrder.Logisticsno = order.Logisticsno;
                    // n is checked before the add, so every chunk holds 99 orders. Orders 1..99 go
                    // to chunk 0. Order 100 finds n = 100, resets it to 1 and starts chunk 1 with
                    // m = 1. Order 199 then starts chunk 2.
                    if (n == 100)
                    {
                        n = 1;
                        m++;
                    }
                    if (CompanylogisticsNummbers.ContainsKey(m))
                    {
                        CompanylogisticsNummbers[m].Add(itemOrder);
                    }
                    else
                    {
                        CompanylogisticsNummbers.Add(m, new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> { itemOrder });
                    }
                    n++;
                }
            }
            if (CompanylogisticsNummbers.Count > 0)
            {
                // orderList[0] is reached only when at least one chunk exists, which requires a
                // non-empty orderList.
                LogisticsNummbers.Add(orderList[0].Logisticscompanyid, CompanylogisticsNummbers);
            }
        }

        ///<summary>
        ///  物流打印
        ///</summary>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            string excs = string.Empty;
            IList<Bill_order> orderList = new List<Bill_order>();
               
            // SaveOrder may hand back a different map, so the reassigned result is what gets
            // printed and marked.
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            // The service reports problems as text through the ref string excs instead of stopping
            // this method; the text is inspected only after marking.
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref excs);
            // Every order in every printer and template group is reloaded by Id, flagged
            // Islogisticsprinted = 1 and saved, whatever excs holds. It is then collected for
            // UpLogisticsNosFunction.
            foreach (var printName in printNameAndSinglePrintInfo.Keys)
            {
                foreach (var templateName in printNameAndSinglePrintInfo[printName].Keys)
                {
                    IList<Bill_order> lsDatapage = printNameAndSinglePrintInfo[printName][templateName];
                    foreach (Bill_order order in lsDatapage)
                    {
                        // Because of the reload, the flag is written onto the stored record
                        // fetched by Id, not onto the order object passed in.
                        Bill_order newOrder = _orderListService.GetOrder(order.Id);
                        newOrder.Islogisticsprinted = 1;
                        this._orderListService.SaveOrder(newOrder);
                        orderList.Add(order);
                    }
                }
            }
            if (!string.IsNullOrEmpty(excs))
            {
                // Text mentioning 订单编号 (order number) goes to ShowLogisticsNoRecordView, which
                // receives it through Start before the modal ShowDialog; any other text is shown
                // as a plain message.
                if(excs.Contains("订单编号"))
                {
                    this.ShowLogisticsNoRecordView.Start(excs);
                    this.ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(excs);
                }
            }
            // If every group was empty, nothing was collected and UpLogisticsNosFunction is
            // skipped.
            if (orderList != null && orderList.Count > 0)
            {
                UpLogisticsNosFunction(orderList);
            }
  
        }

        ///<summary>
        ///  物流打印预览
        ///</summary>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string excs = string.Empty;
            // Uses the same saler step and error routing as LogisticsPluralityPrinted, but only
            // previews, so no order is flagged as printed and UpLogisticsNosFunction is not
            // called.
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, ref excs);
            if (!string.IsNullOrEmpty(excs))
            {
                if (excs.Contains("订单编号"))
                {
                    this.ShowLogisticsNoRecordView.Start(excs);
                    this.ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(excs);
                }
            }
        }

        ///<summary>
        ///  物流打印
        ///</summary>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            //选择销售员
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            #region 设置到达地
            // The reachability check runs unless the NotCheckProvince/CheckProvince user setting
            // converts to true. The string "false" is passed as the last argument, the default.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, string> ResultNumList1 = null;
                IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> OrderCodeList1 = null;
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool> provinceNoList1 = null;
                //实际上有待寄省份订单的数量
                int billOrderProvinceNoCount = 0;
                //智能识别要寄的
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner> SelectedPartners = null;
                //判断是否是企凡
                bool isQF = false;
                // When the ship template's company code is QFKD, this presenter's own
                // SmartCheckProvinceWithBill works on Bill_order directly. Otherwise
                // LogisticsAddressReachablePresenter checks converted Bill_orders against the ship
                // template.
                if (_billOrderList != null && _billOrderList.Count >= 0 && GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    isQF = true;
                }
                if (isQF)
                {
                    // Both checks return an object array read by position: 0 a string per order, 1
                    // the selected LogisticsPartner per order, 2 a bool per order, 3 an order
                    // list, and 4 the count that decides whether the dialog appears.
                    object[] ret = SmartCheckProvinceWithBill(_billOrderList);
                    ResultNumList1 = ret[0] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, string>;
                    SelectedPartners = ret[1] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner>;
                    provinceNoList1 = ret[2] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool>;
                    OrderCodeList1 = ret[3] as IList<jalrero.PDDOrderPrint.DbEntity.Bill_order>;
                    billOrderProvinceNoCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                }
                else
                {
                    object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> ResultNumList = ret[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> SelectedPartners1 = ret[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>;
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> provinceNoList = ret[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                    OrderCodeList1 = ret[3] as IList<jalrero.PDDOrderPrint.DbEntity.Bill_order>;
                    billOrderProvinceNoCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                    // The Bill_orders-keyed results are mapped back to Bill_order keys.
                    // ResultNumList1 is converted first because the other two conversions receive
                    // it as an argument.
                    ResultNumList1 = ConvertDic(ResultNumList);
                    SelectedPartners = ConvertDic(ResultNumList1, SelectedPartners1);
                    provinceNoList1 = ConvertDic(ResultNumList1, provinceNoList);
                }
               

                // The dialog returns PRINTRIGHT to keep only the orders it marks true and PRINTALL
                // to keep all of them. Any other value ends the whole print with no message.
                if (billOrderProvinceNoCount > 0)
                { 
                    this.ProvincesOrderListView.showView(provinceNoList1, SelectedPartners, ResultNumList1, true);
                    string r = ProvincesOrderListView.ReturnValue;
                    if (r == "PRINTRIGHT")
                    {
                        Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool> returnDic = ProvincesOrderListView.ReturnDic;
                        foreach (var ret1 in returnDic.Keys)
                        {
                            // Orders marked false are removed by matching Id, not by reference.
                            // The break right after Remove stops enumerating _billOrderList just
                            // after it changed; continuing that enumeration would throw.
                            if (!returnDic[ret1])
                            {
                                foreach (var ret2 in _billOrderList)
                                {
                                    if (ret2.Id == ret1.Id)
                                    {
                                        if (returnDic[ret1])
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            _billOrderList.Remove(ret2);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else if (r == "PRINTALL")
                    {

                    }
                    else
                    {
                        return;
                    }
                }
                //判断是否有符合地区规则的订单，如果没有则全部返回可打印的订单
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = OrderCodeList1;
                    return;
                }
            }
            #endregion
            IList<Bill_order> billOrderListNew = new List<Bill_order>();
            foreach (Bill_order orderCode in _billOrderList)
            {
                Bill_order orderInfo = this._orderListService.GetOrder(orderCode.Id);
                if (orderInfo.Islogisticsprinted == 0)
                {
                    billOrderListNew.Add(orderInfo);
                }
            }

            Dictionary<string, string> errorParams = new Dictionary<string, string>();
            // Mode 99 is passed, and the returned list is what continues; printing goes on only if
            // it is non-empty.
            _billOrderList = GatewayDecrypt(_billOrderList, 99, out errorParams);
            //判断财付通拦截的数据
            if (_billOrderList != null && _billOrderList.Count > 0)
            {
                Dictionary<string, IList<Bill_order>> nameInfo = new Dictionary<string, IList<Bill_order>>();
                string excs = string.Empty;
                // AutoCreateLogisticNo, called with true as its third argument, groups the orders
                // by name into nameInfo. Any text in excs means this whole batch is not printed
                // and the text is shown instead.
                nameInfo = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out excs);
                if (string.IsNullOrEmpty(excs))
                {
                    #region 打印单号缓存计时
                        // MLSPrintTime holds comma-separated timestamps in yyyy-MM-dd HH:mm:ss
                        // format; each successful print appends the current time and keeps the
                        // list short.
                        string MLS_PrintTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");    //获取当前临时打印数据

                        string[] mlsPrintArry = MLS_PrintTime.Split(',');

                        // With more than 5 entries the oldest is dropped before appending, so at
                        // most 6 remain: "t1,...,t6" becomes "t2,...,t6,now". With 5 or fewer,
                        // ",now" is appended, so an empty setting becomes ",now" with a blank
                        // first entry that a later drop removes.
                        if (mlsPrintArry.Length > 5|| mlsPrintArry.Length+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                        {
                            bool first = true;

                            MLS_PrintTime = "";

                            // The loop skips the first element and re-adds the rest, each followed
                            // by a comma, so the new time can be appended with no separator.
                            foreach (string mlsTimeArry in mlsPrintArry)        //遍历数组
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                {
                                    MLS_PrintTime += mlsTimeArry + ",";
                                }
                            }

                            MLS_PrintTime = MLS_PrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            MLS_PrintTime = MLS_PrintTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        MLS_PrintTime = MLS_PrintTime.Trim();

                        // As a final cap, a value of 200 or more characters loses everything
                        // before its first comma, and Trim(',') removes the comma that Substring
                        // leaves at the start.
                        if (MLS_PrintTime.Length >= 200)
                        {
                             MLS_PrintTime = MLS_PrintTime.Substring(MLS_PrintTime.IndexOf(',')).Trim(',');
                        }
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLS_PrintTime);
                    #endregion

                    string resultExc = string.Empty;
                    // Prints each group in nameInfo with the current ship template; only after
                    // this call are the orders passed to UpLogisticsNosFunction.
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(nameInfo, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref resultExc);
                    UpLogisticsNosFunction(_billOrderList);
                }
                else
                {
                    // Failed number creation shows the text in the logistics print view; nothing
                    // is printed and no timestamp is recorded.
                    this._logisticsSinglePrintView.ShowMsg(excs);
                }
                // UploadPrintedNums receives the post-decryption order count whether or not number
                // creation succeeded.
                UploadPrintedNums(_billOrderList.Count, true);
            }

        }
        ///<summary>
        ///  物流打印预览
        ///</summary>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            //选择销售员
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            #region 设置到达地
            // Preview repeats the reachability screening of LogisticsPrinted step for step,
            // including the dialog outcomes and early returns. The two copies must change together
            // for print and preview to select the same orders.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, string> ResultNumList1 = null;
                IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> OrderCodeList1 = null;
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool> provinceNoList1 = null;
                //实际上有待寄省份订单的数量
                int billOrderProvinceNoCount = 0;
                //智能识别要寄的
                Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner> SelectedPartners = null;
                //判断是否是企凡
                bool isQF = false;
                if (_billOrderList != null && _billOrderList.Count >= 0 && GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    isQF = true;
                }
                if (isQF)
                {
                    object[] ret = SmartCheckProvinceWithBill(_billOrderList);
                    ResultNumList1 = ret[0] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, string>;
                    SelectedPartners = ret[1] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, LogisticsPartner>;
                    provinceNoList1 = ret[2] as Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool>;
                    OrderCodeList1 = ret[3] as IList<jalrero.PDDOrderPrint.DbEntity.Bill_order>;
                    billOrderProvinceNoCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                }
                else
                {
                    object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> ResultNumList = ret[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> SelectedPartners1 = ret[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>;
                    Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> provinceNoList = ret[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                    OrderCodeList1 = ret[3] as IList<jalrero.PDDOrderPrint.DbEntity.Bill_order>;
                    billOrderProvinceNoCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                    ResultNumList1 = ConvertDic(ResultNumList);
                    SelectedPartners = ConvertDic(ResultNumList1, SelectedPartners1);
                    provinceNoList1 = ConvertDic(ResultNumList1, provinceNoList);
                }
               

                if (billOrderProvinceNoCount > 0)
                {
                    this.ProvincesOrderListView.showView(provinceNoList1, SelectedPartners, ResultNumList1, true);
                    string r = ProvincesOrderListView.ReturnValue;
                    if (r == "PRINTRIGHT")
                    {
                        
                        Dictionary<jalrero.PDDOrderPrint.DbEntity.Bill_order, bool> returnDic = ProvincesOrderListView.ReturnDic;
                        foreach (var ret2 in returnDic.Keys)
                        {
                            if(!returnDic[ret2])
                            {
                                foreach (var ret1 in _billOrderList)
                                {
                                    if (ret1.Id == ret2.Id)
                                    {
                                        if (returnDic[ret2])
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            _billOrderList.Remove(ret1);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                    else if (r == "PRINTALL")
                    {

                    }
                    else
                    {
                        return;
                    }
                }
                //判断是否有符合地区规则的订单，如果没有则全部返回可打印的订单
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = OrderCodeList1;
                    return;
                }
            }
            #endregion

            //判断财付通拦截的数据
            Dictionary<string, string> errorParams = new Dictionary<string, string>();
            // Preview skips the timestamp record, and its call to AutoCreateLogisticNo passes
            // false as the third argument.
            _billOrderList = GatewayDecrypt(_billOrderList, 99, out errorParams);
            if (_billOrderList != null && _billOrderList.Count > 0)
            {
                Dictionary<string, IList<Bill_order>> nameInfo = new Dictionary<string, IList<Bill_order>>();
                string excs = string.Empty;
                nameInfo = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out excs);

                if (string.IsNullOrEmpty(excs))
                {
                    // isLogisticsAndDelivery chooses which grid shows the generated groups: the
                    // combined delivery-and-logistics view or the logistics-only view. The preview
                    // service call follows in either case.
                    if (isLogisticsAndDelivery)
                    {
                        this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(nameInfo);
                    }
                    else
                    {
                        this.LogisticsSinglePrintView.RefDataGrid(nameInfo);
                    }

                    string resultExc = string.Empty;
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(nameInfo, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref resultExc);
                }
                else
                {
                    // Errors go to _logisticsSinglePrintView even when the combined view started
                    // the preview.
                    this._logisticsSinglePrintView.ShowMsg(excs);
                }
            }    
        }
    }
}
