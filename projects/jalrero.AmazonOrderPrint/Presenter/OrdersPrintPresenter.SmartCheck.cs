/*
 * Runs a pre-print check of bill orders against the currently selected shipping template, probes a
 * native print component, and converts orders between this module's entity and the common order
 * entity. SmartCheckProvince deals the orders out to up to three background workers, each running
 * SmartCheck on its share. All workers write into the same three dictionaries, keyed by order: a
 * pass/fail flag, the logistics partner found, and an accumulated reason text. The caller blocks
 * in WaitAllThreadListClose until every worker has set its own event. The shared `_waits` field is
 * rebuilt on each call, so only one check should run at a time on a presenter.
 */
namespace jalrero.AmazonOrderPrint.Presenter
{
    using Jalrero.OrderCommon.LogisticsTmp;
    using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
    using jalrero.Common;
    using jalrero.AmazonOrderPrint.DbEntity;
    using jalrero.AmazonOrderPrint.IPresenter;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;

    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Expects parms[0] to be an IList&lt;Bill_order&gt;; any other argument leaves
        /// billOrderList null and the first Count access throws. The returned array holds, in
        /// order: the reason dictionary, the partner dictionary, the flag dictionary, a cloned copy
        /// of the input list, and the number of orders that got a reason. The dictionaries are
        /// keyed by the original input instances, not by the clones in the fourth slot.
        /// </summary>
        private object[] SmartCheckProvince(params object[] parms)
        {
            // Reset per call so WaitAllThreadListClose only waits on the workers started below.
            this._waits = new List<EventWaitHandle>();
            IList<Bill_order> billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> matchOrderList = new List<Bill_order>();
            matchOrderList.Clear();
            for (int j = 0; j < billOrderList.Count; j++)
            {
                // The clones are returned untouched beside the result dictionaries, which keep
                // referring to the originals.
                matchOrderList.Add(billOrderList[j].Clone());
            }
            // Filled by all workers: false once any check fails for an order, true only if it
            // passed every check that added an entry.
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            // Gets an entry only for orders whose outlet query returned a partner.
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            // Gets an entry only for failing orders; its count becomes the last element of the
            // result.
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;
            SmartCheckEntity thread1 = new SmartCheckEntity();
            SmartCheckEntity thread2 = new SmartCheckEntity();
            SmartCheckEntity thread3 = new SmartCheckEntity();
            IList<Bill_order> tempOrder = new List<Bill_order>();
            IList<Bill_order> tempOrder1 = new List<Bill_order>();
            IList<Bill_order> tempOrder2 = new List<Bill_order>();
            // Deals orders round-robin by index modulo 3. With 7 orders, indexes 0, 3 and 6 go to
            // the first batch, 1 and 4 to the second, and 2 and 5 to the third.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if ((i % 3) == 0)
                {
                    tempOrder.Add(billOrderList[i]);
                }
                else if ((i % 3) == 1)
                {
                    tempOrder1.Add(billOrderList[i]);
                }
                else if ((i % 3) == 2)
                {
                    tempOrder2.Add(billOrderList[i]);
                }
            }
            // A worker is started only for a non-empty batch, so with one or two orders fewer than
            // three events are waited on; with no orders nothing starts and empty dictionaries are
            // returned.
            if (tempOrder.Count > 0)
            {
                // SmartCheck takes a single object, so the event and the batch travel together as
                // the one pair of this dictionary.
                Dictionary<EventWaitHandle, SmartCheckEntity> dic1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait1 = new ManualResetEvent(false);
                this._waits.Add(wait1);
                thread1.billOrderList = tempOrder;
                // All three workers get the same dictionary instances, not copies; that is how
                // their results merge into one answer.
                thread1.DicList = dicList;
                thread1.DicInfo = dicInfo;
                thread1.DicReason = dicReason;
                thread1.wrongNums = wrongNums;
                dic1.Add(wait1, thread1);
                // Background threads do not keep the process alive if the application exits while
                // a check is running.
                new Thread(new ParameterizedThreadStart(this.SmartCheck))
                {
                    IsBackground = true
                }.Start(dic1);
            }
            if (tempOrder1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait2 = new ManualResetEvent(false);
                this._waits.Add(wait2);
                thread2.billOrderList = tempOrder1;
                thread2.DicList = dicList;
                thread2.DicInfo = dicInfo;
                thread2.DicReason = dicReason;
                thread2.wrongNums = wrongNums;
                dic2.Add(wait2, thread2);
                new Thread(new ParameterizedThreadStart(this.SmartCheck))
                {
                    IsBackground = true
                }.Start(dic2);
            }
            if (tempOrder2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait3 = new ManualResetEvent(false);
                this._waits.Add(wait3);
                thread3.billOrderList = tempOrder2;
                thread3.DicList = dicList;
                thread3.DicInfo = dicInfo;
                thread3.DicReason = dicReason;
                thread3.wrongNums = wrongNums;
                dic3.Add(wait3, thread3);
                new Thread(new ParameterizedThreadStart(this.SmartCheck))
                {
                    IsBackground = true
                }.Start(dic3);
            }
            // Blocks this thread until every started worker has called Set on its event.
            if (this._waits.Count > 0)
            {
                this.WaitAllThreadListClose(this._waits);
            }
            return new object[] { dicReason, dicInfo, dicList, matchOrderList, dicReason.Count };
        }

        /// <summary>
        /// Worker body for one batch, run on its own thread. Each order goes through up to four
        /// checks in a fixed order: seller remark, buyer message, province, and outlet query. A
        /// failing check forces the order's flag to false and appends its reason, so an order
        /// failing the remark and province checks ends with two reasons separated by a comma. A
        /// passing province check adds true only when the order has no entry yet, so it never
        /// overwrites an earlier false.
        /// </summary>
        private void SmartCheck(object item)
        {
            // Holds exactly one pair, built by SmartCheckProvince.
            Dictionary<EventWaitHandle, SmartCheckEntity> dictionary = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            foreach (KeyValuePair<EventWaitHandle, SmartCheckEntity> pair in dictionary)
            {
                SmartCheckEntity entity = pair.Value;
                IList<Bill_order> billOrderList = entity.billOrderList;
                Dictionary<Bill_order, bool> dicList = entity.DicList;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = entity.DicInfo;
                Dictionary<Bill_order, string> dicReason = entity.DicReason;
                try
                {
                // Every worker locks the same shared dictionary for its whole batch, so the shared
                // dictionaries are never written by two workers at once and the batches
                // effectively run one after another.
                lock (dicList)
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    // CheckRemark extracts courier codes from the seller remark; the order fails
                    // only when codes were found and none equals the template's shipping company
                    // code.
                    IList<string> remarkCodes = this.CheckRemark(billOrderList[i].Orderremark);
                    if (((remarkCodes != null) && (remarkCodes.Count > 0)) && !remarkCodes.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自卖家备注");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自卖家备注";
                            }
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自卖家备注");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自卖家备注";
                            }
                        }
                    }
                    // Same rule as the seller remark, applied to the buyer's message with its own
                    // reason text.
                    IList<string> messageCodes = this.CheckRemark(billOrderList[i].Buyermessage);
                    if (((messageCodes != null) && (messageCodes.Count > 0)) && !messageCodes.Contains(GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自买家留言");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自买家留言";
                            }
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自买家留言");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自买家留言";
                            }
                        }
                    }
                    // Tests the order's district text against the provinces set up for the current
                    // template; the result is kept because the uncover check further down only
                    // runs when this passed.
                    bool provinceMatched = this.CheckProvinces(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, billOrderList[i].Receiverdistrict);
                    if (!provinceMatched)
                    {
                        if (!dicList.ContainsKey(billOrderList[i]))
                        {
                            dicList.Add(billOrderList[i], false);
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            dicList[billOrderList[i]] = false;
                            if (!dicReason.ContainsKey(billOrderList[i]))
                            {
                                dicReason.Add(billOrderList[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自省份默认快递";
                            }
                        }
                    }
                    else if (!dicList.ContainsKey(billOrderList[i]))
                    {
                        dicList.Add(billOrderList[i], true);
                    }
                    // Outlet lookup is skipped for orders with no district id, and below, for
                    // companies outside the listed codes.
                    if (billOrderList[i].Receiverdistrictid != 0)
                    {
                        string shipCompanyCode = this.GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if ((shipCompanyCode == "EMS") || (shipCompanyCode == "GTO") || (shipCompanyCode == "HTKY") || (shipCompanyCode == "FAST") || (shipCompanyCode == "QFKD") || (shipCompanyCode == "UC") || (shipCompanyCode == "EYB") || (shipCompanyCode == "YTO") || (shipCompanyCode == "ZJS") || (shipCompanyCode == "ZTO") || (shipCompanyCode == "SF") || (shipCompanyCode == "TTKDEX") || (shipCompanyCode == "YUNDA"))
                        {
                            // A null partner means the lookup found no outlet for this order,
                            // which counts as a failure.
                            Top.Api.Domain.LogisticsPartner partner = this.CheckLogistics(billOrderList[i]);
                            if (partner == null)
                            {
                                if (!dicList.ContainsKey(billOrderList[i]))
                                {
                                    dicList.Add(billOrderList[i], false);
                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                    {
                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    dicList[billOrderList[i]] = false;
                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                    {
                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自网点查询";
                                    }
                                }
                            }
                            else
                            {
                                string[] uncoverPlaces;
                                // Dictionary.Add throws if the same order instance occurs twice in
                                // the input; the catch below would then log and end this batch
                                // early.
                                dicInfo.Add(billOrderList[i], partner);
                                // Partner uncover remarks are only checked for orders whose
                                // province already matched; otherwise the province failure stands.
                                if (provinceMatched)
                                {
                                    // No uncover remark means full coverage, so the order passes
                                    // unless it was already flagged.
                                    if (string.IsNullOrEmpty(partner.UncoverRemark))
                                    {
                                        if (!dicList.ContainsKey(billOrderList[i]))
                                        {
                                            dicList.Add(billOrderList[i], true);
                                        }
                                    }
                                    else if ((partner.UncoverRemark.IndexOf(",") > 0) || (partner.UncoverRemark.IndexOf("，") > 0 || partner.UncoverRemark.IndexOf("、") > 0))
                                    {
                                        // Fullwidth commas and enumeration commas are normalised
                                        // to ASCII commas before splitting; for example a remark
                                        // with three places separated by mixed punctuation yields
                                        // three parts, and empty parts are skipped below.
                                        string uncoverRemark = partner.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                        uncoverPlaces = uncoverRemark.Split(new char[] { ',' });
                                        foreach (string uncoverPlace in uncoverPlaces)
                                        {
                                            // Any listed place appearing as a substring of the
                                            // street address fails the order.
                                            if (!string.IsNullOrEmpty(uncoverPlace) && (billOrderList[i].Receiverstreetaddress.IndexOf(uncoverPlace) >= 0))
                                            {
                                                if (!dicList.ContainsKey(billOrderList[i]))
                                                {
                                                    dicList.Add(billOrderList[i], false);
                                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                                    }
                                                }
                                                else
                                                {
                                                    // When the order already had an entry, the first
                                                    // matching place ends the scan.
                                                    dicList[billOrderList[i]] = false;
                                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                                    {
                                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                                        break;
                                                    }
                                                    dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自网点查询";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if ((billOrderList[i].Receiverstreetaddress.IndexOf(partner.UncoverRemark) >= 0) && (partner.UncoverRemark != "无"))
                                    {
                                        if (!dicList.ContainsKey(billOrderList[i]))
                                        {
                                            dicList.Add(billOrderList[i], false);
                                            if (!dicReason.ContainsKey(billOrderList[i]))
                                            {
                                                dicReason.Add(billOrderList[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自网点查询";
                                            }
                                        }
                                        else
                                        {
                                            dicList[billOrderList[i]] = false;
                                            if (!dicReason.ContainsKey(billOrderList[i]))
                                            {
                                                dicReason.Add(billOrderList[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                dicReason[billOrderList[i]] = dicReason[billOrderList[i]] + ", 来自网点查询";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                // Signals the waiting caller once the batch has been processed or has stopped on an error.
                pair.Key.Set();
                // The worker ends itself right after signalling, since the one pair has been
                // handled.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Reports whether the native print component can be started and stopped. It loads
        /// PrinterManager.dll from the Tool\ORDERCOMMON folder under the application directory,
        /// calls its initPrinterManager export with a local websocket address, then calls
        /// closePrinterManager. It returns true only when the library loads, both exports are
        /// found, both calls return 0 and the close call does not throw.
        /// </summary>
        public bool CheckIsExit()
        {
            bool isAvailable = true;
            int ret = -1;
            string cmpLib = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll";
            IntPtr hModule;
            try
            {
                // LoadLibrary, GetProcAddress and FreeLibrary are the Windows loader functions; a
                // load failure comes back as a zero handle, not an exception.
                hModule = LoadLibrary(cmpLib);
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
            // A zero handle means the library was not found or could not be loaded; nothing needs
            // freeing then.
            if (hModule == IntPtr.Zero)
            {
                return false;
            }
            IntPtr procAddress = GetProcAddress(hModule, "initPrinterManager");
            if (procAddress == IntPtr.Zero)
            {
                // The module is freed on each early return after a successful load, so the library
                // is not left loaded.
                FreeLibrary(hModule);
                return false;
            }
            // Wraps the native export in the InitPrinterManager delegate below; the delegate
            // signature has to match the export or the call will corrupt the stack.
            InitPrinterManager initManager = (InitPrinterManager) Marshal.GetDelegateForFunctionPointer(procAddress, typeof(InitPrinterManager));
            string wsUrl = "ws://127.0.0.1:13528";
            char[] chardata = wsUrl.ToCharArray();
            // The address is passed as a char array, matching the delegate's parameter type.
            ret = initManager(chardata);
            // A failing init is recorded but close is still attempted, so the component is shut
            // down either way.
            if (ret != 0)
            {
                isAvailable = false;
            }
            IntPtr closeProcAddress = GetProcAddress(hModule, "closePrinterManager");
            if (closeProcAddress == IntPtr.Zero)
            {
                FreeLibrary(hModule);
                return false;
            }
            ClosePrinterManager closeManager = (ClosePrinterManager) Marshal.GetDelegateForFunctionPointer(closeProcAddress, typeof(ClosePrinterManager));
            try
            {
                // ret is reused here, so the init result survives only in isAvailable, which was
                // set above.
                ret = closeManager();
            }
            catch (Exception)
            {
                isAvailable = false;
            }
            if (ret != 0)
            {
                isAvailable = false;
            }
            // Reached on every path that got past the export lookups, whether or not the calls
            // succeeded.
            FreeLibrary(hModule);
            return isAvailable;
        }

        /// <summary>
        /// Pure pass-through to the order list presenter; no conversion happens here.
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return this.OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        /// <summary>
        /// Converts each selected order to the common order entity before handing the list to the
        /// split single-print view, which works on that type.
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (Bill_order order in selectedOrders)
            {
                list.Add(this.GetConvertOrder(order));
            }
            this.LogisticsSplitSinglePrintPresenter.InitView(list);
        }

        /// <summary>
        /// Copies fields one by one from the common order entity into this module's order entity;
        /// fields not listed keep the defaults of a new Bill_order. Unlike the list overload below,
        /// it does not carry Logisticsprinttime, the JD promise type, the site name or the JD
        /// transport type.
        /// </summary>
        public Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order)
        {
            Bill_order order = new Bill_order();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticsno = bill_order.Logisticsno;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            return order;
        }

        /// <summary>
        /// Builds a new common order entity for each input order in the same sequence, copying the
        /// same fields as the single-order overload plus the print time and the three JD fields. An
        /// empty input yields an empty list; the source orders are not modified.
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (Bill_order order in bill_orderlist)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders item = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                item.Id = order.Id;
                item.Shopid = order.Shopid;
                item.Receiverdistrictid = order.Receiverdistrictid;
                item.Deliveryaddressid = order.Deliveryaddressid;
                item.Receivermobile = order.Receivermobile;
                item.Receiverphone = order.Receiverphone;
                item.Logisticscompanyid = order.Logisticscompanyid;
                item.Logisticsno = order.Logisticsno;
                item.Receiverstreetaddress = order.Receiverstreetaddress;
                item.Receivername = order.Receivername;
                item.Buyernick = order.Buyernick;
                item.Buyername = order.Buyername;
                item.Logisticscompany = order.Logisticscompany;
                item.JoinProvince = order.JoinProvince;
                item.JoinCity = order.JoinCity;
                item.JoinArea = order.JoinArea;
                item.JoinDetailAddress = order.JoinDetailAddress;
                item.Ordercode = order.Ordercode;
                item.TemplateUrl = order.TemplateUrl;
                item.DealType = order.DealType;
                item.Islogisticsprinted = order.Islogisticsprinted;
                item.Productname = order.Productname;
                item.Logisticsprinter = order.Logisticsprinter;
                item.Logisticsprinttmpname = order.Logisticsprinttmpname;
                item.Logisticsprinttime = order.Logisticsprinttime;
                item.TemplateUrl = order.TemplateUrl;
                item.Nums = order.Nums;
                item.Buyermessage = order.Buyermessage;
                item.Orderremark = order.Orderremark;
                item.Receiverdistrict = order.Receiverdistrict;
                item.IsPackage = order.IsPackage;
                item.PrintedShopId = order.PrintedShopId;
                item.ShortAddress = order.ShortAddress;
                item.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
                item.Buyernick = order.Buyernick;
                item.Buyermessage = order.Buyermessage;
                item.Orderremark = order.Orderremark;
                item.EncryptedData = order.EncryptedData;
                item.Signature = order.Signature;
                item.Ver = order.Ver;
                item.JdPromiseType = order.JDPromiseType;
                item.SiteName = order.SiteName;
                item.JDTransType=order.JDTransType;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles per call, so longer lists are waited on in
        /// chunks of 0x40 (64), one chunk after another. For 130 handles, chunkCount is 2, giving
        /// chunks of indexes 0–63 and 64–127, and the remainder of 2 forms a last chunk of indexes
        /// 128 and 129. Returns only when every handle has been signalled.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> chunks = new Dictionary<int, List<EventWaitHandle>>();
            // True from 64 handles upward; exactly 64 gives one full chunk and no remainder.
            if ((waits.Count / 0x40) > 0)
            {
                int chunkCount = waits.Count / 0x40;
                int remainder = 0;
                for (int i = 0; i < chunkCount; i++)
                {
                    List<EventWaitHandle> chunk = new List<EventWaitHandle>();
                    int addedCount = 0;
                    for (int j = i * 0x40; j < ((i + 1) * 0x40); j++)
                    {
                        chunk.Add(waits[j]);
                        addedCount++;
                    }
                    chunks.Add(i, chunk);
                }
                if ((waits.Count % 0x40) > 0)
                {
                    remainder = waits.Count - (chunkCount * 0x40);
                }
                if (remainder > 0)
                {
                    List<EventWaitHandle> chunk = new List<EventWaitHandle>();
                    int addedCount = 0;
                    for (int k = 0; k < remainder; k++)
                    {
                        chunk.Add(waits[(chunkCount * 0x40) + k]);
                        addedCount++;
                    }
                    // The key only has to be distinct from the full-chunk keys 0 to chunkCount-1.
                    chunks.Add(chunkCount + 1, chunk);
                }
                // Chunks are waited on in turn; since WaitAll needs every handle in a chunk, the
                // order does not change when this method returns.
                foreach (KeyValuePair<int, List<EventWaitHandle>> pair in chunks)
                {
                    if (pair.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(pair.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in one call; SmartCheckProvince passes at most three,
                // so it always ends up here.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// Signature of the native closePrinterManager export, used through
        /// Marshal.GetDelegateForFunctionPointer in CheckIsExit; 0 means success.
        /// </summary>
        public delegate int ClosePrinterManager();

        /// <summary>
        /// Signature of the native initPrinterManager export; it takes the websocket address as
        /// characters and returns 0 on success.
        /// </summary>
        public delegate int InitPrinterManager(char[] cs);
    }
}
