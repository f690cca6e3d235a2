/*
 * Switches the logistics and delivery print windows between single-printer and multi-printer
 * modes, writes generated logistics numbers back to stored orders, forwards checks and lookups to
 * other presenters and services, and converts orders between two entity types. The largest part is
 * a smart check. SmartCheckProvinceWithBill runs SmartCheckProvince under a progress bar. That
 * method deals the orders into up to three groups, starts one background SmartCheck thread per
 * group, and blocks in WaitAllThreadListClose until each thread has set its event. The threads
 * share three dictionaries of pass flags, outlet data and reason text, and the `_waits` field
 * holds the events of the current run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印类
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 物流单批量打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print settings are read after PrintSetPresenter.Start. When GetPrintSet returns
            // null, no window is hidden or shown and the call does nothing else.
            PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)//是否开启多打印机组合
                {
                    // The window of the unused mode is only hidden and kept. The window of the
                    // chosen mode is hidden and dropped, so StartLogisticsPluralityView builds a
                    // fresh one for this order list instead of reusing the old one.
                    if (null != _logisticsSinglePrintView) _logisticsSinglePrintView.Hide();
                    if (null != _logisticsPluralityPrintView)
                    {
                        _logisticsPluralityPrintView.Hide();
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    // This mirrors the branch above: the multi-printer window is hidden and kept,
                    // and the single-printer window is dropped and rebuilt by
                    // StartLogisticsSingleView.
                    if (null != _logisticsPluralityPrintView) _logisticsPluralityPrintView.Hide();
                    if (null != _logisticsSinglePrintView)
                    {
                        _logisticsSinglePrintView.Hide();
                        _logisticsSinglePrintView = null;
                    }
                    StartLogisticsSingleView(billOrderList);
                }
            }
        }
        /// <summary>
        /// 物流、发货单继续打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // This follows the same flow as LogisticsChangeView, but for the combined delivery and
            // logistics windows. A null print setting again leaves every window as it is.
            PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {

                if (printSet.Usemultiprinter)//是否开启多打印机组合
                {
                    // In multi-printer mode the single window is hidden and kept. The plurality
                    // window is dropped before StartDeliveryAndLogisticsPluralityView creates it
                    // again with the new orders.
                    if (null != _deliveryAndLogisticsSinglePrintView) _deliveryAndLogisticsSinglePrintView.Hide();
                    if (null != _deliveryAndLogisticsPluralityPrintView)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }
                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    // In single-printer mode the roles swap: the plurality window stays hidden,
                    // and the single window is rebuilt.
                    if (null != _deliveryAndLogisticsPluralityPrintView) _deliveryAndLogisticsPluralityPrintView.Hide();
                    if (null != _deliveryAndLogisticsSinglePrintView)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }
                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }

        }

        /// <summary>
        /// 上传打印数量-记录使用情况
        /// </summary>
        /// <param name="nums"></param>
        /// <param name="isLogistics">是否为物流单</param>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string usedName = string.Empty;
            // Only logistics counts are uploaded; with isLogistics false the method does nothing.
            // The same nums value is passed as both counts, with 0 as the third figure and the
            // current local time.
            if (isLogistics)
            {
                usedName = "打印快递单数量";
                Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("DOUYINOrderPrint", usedName, nums, nums, 0, DateTime.Now);
            }
        }
        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // Forwarded unchanged to the logistics single-print service, as is GetSysImg below.
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }
        /// <summary>
        /// 获取签名图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }
        /// <summary>
        /// 设置打印实体信息
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();
            string isHaveError = string.Empty;
            // AutoCreateLogisticNo returns the orders grouped under string keys and reports
            // problems as text through isHaveError. The grouped items carry the values copied
            // below.
            dicOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out isHaveError);
            foreach (string stringKey in dicOrder.Keys)
            {
                foreach (var item in dicOrder[stringKey])
                {
                    // Each order is reloaded by Id, and only the six logistics and print fields
                    // are copied onto it before saving. Every other stored field therefore keeps
                    // its saved value rather than the caller's copy. Saving happens for every
                    // returned order even when isHaveError is not empty.
                    var bill_order = _orderListService.GetOrder(item.Id);
                    bill_order.Logisticsno = item.Logisticsno;
                    bill_order.Logisticscompany = item.Logisticscompany;
                    bill_order.Deliveryprintno = item.Deliveryprintno;
                    bill_order.Logisticsprinter = item.Logisticsprinter;
                    bill_order.Logisticsprinttmpname = item.Logisticsprinttmpname;
                    bill_order.Logisticsprinttmpid = item.Logisticsprinttmpid;
                    _orderListService.SaveOrder(bill_order);
                }
            }
            if (string.IsNullOrEmpty(isHaveError))
            {
                // Only on an empty error text does the settings window close and the multi-printer
                // grid show the grouped orders. In every case the caller receives the same error
                // text.
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(dicOrder);
            }
            return isHaveError;
        }

        /// <summary>
        /// This uses the same save step as SetPrintInfo, but on an empty error text it refreshes
        /// the grid of the settings window itself and leaves that window open.
        /// </summary>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();
            string isHaveError = string.Empty;
            dicOrder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out isHaveError);
            foreach (string stringKey in dicOrder.Keys)
            {
                foreach (var item in dicOrder[stringKey])
                {
                    var bill_order = _orderListService.GetOrder(item.Id);
                    bill_order.Logisticsno = item.Logisticsno;
                    bill_order.Logisticscompany = item.Logisticscompany;
                    bill_order.Deliveryprintno = item.Deliveryprintno;
                    bill_order.Logisticsprinter = item.Logisticsprinter;
                    bill_order.Logisticsprinttmpname = item.Logisticsprinttmpname;
                    bill_order.Logisticsprinttmpid = item.Logisticsprinttmpid;
                    _orderListService.SaveOrder(bill_order);
                }
            }
            if (string.IsNullOrEmpty(isHaveError))
            {
                LogisticsPrintSetView.RefDataGrid(dicOrder);
            }
            return isHaveError;
        }

        /// <summary>
        /// 验证卖家账户
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            // Each Check method here hands back the string produced by the matching presenter's
            // own Check, without change.
            return _ChooseSalerPresenter.Check();
        }
        public string CheckShipTmpAndLogisticNo()
        {
            // Returns the ship template presenter's Check text as it is.
            return ShipTmpAndLogisticNoPresenter.Check();
        }

        /// <summary>
        /// 验证打印机和快递单模板
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }
        /// <summary>
        /// 发票清单打印，配置
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            // The parameterless overload passes the invoice template chosen in the printer and
            // template presenter. The overload then opens the invoice template manager through
            // InvoiceTemplateManagePresenter.Start.
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }
        /// <summary>
        /// 发票清单打印，配置
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start();
        }


        /// <summary>
        /// 获取选择订单中所有订单的应打印总数
        /// </summary>
        /// <param name="listOrder"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Delegates to ShipTmpAndLogisticNoPresenter with the same order list and isUnite
            // value.
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }
        /// <summary>
        /// 检测地址是否在模板的默认省份内
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // The template's provinces come as one ';'-separated string. A null or empty string
            // means the template has no restriction, so every address passes.
            string Provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(Provinces)) return true;
            // An address passes when any entry occurs anywhere in it. For example, with entries
            // P1;P2, an address containing P2 returns true at the second entry. An empty entry,
            // such as one left by a trailing ';', matches every address, because IndexOf of an
            // empty string returns 0.
            string[] provinces = Provinces.Split(';');
            foreach (string province in provinces)
            {
                if (Address.IndexOf(province) >= 0) return true;
            }
            return false;
        }

        private IList<string> CheckRemark(string remark)
        {
            // Collects one value per known ship company whose short name appears in the remark.
            // The result is never null and is empty when no company matches. SmartCheck relies on
            // this to tell a remark that names no company apart from one that names others.
            IList<string> reCompanys = new List<string>();
            foreach (Sys_shipCompany item in BaseData.GetShipCompanyList())
            {
                // The search key is the first two characters of the company name, or the whole
                // name when it has two or fewer. For a four-character name ABCD, the remark is
                // searched for AB. An empty name gives an empty key, which IndexOf finds in every
                // remark.
                string remarkRe = "";
                if (item.Name.Length > 2)
                {
                    remarkRe = item.Name.Substring(0, 2);
                }
                else
                {
                    remarkRe = item.Name;
                }
                if (remark.IndexOf(remarkRe) >= 0)
                {
                    // A matching company is converted with ConvertShipCompanyBySysId, using 1 as
                    // the second argument. Its Value is added only when that lookup returns an
                    // object, and that Value is what SmartCheck compares with GetShipCompanyCode.
                    Sys_sysShipCompany sysShipCompany = BaseData.ConvertShipCompanyBySysId(item.Id, 1);
                    if (null != sysShipCompany)
                        reCompanys.Add(sysShipCompany.Value);
                }
            }
            return reCompanys;
        }

        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // The check runs inside ExcuteUseProgessBar under a progress title. The `as` cast
            // yields null if that helper returns anything other than an object array.
            return ExcuteUseProgessBar.Excute("智能检测", SmartCheckProvince, _billOrderList) as object[];
        }

        private object[] SmartCheckProvince(params object[] parms)
        {
            // The `_waits` field is replaced with a fresh list on every run and collects one event
            // per started thread.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> _copybillOrderList = new List<Bill_order>();
            _copybillOrderList.Clear();
            // The returned copies are made with Clone before any checking. The threads below
            // check, and key the dictionaries by, the original order objects, so results must be
            // looked up with the originals.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                _copybillOrderList.Add(_billOrderList[i].Clone());
            }
            // These dictionaries are shared by all threads. dicList holds the final pass flag per
            // order, dicInfo the outlet data from CheckLogistics, and dicReason the joined reason
            // text of orders that failed. wrongNums is an int, so each entity receives its own
            // copy of 0, and nothing written to it reaches this method.
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = new Dictionary<Bill_order, LogisticsPartner>();
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;
            // The three entities are interchangeable groups that all run the same SmartCheck; only
            // the orders in them differ.
            SmartCheckEntity sensitiveRemarkOrder = new SmartCheckEntity();
            SmartCheckEntity deptname = new SmartCheckEntity();
            SmartCheckEntity otherShipcompanyPrintedOrder = new SmartCheckEntity();
            IList<Bill_order> ivList = new List<Bill_order>();
            IList<Bill_order> ivList1 = new List<Bill_order>();
            IList<Bill_order> ivList2 = new List<Bill_order>();
            // Orders are dealt round-robin by index modulo 3. With seven orders, indices 0, 3 and
            // 6 go to the first group, 1 and 4 to the second, and 2 and 5 to the third.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    ivList.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    ivList1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    ivList2.Add(_billOrderList[i]);
                }
            }
            // A thread starts only for a non-empty group, so one order starts a single thread and
            // two orders start two. Each thread receives a one-entry dictionary pairing its
            // unsignalled ManualResetEvent with its entity. As a background thread it does not
            // keep the process alive.
            if (ivList.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _signal = new ManualResetEvent(false);
                _waits.Add(_signal);
                sensitiveRemarkOrder.billOrderList = ivList;
                sensitiveRemarkOrder.DicList = dicList;
                sensitiveRemarkOrder.DicInfo = dicInfo;
                sensitiveRemarkOrder.DicReason = dicReason;
                sensitiveRemarkOrder.wrongNums = wrongNums;
                dic.Add(_signal, sensitiveRemarkOrder);
                Thread thread = new Thread(new ParameterizedThreadStart(SmartCheck));
                thread.IsBackground = true;
                thread.Start(dic);
            }
            if (ivList1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _signal1 = new ManualResetEvent(false);
                _waits.Add(_signal1);
                deptname.billOrderList = ivList1;
                deptname.DicList = dicList;
                deptname.DicInfo = dicInfo;
                deptname.DicReason = dicReason;
                deptname.wrongNums = wrongNums;
                dic1.Add(_signal1, deptname);
                Thread thread1 = new Thread(new ParameterizedThreadStart(SmartCheck));
                thread1.IsBackground = true;
                thread1.Start(dic1);
            }
            if (ivList2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent _signal2 = new ManualResetEvent(false);
                _waits.Add(_signal2);
                otherShipcompanyPrintedOrder.billOrderList = ivList2;
                otherShipcompanyPrintedOrder.DicList = dicList;
                otherShipcompanyPrintedOrder.DicInfo = dicInfo;
                otherShipcompanyPrintedOrder.DicReason = dicReason;
                otherShipcompanyPrintedOrder.wrongNums = wrongNums;
                dic2.Add(_signal2, otherShipcompanyPrintedOrder);
                Thread thread2 = new Thread(new ParameterizedThreadStart(SmartCheck));
                thread2.IsBackground = true;
                thread2.Start(dic2);
            }

            // With no orders, no thread starts and the method returns empty dictionaries at once.
            // Otherwise it blocks until every started thread has set its event.
            if (_waits.Count > 0)
            {
                WaitAllThreadListClose(_waits);
            }
            // Callers unpack by position: 0 is reasons, 1 is outlet data, 2 is pass flags, 3 is
            // the cloned orders, and 4 is the number of orders with at least one reason.
            return new object[] { dicReason, dicInfo, dicList, _copybillOrderList, dicReason.Count };
        }

        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles. Larger lists are therefore waited on
            // in chunks of 64, one chunk after another on the calling thread.
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            //每64个等待，建一个线程等待，没满64线程等待
            if ((waits.Count / 64) > 0)
            {
                // Full chunks are keyed 0 to i-1. For 130 handles, i is 2; keys 0 and 1 hold
                // handles 0 to 63 and 64 to 127, and the remainder of 2 handles (128 and 129) is
                // stored under key 3.
                int i = waits.Count / 64;
                int nosur = 0;
                for (int n = 0; n < i; n++)
                {
                    var ses = new List<EventWaitHandle>();
                    int qq = 0;
                    for (int j = n * 64; j < (n + 1) * 64; j++)
                    {
                        ses.Add(waits[j]);
                        qq += 1;
                    }
                    dic.Add(n, ses);
                }
                if ((waits.Count % 64) > 0)
                {
                    // The remainder chunk uses key i + 1, which never clashes with the full-chunk
                    // keys. Key order does not matter, because every chunk is waited on before the
                    // method returns.
                    nosur = waits.Count - i * 64;
                }
                if (nosur > 0)
                {
                    var sesf = new List<EventWaitHandle>();
                    int qqq = 0;
                    for (int m = 0; m < nosur; m++)
                    {
                        sesf.Add(waits[i * 64 + m]);
                        qqq += 1;
                    }
                    dic.Add(i + 1, sesf);
                }
                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] waitsArry = item.Value.ToArray();
                        WaitHandle.WaitAll(waitsArry);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in one call; exactly 64 takes the chunked
                // branch with a single full chunk. SmartCheckProvince passes at most three.
                WaitHandle[] waitsArry = waits.ToArray();
                WaitHandle.WaitAll(waitsArry);
            }
        }

        private void SmartCheck(object item)
        {
            // The argument is the one-entry dictionary built by SmartCheckProvince, so the body
            // runs once. It checks that group's orders against the current ship template and then
            // signals the event.
            foreach (KeyValuePair<EventWaitHandle, SmartCheckEntity> pair in item as Dictionary<EventWaitHandle, SmartCheckEntity>)
            {
                SmartCheckEntity tempInfo = pair.Value;
                IList<Bill_order> billOrderList = tempInfo.billOrderList;
                Dictionary<Bill_order, bool> dicList = tempInfo.DicList;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = tempInfo.DicInfo;
                Dictionary<Bill_order, string> dicReason = tempInfo.DicReason;
                try
                {
                // Every thread locks the same shared dicList, so the groups are checked one after
                // another rather than in parallel. Because dicInfo and dicReason are only changed
                // inside this lock, no two threads touch any of the three dictionaries at once.
                lock (dicList)
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    #region 智能检测获取错误单
                    //买卖家备注检测
                    IList<string> kktt = CheckRemark(billOrderList[i].Orderremark);
                    // The seller remark fails only when it names at least one known company and
                    // none of the named companies matches the template's company code. A remark
                    // naming no company leaves the order untouched. A remark naming the template's
                    // company passes even if it also names another.
                    if (null != kktt)
                    {
                        if (kktt.Count > 0)
                        {
                            if (!kktt.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
                            {
                                // Both branches set the flag to false and add or append the
                                // reason. A failure therefore always overrides a true flag
                                // recorded earlier for the same order, and reasons accumulate
                                // joined by ", ".
                                if (!dicList.ContainsKey(billOrderList[i]))
                                {
                                    dicList.Add(billOrderList[i], false);
                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                    {
                                        dicReason.Add(billOrderList[i], "来自卖家备注");
                                    }
                                    else
                                    {
                                        dicReason[billOrderList[i]] += ", 来自卖家备注";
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
                                        dicReason[billOrderList[i]] += ", 来自卖家备注";
                                    }
                                }
                            }
                        }
                    }
                    // The buyer message goes through the same rule. When both texts fail, the
                    // order's reason holds the seller-remark text followed by the buyer-message
                    // text.
                    IList<string> chhh = CheckRemark(billOrderList[i].Buyermessage);
                    if (null != chhh)
                    {
                        if (chhh.Count > 0)
                        {
                            if (!chhh.Contains(GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid)))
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
                                        dicReason[billOrderList[i]] += ", 来自买家留言";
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
                                        dicReason[billOrderList[i]] += ", 来自买家留言";
                                    }
                                }
                            }
                        }
                    }

                    //原省快递是否一致
                    bool CheckProvince = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, billOrderList[i].Receiverdistrict);
                    // The province check compares the receiver district text with the template's
                    // provinces. A failure sets false and appends its reason after any remark
                    // reasons.
                    if (!CheckProvince)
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
                                dicReason[billOrderList[i]] += ", 来自省份默认快递";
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
                                dicReason[billOrderList[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A passing province check adds true only when the order has no entry yet,
                        // so it never clears a failure from the remark checks.
                        if (!dicList.ContainsKey(billOrderList[i]))
                            dicList.Add(billOrderList[i], true);
                    }     

                    //网点检测是否正确
                    if (billOrderList[i].Receiverdistrictid != 0)
                    {
                        // The outlet check runs only for orders with a non-zero
                        // Receiverdistrictid, and only for the thirteen company codes listed. For
                        // any other code, the order's flag stays as the earlier checks left it.
                        string shipCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if (shipCompanyCode == "EMS" || shipCompanyCode == "GTO" || shipCompanyCode == "HTKY" || shipCompanyCode == "FAST" || shipCompanyCode == "QFKD" || shipCompanyCode == "UC" || shipCompanyCode == "EYB" || shipCompanyCode == "YTO" || shipCompanyCode == "ZJS" || shipCompanyCode == "ZTO" || shipCompanyCode == "SF" || shipCompanyCode == "TTKDEX" || shipCompanyCode == "YUNDA")
                        {
                            // CheckLogistics is called once per qualifying order. A null result
                            // counts as a failure with the outlet reason. A non-null result is
                            // stored in dicInfo whatever the province result was.
                            LogisticsPartner logisticsPartner = CheckLogistics(billOrderList[i]);
                            if (null != logisticsPartner)
                            {
                                dicInfo.Add(billOrderList[i], logisticsPartner);
                                // UncoverRemark is examined only when the province check passed,
                                // since a failed province already marked the order false. An empty
                                // UncoverRemark adds true only for an order not yet recorded.
                                if (CheckProvince)
                                {
                                    if (string.IsNullOrEmpty(logisticsPartner.UncoverRemark))
                                    {
                                        if (!dicList.ContainsKey(billOrderList[i]))
                                            dicList.Add(billOrderList[i], true);
                                    }
                                    else
                                    {
                                        // The text is split only when ',', '，' or '、' appears after
                                        // its first character. '，' and '、' are then treated as ','.
                                        // For example "A，B、C" becomes A, B and C, each matched
                                        // against the street address.
                                        if (logisticsPartner.UncoverRemark.IndexOf(",") > 0 || logisticsPartner.UncoverRemark.IndexOf("，") > 0 || logisticsPartner.UncoverRemark.IndexOf("、") > 0)
                                        {
                                            string[] array = logisticsPartner.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(',');
                                            foreach (string str in array)
                                            {
                                                // Empty pieces, as from A,,B, are skipped, because
                                                // IndexOf of an empty string is 0 and would match
                                                // every address.
                                                if (!string.IsNullOrEmpty(str))
                                                {
                                                    // Any piece found in the street address fails the
                                                    // order. In the branch for an already recorded
                                                    // order, the loop stops at the first match, so the
                                                    // outlet reason is appended once there.
                                                    if (billOrderList[i].Receiverstreetaddress.IndexOf(str) >= 0)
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
                                                            dicList[billOrderList[i]] = false;
                                                            if (!dicReason.ContainsKey(billOrderList[i]))
                                                            {
                                                                dicReason.Add(billOrderList[i], "来自网点查询");
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                dicReason[billOrderList[i]] += ", 来自网点查询";
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Text that is not split fails the order when it
                                            // occurs in the street address, except that the text 无
                                            // itself is never treated as a match.
                                            if (billOrderList[i].Receiverstreetaddress.IndexOf(logisticsPartner.UncoverRemark) >= 0 && logisticsPartner.UncoverRemark != "无")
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
                                                        dicReason[billOrderList[i]] += ", 来自网点查询";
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
                                                        dicReason[billOrderList[i]] += ", 来自网点查询";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Receiving no outlet data from CheckLogistics is also a failure,
                                // and the outlet reason is appended to any earlier ones.
                                if (!dicList.ContainsKey(billOrderList[i]))
                                {
                                    dicList.Add(billOrderList[i], false);
                                    if (!dicReason.ContainsKey(billOrderList[i]))
                                    {
                                        dicReason.Add(billOrderList[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[billOrderList[i]] += ", 来自网点查询";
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
                                        dicReason[billOrderList[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and swallowed, so the thread still reaches Set;
                    // without this, WaitAllThreadListClose would wait forever on this group's
                    // event. Orders checked before the exception keep their results, and the rest
                    // of the group gets none.
                    Renrafen.CommonUtil.Log.WriteLog("智能检测订单出错，" + ex);
                }
                // Set comes before Thread.CurrentThread.Abort, so the waiting SmartCheckProvince
                // is released before this thread ends.
                pair.Key.Set();
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 添加新店铺
        /// </summary>
        public void CreatNewShop()
        {

            ShopData.AddNewShopBySys(new int[] { 1 });
        }
        /// <summary>
        /// 根据订单编号获取订单列表
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }


        /// <summary>
        /// 订单拆分打印界面
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            // Each selected order is converted into a Bill_orders entity through GetConvertOrder,
            // keeping the selection order. The list is then handed to
            // LogisticsSplitSinglePrintPresenter.InitView.
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> selectOrders = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (var item in selectedOrders)
            {
                selectOrders.Add(GetConvertOrder(item));
            }
            LogisticsSplitSinglePrintPresenter.InitView(selectOrders);
        }


        public Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order)
        {
            // Builds a new Bill_order from a Bill_orders by copying a fixed list of fields;
            // anything not assigned keeps its default value. Unlike the list overload below, this
            // one copies PrintCount. An order sent through the list overload and back therefore
            // does not carry its original PrintCount.
            Bill_order bill = new Bill_order();
            bill.Id = bill_order.Id;
            bill.Shopid = bill_order.Shopid;
            bill.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill.Receivermobile = bill_order.Receivermobile;
            bill.Receiverphone = bill_order.Receiverphone;
            bill.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill.Logisticsno = bill_order.Logisticsno;
            bill.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill.Receivername = bill_order.Receivername;
            bill.Buyernick = bill_order.Buyernick;
            bill.Buyername = bill_order.Buyername;
            bill.Logisticscompany = bill_order.Logisticscompany;
            bill.JoinProvince = bill_order.JoinProvince;
            bill.JoinCity = bill_order.JoinCity;
            bill.JoinArea = bill_order.JoinArea;
            bill.JoinDetailAddress = bill_order.JoinDetailAddress;
            bill.Ordercode = bill_order.Ordercode;
            bill.TemplateUrl = bill_order.TemplateUrl;
            bill.DealType = bill_order.DealType;
            bill.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill.Productname = bill_order.Productname;
            bill.Logisticsprinter = bill_order.Logisticsprinter;
            bill.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill.TemplateUrl = bill_order.TemplateUrl;
            bill.Nums = bill_order.Nums;
            bill.Buyermessage = bill_order.Buyermessage;
            bill.Orderremark = bill_order.Orderremark;
            bill.Receiverdistrict = bill_order.Receiverdistrict;
            bill.IsPackage = bill_order.IsPackage;
            bill.PrintedShopId = bill_order.PrintedShopId;
            bill.ShortAddress = bill_order.ShortAddress;
            bill.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill.Buyernick = bill_order.Buyernick;
            bill.Buyermessage = bill_order.Buyermessage;
            bill.Orderremark = bill_order.Orderremark;
            bill.PrintCount = bill_order.PrintCount;
            bill.PrintCount = bill_order.PrintCount;
            bill.EncryptedData = bill_order.EncryptedData;
            bill.Signature = bill_order.Signature;
            bill.Ver = bill_order.Ver;
            bill.Payment = bill_order.Payment;
            return bill;
        }

        /// <summary>
        /// Converts in the other direction, producing one new Bill_orders per input order, in input
        /// order; an empty list gives an empty list. The copied fields match the single-order
        /// overload, except that PrintCount is not set here.
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> selectOrders = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (var item in bill_orderlist)
            {
                // A fresh object is created per order, so assigning fields on the results does not
                // change the input orders.
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                bill.Id = item.Id;
                bill.Shopid = item.Shopid;
                bill.Receiverdistrictid = item.Receiverdistrictid;
                bill.Deliveryaddressid = item.Deliveryaddressid;
                bill.Receivermobile = item.Receivermobile;
                bill.Receiverphone = item.Receiverphone;
                bill.Logisticscompanyid = item.Logisticscompanyid;
                bill.Logisticsno = item.Logisticsno;
                bill.Receiverstreetaddress = item.Receiverstreetaddress;
                bill.Receivername = item.Receivername;
                bill.Buyernick = item.Buyernick;
                bill.Buyername = item.Buyername;
                bill.Logisticscompany = item.Logisticscompany;
                bill.JoinProvince = item.JoinProvince;
                bill.JoinCity = item.JoinCity;
                bill.JoinArea = item.JoinArea;
                bill.JoinDetailAddress = item.JoinDetailAddress;
                bill.Ordercode = item.Ordercode;
                bill.TemplateUrl = item.TemplateUrl;
                bill.DealType = item.DealType;
                bill.Islogisticsprinted = item.Islogisticsprinted;
                bill.Productname = item.Productname;
                bill.Logisticsprinter = item.Logisticsprinter;
                bill.Logisticsprinttmpname = item.Logisticsprinttmpname;
                bill.TemplateUrl = item.TemplateUrl;
                bill.Nums = item.Nums;
                bill.Buyermessage = item.Buyermessage;
                bill.Orderremark = item.Orderremark;
                bill.Receiverdistrict = item.Receiverdistrict;
                bill.IsPackage = item.IsPackage;
                bill.PrintedShopId = item.PrintedShopId;
                bill.ShortAddress = item.ShortAddress;
                bill.IsCaiNiaoPrint = item.IsCaiNiaoPrint;
                bill.Buyernick = item.Buyernick;
                bill.Buyermessage = item.Buyermessage;
                bill.Orderremark = item.Orderremark;
                bill.EncryptedData = item.EncryptedData;
                bill.Signature = item.Signature;
                bill.Ver = item.Ver;
                bill.Payment = item.Payment;
                selectOrders.Add(bill);
            }
            return selectOrders;
        }
    }
}
