/*
 * Runs the checks and set-up steps of the order-print window before waybills are printed. It picks
 * a single- or multi-printer delivery view, fills logistics numbers into orders and saves them. A
 * smart check flags orders whose seller remark, buyer message, province or courier outlet data
 * disagree with the selected shipping template. That check splits the orders over up to three
 * background threads, which write into shared dictionaries and then signal ManualResetEvents,
 * while the caller blocks on those events behind a progress bar and gets the dictionaries back as
 * an object array. The file also probes a native printer-manager library through a local WebSocket
 * address, and gathers delivery messages shop by shop, passing the remaining orders on from one
 * waybill type to the next.
 */
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IView;
using jalrero.PDDOrderPrint.DbEntity;
using System.Threading;
using jalrero.PDDOrderPrint.View;
using PDD.Api.Response.PDD_PrintData;
using PDD.Api.Response.PDD_Order;
using PDD.Api.Response;
using System.Windows.Forms;
using System.Drawing;
using PDD.Api.Request;
using PDD.Api;
using jalrero.PDDOrderPrint.Common;
using jalrero.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Runtime.InteropServices;
using jalrero.Common.Common;
using Renrafen.CommonUtil;
using jalrero.Common.Http;
using Renrafen.ToolBox.Printer;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.ToolBox.Common.SmsTmp.IService;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.Common.GetLogisticsInfo.Service;
using Top.Api.Domain;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.PDDOrderPrint.Common.CaiNiao;
using Newtonsoft.Json;
using jalrero.PDDOrderPrint.Common.RestSharp;
using Renrafen.ToolBox.Common.SmsTmp;
using Jalrero.OrderCommon.SubPlatformModule.IService;
using jalrero.PDDOrderPrint.Common.NewPrintInteraction;
using jalrero.PDDOrderPrint.Common.Print;
using jalrero.PDDOrderPrint.Common.BaiActivity;
using jalrero.PDDOrderPrint.Common.JD;
using jalrero.PDDOrderPrint.Common.JD.Response;

namespace jalrero.PDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 启动视图
        /// <summary>
        /// 打印客户端-快递信息打印
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // The print set is read after the print-set presenter starts, and when none is
            // returned neither delivery view is opened. With multi-printer enabled, the single
            // view is only hidden and kept. The plurality view is hidden and dropped, so
            // StartDeliveryAndLogisticsPluralityView builds it again for the new orders. The else
            // branch does the same with the roles swapped.
            PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();

            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                    }

                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }

                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }

                else
                {
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                    }

                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }

                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// 统计快递单打印张数
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            // Only logistics counts are reported; with isLogistics false nothing is uploaded. The
            // count is passed as both the first and the second number, with 0 as the third, and
            // stamped with the local time.
            string name = string.Format("");

            if (isLogistics)
            {
                name = "打印快递单数量";
                ToolServer.RenrafenData.UploadFunDataNum("PDDOrderPrint", name, nums, nums, 0, DateTime.Now);
            }
        }

        #region 物流打印8.17
        /// <summary>
        /// 根据id获取shop
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            // Shop and system-image lookups are passed straight to the single-logistics service,
            // and their results are returned as they are.
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }
        #endregion

        /// <summary>
        /// Creates logistics numbers for the orders, then copies the six logistics and print fields
        /// of each successful order onto a copy loaded by id and saves that copy, so the order's
        /// other fields keep their stored values. Saving happens for every returned order even when
        /// the error log is not empty; only the view update waits for an empty log. The error log
        /// is returned, and it is empty when nothing failed.
        /// </summary>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> autoCreateSuccessOrder = new Dictionary<string, IList<Bill_order>>();
            string erroLog = string.Empty;
            // The third argument is false here and in SetPrintInfoView. The result maps each key
            // to the orders that were given numbers, and erroLog receives the failure text.
            autoCreateSuccessOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false, out erroLog);
            foreach (var key in autoCreateSuccessOrder.Keys)
            {
                foreach (Bill_order order in autoCreateSuccessOrder[key])
                {
                    //保存物流信息
                    Bill_order order_saveInfo = _orderListService.GetOrder(order.Id);
                    order_saveInfo.Logisticsno = order.Logisticsno;
                    order_saveInfo.Logisticscompany = order.Logisticscompany;
                    order_saveInfo.Deliveryprintno = order.Deliveryprintno;
                    order_saveInfo.Logisticsprinter = order.Logisticsprinter;
                    order_saveInfo.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    order_saveInfo.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(order_saveInfo);
                }
            }
            // On success the print-set dialog closes and the multi-printer grid is refreshed with
            // the new numbers.
            if (string.IsNullOrEmpty(erroLog))
            {
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(autoCreateSuccessOrder);
            }
            return erroLog;
        }

        /// <summary>
        /// Same create-and-save steps as SetPrintInfo, but on success it refreshes the grid of
        /// LogisticsPrintSetView itself and leaves that view open.
        /// </summary>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> autoCreateSuccessOrder = new Dictionary<string, IList<Bill_order>>();
            string erroLog = string.Empty;
            autoCreateSuccessOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false, out erroLog);
            foreach (var key in autoCreateSuccessOrder.Keys)
            {
                foreach (Bill_order order in autoCreateSuccessOrder[key])
                {
                    //保存物流信息
                    Bill_order order_saveInfo = _orderListService.GetOrder(order.Id);
                    order_saveInfo.Logisticsno = order.Logisticsno;
                    order_saveInfo.Logisticscompany = order.Logisticscompany;
                    order_saveInfo.Deliveryprintno = order.Deliveryprintno;
                    order_saveInfo.Logisticsprinter = order.Logisticsprinter;
                    order_saveInfo.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    order_saveInfo.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(order_saveInfo);
                }
            }
            if (string.IsNullOrEmpty(erroLog))
            {
                LogisticsPrintSetView.RefDataGrid(autoCreateSuccessOrder);

            }
            return erroLog;
        }
        /// <summary>
        /// This check and the two after it return their presenter's Check message unchanged.
        /// </summary>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }
        public string CheckShipTmpAndLogisticNo()
        {
            return ShipTmpAndLogisticNoPresenter.Check();
        }

        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        /// <summary>
        /// Opens template management on the invoice template currently chosen in the
        /// printer-and-template presenter.
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }
        #endregion

        /// <summary>
        /// Delegates to the shipping-template presenter with the same isUnite flag.
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        #region 验证省份、卖家备注、买家留言、模板是否正常
        /// <summary>
        /// Returns true when the template has no province list, or when any ';'-separated province
        /// name occurs anywhere in Address. Example: with the list "A;B", an address containing B
        /// gives true on the second name, and an address with neither gives false. The match is a
        /// plain substring search, so a name found inside a longer place name also counts.
        /// </summary>
        private bool CheckProvinces(int tempId, string Address)
        {
            string provincesName = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(provincesName)) return true;
            string[] pNames = provincesName.Split(';');
            foreach (string pName in pNames)
            {
                if (Address.IndexOf(pName) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects the system courier codes of every ship company whose name, cut to its first two
        /// characters, appears in the remark. A four-character company name is searched only by its
        /// first two characters, while names of one or two characters are searched whole. Companies
        /// that ConvertShipCompanyBySysId maps to null under system 1 are left out, so the list can
        /// be empty even when names match.
        /// </summary>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> expressList = new List<string>();
            foreach (Sys_shipCompany item in ToolServer.BaseData.GetShipCompanyList())
            {
                string expressCompanyName = "";
                if (item.Name.Length > 2)
                {
                    expressCompanyName = item.Name.Substring(0, 2);
                }
                else
                {
                    expressCompanyName = item.Name;
                }
                if (remark.IndexOf(expressCompanyName) >= 0)
                {
                    Sys_sysShipCompany sysShipComany = ToolServer.BaseData.ConvertShipCompanyBySysId(item.Id, 1);
                    if (sysShipComany != null)
                        expressList.Add(sysShipComany.Value);
                }
            }
            return expressList;
        }
        #endregion
        #region 智能检测新加的
        /// <summary>
        /// Runs SmartCheckProvince behind a progress bar titled with the check name and casts the
        /// result back to object[]. Callers read the array by position, as laid out in
        /// SmartCheckProvince.
        /// </summary>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            return ExcuteUseProgessBar.Excute("智能检测", SmartCheckProvince, _billOrderList) as object[];
        }
        /// <summary>
        /// Returns an array of five items: reasons, logistics info, the pass map, clones of the
        /// input orders, and the reason count. The clones are taken before any thread starts, so
        /// they hold the orders as passed in. All three workers share the same three dictionaries.
        /// An order enters the reasons map only when at least one check fails, so the last item is
        /// the number of flagged orders.
        /// </summary>
        private object[] SmartCheckProvince(params object[] parms)
        {
            // _waits is a field that is reset on each call. It holds one event per started worker,
            // and the wait below blocks on it.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> orignalList = new List<Bill_order>();
            orignalList.Clear();
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                orignalList.Add(_billOrderList[i].Clone());
            }
            Dictionary<Bill_order, bool> DicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, LogisticsPartner> DicInfo = new Dictionary<Bill_order, LogisticsPartner>();
            Dictionary<Bill_order, string> DicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;
            SmartCheckEntity sCE1 = new SmartCheckEntity();
            SmartCheckEntity sCE2 = new SmartCheckEntity();
            SmartCheckEntity sCE3 = new SmartCheckEntity();
            IList<Bill_order> _billOrderList1 = new List<Bill_order>();
            IList<Bill_order> _billOrderList2 = new List<Bill_order>();
            IList<Bill_order> _billOrderList3 = new List<Bill_order>();
            // Orders are dealt out round-robin by index. With 7 orders, list 1 gets indices 0, 3
            // and 6, list 2 gets 1 and 4, and list 3 gets 2 and 5.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    _billOrderList1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    _billOrderList2.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    _billOrderList3.Add(_billOrderList[i]);
                }
            }
            // A worker and its event are created only for a non-empty sublist, so 1 order starts
            // one thread and 0 orders start none. Each thread receives a one-entry dictionary that
            // pairs its event with its entity.
            if (_billOrderList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dicqueue1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent queue1 = new ManualResetEvent(false);
                _waits.Add(queue1);
                sCE1.billOrderList = _billOrderList1;
                sCE1.DicList = DicList;
                sCE1.DicInfo = DicInfo;
                sCE1.DicReason = DicReason;
                sCE1.wrongNums = wrongNums;
                Dicqueue1.Add(queue1, sCE1);
                Thread p1 = new Thread(this.SmartCheck);
                p1.IsBackground = true;
                p1.Start(Dicqueue1);
            }
            if (_billOrderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dicqueue2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent queue2 = new ManualResetEvent(false);
                _waits.Add(queue2);
                sCE2.billOrderList = _billOrderList2;
                sCE2.DicList = DicList;
                sCE2.DicInfo = DicInfo;
                sCE2.DicReason = DicReason;
                sCE2.wrongNums = wrongNums;
                Dicqueue2.Add(queue2, sCE2);
                Thread p2 = new Thread(this.SmartCheck);
                p2.IsBackground = true;
                p2.Start(Dicqueue2);
            }
            if (_billOrderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> Dicqueue3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent queue3 = new ManualResetEvent(false);
                _waits.Add(queue3);
                sCE3.billOrderList = _billOrderList3;
                sCE3.DicList = DicList;
                sCE3.DicInfo = DicInfo;
                sCE3.DicReason = DicReason;
                sCE3.wrongNums = wrongNums;
                Dicqueue3.Add(queue3, sCE3);
                Thread p3 = new Thread(this.SmartCheck);
                p3.IsBackground = true;
                p3.Start(Dicqueue3);
            }
            // With no orders there is nothing to wait for, and the empty dictionaries are
            // returned. Otherwise this blocks until every started worker has set its event, so the
            // dictionaries are complete when they are read.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            return new object[] { DicReason, DicInfo, DicList, orignalList, DicReason.Count };
        }

        /// <summary>
        /// 分批等待
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {

            // WaitHandle.WaitAll accepts at most 64 handles, so lists of 64 or more are waited on
            // in batches of 64, then the remainder. Example: 130 handles give tClosed = 2, batches
            // of 64 under keys 0 and 1, and the last 2 handles under key 3. The batches are waited
            // on in turn, so the method returns only after all handles are set. SmartCheckProvince
            // passes at most three handles, which takes the single WaitAll in the else branch.
            Dictionary<int, List<EventWaitHandle>> maxData = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int tClosed = waits.Count / 64;
                int ClosedLeftCount = 0;
                for (int i = 0; i < tClosed; i++)
                {
                    List<EventWaitHandle> closedList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < ((i + 1) * 64); k++)
                    {
                        closedList.Add(waits[k]);
                        j++;
                    }
                    maxData.Add(i, closedList);
                }
                if (waits.Count % 64 > 0)
                {
                    ClosedLeftCount = waits.Count - (tClosed * 64);
                }
                if (ClosedLeftCount > 0)
                {
                    List<EventWaitHandle> ClosedList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = 0; k < ClosedLeftCount; k++)
                    {
                        ClosedList.Add(waits[(tClosed * 64) + k]);
                        j++;
                    }
                    maxData.Add(tClosed + 1, ClosedList);
                }

                foreach (var item in maxData)
                {
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle[] waitsArray = item.Value.ToArray();
                        WaitHandle.WaitAll(waitsArray);
                    }
                }
            }
            else
            {
                EventWaitHandle[] waitsArray = waits.ToArray();
                WaitHandle.WaitAll(waitsArray);
            }
        }
        /// <summary>
        /// 多线程智能检测
        /// </summary>
        private void SmartCheck(object item)
        {
            // Each dictionary built in SmartCheckProvince holds one entry, so this body runs once
            // per thread. Each thread has its own order list, but DicList, DicInfo and DicReason
            // are the same objects in every thread.
            foreach (var kv in item as Dictionary<EventWaitHandle, SmartCheckEntity>)
            {
                SmartCheckEntity sCE = kv.Value;
                IList<Bill_order> _billOrderList = sCE.billOrderList;
                Dictionary<Bill_order, bool> DicList = sCE.DicList;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = sCE.DicInfo;
                Dictionary<Bill_order, string> DicReason = sCE.DicReason;
                try
                {
                // The lock on the shared DicList covers the whole loop, including each
                // CheckLogistics call. The workers' loops therefore run one after another rather
                // than side by side, and every write to the three shared dictionaries happens
                // under this lock.
                lock (DicList)
                for (int i = 0; i < _billOrderList.Count; i++)
                {
                    #region 备注和配置不匹配
                    // A seller remark that names one or more couriers fails the order when none of
                    // them is the current shipping template's courier; a remark naming no courier
                    // passes. A failure sets the order to false and adds or appends the
                    // seller-remark reason, so one order can gather several reasons joined by
                    // commas.
                    IList<string> lstRemark = CheckRemark(_billOrderList[i].Orderremark);

                    if (lstRemark != null && lstRemark.Count > 0 && !lstRemark.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        if (!DicList.ContainsKey(_billOrderList[i]))
                        {
                            DicList.Add(_billOrderList[i], false);
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自卖家备注");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自卖家备注";
                            }
                        }
                        else
                        {
                            DicList[_billOrderList[i]] = false;
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自卖家备注");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自卖家备注";
                            }
                        }
                    }

                    // The buyer message goes through the same courier test, and its reason text is
                    // appended after any seller-remark reason.
                    IList<string> lstBuyerRemark = CheckRemark(_billOrderList[i].Buyermessage);

                    if (lstBuyerRemark != null && lstBuyerRemark.Count > 0 && !lstBuyerRemark.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        if (!DicList.ContainsKey(_billOrderList[i]))
                        {
                            DicList.Add(_billOrderList[i], false);
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自买家留言");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自买家留言";
                            }
                        }
                        else
                        {
                            DicList[_billOrderList[i]] = false;
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自买家留言");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自买家留言";
                            }
                        }
                    }
                    #endregion

                    #region 模板非默认模板
                    //根据模板 获取省份信息 若匹配则默认
                    bool isdefault = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, _billOrderList[i].Receiverdistrict);
                    // An address outside the template's provinces fails the order with the
                    // province reason. A match adds true only when the order is not yet in
                    // DicList, so a false set by the remark checks above is kept. Either way, the
                    // order is in DicList after this step.
                    if (!isdefault)
                    {
                        if (!DicList.ContainsKey(_billOrderList[i]))
                        {
                            DicList.Add(_billOrderList[i], false);
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            DicList[_billOrderList[i]] = false;
                            if (!DicReason.ContainsKey(_billOrderList[i]))
                            {
                                DicReason.Add(_billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[_billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        if (!DicList.ContainsKey(_billOrderList[i]))
                        {
                            DicList.Add(_billOrderList[i], true);
                        }
                    }
                    #endregion
                    //否则查询面单是否可用
                    //调用logictis查询
                    if (_billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The outlet check runs only for orders with a nonzero district id, and
                        // only when the template's courier code is one of the listed codes. Other
                        // orders keep the result from the checks above.
                        string logisticsCompany = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);

                        if (logisticsCompany == "EMS" || logisticsCompany == "HTKY" || logisticsCompany == "QFKD" || logisticsCompany == "EYB" || logisticsCompany == "YTO" || logisticsCompany == "ZTO" || logisticsCompany == "SF" || logisticsCompany == "TTKDEX" || logisticsCompany == "YUNDA" || logisticsCompany == "GTO")
                        {
                            // A null result fails the order with the outlet-query reason. A
                            // non-null result is stored in DicInfo whatever the province outcome,
                            // but its uncovered-area remark is compared with the address only when
                            // the province check passed.
                            LogisticsPartner logistics = CheckLogistics(_billOrderList[i]);
                            if (logistics != null)
                            {
                                DicInfo.Add(_billOrderList[i], logistics);
                                if (isdefault)
                                {
                                    // An empty remark means there is no uncovered area. The order
                                    // keeps the result already entered for it in DicList.
                                    if (string.IsNullOrEmpty(logistics.UncoverRemark))
                                    {
                                        if (!DicList.ContainsKey(_billOrderList[i]))
                                        {
                                            DicList.Add(_billOrderList[i], true);
                                        }
                                    }
                                    else
                                    {
                                        // A remark holding a full or half-width comma or '、' after
                                        // its first character is read as a list. '，' and '、' are
                                        // normalised to ',' before splitting, empty parts are
                                        // ignored, and any part found in the street address fails
                                        // the order.
                                        if (logistics.UncoverRemark.IndexOf(",") > 0 || logistics.UncoverRemark.IndexOf("，") > 0 || logistics.UncoverRemark.IndexOf("、") > 0)
                                        {
                                            string value = string.Empty;
                                            foreach (string items in logistics.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(','))
                                            {
                                                // A matching part sets the order to false and
                                                // records the outlet reason. On the path where the
                                                // order is already in DicList, which the province
                                                // step ensures, the scan breaks at that first match.
                                                if (!string.IsNullOrEmpty(items) && _billOrderList[i].Receiverstreetaddress.IndexOf(items) >= 0)
                                                {
                                                    if (!DicList.ContainsKey(_billOrderList[i]))
                                                    {
                                                        DicList.Add(_billOrderList[i], false);
                                                        if (!DicReason.ContainsKey(_billOrderList[i]))
                                                        {
                                                            DicReason.Add(_billOrderList[i], "来自网点查询");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        DicList[_billOrderList[i]] = false;
                                                        if (!DicReason.ContainsKey(_billOrderList[i]))
                                                        {
                                                            DicReason.Add(_billOrderList[i], "来自网点查询");
                                                            break;
                                                        }
                                                        DicReason[_billOrderList[i]] += ", 来自网点查询";
                                                        break;
                                                    }
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // A remark without separators is searched for whole in
                                            // the street address, and the literal remark 无 is
                                            // never treated as an area.
                                            if (_billOrderList[i].Receiverstreetaddress.IndexOf(logistics.UncoverRemark) >= 0 && logistics.UncoverRemark != "无")
                                            {
                                                if (!DicList.ContainsKey(_billOrderList[i]))
                                                {
                                                    DicList.Add(_billOrderList[i], false);
                                                    if (!DicReason.ContainsKey(_billOrderList[i]))
                                                    {
                                                        DicReason.Add(_billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[_billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                                else
                                                {
                                                    DicList[_billOrderList[i]] = false;
                                                    if (!DicReason.ContainsKey(_billOrderList[i]))
                                                    {
                                                        DicReason.Add(_billOrderList[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        DicReason[_billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // When a listed courier returns no outlet information, the order
                                // fails with the outlet-query reason, whatever the earlier checks
                                // gave.
                                if (!DicList.ContainsKey(_billOrderList[i]))
                                {
                                    DicList.Add(_billOrderList[i], false);
                                    if (!DicReason.ContainsKey(_billOrderList[i]))
                                    {
                                        DicReason.Add(_billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[_billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    DicList[_billOrderList[i]] = false;
                                    if (!DicReason.ContainsKey(_billOrderList[i]))
                                    {
                                        DicReason.Add(_billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[_billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // Any exception from the loop is logged here and ends the check for this
                    // worker's remaining orders. Orders already checked keep their entries.
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                // Set runs after the catch, so the thread waiting in WaitAllThreadListClose is
                // released even when this worker's check threw.
                kv.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Opens the add-shop flow for system id 1; ShowJDShop below does the same for system id 9.
        /// </summary>
        public void CreatNewShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new int[] { 1 });
        }

        public void ShowJDShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new int[] { 9 });
        }

        /// <summary>
        /// The lookup by order codes is handed to the order-list presenter unchanged.
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }
        #endregion
        #region 检测是否加载面单插件

        /// <param name="toolName">jdtool:京东吧工具打印 pddtool:拼多多工具打印</param>
        public bool CheckIsExit(string toolName)
        {
            // Loads PrinterManager.dll from the Tool\ORDERCOMMON folder under the application
            // directory, calls its initPrinterManager with a local WebSocket address, then calls
            // closePrinterManager. It returns true only when both calls return 0. After a
            // successful load, the library is freed before each return. A missing library or entry
            // point gives false rather than an exception.
            bool isExit = true;
            int intReturn = -1;
            IntPtr hMoudle;
            try
            {
                hMoudle = LoadLibrary(Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                throw;
            }

            if (hMoudle == IntPtr.Zero) return false;

            IntPtr value = GetProcAddress(hMoudle, "initPrinterManager");
            if (value == IntPtr.Zero) { FreeLibrary(hMoudle); return false; }
            //定义InitPrinterManager函数的Delegate（功能类似于C语言的函数指针）

            InitPrinterManager  InitPrinterManager1 = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(value, typeof(InitPrinterManager));

            //在这里正式调用Dll里的InitPrinterManager方法。
            string addrss = string.Empty;
            // The port depends on PddCheck.GetPddShow and toolName. When it reports true, an empty
            // toolName or "pddtool" uses port 5000 and any other name uses 13528. When it reports
            // false, 13528 is used for every toolName.
            if (PddCheck.GetPddShow())
            {
                if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    addrss = "ws://127.0.0.1:5000";
                }
                else
                {
                    addrss = "ws://127.0.0.1:13528";
                }
            }
            else
            {
                addrss = "ws://127.0.0.1:13528";
            }

            // The address is passed to the native side as a char array. A nonzero result marks the
            // component as absent, but the close call below is still made.
            intReturn = InitPrinterManager1(addrss.ToCharArray());

            if (intReturn != 0) isExit = false;


            IntPtr value1 = GetProcAddress(hMoudle, "closePrinterManager");
            if (value1 == IntPtr.Zero) { FreeLibrary(hMoudle); return false; }
            //定义ClosePrinterManager函数的Delegate（功能类似于C语言的函数指针）
            ClosePrinterManager ClosePrinterManager1 = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(value1, typeof(ClosePrinterManager));
            // An exception from the close call also marks the component absent, and the library is
            // freed after this either way.
            try
            {   //在这里正式调用Dll里的ClosePrinterManager方法。
                intReturn = ClosePrinterManager1();

            }
            catch (Exception)
            {
                isExit = false;
            }
            if (intReturn != 0) isExit = false;
            FreeLibrary(hMoudle);
            return isExit;
        }

        #endregion

        #region 快递单打印无界限
        /// <summary>
        /// 获取订单信息
        /// </summary>
        public IList<string> GetNoDeliveryOrder(Dictionary<int, IList<Bill_order>> dicOrderList)
        {
            // For each dictionary entry, IsBuyService is called with the entry's key and each
            // shop's id to list the waybill types subscribed for that shop. Shops of system id 1
            // are tried first, and shops of system id 11 are tried only when there are none.
            // Messages from GetDeliveryMessage are gathered into one list and returned; a null or
            // empty dictionary gives an empty list.
            IList<string> noDeleverList = new List<string>();
            if (dicOrderList != null && dicOrderList.Count > 0)
            {
                foreach (KeyValuePair<int, IList<Bill_order>> item in dicOrderList)
                {
                    IList<Bill_order> listOrder = item.Value;
                    IList<Sys_shop>  dzmdList = ToolServer.ShopData.GetShopsBySys(new int[] { 1 });
                    List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> wayBill = null;
                    if (dzmdList != null && dzmdList.Count > 0)
                    {
                        foreach (Sys_shop dzmd in dzmdList)
                        {
                            // listOrder carries over between waybill types and between shops.
                            // After each GetDeliveryMessage call it becomes the orders returned
                            // through noBuyOrder, so the next type or shop sees only those.
                            // Example: if the first call returns 4 of 10 orders through
                            // noBuyOrder, the second type is asked about those 4.
                            wayBill = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Key, dzmd.Id);
                            IList<Bill_order> noBuyOrder = new List<Bill_order>();

                            //存在已购买的单据类型
                            if (wayBill != null && wayBill.Count > 0)
                            {
                                foreach (var wbItem in wayBill)
                                {
                                    string cpCode = wbItem.CpCode;
                                    //2 获取物流面单已上传的未打印的单据
                                    IList<string> dzmInfo = GetDeliveryMessage(cpCode, listOrder, dzmd.Id, out noBuyOrder);
                                    if (dzmInfo != null && dzmInfo.Count > 0)
                                    {
                                        foreach (string items in dzmInfo)
                                        {
                                            noDeleverList.Add(items);
                                        }
                                    }
                                    // A null or empty noBuyOrder ends the type loop, and the
                                    // checks after that loop then end the shop loop, so no further
                                    // shop is queried for this entry. A shop with no subscribed
                                    // types is passed over without these checks.
                                    if (noBuyOrder == null || noBuyOrder.Count <= 0)
                                    {
                                        break;
                                    }
                                    listOrder = noBuyOrder;
                                }
                                if (noBuyOrder == null)
                                {
                                    break;
                                }
                                if (noBuyOrder.Count < 1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else//没有拼多多电子面单，尝试取菜鸟电子面单类型
                    {
                        IList<Sys_shop> dzdpList = ToolServer.ShopData.GetShopsBySys(new int[] { 11 });
                        // When neither system 1 nor system 11 has a shop, the method returns at
                        // once with the messages gathered so far, and later dictionary entries are
                        // not examined.
                        if (dzdpList == null || dzdpList.Count <= 0) return noDeleverList;
                        foreach (Sys_shop dz in dzdpList)
                        {
                            wayBill = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Key, dz.Id);//获取菜鸟电子面单类型
                            IList<Bill_order> noBuyOrder = new List<Bill_order>();

                            //存在已购买的单据类型
                            if (wayBill != null && wayBill.Count > 0)
                            {
                                // The same type-by-type and shop-by-shop walk as above, run over
                                // the system 11 shops.
                                foreach (var wbItem in wayBill)
                                {
                                    string cpCode = wbItem.CpCode;
                                    //2 获取物流面单已上传的未打印的单据
                                    IList<string> dzmInfo = GetDeliveryMessage(cpCode, listOrder, dz.Id, out noBuyOrder);
                                    if (dzmInfo != null && dzmInfo.Count > 0)
                                    {
                                        foreach (string items in dzmInfo)
                                        {
                                            noDeleverList.Add(items);
                                        }
                                    }
                                    if (noBuyOrder == null || noBuyOrder.Count <= 0)
                                    {
                                        break;
                                    }
                                    listOrder = noBuyOrder;
                                }
                                if (noBuyOrder == null)
                                {
                                    break;
                                }
                                if (noBuyOrder.Count < 1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return noDeleverList;
        }
        #endregion
    }
}
