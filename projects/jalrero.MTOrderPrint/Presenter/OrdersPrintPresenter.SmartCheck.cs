/*
 * Presenter logic for order printing. It saves and prints order batches and reports their
 * messages, and switches between single and continuous print views according to the saved print
 * setting. It also writes generated logistics numbers back onto stored orders and probes a local
 * printer manager library. Its smart-check path deals the selected orders round-robin into up to
 * three groups and runs SmartCheck on one background thread per group. It then blocks on one
 * ManualResetEvent per thread until all have signalled. Every order is compared against the ship
 * company and id of ShipTmpAndLogisticNoPresenter.ShipTemplate, so that template has to be chosen
 * before a check runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using jalrero.MTOrderPrint.IPresenter;
using System.Windows.Forms;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using System.Drawing;
using Top.Api.Domain;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter:CommonBasePresenter,IOrdersPrintPresenter,IPresenterBase
    {
        /// <summary>
        /// 获取订单打印记录
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string strLogMsg = string.Empty;
            // SaveOrder hands back a dictionary that replaces the caller's one, so the print
            // service receives whatever the saler presenter returns, keyed by print number.
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, out strLogMsg);
            // An empty message means there is nothing to report. A message containing the literal
            // 订单编号 opens the record view as a modal dialog, and any other message goes to the
            // plural print view's ShowMsg.
            if (!string.IsNullOrEmpty(strLogMsg))
            {
                if (strLogMsg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(strLogMsg);
                    ((Form)this.ShowLogisticsNoRecordView).ShowDialog();
                }
                else 
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(strLogMsg);
            }
        }

        /// <summary>
        /// 快递单界面切换
        /// </summary>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print setting is read after PrintSetPresenter.Start. With no setting stored the
            // method does nothing and no view is switched.
            PrintSetPresenter.Start();
            var printset = _printSetService.GetPrintSet();
            if (printset != null)
            {
                //2018-9-25  对全部订单界面设置是否连打并且有点击过保存按钮时会调用上一次保存的界面样式
                if (printset.Usemultiprinter)
                {
                    // In continuous mode the single view is only hidden and its reference kept.
                    // The plural view is hidden and its field cleared before
                    // StartLogisticsPluralityView runs, so that start always sees a null field.
                    if (_logisticsSinglePrintView != null)
                    {
                        ((Control)_logisticsSinglePrintView).Hide();
                    }
                    if (_logisticsPluralityPrintView != null)
                    {
                        ((Control)_logisticsPluralityPrintView).Hide();
                        _logisticsPluralityPrintView = null;
                    }

                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    // Mirror of the branch above: the plural view is only hidden, while the single
                    // view's field is cleared before StartLogisticsSingleView.
                    if (_logisticsPluralityPrintView != null)
                    {
                        ((Control)_logisticsPluralityPrintView).Hide();
                    }

                    if (_logisticsSinglePrintView != null)
                    {
                        ((Control)_logisticsSinglePrintView).Hide();
                        _logisticsSinglePrintView = null;
                    }

                    StartLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// 一单两面界面切换
        /// </summary>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // Same switching rule as LogisticsChangeView, applied to the delivery-and-logistics
            // pair. The view for the active mode is cleared before its Start method runs, and the
            // other one is only hidden.
            PrintSetPresenter.Start();
            var printset = _printSetService.GetPrintSet();
            if (printset != null)
            {
                //2018-9-25  对全部订单界面设置是否连打并且有点击过保存按钮时会调用上一次保存的界面样式
                if (printset.Usemultiprinter)
                {
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsSinglePrintView).Hide();
                    }
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsPluralityPrintView).Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }

                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsPluralityPrintView).Hide();
                    }

                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsSinglePrintView).Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }

                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// 上传打印的快递单数量
        /// </summary>
        /// <param name="nums"></param>
        /// <param name="isLogistics"></param>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string strFunName = string.Empty;
            // Only logistics counts are uploaded; with isLogistics false nothing is sent. The same
            // count fills both numeric slots and zero fills the third, stamped with the local
            // time.
            if (isLogistics)
            {
                strFunName = "打印快递单数量";
                Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("MTOrderPrint",
                    strFunName, nums, nums, 0, DateTime.Now);
            }
        }

        /// <summary>
        /// 释放子类资源
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 打单子窗体获取指定店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }


        /// <summary>
        /// Like GetShopById, this only forwards to the single-print service and adds no checks of
        /// its own.
        /// </summary>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> listBillorder = new Dictionary<string, IList<Bill_order>>();
            string strMessage = string.Empty;
            // AutoCreateLogisticNo groups the orders by key and reports problems through
            // strMessage. The grouped orders are still written back below even when a message
            // comes back.
            listBillorder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out strMessage);
            foreach (string strKey in listBillorder.Keys)
            {
                var listNeededPrinted = listBillorder[strKey];
                foreach (var order in listNeededPrinted)
                {
                    // Each generated order is reloaded by Id from the order service, and only its
                    // six logistics and print fields are copied over before saving. Every other
                    // field keeps its stored value rather than the value in the passed list.
                    var item = _orderListService.GetOrder(order.Id);
                    item.Logisticsno = order.Logisticsno;
                    item.Logisticscompany = order.Logisticscompany;
                    item.Deliveryprintno = order.Deliveryprintno;
                    item.Logisticsprinter = order.Logisticsprinter;
                    item.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    item.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(item);
                }
            }
            // An empty message means success: the set view is closed and the plural print grid is
            // refreshed with the grouped orders. Otherwise nothing is closed and the caller gets
            // the message, though the orders above are saved in either case.
            if (string.IsNullOrEmpty(strMessage))
            {
                ((Form)this.LogisticsPrintSetView).Close();
                LogisticsPluralityPrintView.RefDataGrid(listBillorder);
            }
            return strMessage;
        }

        /// <summary>
        /// Same generation and write-back as SetPrintInfo, but on success it refreshes
        /// LogisticsPrintSetView's own grid and leaves that view open.
        /// </summary>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> listBillorder = new Dictionary<string, IList<Bill_order>>();
            string strMessage = string.Empty;
            listBillorder = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out strMessage);
            foreach (string strKey in listBillorder.Keys)
            {
                var listNeededPrinted = listBillorder[strKey];
                foreach (var order in listNeededPrinted)
                {
                    var item = _orderListService.GetOrder(order.Id);
                    item.Logisticsno = order.Logisticsno;
                    item.Logisticscompany = order.Logisticscompany;
                    item.Deliveryprintno = order.Deliveryprintno;
                    item.Logisticsprinter = order.Logisticsprinter;
                    item.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    item.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(item);
                }
            }
            if (string.IsNullOrEmpty(strMessage))
            {
                LogisticsPrintSetView.RefDataGrid(listBillorder);
            }
            return strMessage;
        }

        /// <summary>
        /// This and the two Check methods below forward to their sub-presenters and return the text
        /// unchanged.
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

        public void StartInvoiceTemplateManageView()
        {
            // Opens template management for the invoice template currently held by the
            // printer-and-template presenter.
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        private bool CheckProvinces(int tempId, string Address)
        {
            // The province list for a template is a ';'-separated string. An empty or null list
            // means no restriction, so every address passes.
            var provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(provinces))
            {
                return true;
            }
            // A match is a plain substring test: with the list A;B, any address containing B
            // returns true. An empty segment, such as one left by a trailing ';', also matches,
            // because IndexOf of an empty string returns 0.
            var aProvinces = provinces.Split(';');
            foreach (var iProv in aProvinces)
            {
                if (Address.IndexOf(iProv) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        private IList<string> CheckRemark(string remark)
        {
            // Scans every ship company in the base data and, for each one whose key appears in the
            // text, adds that company's converted Value. The result can hold several codes,
            // including repeats if two companies convert to the same Value.
            IList<string> hadCheckShipCompanys = new List<string>();
            IList<Renrafen.ToolBox.DbEntity.Sys_shipCompany> getAllShipCompanies =
                    Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            foreach (var iShipCompany in getAllShipCompanies)
            {
                string key = "";
                // The key is the first two characters of the name, or the whole name when it has
                // two or fewer. For a four-character name, only its first two characters need to
                // appear in the remark.
                if (iShipCompany.Name.Length > 2)
                {
                    key = iShipCompany.Name.Substring(0, 2);
                }
                else
                {
                    key = iShipCompany.Name;
                }
                if (remark.IndexOf(key) >= 0)
                {
                    //快递公司的Code
                    Renrafen.ToolBox.DbEntity.Sys_sysShipCompany info =
                        Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(iShipCompany.Id, 1);
                    // Companies without a conversion entry are skipped even if their key matched.
                    if (info != null)
                    {
                        hadCheckShipCompanys.Add(info.Value);
                    }
                }
            }
            return hadCheckShipCompanys;
        }

        #region 智能检测
        /// <summary>
        /// 智能检测【开启线程 根据选中的订单单数进行分段】
        /// </summary>
        /// <param name="_billOrderList">订单列表,集合类型</param>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            //进度条
            var obj = ExcuteUseProgessBar.Excute("智能检测", SmartCheckProvince, new object[] { _billOrderList });
            // Excute runs SmartCheckProvince with the order list as its single argument. The
            // result is cast with as, so anything other than an object array reaches the caller as
            // null.
            return obj as object[];
        }

        private object[] SmartCheckProvince(params object[] parms)
        {
            // _waits is replaced on every call and ends up holding one event per started thread,
            // at most three.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _BillOrderList = parms[0] as IList<Bill_order>;
            //已匹配的订单-返回到订单列表界面直接打印
            IList<Bill_order> _matchOrderList = new List<Bill_order>();
            _matchOrderList.Clear();
            for (int i = 0; i < _BillOrderList.Count; i++)
            {
                // The returned order list holds clones made before any check. The threads'
                // dictionaries are keyed by the original order objects, while the caller also gets
                // separate copies.
                _matchOrderList.Add(_BillOrderList[i].Clone());
            }
            // DicList holds the pass or fail flag per order, DicInfo holds the network lookup
            // result, and DicReason holds the comma-joined mismatch reasons.
            Dictionary<Bill_order, bool> DicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, LogisticsPartner> DicInfo = new Dictionary<Bill_order, LogisticsPartner>();
            //匹配的原因
            Dictionary<Bill_order, string> DicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0; //匹配错误的单数
            SmartCheckEntity thread1 = new SmartCheckEntity();
            SmartCheckEntity thread2 = new SmartCheckEntity();
            SmartCheckEntity thread3 = new SmartCheckEntity();
            var tempOrder = new List<Bill_order>();
            var tempOrder1 = new List<Bill_order>();
            var tempOrder2 = new List<Bill_order>();

            #region 
            // Orders are dealt round-robin by index. With seven orders, indices 0, 3 and 6 go to
            // tempOrder, 1 and 4 to tempOrder1, and 2 and 5 to tempOrder2.
            for (int i = 0; i < _BillOrderList.Count; i++)
            {
                //每三个一组
                if (i % 3 == 0)
                {
                    tempOrder.Add(_BillOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    tempOrder1.Add(_BillOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    tempOrder2.Add(_BillOrderList[i]);
                }
            }
            #endregion

            #region 线程1
            // A thread starts only for a non-empty group, so one or two orders start one or two
            // threads and an empty list starts none. Each thread gets a one-entry dictionary
            // pairing its event with an entity that references the three shared dictionaries
            // themselves.
            if (tempOrder.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait1 = new ManualResetEvent(false);
                _waits.Add(wait1);
                thread1.billOrderList = tempOrder;
                thread1.DicList = DicList;
                thread1.DicInfo = DicInfo;
                thread1.DicReason = DicReason;
                thread1.wrongNums = wrongNums;
                dic1.Add(wait1, thread1);
                // Background threads do not keep the process alive if it exits while a check is
                // running.
                Thread th1 = new Thread(SmartCheck) { IsBackground = true };
                th1.Start(dic1);
            }
            #endregion

            #region 线程2
            if (tempOrder1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait2 = new ManualResetEvent(false);
                _waits.Add(wait2);
                thread2.billOrderList = tempOrder1;
                thread2.DicList = DicList;
                thread2.DicInfo = DicInfo;
                thread2.DicReason = DicReason;
                thread2.wrongNums = wrongNums;
                dic2.Add(wait2, thread2);
                Thread th2 = new Thread(SmartCheck) { IsBackground = true };
                th2.Start(dic2);
            }
            #endregion

            #region 线程3
            if (tempOrder2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dic3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait3 = new ManualResetEvent(false);
                _waits.Add(wait3);
                thread3.billOrderList = tempOrder2;
                thread3.DicList = DicList;
                thread3.DicInfo = DicInfo;
                thread3.DicReason = DicReason;
                thread3.wrongNums = wrongNums;
                dic3.Add(wait3, thread3);
                Thread th3 = new Thread(SmartCheck) { IsBackground = true };
                th3.Start(dic3);
            }
            #endregion

            //线程wait管理
            if (_waits.Count > 0)
            {
                // Blocks until every started worker has set its event; with no workers the wait is
                // skipped and empty results come back. The returned array is read by position:
                // reasons, network info, pass flags, clones, and then the number of orders that
                // have a reason.
                WaitAllThreadListClose(_waits);
            }

            //返回
            return new object[] { DicReason, DicInfo, DicList, _matchOrderList, DicReason.Count };
        }

        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in slices
        /// of 64 plus one slice for the remainder. With 130 handles, groupNum is 2, slices 0 and 1
        /// hold 64 each, noGroup is 2 and the last two handles are stored under key 3. The slices
        /// are waited on one after another.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> newWaitDic = new Dictionary<int, List<EventWaitHandle>>();
            // Exactly 64 handles gives one full slice and no remainder. Fewer than 64 skip slicing
            // and are covered by a single WaitAll.
            if (waits.Count / 64 > 0)
            {
                int groupNum = waits.Count / 64;
                int noGroup = 0;

                for (int z = 0; z < groupNum; z++)
                {
                    //初始化
                    List<EventWaitHandle> wait_threads = new List<EventWaitHandle>();
                    int wNums = 0;
                    for (int i = z * 64; i < (z + 1) * 64; i++)
                    {
                        //每64个订单分一组
                        wait_threads.Add(waits[i]);

                        wNums += 1;
                    }
                    newWaitDic.Add(z, wait_threads);
                }

                //分组过剩的订单数量
                if (waits.Count % 64 > 0)
                {
                    noGroup = waits.Count - (groupNum * 64);
                }

                if (noGroup > 0)
                {
                    //初始化
                    List<EventWaitHandle> wait_threads = new List<EventWaitHandle>();
                    int wNums = 0;
                    for (int i = 0; i < noGroup; i++)
                    {
                        //分组过剩的订单数量
                        wait_threads.Add(waits[groupNum * 64 + i]);

                        wNums += 1;
                    }
                    newWaitDic.Add(groupNum + 1, wait_threads);
                }

                foreach (var iList in newWaitDic)
                {
                    if (iList.Value.Count > 0)
                        WaitHandle.WaitAll(iList.Value.ToArray());
                }
            }
            else
            {
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        private void SmartCheck(object item)
        {
            // The argument is the one-entry dictionary built in SmartCheckProvince. Its entity
            // carries this thread's order group and the shared result dictionaries.
            var items = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            foreach (var obj in items)
            {
                var insertNumAndList = obj.Value as SmartCheckEntity;
                IList<Bill_order> temp = insertNumAndList.billOrderList;
                Dictionary<Bill_order, bool> DicList = insertNumAndList.DicList;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = insertNumAndList.DicInfo;
                Dictionary<Bill_order, string> DicReason = insertNumAndList.DicReason;
                try
                {
                // The lock on the shared DicList is held for the whole group, so the workers run
                // their loops one at a time. Every read or write of the three dictionaries, which
                // are not thread-safe, happens inside this lock.
                lock (DicList)
                for (int i = 0; i < temp.Count; i++)
                {
                    //智能检测打单模板中所选的快递客户信息是否与卖家备注里面的信息有冲突,有的话该订单使用备注里面的信息
                    IList<string> outCover3 = CheckRemark(temp[i].Orderremark);
                    // An order is marked false with reason 来自卖家备注 when the seller remark names at
                    // least one ship company and none of them is the template's company. A remark
                    // naming no company changes nothing.
                    if (outCover3 != null && outCover3.Count > 0 && !outCover3.Contains(
                        Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(
                        ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid, 1).Value))
                    {
                        if (!DicList.ContainsKey(temp[i]))
                        {
                            DicList.Add(temp[i], false);
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自卖家备注");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自卖家备注";
                            }
                        }
                        else
                        {
                            DicList[temp[i]] = false;
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自卖家备注");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自卖家备注";
                            }
                        }
                    }

                    //智能检测打单模板中所选的快递客户信息是否与买家留言里面的信息有冲突,有的话该订单使用备注里面的信息
                    IList<string> outCover4 = CheckRemark(temp[i].Buyermessage);
                    // The buyer message goes through the same test. When both tests fire, the
                    // reasons are joined with a comma, for example 来自卖家备注, 来自买家留言.
                    if (outCover4 != null && outCover4.Count > 0 && !outCover4.Contains(
                        Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(
                        ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid, 1).Value))
                    {
                        if (!DicList.ContainsKey(temp[i]))
                        {
                            DicList.Add(temp[i], false);
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自买家留言");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自买家留言";
                            }
                        }
                        else
                        {
                            DicList[temp[i]] = false;
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自买家留言");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自买家留言";
                            }
                        }
                    }

                    // The province check runs against Receiverdistrict. On failure the order is
                    // marked false with an added reason. On success, true is stored only when no
                    // entry exists yet, so a false set by the remark checks stays false.
                    var resultCode = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, temp[i].Receiverdistrict);
                    if (!resultCode) //如果包含省份或者含有运费模板省份
                    {
                        if (!DicList.ContainsKey(temp[i])) //如果检查结果不包含指定的key
                        {
                            DicList.Add(temp[i], false);
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            DicList[temp[i]] = false;
                            if (!DicReason.ContainsKey(temp[i]))
                            {
                                DicReason.Add(temp[i], "来自省份默认快递");
                            }
                            else
                            {
                                DicReason[temp[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        if (!DicList.ContainsKey(temp[i]))
                        {
                            DicList.Add(temp[i], true);
                        }
                    }
                    // The network lookup runs only for orders with a non-zero district id, and
                    // only when the template's company code is one of the ten listed.
                    if (temp[i].Receiverdistrictid != 0)
                    {
                        string code = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if (code == "EMS"
                            || code == "HTKY"
                            || code == "QFKD"
                            || code == "EYB"
                            || code == "YTO"
                            || code == "ZTO"
                            || code == "SF"
                            || code == "TTKDEX"
                            || code == "YUNDA"
                            || code == "GTO")
                        {
                            // A null lookup result marks the order false with reason 来自网点查询. A
                            // non-null result is stored in DicInfo whatever the outcome of the
                            // comparison.
                            var logisRe = CheckLogistics(temp[i]);
                            if (logisRe != null)
                            {
                                DicInfo.Add(temp[i], logisRe);
                                // UncoverRemark is examined only when the province check passed.
                                // An empty remark means covered, and true is kept or set.
                                if (resultCode)
                                {
                                    if (string.IsNullOrEmpty(logisRe.UncoverRemark))
                                    {
                                        if (!DicList.ContainsKey(temp[i]))
                                        {
                                            DicList.Add(temp[i], true);
                                        }
                                    }
                                    else if (logisRe.UncoverRemark.IndexOf(",") > 0 || logisRe.UncoverRemark.IndexOf("，") > 0 || logisRe.UncoverRemark.IndexOf("、") > 0)
                                    {
                                        // A remark with a separator after its first character is
                                        // split on ',' after full-width commas and 、 are mapped to
                                        // ','. Any non-empty piece found in the street address
                                        // marks the order false with reason 来自网点查询.
                                        var temRemark = logisRe.UncoverRemark.Replace("，", ",").Replace("、", ",");
                                        var Remark = temRemark.Split(',');
                                        foreach (var iCover in Remark)
                                        {
                                            if (!string.IsNullOrEmpty(iCover) && temp[i].Receiverstreetaddress.IndexOf(iCover) >= 0)
                                            {
                                                if (!DicList.ContainsKey(temp[i]))
                                                {
                                                    DicList.Add(temp[i], false);
                                                    if (!DicReason.ContainsKey(temp[i]))
                                                    {
                                                        DicReason.Add(temp[i], "来自网点查询");
                                                    }
                                                }
                                                else
                                                {
                                                    DicList[temp[i]] = false;
                                                    if (!DicReason.ContainsKey(temp[i]))
                                                    {
                                                        DicReason.Add(temp[i], "来自网点查询");
                                                        break;
                                                    }
                                                    DicReason[temp[i]] += ", 来自网点查询";
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (temp[i].Receiverstreetaddress.IndexOf(logisRe.UncoverRemark) >= 0
                                        && logisRe.UncoverRemark != "无")
                                    {
                                        // A remark without separators is matched as a whole
                                        // against the street address, except the literal 无, which
                                        // never causes a mismatch.
                                        if (!DicList.ContainsKey(temp[i]))
                                        {
                                            DicList.Add(temp[i], false);
                                            if (!DicReason.ContainsKey(temp[i]))
                                            {
                                                DicReason.Add(temp[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[temp[i]] += ", 来自网点查询";
                                            }
                                        }
                                        else
                                        {
                                            DicList[temp[i]] = false;
                                            if (!DicReason.ContainsKey(temp[i]))
                                            {
                                                DicReason.Add(temp[i], "来自网点查询");
                                            }
                                            else
                                            {
                                                DicReason[temp[i]] += ", 来自网点查询";
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (!DicList.ContainsKey(temp[i]))
                                {
                                    DicList.Add(temp[i], false);
                                    if (!DicReason.ContainsKey(temp[i]))
                                    {
                                        DicReason.Add(temp[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[temp[i]] += ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    DicList[temp[i]] = false;
                                    if (!DicReason.ContainsKey(temp[i]))
                                    {
                                        DicReason.Add(temp[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        DicReason[temp[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // Any exception ends this group's checking and is only logged. Whatever the
                    // dictionaries received before the exception stays in them.
                    Renrafen.CommonUtil.Log.WriteLog("智能检测订单出错，" + ex);
                }
                //设置事件和退出线程
                obj.Key.Set();
                // The event has already been set just above, even after a caught exception, so the
                // caller's WaitAll returns before this thread ends itself.
                Thread.CurrentThread.Abort();
            }
        }
        #endregion

        public void CreatNewShop()
        {
            bool returnCode = Renrafen.ToolBox.Tool.ToolServer.ShopData.AddNewShopBySys(new[] { 1 }); //店铺管理提示是否有淘宝的快递获取工具
        }

        public void ShowJDShop()
        {
            bool returnCode = Renrafen.ToolBox.Tool.ToolServer.ShopData.AddNewShopBySys(new[] { 9 });  //店铺管理提示是否有京东的快递获取工具
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            var aRe = OrderListPresenter.GetOrderListByOrderCodes(ordercodes);

            return aRe;
        }

        /// <summary>
        /// Returns true only when PrinterManager.dll under Tool\ORDERCOMMON loads, both
        /// initPrinterManager and closePrinterManager are found, and both return 0 without close
        /// throwing. Any other outcome gives false.
        /// </summary>
        public bool CheckIsExit(string toolName)
        {
            bool resultCode = true;
            int ret = -1;
            //获取打印机工作管理器的dll路径=Tool\\ORDERCOMMON
            string dllPath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll";
            IntPtr dllHandle;
            try
            {
                dllHandle = OrdersPrintPresenter.LoadLibrary(dllPath);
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
            // A zero handle means the library could not be loaded, so there is no handle to free.
            if (dllHandle == IntPtr.Zero)
            {
                resultCode = false;
                return resultCode;
            }
            IntPtr addr = OrdersPrintPresenter.GetProcAddress(dllHandle, "initPrinterManager");
            // Every return that follows a successful load frees the handle first.
            if (addr == IntPtr.Zero)
            {
                resultCode = false;
                FreeLibrary(dllHandle);
                return resultCode;
            }
            OrdersPrintPresenter.InitPrinterManager initi = (OrdersPrintPresenter.InitPrinterManager)
                                Marshal.GetDelegateForFunctionPointer(addr, typeof(OrdersPrintPresenter.InitPrinterManager));
            string port = string.Empty;
            // The WebSocket address passed to init depends on GetPddShow and toolName. With the
            // flag set and toolName empty or pddtool it uses port 5000; in every other case it
            // uses port 13528.
            bool IsExistPortFlag = jalrero.MTOrderPrint.Common.PddCheck.GetPddShow();
            if (IsExistPortFlag)
            {
                if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
                {
                    port = "ws://127.0.0.1:5000";
                }
                else
                    port = "ws://127.0.0.1:13528";
            }
            else
                port = "ws://127.0.0.1:13528";

            // The address is passed as a char array. A non-zero init result marks failure, but the
            // close step still runs.
            ret = initi(port.ToCharArray());
            if (ret != 0)
            {
                resultCode = false;
            }
            IntPtr closeAddr = OrdersPrintPresenter.GetProcAddress(dllHandle, "closePrinterManager");
            if (closeAddr == IntPtr.Zero)
            {
                resultCode = false;
                FreeLibrary(dllHandle);
                return resultCode;
            }
            OrdersPrintPresenter.ClosePrinterManager close = (OrdersPrintPresenter.ClosePrinterManager)
                                Marshal.GetDelegateForFunctionPointer(closeAddr, typeof(OrdersPrintPresenter.ClosePrinterManager));
            try
            {
                // An exception from close is turned into false. In that case ret still holds the
                // init result, which the check below reads again.
                ret = close();
            }
            catch (Exception)
            {
                resultCode = false;
            }
            if (ret != 0)
            {
                resultCode = false;
            }
            FreeLibrary(dllHandle);
            return resultCode;
        }
    }
}
