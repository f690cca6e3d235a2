/*
 * Decides whether orders can ship with the courier of the current ship template, converts orders
 * between the Bill_order and Bill_orders shapes, checks that a native print component starts and
 * stops, and runs the waybill print flow. SmartCheck runs per worker thread, fills shared status,
 * network and reason dictionaries, and signals a wait handle that WaitAllThreadListClose blocks on
 * in groups. TMSPrint saves and decrypts the orders and runs the assignment check with a user
 * confirmation step. It then groups the orders by logistics company, converts them to Bill_orders,
 * requests waybill numbers, copies the results back onto the Bill_order objects, reports failures
 * and refreshes the single or batch print views. ShipTmpAndLogisticNoPresenter.ShipTemplate
 * supplies the courier and template that every check and print step reads.
 */
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Top.Api.Request;
using Top.Api.Response;
using TopSdk.Request;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IView;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using System.Web;
using BeltaRel2.Utils;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.View.ExpressPrint;
using SDK.SDK.FQSDK;
using SDK.SDK.BSSDK;
using SDK.SDK.ANSDK;
using SDK.SDK.YTOSDK;
using SDK.SDK.ZTOSDK;
using SDK.SDK.YunDaSDK;
using System.Security.Cryptography;

namespace jalrero.KSOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Blocks the caller until every handle in the list is signalled, waiting on blocks of at
        /// most 64 handles, because WaitHandle.WaitAll accepts no more than 64 handles per call.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // Maps a group label to the handles in that group; only the values matter to the wait
            // loop below.
            Dictionary<int, List<EventWaitHandle>> dicList = new Dictionary<int, List<System.Threading.EventWaitHandle>>();

            // Lists of 64 or more handles take the grouped path; shorter lists go to a single
            // WaitAll call in the else branch.
            if (waits.Count / 64 > 0)
            {
                // Example: 150 handles give groupNum 2, so blocks 0 to 63 and 64 to 127 are built
                // here, and the 22 left over (128 to 149) form a remainder block below; exactly 64
                // handles give one full block and no remainder.
                int groupNum = waits.Count / 64;
                int groupNumRemainder = 0;
                for (int i = 0; i < groupNum; i++)
                {
                    List<EventWaitHandle> insideList = new List<System.Threading.EventWaitHandle>();
                    int countInside = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        insideList.Add(waits[j]);
                        countInside++;
                    }
                    dicList.Add(i, insideList);
                }
                // The remainder is the handles past the last full block of 64, and is zero when
                // the count is an exact multiple.
                if (waits.Count % 64 > 0)
                    groupNumRemainder = waits.Count - (groupNum * 64);
                if (groupNumRemainder > 0)
                {
                    List<EventWaitHandle> insideList = new List<System.Threading.EventWaitHandle>();
                    int countInside = 0;
                    for (int k = 0; k < groupNumRemainder; k++)
                    {
                        insideList.Add(waits[(groupNum * 64) + k]);
                        countInside++;
                    }
                    // The key is only a label; the loop below walks every value whatever its key,
                    // so skipping the label groupNum leaves no handle out.
                    dicList.Add(groupNum + 1, insideList);
                }
                // Blocks are waited on one after another, so the method returns only after all
                // blocks, and therefore all handles, are signalled.
                foreach (var item in dicList)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] whListInside = item.Value.ToArray();
                        WaitHandle.WaitAll(whListInside);
                    }
                }
            }
            else
            {
                WaitHandle[] whListInside = waits.ToArray();
                WaitHandle.WaitAll(whListInside);
            }
        }

        /// <summary>
        /// 智能分单
        /// </summary>
        /// <param name="item"></param>
        private void SmartCheck(object item)
        {
            // The argument arrives as object so that it can serve as a thread-start parameter;
            // each entry pairs the handle to signal with the entity whose dictionaries this thread
            // fills.
            foreach (var subItem in item as Dictionary<EventWaitHandle, SmartCheckEntity>)
            {
                SmartCheckEntity subSmartCheckEntity = subItem.Value as SmartCheckEntity;
                IList<Bill_order> billOrderList = subSmartCheckEntity.billOrderList;
                // Maps an order to true when it passed every check and to false when any check
                // failed. Later passes only add true for orders not yet present, so a false is
                // never turned back to true within this method.
                Dictionary<Bill_order, Boolean> dicList = subSmartCheckEntity.DicList;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = subSmartCheckEntity.DicInfo;
                // Collects the reasons an order was marked false, joined with ", " when more than
                // one check fails.
                Dictionary<Bill_order, string> dicReason = subSmartCheckEntity.DicReason;

                try
                {
                // The lock on dicList is held for the whole loop, so threads handed the same
                // dictionary run their loops one at a time rather than interleaving writes.
                lock (dicList)
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    // CheckRemark yields courier codes found in the seller remark. A null or empty
                    // result leaves the order untouched, and a list that holds the template's
                    // courier code is skipped as well.
                    IList<string> sellerOrSmall = CheckRemark(billOrderList[i].Orderremark);
                    if (sellerOrSmall != null && sellerOrSmall.Count > 0 && !sellerOrSmall.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))//包含跳过
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);

                            // Example: an order with a conflicting seller remark and an uncovered
                            // province ends with reason "来自卖家备注, 来自省份默认快递" and status false.
                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自卖家备注");
                            else
                                dicReason[billOrderList[i]] += ", 来自卖家备注";
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;

                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自卖家备注");
                            else
                                dicReason[billOrderList[i]] += ", 来自卖家备注";
                        }
                    }
                    // The buyer message gets the same rule as the seller remark, but with its own
                    // reason text.
                    IList<string> buyerMsg = CheckRemark(billOrderList[i].Buyermessage);
                    if (buyerMsg != null && buyerMsg.Count > 0 && !buyerMsg.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))//包含跳过
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);

                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自买家留言");
                            else
                                dicReason[billOrderList[i]] += ", 来自买家留言";
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;

                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自买家留言");
                            else
                                dicReason[billOrderList[i]] += ", 来自买家留言";
                        }
                    }
                    // CheckProvinces tests whether the template, identified by its Id, reaches the
                    // order's receiver district. The result is kept in IsProvincesHave, because
                    // the network check below uses it again.
                    Boolean IsProvincesHave = CheckProvinces(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, billOrderList[i].Receiverdistrict);
                    if (!IsProvincesHave)
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);

                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自省份默认快递");
                            else
                                dicReason[billOrderList[i]] += ", 来自省份默认快递";
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;

                            if (!dicReason.ContainsKey(billOrderList[i]))
                                dicReason.Add(billOrderList[i], "来自省份默认快递");
                            else
                                dicReason[billOrderList[i]] += ", 来自省份默认快递";
                        }

                    }
                    else
                    {
                        // Passing the province check adds true only when the order has no entry
                        // yet, so a false already set by the remark checks stays false.
                        if (!dicList.ContainsKey(billOrderList[i]))
                            dicList.Add(billOrderList[i], true);
                    }
                    // The network lookup runs only for orders with a non-zero district id, and
                    // only when the template's courier code is one of the listed codes; every
                    // other courier skips it.
                    if (billOrderList[i].Receiverdistrictid != 0 && (this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "EMS" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "GTO" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "HTKY" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "FAST" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "UC" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "EYB" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "YTO" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "ZJS" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "ZTO" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "SF" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "TTKDEX" || this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "YUNDA"))
                    {
                        // A null result means no reachable network was found for this order, and
                        // the else branch below marks the order false.
                        Top.Api.Domain.LogisticsPartner res = CheckLogistics(billOrderList[i]);
                        if (res != null)
                        {
                            // Dictionary.Add throws for a key that already exists, which ends this
                            // entry's loop through the catch below. Each order may therefore
                            // appear only once in billOrderList.
                            dicInfo.Add(billOrderList[i], res);//包含进省份赋值网点
                            if (IsProvincesHave)
                            {
                                // The uncovered-area text is applied only to orders that passed
                                // the province check; an empty text means the network covers the
                                // whole address.
                                if (string.IsNullOrEmpty(res.UncoverRemark))
                                {
                                    if (!dicList.ContainsKey(billOrderList[i]))
                                        dicList.Add(billOrderList[i], true);
                                }
                                else
                                {
                                    // The text is treated as a list when it contains an ASCII
                                    // comma, a full-width comma or an enumeration comma at any
                                    // position after the first character.
                                    if (res.UncoverRemark.IndexOf(",") > 0 || res.UncoverRemark.IndexOf("，") > 0 || res.UncoverRemark.IndexOf("、") > 0)
                                    {
                                        // Example: "A，B、C" becomes "A,B,C" and splits into A, B
                                        // and C. Any part that occurs in the street address marks
                                        // the order false with reason "来自网点查询".
                                        string[] remarkParts = res.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(',');
                                        foreach (var item2 in remarkParts)
                                        {
                                            if (!string.IsNullOrEmpty(item2) && billOrderList[i].Receiverstreetaddress.IndexOf(item2) >= 0)
                                            {
                                                if (!dicList.ContainsKey(billOrderList[i]))
                                                {
                                                    dicList.Add(billOrderList[i], false);
                                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    dicList[billOrderList[i]] = false;
                                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                                    else
                                                        dicReason[billOrderList[i]] += ", 来自网点查询";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A single uncovered area marks the order false when the
                                        // street address contains it; the text "无" never matches.
                                        if (billOrderList[i].Receiverstreetaddress.IndexOf(res.UncoverRemark) >= 0 && res.UncoverRemark != "无")
                                        {
                                            if (!dicList.ContainsKey(billOrderList[i]))
                                            {
                                                dicList.Add(billOrderList[i], false);
                                                if (!dicReason.ContainsKey(billOrderList[i]))
                                                    dicReason.Add(billOrderList[i], "来自网点查询");
                                                else
                                                    dicReason[billOrderList[i]] += ", 来自网点查询";
                                            }
                                            else
                                            {
                                                dicList[billOrderList[i]] = false;
                                                if (!dicReason.ContainsKey(billOrderList[i]))
                                                    dicReason.Add(billOrderList[i], "来自网点查询");
                                                else
                                                    dicReason[billOrderList[i]] += ", 来自网点查询";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // An order with no network result is marked false with the network
                            // reason, whatever the earlier checks decided.
                            if (!dicList.ContainsKey(billOrderList[i]))
                            {
                                dicList.Add(billOrderList[i], false);
                                if (!dicReason.ContainsKey(billOrderList[i]))
                                    dicReason.Add(billOrderList[i], "来自网点查询");
                                else
                                    dicReason[billOrderList[i]] += ", 来自网点查询";
                            }
                            else
                            {
                                dicList[billOrderList[i]] = false;
                                if (!dicReason.ContainsKey(billOrderList[i]))
                                    dicReason.Add(billOrderList[i], "来自网点查询");
                                else
                                    dicReason[billOrderList[i]] += ", 来自网点查询";
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and the handle below is still signalled, so a
                    // thread waiting in WaitAllThreadListClose is not left blocked.
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                // The handle is signalled before the thread ends itself, which is what releases
                // the waiter.
                subItem.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 创建新商店
        /// </summary>
        public void CreatNewShop()
        {
            // Passes a one-element array holding 1 to ShopData.AddNewShopBySys and adds no logic
            // of its own.
            ShopData.AddNewShopBySys(new int[] { 1 });
        }

        /// <summary>
        /// 根据订单编号或手机号或站点单号获取订单集合
        /// </summary>
        /// <param name="ordercodes"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            // Delegates directly to the order-list presenter, which does the lookup by order code,
            // phone number or station number.
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        /// <summary>
        /// 检测插件是否存在
        /// </summary>
        /// <returns></returns>
        public Boolean CheckIsExit(string toolName)
        {
            // Returns true only when the component's init and close calls both return 0 and the
            // close call does not throw. A missing library or init entry point returns false, and
            // the library is freed on every path past a successful load.
            Boolean resResult = true;
            int resStart = -1;

            IntPtr module;
            try
            {
                // The component DLL is loaded from the Tool\ORDERCOMMON folder under the
                // application directory.
                module = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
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
            // LoadLibrary returns a zero handle when the DLL cannot be loaded, which is reported
            // as the component being absent.
            if (module == IntPtr.Zero)
            {
                return false;
            }
            //初始化方法
            IntPtr initPoint = GetProcAddress(module, "initPrinterManager");
            // The library is freed before the early return, so a failed probe leaves no module
            // loaded.
            if (initPoint == IntPtr.Zero)
            {
                FreeLibrary(module);
                return false;
            }
            InitPrinterManager init = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(initPoint, typeof(InitPrinterManager));
            string websocketInit = String.Empty;
            // A null or empty tool name, or "pddtool", selects the local socket on port 5000; any
            // other tool name selects port 13528.
            if (String.IsNullOrEmpty(toolName) || toolName == "pddtool")
            {
                websocketInit = "ws://127.0.0.1:5000";
            }
            else
            {
                websocketInit = "ws://127.0.0.1:13528";
            }
            // A non-zero return from init marks the probe as failed, but the close call still runs
            // so that the component is shut down.
            resStart = init(websocketInit.ToCharArray());
            if (resStart != 0)
            {
                resResult = false;
            }
            //关闭插件
            IntPtr closePoint = GetProcAddress(module, "closePrinterManager");
            // A missing close entry point marks the probe as failed.
            if (closePoint == IntPtr.Zero)
            {
                resResult = false;
            }
            ClosePrinterManager close = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(closePoint, typeof(ClosePrinterManager));
            // An exception from close counts as failure instead of escaping, so FreeLibrary below
            // is still reached.
            try
            {
                resStart = close();
            }
            catch (Exception)
            {
                resResult = false;
            }
            if (resStart != 0)
            {
                resResult = false;
            }
            //卸载
            FreeLibrary(module);
            return resResult;
        }

        /// <summary>
        /// 分拆订单
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Each selected order is converted with GetConvertOrder, and the resulting list
            // becomes the split-print presenter's initial data.
            IList<Bill_orders> model = new List<Bill_orders>();
            foreach (var order in selectedOrders)
            {
                model.Add(this.GetConvertOrder(order));
            }
            this.LogisticsSplitSinglePrintPresenter.InitView(model);
        }

        /// <summary>
        /// 订单信息转换
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            // Copies only the listed fields into a new Bill_order; every other field keeps its
            // default. A field added to both types must be added here to survive the conversion.
            Bill_order model = new Bill_order();
            model.Id = bill_order.Id;
            model.Shopid = bill_order.Shopid;
            model.Receiverdistrictid = bill_order.Receiverdistrictid;
            model.Deliveryaddressid = bill_order.Deliveryaddressid;
            model.Receivermobile = bill_order.Receivermobile;
            model.Receiverphone = bill_order.Receiverphone;
            model.Logisticscompanyid = bill_order.Logisticscompanyid;
            model.Logisticsno = bill_order.Logisticsno;
            model.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            model.Receivername = bill_order.Receivername;
            model.Buyernick = bill_order.Buyernick;
            model.Buyername = bill_order.Buyername;
            model.Logisticscompany = bill_order.Logisticscompany;
            model.JoinProvince = bill_order.JoinProvince;
            model.JoinCity = bill_order.JoinCity;
            model.JoinArea = bill_order.JoinArea;
            model.JoinDetailAddress = bill_order.JoinDetailAddress;
            model.Ordercode = bill_order.Ordercode;
            model.TemplateUrl = bill_order.TemplateUrl;
            model.DealType = bill_order.DealType;
            model.Islogisticsprinted = bill_order.Islogisticsprinted;
            model.Productname = bill_order.Productname;
            model.Logisticsprinter = bill_order.Logisticsprinter;
            model.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            model.TemplateUrl = bill_order.TemplateUrl;
            model.Nums = bill_order.Nums;
            model.Buyermessage = bill_order.Buyermessage;
            model.Orderremark = bill_order.Orderremark;
            model.Receiverdistrict = bill_order.Receiverdistrict;
            model.IsPackage = bill_order.IsPackage;
            model.PrintedShopId = bill_order.PrintedShopId;
            model.ShortAddress = bill_order.ShortAddress;
            model.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            model.Buyernick = bill_order.Buyernick;
            model.Buyermessage = bill_order.Buyermessage;
            model.Orderremark = bill_order.Orderremark;
            model.PrintCount = bill_order.PrintCount;
            model.PrintCount = bill_order.PrintCount;
            model.EncryptedData = bill_order.EncryptedData;
            model.Signature = bill_order.Signature;
            model.Ver = bill_order.Ver;
            model.Payment = bill_order.Payment;
            return model;
        }

        /// <summary>
        /// Builds the Bill_orders shape from each Bill_order field by field, in list order.
        /// TMSPrint uses it to hand the caller's orders to the reachability check.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> resultModels = new List<Bill_orders>();
            foreach (var item in bill_orderlist)
            {
                Bill_orders model = new Bill_orders();
                model.Id = item.Id;
                model.Shopid = item.Shopid;
                model.Receiverdistrictid = item.Receiverdistrictid;
                model.Deliveryaddressid = item.Deliveryaddressid;
                model.Receivermobile = item.Receivermobile;
                model.Receiverphone = item.Receiverphone;
                model.Logisticscompanyid = item.Logisticscompanyid;
                model.Logisticsno = item.Logisticsno;
                model.Receiverstreetaddress = item.Receiverstreetaddress;
                model.Receivername = item.Receivername;
                model.Buyernick = item.Buyernick;
                model.Buyername = item.Buyername;
                model.Logisticscompany = item.Logisticscompany;
                model.JoinProvince = item.JoinProvince;
                model.JoinCity = item.JoinCity;
                model.JoinArea = item.JoinArea;
                model.JoinDetailAddress = item.JoinDetailAddress;
                model.Ordercode = item.Ordercode;
                model.TemplateUrl = item.TemplateUrl;
                model.DealType = item.DealType;
                model.Islogisticsprinted = item.Islogisticsprinted;
                model.Productname = item.Productname;
                model.Logisticsprinter = item.Logisticsprinter;
                model.Logisticsprinttmpname = item.Logisticsprinttmpname;
                model.TemplateUrl = item.TemplateUrl;
                model.Nums = item.Nums;
                model.Buyermessage = item.Buyermessage;
                model.Orderremark = item.Orderremark;
                model.Receiverdistrict = item.Receiverdistrict;
                model.IsPackage = item.IsPackage;
                model.PrintedShopId = item.PrintedShopId;
                model.ShortAddress = item.ShortAddress;
                model.IsCaiNiaoPrint = item.IsCaiNiaoPrint;
                model.Buyernick = item.Buyernick;
                model.Buyermessage = item.Buyermessage;
                model.Orderremark = item.Orderremark;
                model.EncryptedData = item.EncryptedData;
                model.Signature = item.Signature;
                model.Ver = item.Ver;
                model.Payment = item.Payment;
                resultModels.Add(model);
            }
            return resultModels;
        }
        /// <summary>
        /// 淘宝物流面单获取Presenter
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="isUnite">是否合并</param>
        /// <param name="isSF">是否顺丰单号</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟打印</param>
        /// <param name="isView">是否预览</param>
        /// <param name="isSingle">是否单打</param>
        /// <param name="isLogisticsAndDelivery">单打是不是配货单打</param>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // The print flow runs in this order: store the print-mode flag, save and decrypt, run
            // the optional assignment check with confirmation, group by courier, convert, fetch
            // waybills, copy results back, report errors, refresh the views and report the printed
            // count.
            string IsCaiNiaoPrint = String.Empty;
            if (isCaiNiaoPrint)
            {
                IsCaiNiaoPrint = "true";
            }
            else
            {
                IsCaiNiaoPrint = "false";
            }
            // The print-mode flag is stored as the string "true" or "false" under the user config.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", IsCaiNiaoPrint);
            // Orders are saved first and then decrypted; the assignment check and the waybill
            // request below read the list these two calls return.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
            #region 智能分派判断物流公司（省份）
            // The check runs unless the stored setting converts to true; a missing setting
            // defaults to "false", so the check runs.
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                Dictionary<Bill_order, Boolean> dicList = null;//订单分派状态
                IList<Bill_order> billOrderList = null;//传入的未改变前订单列表
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = null;//订单分派可到达网点
                Dictionary<Bill_order, string> dicReason = null;  // 订单智能分派到不可到达网点的原因
                int count = 0;
                Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dicInfoOrigin = null;
                Dictionary<Bill_orders, Boolean> DicListOrigin = null;
                Dictionary<Bill_orders, string> dicReasonOrigin = null;  // 订单智能分派到不可到达网点的原因
                Boolean IsExpire = false;
                // For the QFKD courier the local SmartCheckProvinceWithBill is used; every other
                // courier goes to the reachability presenter in the else branch.
                if (_billOrderList != null && _billOrderList.Count >= 0 && this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                {
                    IsExpire = true;
                }
                if (IsExpire)
                {
                    // The result array holds reasons, networks, statuses, the unchanged order list
                    // and the problem count, at indexes 0 to 4 in that order.
                    object[] resObj = SmartCheckProvinceWithBill(_billOrderList);
                    dicReason = resObj[0] as Dictionary<Bill_order, string>;
                    dicInfo = resObj[1] as Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>;
                    dicList = resObj[2] as Dictionary<Bill_order, Boolean>;
                    billOrderList = resObj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(resObj[4]);
                }
                else
                {
                    // The reachability presenter works on Bill_orders, so its three dictionaries
                    // are mapped back to Bill_order keys through ConvertDic before the dialog uses
                    // them.
                    object[] resObj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    dicReasonOrigin = resObj[0] as Dictionary<Bill_orders, string>;
                    dicInfoOrigin = resObj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;//订单分派可到达网点
                    DicListOrigin = resObj[2] as Dictionary<Bill_orders, Boolean>;//订单分派状态
                    billOrderList = resObj[3] as IList<Bill_order>;
                    count = DataConvert.ToInt(resObj[4]);
                    dicReason = ConvertDic(dicReasonOrigin);
                    dicInfo = ConvertDic(dicReason, dicInfoOrigin);
                    dicList = ConvertDic(dicReason, DicListOrigin);
                }

                // The dialog appears only when at least one order was flagged; otherwise every
                // order continues to printing.
                if (count > 0)
                {
                    ProvincesOrderListView.showView(dicList, dicInfo, dicReason, true);
                    string str = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps every order, including flagged ones.
                    if (str == "PRINTALL")
                    {
                    }
                    else if (str == "PRINTRIGHT")
                    {
                        // "PRINTRIGHT" removes each order the dialog returned as false, matching
                        // orders by Id.
                        Dictionary<Bill_order, Boolean> resDic = ProvincesOrderListView.ReturnDic;
                        foreach (var item in resDic.Keys)
                        {
                            if (!resDic[item])
                            {
                                foreach (var subItem in _billOrderList)
                                {
                                    if (subItem.Id == item.Id)
                                    {
                                        if (resDic[item])
                                            break;
                                        else
                                        {
                                            // The break comes right after Remove, so the
                                            // enumeration stops before the changed list is read
                                            // again.
                                            _billOrderList.Remove(subItem);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other dialog result cancels the whole print.
                        return;
                    }
                }
                // When filtering leaves no orders, a message is shown and printing stops.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billOrderList;
                    return;
                }
            }
            #endregion
            #region 物流公司存储
            Dictionary<string, IList<Bill_order>> checkBox = new Dictionary<string, IList<Bill_order>>();
            string packageCenterCode = String.Empty;
            // Orders are grouped under string keys returned by the template presenter; each group
            // is printed as a batch below.
            checkBox = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out packageCenterCode);
            // Preview keeps only the first group the dictionary enumeration yields, so a preview
            // touches one batch at most.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> resAqul = new Dictionary<string, IList<Bill_order>>();
                foreach (var i in checkBox.Keys)
                {
                    resAqul.Add(i, checkBox[i]);
                    break;
                }
                checkBox = resAqul;
            }
            #endregion
            #region 获取订单详情转换集合
            // Groups that convert to no orders are left out, so this dictionary can hold fewer
            // keys than checkBox.
            Dictionary<string, IList<Bill_orders>> dicPluralityLogisticNOGroup = new Dictionary<string, IList<Bill_orders>>();
            foreach (var item in checkBox.Keys)
            {
                IList<Bill_orders> subDic = new List<Bill_orders>();
                foreach (var subitem in checkBox[item])
                {
                    // The flag is set on the original order before conversion, so both the
                    // original and its Bill_orders copy carry it.
                    subitem.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders model = GetConvertOrder(subitem);
                    subDic.Add(model);
                }
                if (subDic.Count > 0)
                    dicPluralityLogisticNOGroup.Add(item, subDic);
            }
            #endregion
            #region magic验证（顺丰）
            // For the SF courier, a missing month account or card number in the user config opens
            // the electronic-waybill account form before waybills are requested.
            if (isSF)
            {
                string monthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string cardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (String.IsNullOrEmpty(monthAccount) || String.IsNullOrEmpty(cardNumber))
                {
                    this.AddDzmdInfoPresenter.Start();
                }
            }
            #endregion

            // The waybill request works on the Bill_orders copies; the copy-back loop below reads
            // the waybill fields from them after this call.
            TmsWaybillCodeGetPresenter.TMSPrint(dicPluralityLogisticNOGroup, isCaiNiaoPrint, sysId, false, null);

            // Keeps a comma-separated history of print times, each written as a 19-character
            // timestamp.
            string lastPrintTime = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] lastPrintTimeSet = lastPrintTime.Split(',');
            // Example: six stored entries "t1,...,t6" drop t1 and become "t2,t3,t4,t5,t6,"
            // followed by the current time.
            if (lastPrintTimeSet.Length > 5 || (lastPrintTimeSet.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool isFirst = true;
                lastPrintTime = "";
                foreach (var item in lastPrintTimeSet)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        lastPrintTime += item + ",";
                    }
                }
                lastPrintTime = lastPrintTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            }
            else
            {
                // From an empty setting, Split yields one empty entry, so the stored text becomes
                // a comma followed by the current time.
                lastPrintTime = lastPrintTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            lastPrintTime = lastPrintTime.Trim();

            if (lastPrintTime.Length >= 200)
            {
                // Once the text reaches 200 characters, everything before the first comma is cut
                // off and the edge commas are trimmed, which drops the oldest entry: ",a,b" after
                // the cut becomes "a,b".
                lastPrintTime = lastPrintTime.Substring(lastPrintTime.IndexOf(',')).Trim(',');
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", lastPrintTime);

            // For each non-empty group, the matching converted group is found by key, and the
            // waybill results are copied onto every Bill_order with the same Ordercode.
            foreach (var item in checkBox.Keys)
            {
                if (checkBox[item].Count > 0)
                {
                    foreach (var i in dicPluralityLogisticNOGroup.Keys)
                    {
                        if (i == item)
                        {
                            IList<Bill_orders> billLogisticsList = dicPluralityLogisticNOGroup[i];
                            IList<Bill_order> _billLogisticsList = checkBox[item];
                            foreach (var subitem1 in billLogisticsList)
                            {
                                foreach (var subitem2 in _billLogisticsList)
                                {
                                    // Matching is by Ordercode, so orders in a group that share a
                                    // code all receive the same waybill fields.
                                    if (subitem2.Ordercode == subitem1.Ordercode)
                                    {
                                        subitem2.Logisticsno = subitem1.Logisticsno;
                                        subitem2.ShortAddress = subitem1.ShortAddress;
                                        subitem2.SellShopName = subitem1.SellShopName;
                                        subitem2.PackageCenterCode = subitem1.PackageCenterCode;
                                        subitem2.PackageCenterName = subitem1.PackageCenterName;
                                        subitem2.IsPackage = subitem1.IsPackage;
                                        subitem2.ShippingBranchName = subitem1.ShippingBranchName;
                                        subitem2.ShippingBranchCode = subitem1.ShippingBranchCode;
                                        subitem2.MonthAccount = subitem1.MonthAccount;
                                        subitem2.CardNumber = subitem1.CardNumber;
                                        subitem2.PrintBatchTime = subitem1.PrintBatchTime;
                                        subitem2.PrintPageIndex = subitem1.PrintPageIndex;
                                        subitem2.Buyernick = subitem1.Buyernick;
                                        subitem2.Buyermessage = subitem1.Buyermessage;
                                        subitem2.Orderremark = subitem1.Orderremark;
                                        subitem2.RouteCode = subitem1.RouteCode;
                                        subitem2.ErrorMsg = subitem1.ErrorMsg;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            // Orders whose waybill request returned an error are collected into one message
            // separated by "；" and saved right away.
            string Errors = String.Empty;
            foreach (var item in checkBox.Keys)
            {
                IList<Bill_order> bill = checkBox[item];
                if (bill.Count > 0)
                    foreach (var ib in bill)
                    {
                        if (!String.IsNullOrEmpty(ib.ErrorMsg))
                        {
                            Errors += ib.ErrorMsg + "；";
                            // Without a waybill number, the order's logistics company is cleared
                            // before saving, so it no longer looks assigned.
                            if (String.IsNullOrEmpty(ib.Logisticsno))
                            {
                                ib.Logisticscompany = "";
                                ib.Logisticscompanyid = 0;
                                this._orderListService.SaveOrderDetail(ib);
                            }
                            else
                            {
                                // Example: PPCod "A;12;T;7" restores company "A", company id 12,
                                // template name "T" and template id 7; text that does not split
                                // into exactly four parts is left unused.
                                if (!String.IsNullOrEmpty(ib.PPCod) && ib.PPCod.Contains(";"))
                                {
                                    string[] res = ib.PPCod.Split(';');
                                    if (res.Length == 4)
                                    { 
                                        ib.Logisticscompany = res[0];
                                        ib.Logisticscompanyid = DataConvert.ToInt(res[1]);
                                        ib.Logisticsprinttmpname = res[2];
                                        ib.Logisticsprinttmpid = DataConvert.ToInt(res[3]);
                                    }
                                }
                                this._orderListService.SaveOrderDetail(ib);
                            }
                        }
                        else
                        {
                            string IsCNSinglePrinted = ConfigData.GetUserConfig("AppConfig", "CNSinglePrint", ib.Ordercode + "IsCNSinglePrinted", "true");
                        }
                    }
            }
            // All errors are shown in one modal dialog before any printing view is refreshed.
            if (!String.IsNullOrEmpty(Errors))
            {
                Errors = Errors.Trim(',');
                string resErrors = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + Errors;
                ShowLogisticsNoRecordView.Start(resErrors);
                ((Form)ShowLogisticsNoRecordView).ShowDialog();
            }
            string strProTipMessage = "";
            // Single printing refreshes the delivery-and-logistics view or the logistics-only view
            // when previewing, then runs the printed-view call; without preview it prints through
            // the service directly.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(checkBox);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(checkBox);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(checkBox, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicPluralityLogisticNOGroup, ref strProTipMessage);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(checkBox, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicPluralityLogisticNOGroup, ref strProTipMessage);
                }
                // Messages that contain "订单编号" go to the modal record dialog; all other messages
                // are shown in the single-print view.
                if (!String.IsNullOrEmpty(strProTipMessage))
                {
                    if (strProTipMessage.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(strProTipMessage);
                        ((Form)ShowLogisticsNoRecordView).ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(strProTipMessage);
                    }
                }
            }
            else
            {
                // Batch printing refreshes the settings view when previewing; otherwise it closes
                // that form and refreshes the batch view.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(checkBox);
                }
                else
                {
                    ((Form)LogisticsPrintSetView).Close();
                    LogisticsPluralityPrintView.RefDataGrid(checkBox);
                }
            }

            // The count reported is the number of orders left after the confirmation dialog's
            // filtering.
            this.UploadPrintedNums(_billOrderList.Count, true);
        }
    }
}
