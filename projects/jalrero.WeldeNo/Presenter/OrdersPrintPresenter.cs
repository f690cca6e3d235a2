/*
 * Checks orders before printing and resolves encrypted receiver data for the print screen.
 * SmartCheck runs on a worker thread and writes into the SmartCheckEntity it is handed: a
 * pass/fail flag per order, joined reason texts, and any outlet info found. GatewayDecrypt runs
 * LoadGateway under a progress bar. LoadGateway groups orders with encrypted receiver fields by
 * PddMill_Id, reports them through WaybillTypeList, and decrypts them through DecryptBatch. It
 * then drops orders that stay masked or whose virtual number cannot be read. StartDecryptData and
 * GetDecryptData form a threaded per-order path that shares a result list guarded by a lock and a
 * semaphore, while GetBlockList supplies the chunking both paths use.
 */
namespace jalrero.WeldeNo.Presenter
{
    using DevExpress.XtraEditors;
    using jalrero.Common;
    using jalrero.Common.GridRelated;
    using jalrero.Tool;
    using jalrero.WeldeNo.Common;
    using jalrero.WeldeNo.DbEntity;
    using jalrero.WeldeNo.IPresenter;
    using FQSDK.Request;
    using FQSDK.Response;
    using Jalrero.OrderCommon.Common;
    using Jalrero.OrderCommon.Common.DbEntity;
    using Jalrero.OrderCommon.DeliveryTmp;
    using Jalrero.OrderCommon.DzmdInfo;
    using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
    using Jalrero.OrderCommon.PrintInfo;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using OBLALIA;
    using OBLALIA.Request;
    using OBLALIA.Response;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using Top.Api.Domain;

    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter 
    {
        #region 后台线程验证地址SmartCheck

        /// <summary>
        /// 智能获取地址和物流获取
        /// </summary>
        private void SmartCheck(object item)
        {
            // The argument pairs a wait handle with the entity to check; results go into the
            // entity's dictionaries rather than being returned, and the handle is set once the
            // entity's orders are processed, even when the check threw.
            var obj = item as Dictionary<EventWaitHandle, SmartCheckEntity>;
            foreach (var kp in obj)
            {
                // Shared outputs: DicList holds false for an order that failed any check and true
                // only when nothing failed it first, DicReason accumulates comma-joined reason
                // texts, and DicInfo keeps the logistics partner found for the order.
                SmartCheckEntity checkEntity = kp.Value;
                IList<Bill_order> list = checkEntity.billOrderList;
                Dictionary<Bill_order, bool> dic = checkEntity.DicList;
                Dictionary<Bill_order, LogisticsPartner> dicinfo = checkEntity.DicInfo;
                Dictionary<Bill_order, string> dicReason = checkEntity.DicReason;

                // One try covers the whole order loop, so an exception logs and skips the
                // remaining orders of this entity, but still reaches the Set call below.
                try
                {
                for (int i = 0; i < list.Count; i++)
                {
                    // CheckRemark yields the courier names found in the seller remark. The order
                    // fails only when the remark names at least one courier and none of them
                    // equals the value converted from the current template's ship company. For
                    // example, a remark listing X while the template converts to Y gives false
                    // with the reason "来自卖家备注".
                    IList<string> remarks = CheckRemark(list[i].Orderremark);
                    if (remarks != null && remarks.Count > 0)
                    {
                        if (
                            !remarks.Contains(
                                ToolServer.BaseData.ConvertShipCompanyBySysId(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid, 1).
                                    Value))
                        {
                            // Both branches end with the order marked false. The split only
                            // decides between Add and overwrite, and between starting or appending
                            // the reason text.
                            if (!dic.ContainsKey(list[i]))
                            {
                                dic.Add(list[i], false);
                                if (!dicReason.ContainsKey(list[i]))
                                {
                                    dicReason.Add(list[i], "来自卖家备注");
                                }
                                else
                                {
                                    dicReason[list[i]] += ", 来自卖家备注";
                                }
                            }
                            else
                            {
                                dic[list[i]] = false;
                                if (!dicReason.ContainsKey(list[i]))
                                {
                                    dicReason.Add(list[i], "来自卖家备注");
                                }
                                else
                                {
                                    dicReason[list[i]] += ", 来自卖家备注";
                                }
                            }
                        }
                    }
                    // Same rule applied to the buyer message. If both the remark and the message
                    // fail, the reason becomes "来自卖家备注, 来自买家留言".
                    IList<string> messages = CheckRemark(list[i].Buyermessage);
                    if (messages != null && messages.Count > 0)
                    {
                        if (
                            !messages.Contains(
                                ToolServer.BaseData.ConvertShipCompanyBySysId(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid, 1).
                                    Value))
                        {
                            if (!dic.ContainsKey(list[i]))
                            {
                                dic.Add(list[i], false);
                                if (!dicReason.ContainsKey(list[i]))
                                {
                                    dicReason.Add(list[i], "来自买家留言");
                                }
                                else
                                {
                                    dicReason[list[i]] += ", 来自买家留言";
                                }
                            }
                            else
                            {
                                dic[list[i]] = false;
                                if (!dicReason.ContainsKey(list[i]))
                                {
                                    dicReason.Add(list[i], "来自买家留言");
                                }
                                else
                                {
                                    dicReason[list[i]] += ", 来自买家留言";
                                }
                            }
                        }
                    }
                    // CheckProvinces tests the template id against the receiver district. A false
                    // result marks the order failed with the province-default reason.
                    bool ret = CheckProvinces(ShipTmpAndLogisticNoPresenter.ShipTemplate.Id, list[i].Receiverdistrict);
                    if (!ret)
                    {
                        if (!dic.ContainsKey(list[i]))
                        {
                            dic.Add(list[i], false);
                            if (!dicReason.ContainsKey(list[i]))
                            {
                                dicReason.Add(list[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[list[i]] += ", 来自省份默认快递";
                            }
                        }
                        else
                        {
                            dic[list[i]] = false;
                            if (!dicReason.ContainsKey(list[i]))
                            {
                                dicReason.Add(list[i], "来自省份默认快递");
                            }
                            else
                            {
                                dicReason[list[i]] += ", 来自省份默认快递";
                            }
                        }
                    }
                    else
                    {
                        // A passing province check only adds true when the order has no entry yet,
                        // so a false set by the remark or message checks above is never turned
                        // back to true.
                        if (!dic.ContainsKey(list[i]))
                        {
                            dic.Add(list[i], true);
                        }
                    }
                    // The outlet lookup runs only when the order has a nonzero district id and the
                    // template's ship company code is one of the codes listed below. Other
                    // companies skip it entirely.
                    if (list[i].Receiverdistrictid != 0)
                    {
                        string code = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                        if (code == "EMS" || code == "GTO" || code == "HTKY" || code == "FAST" || code == "QFKD" || code == "UC" || code == "EYB" || code == "YTO"
                            || code == "ZJS" || code == "ZTO" || code == "SF" || code == "TTKDEX" || code == "YUNDA")
                        {
                            // A null from CheckLogistics counts as a failed outlet lookup and is
                            // handled in the outer else branch further down.
                            var info = CheckLogistics(list[i]);
                            if (info != null)
                            {
                               
                                // Dictionary.Add throws if this order object is already a key, for
                                // example when the same order appears twice in the list. The outer
                                // catch then logs and stops checking the remaining orders.
                                dicinfo.Add(list[i], info);
                                // The uncovered-area text is only compared with the address when
                                // the province check passed. A province failure already marked the
                                // order false, so only the info is stored.
                                if (ret)
                                {
                                    // An empty uncovered-area text means nothing is excluded, and
                                    // the order is marked true if it has no entry yet.
                                    if (string.IsNullOrEmpty(info.UncoverRemark))
                                    {
                                        if (!dic.ContainsKey(list[i]))
                                        {
                                            dic.Add(list[i], true);
                                        }
                                    }
                                    else if (info.UncoverRemark.IndexOf(",") > 0 || info.UncoverRemark.IndexOf("，") > 0 || info.UncoverRemark.IndexOf("、") > 0)
                                    {
                                        // A list separated by an ASCII comma, a full-width comma
                                        // or "、" (found after the first character) is normalised
                                        // to ASCII commas and split. For example, "A、B" becomes
                                        // ["A","B"], and an address containing B fails the order.
                                        string[] strs = info.UncoverRemark.Replace("，", ",").Replace("、", ",").Split(
                                            ',');
                                        foreach (string str in strs)
                                        {
                                            // Empty pieces, such as those left by a trailing
                                            // comma, are skipped. The break sits only in the
                                            // branch where the order already had an entry, so in
                                            // that case the first matching piece ends the scan.
                                            if (!string.IsNullOrEmpty(str) && list[i].Receiverstreetaddress.IndexOf(str) >= 0)
                                            {
                                                if (!dic.ContainsKey(list[i]))
                                                {
                                                    dic.Add(list[i], false);
                                                    if (!dicReason.ContainsKey(list[i]))
                                                    {
                                                        dicReason.Add(list[i], "来自网点查询");
                                                    }
                                                }
                                                else
                                                {
                                                    dic[list[i]] = false;
                                                    if (!dicReason.ContainsKey(list[i]))
                                                    {
                                                        dicReason.Add(list[i], "来自网点查询");
                                                    }
                                                    else
                                                    {
                                                        dicReason[list[i]] += ", 来自网点查询";
                                                    }
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A single uncovered area fails the order when the street
                                        // address contains it, unless the text is exactly "无".
                                        if (list[i].Receiverstreetaddress.IndexOf(info.UncoverRemark) >= 0 && info.UncoverRemark != "无")
                                        {
                                            if (!dic.ContainsKey(list[i]))
                                            {
                                                dic.Add(list[i], false);
                                                if (!dicReason.ContainsKey(list[i]))
                                                {
                                                    dicReason.Add(list[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    dicReason[list[i]] += ", 来自网点查询";
                                                }
                                            }
                                            else
                                            {
                                                dic[list[i]] = false;
                                                if (!dicReason.ContainsKey(list[i]))
                                                {
                                                    dicReason.Add(list[i], "来自网点查询");
                                                }
                                                else
                                                {
                                                    dicReason[list[i]] += ", 来自网点查询";
                                                }
                                            }
                                        }
                                    }    
                                }
                            }
                            else
                            {
                                // No outlet info was returned, so the order is failed with the
                                // outlet-lookup reason, even if every earlier check passed.
                                if (!dic.ContainsKey(list[i]))
                                {
                                    dic.Add(list[i], false);
                                    if (!dicReason.ContainsKey(list[i]))
                                    {
                                        dicReason.Add(list[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[list[i]] += ", 来自网点查询";
                                    }
                                }
                                else
                                {
                                    dic[list[i]] = false;
                                    if (!dicReason.ContainsKey(list[i]))
                                    {
                                        dicReason.Add(list[i], "来自网点查询");
                                    }
                                    else
                                    {
                                        dicReason[list[i]] += ", 来自网点查询";
                                    }
                                }
                            }
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // The exception text is appended to the log message; the failing order is not
                    // recorded in DicReason.
                    Log.WriteLog("智能检测订单出错，" + ex);
                }
                kp.Key.Set();
                // The abort sits inside the foreach, so the thread ends after handling its first
                // dictionary entry.
                Thread.CurrentThread.Abort();
            }
        }

        #endregion

        /// <summary>
        /// Delegates to the order list presenter, which does the actual lookup by order code.
        /// </summary>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> ordercodes)
        {
            return OrderListPresenter.GetOrderListByOrderCodes(ordercodes);
        }

        #region 拼多多网关解密

        /// <summary>
        /// Runs LoadGateway under a progress bar titled "数据解密". The result is a two-element list: a
        /// one-entry dictionary pairing the order-code-to-error map with the kept orders, and the
        /// count of orders dropped. This method shows a message box, so it belongs on the UI
        /// thread.
        /// </summary>
        public IList<Bill_order> GatewayDecrypt(IList<Bill_order> list, int type, out Dictionary<string, string> ordecode)
        {
            // Both outputs start empty so the out parameter is assigned and an empty list is
            // returned even if the dictionary has no entry.
            ordecode = new Dictionary<string, string>();
            IList<Bill_order> filterList = new List<Bill_order>();
            List<object> result = ExcuteUseProgessBar.Excute("数据解密", LoadGateway, new object[] { list, type }) as List<object>;
            Dictionary<Dictionary<string, string>, IList<Bill_order>> notpddlist = result[0] as Dictionary<Dictionary<string, string>, IList<Bill_order>>;
            if ((int)result[1] > 0)
            {
                XtraMessageBox.Show("部分或全部订单解密失败!本次打印将会过滤这部分数据!");
            }
            // LoadGateway always adds exactly one entry, so taking the first pair and breaking
            // reads the whole result.
            foreach (KeyValuePair<Dictionary<string, string>, IList<Bill_order>> kp in notpddlist)
            {
                ordecode = kp.Key;
                filterList = kp.Value;
                break;
            }
            return filterList;
        }

        /// <summary>
        /// Expects obj[0] as the order list and obj[1] as the waybill type passed on to the report
        /// call. Orders are updated in place, and any that fail decryption are removed from the
        /// list that was passed in.
        /// </summary>
        public object LoadGateway(params object[] obj)
        {
            // A dictionary keyed by another dictionary, used only to carry the error map and the
            // kept list together as one entry.
            Dictionary<Dictionary<string, string>, IList<Bill_order>> notpddlist = new Dictionary<Dictionary<string, string>, IList<Bill_order>>();
            IList<Bill_order> list = obj[0] as IList<Bill_order>;
            int type = obj[1].ToInt();
            IList<Bill_order> filterList = new List<Bill_order>();
            Dictionary<string, string> ordecode = new Dictionary<string, string>();
            IList<Bill_order> notdecryptedList = new List<Bill_order>();
            Dictionary<string, IList<string>> ordersAccess2Pdd = new Dictionary<string, IList<string>>();
            Dictionary<string, IList<DecryptData>> Decryptdic = new Dictionary<string, IList<DecryptData>>();
            foreach (var item in list)
            {
                // Only orders whose SysId is not 50 and that carry all three encrypted receiver
                // fields plus a mall id are reported and decrypted. All other orders stay in the
                // list unchanged.
                if (item.SysId != 50 && !string.IsNullOrEmpty(item.encryptReceiverName) && 
                    !string.IsNullOrEmpty(item.encryptReceiverPhone) && !string.IsNullOrEmpty(item.encryptReceiverAddress) &&
                    !string.IsNullOrEmpty(item.PddMill_Id))
                {
                    //记录需要报备的接口的订单对应的订单号
                    if (!ordersAccess2Pdd.ContainsKey(item.PddMill_Id))
                    {
                        ordersAccess2Pdd[item.PddMill_Id] = new List<string>();
                    }
                    // Order codes are grouped by mall id because the report and decrypt calls are
                    // made per shop resolved from that id.
                    ordersAccess2Pdd[item.PddMill_Id].Add(item.Ordercode);
                    
                    //整单加密的订单进行批量解密
                    if (!string.IsNullOrEmpty(item.encryptReceiverPhone))
                    {
                        if (!Decryptdic.ContainsKey(item.PddMill_Id))
                        {
                            Decryptdic[item.PddMill_Id] = new List<DecryptData>();    
                        }
                        // Each order contributes three entries (name, phone, address), all tagged
                        // with its order code. Results are matched back by DataTag and told apart
                        // by DataType.
                        DecryptData dname = new DecryptData();
                        dname.DataTag = item.Ordercode;
                        dname.Encrypted_Data = item.encryptReceiverName;
                        Decryptdic[item.PddMill_Id].Add(dname);
                        DecryptData dmobile = new DecryptData();
                        dmobile.DataTag = item.Ordercode;
                        dmobile.Encrypted_Data = item.encryptReceiverPhone;
                        Decryptdic[item.PddMill_Id].Add(dmobile);
                        DecryptData dadress = new DecryptData();
                        dadress.DataTag = item.Ordercode;
                        dadress.Encrypted_Data = item.encryptReceiverAddress;
                        Decryptdic[item.PddMill_Id].Add(dadress);
                    }
                }
            }
            //对需要报备的进行报备
            List<string> errortips = new List<string>();
            if (ordersAccess2Pdd.Count > 0)
            {
                // Reporting runs before decryption, and its per-order error list is returned
                // through errortips.
                WaybillTypeList(ordersAccess2Pdd, type, out errortips);
            }
            //pdd的订单批量解密接口
            if (ordersAccess2Pdd.Count > 0 && Decryptdic.Count > 0)
            {
                // DecryptBatch returns the decrypted items from every mall and block in one flat
                // list.
                IList<DataDecrypt> nlist = DecryptBatch(Decryptdic);
                //解密成功后数据处理
                if (nlist != null)
                {
                    // Each order is compared with every result, so the cost grows with orders
                    // times results. Each order can match up to three results.
                    foreach (var item in list)
                    {
                        foreach (var n in nlist)
                        {
                            if (n.DataTag == item.Ordercode)
                            {
                                // A nonzero ErrorCode records the order once in the error map,
                                // using the order's own ErrorMsg prefixed with a space.
                                if (n.ErrorCode != "0")
                                {
                                    if (!ordecode.ContainsKey(item.Ordercode))
                                    {
                                        ordecode.Add(item.Ordercode, " " + item.ErrorMsg);
                                    }
                                }
                                else if (n.DataType == 5)
                                {
                                    item.Receivername = n.DecryptedData;
                                    if (!filterList.Contains(item))
                                    {
                                        filterList.Add(item);
                                    }
                                }
                                else if (n.DataType == 6)
                                {
                                    item.Receiverphone = n.DecryptedData;
                                    item.Receivermobile = n.DecryptedData;
                                    if (!filterList.Contains(item))
                                    {
                                        filterList.Add(item);
                                    }
                                }
                                else if (n.DataType == 7 || n.DataType == 8)
                                {
                                    item.Receiverstreetaddress = n.DecryptedData;
                                    if (!filterList.Contains(item))
                                    {
                                        filterList.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //解密失败的先过滤
            if (ordersAccess2Pdd.Count > 0 && Decryptdic.Count > 0)
            {
                foreach (var item in list)
                {
                    // An order with a "*" left in any receiver field is dropped if no field was
                    // decrypted for it, or if its phone or mobile is still masked. For example, an
                    // order whose name was decrypted but whose address still has "*" stays in the
                    // list.
                    if (item.Receivername.Contains("*") || item.Receiverphone.Contains("*") || item.Receivermobile.Contains("*") || item.Receiverstreetaddress.Contains("*"))
                    {
                        if (!filterList.Contains(item) || item.Receiverphone.Contains("*") || item.Receivermobile.Contains("*"))
                        {
                            if (!notdecryptedList.Contains(item))
                            {
                                notdecryptedList.Add(item);
                            }
                        }
                    }
                    // The virtual-number check runs over every order in the list, including ones
                    // that were never sent for decryption.
                    bool isphonevirtualnumber = IsVirtualNumber(item.Receiverphone);
                    bool ismobilevirtualnumber = IsVirtualNumber(item.Receivermobile);
                    if (isphonevirtualnumber || ismobilevirtualnumber)
                    {
                        if (isphonevirtualnumber)
                        {
                            // When the number matches the virtual pattern but no main part can be
                            // extracted, the order is dropped; otherwise the field is replaced by
                            // the extracted part.
                            string phone = GetVirtualNumber(item.Receiverphone);
                            if (!string.IsNullOrEmpty(phone))
                            {
                                item.Receiverphone = phone;
                            }
                            else
                            {
                                if (!notdecryptedList.Contains(item))
                                {
                                    notdecryptedList.Add(item);
                                }
                            }
                        }
                        if (ismobilevirtualnumber)
                        {
                            string mobile = GetVirtualNumber(item.Receivermobile);
                            if (!string.IsNullOrEmpty(mobile))
                            {
                                item.Receivermobile = mobile;
                            }
                            else
                            {
                                if (!notdecryptedList.Contains(item))
                                {
                                    notdecryptedList.Add(item);
                                }
                            }
                        }
                    }
                }
                // Removal happens after the scan, because removing from the list while enumerating
                // it would throw.
                foreach (var item1 in notdecryptedList)
                {
                    list.Remove(item1);
                }
            }
            notpddlist.Add(ordecode, list);
            // The second element is the dropped count that GatewayDecrypt tests to decide whether
            // to warn the user.
            return new List<object>{notpddlist, notdecryptedList.Count};
        }

        /// <summary>
        /// Decrypts a single order through the gateway call for its shop. The receiver fields are
        /// overwritten only when the response carries non-empty name, phone and address; otherwise
        /// the order is left as it was.
        /// </summary>
        public void OneGatewayDecrypt(ref Bill_order order)
        {
            PddGatewayDecryptRequest request = new PddGatewayDecryptRequest();
            request.order_sn = order.Ordercode;
            request.receiver_name = order.encryptReceiverName;
            request.receiver_phone = order.encryptReceiverPhone;
            request.receiver_address = order.encryptReceiverAddress;
            request.mall_id = order.PddMill_Id.ToInt();
            PddGatewayDecryptResponse response = ToolServer.PDD.NewOrder.PddGatewayDecrypt(request, order.Shopid);
            if (response != null && response.data != null && !string.IsNullOrEmpty(response.data.receiver_name) &&
                !string.IsNullOrEmpty(response.data.receiver_phone) && !string.IsNullOrEmpty(response.data.receiver_address))
            {
                if (response.error_code == "11001")
                {
                    order.Receivername = "";
                    order.Receiverphone = "";
                    order.Receivermobile = "";
                    order.Receiverstreetaddress = "";
                }
                order.Receivername = response.data.receiver_name;
                order.Receiverphone = response.data.receiver_phone;
                // The single decrypted phone is written to both the phone and mobile fields.
                order.Receivermobile = response.data.receiver_phone;
                order.Receiverstreetaddress = response.data.receiver_address;
            }
        }

        /// <summary>
        /// Splits the orders into blocks of at least 20 and starts one background thread per
        /// non-empty block. Each thread gets its own ManualResetEvent in _Gatewaywaits, and results
        /// accumulate in _DecryptResult.
        /// </summary>
        private void StartDecryptData(IList<Bill_order> orderList)
        {
            foreach (var list in GetBlockList(orderList, 20))
            {
                if (list.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> pairs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent waitHandle = new ManualResetEvent(false);
                    // The handle is registered before the thread starts, so code waiting on
                    // _Gatewaywaits already sees it when the thread runs.
                    _Gatewaywaits.Add(waitHandle);
                    Thread thread = new Thread(GetDecryptData);
                    thread.IsBackground = true;
                    pairs.Add(waitHandle, list);
                    thread.Start(pairs);
                    // Threads are tracked by managed thread id, and an id that is already present
                    // is not added again.
                    if (!_threadList.ContainsKey(thread.ManagedThreadId))
                    {
                        _threadList.Add(
                            thread.ManagedThreadId, thread);
                    }
                }
            }
        }

        /// <summary>
        /// Each thread waits on the shared semaphore before decrypting, which caps how many blocks
        /// call the gateway at once. Orders within a block are decrypted one after another.
        /// </summary>
        private void GetDecryptData(object obj)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> pairs = obj as Dictionary<EventWaitHandle, IList<Bill_order>>;
            semaphore.WaitOne();
            foreach (var kp in pairs)
            {
                try
                {
                    foreach (var order in kp.Value)
                    {
                        PddGatewayDecryptRequest request = new PddGatewayDecryptRequest();
                        request.order_sn = order.Ordercode;
                        request.receiver_name = order.encryptReceiverName;
                        request.receiver_phone = order.encryptReceiverPhone;
                        request.receiver_address = order.encryptReceiverAddress;
                        request.mall_id = order.PddMill_Id.ToInt();
                        PddGatewayDecryptResponse response = ToolServer.PDD.NewOrder.PddGatewayDecrypt(request, order.Shopid);
                        // The result list is shared by all threads, so the Contains check and the
                        // Add are done together under _lock. Only responses with all three
                        // receiver fields are kept.
                        lock (_lock)
                        {
                            if (response != null && response.data != null && !string.IsNullOrEmpty(response.data.receiver_name) &&
                                !string.IsNullOrEmpty(response.data.receiver_phone) && !string.IsNullOrEmpty(response.data.receiver_address))
                            {
                                if (!_DecryptResult.Contains(response))
                                {
                                    _DecryptResult.Add(response);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception abandons the rest of this block's orders, and only its message
                    // is logged.
                    Log.WriteLog("网关数据解密失败!" + ex.Message);
                }
                finally
                {
                    // The finally block releases the semaphore and sets the handle on every exit,
                    // so other threads and any waiter on the handle are not left blocked.
                    semaphore.Release();
                    kp.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// For each mall id, resolves the shop (0 when none matches) and sends the decrypt entries
        /// in blocks of 100. For example, 250 entries become three requests of 100, 100 and 50.
        /// </summary>
        public IList<DataDecrypt> DecryptBatch(Dictionary<string, IList<DecryptData>> Decryptdic)
        {
            IList<DataDecrypt> nlist = new List<DataDecrypt>();
            foreach (var kp in Decryptdic)
            {
                //获取pdd店铺
                int pddshopid = GetPDDShopid(kp.Key);
                IList<DecryptData> list = kp.Value;
                foreach (var block in GetBlockList(list, 100))
                {
                    PddOpenDecryptBatchRequest request = new PddOpenDecryptBatchRequest();
                    request.DataList = block;
                    PddOpenDecryptBatchResponse response = ToolServer.PDD.NewOrder.PddOpenDecryptBatch(request, pddshopid);
                    // A failed or empty response is skipped without logging, so its entries simply
                    // have no result and are later treated as undecrypted.
                    if (response != null && response.Response != null && response.Response.DataDecryptList != null)
                    {
                        for (int i = 0; i < response.Response.DataDecryptList.Count; i++)
                        {
                            nlist.Add(response.Response.DataDecryptList[i]);
                        }
                    }
                    // Pauses half a second after every request, including the last one for each
                    // mall.
                    Thread.Sleep(500);
                }
            }
            return nlist;
        }

        /// <summary>
        /// Chunks a list into blocks of blockSize, and any size below 20 is raised to 20. When the
        /// list fits in one block, the same list instance is returned inside a one-element wrapper,
        /// so an empty input yields one empty block.
        /// </summary>
        public IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }
            IList<IList<T>> newlist = new List<IList<T>>();
            List<T> newlist20 = new List<T>();
            foreach (var item in list)
            {
                newlist20.Add(item);
                // Block ends come from IndexOf, which returns the first occurrence, so a repeated
                // value counts at its first position. For 45 distinct items and size 20, blocks
                // close after positions 19, 39 and 44.
                int index = list.IndexOf(item);
                if ((index + 1) % blockSize == 0 && index > 0)
                {
                    if (newlist20.Count > 0)
                    {
                        newlist.Add(newlist20);
                    }
                    newlist20 = new List<T>();
                }
                // The final item flushes whatever partial block remains, giving the last block of
                // 5 in the 45-item example.
                if (index == list.Count - 1 && newlist20.Count > 0)
                {
                    newlist.Add(newlist20);
                }
            }
            return newlist;
        }

        /// <summary>
        /// Reports the given waybill type for each mall's order codes in blocks of 100. It returns
        /// the codes the service accepted and puts those it rejected into errortips, with no
        /// duplicates in either list.
        /// </summary>
        public List<string> WaybillTypeList(Dictionary<string, IList<string>> dic, int type, out List<string> errortips)
        {
            List<string> successList = new List<string>();
            errortips = new List<string>();
            foreach (var kp in dic)
            {
                //获取pdd店铺
                int pddshopid = GetPDDShopid(kp.Key);
                foreach (var ordersn100 in GetBlockList(kp.Value, 100))
                {
                    PddOpenWaybillTypeReportRequest request = new PddOpenWaybillTypeReportRequest();
                    request.order_sn_list = ordersn100;
                    request.waybill_type = type;
                    PddOpenWaybillTypeReportResponse response = ToolServer.PDD.NewOrder.PddOpenWaybillTypeReport(request, pddshopid);
                    //response有数据的时候再做判断处理
                    if (response != null && response.Response != null && response.Response.result_list != null && response.Response.result_list.Count > 0)
                    {
                        foreach (OpenWaybillTypeResult n in response.Response.result_list)
                        {
                            if (n.success)
                            {
                                if (!successList.Contains(n.order_sn))
                                {
                                    successList.Add(n.order_sn);
                                }
                            }
                            else
                            {
                                if (!errortips.Contains(n.order_sn))
                                {
                                    errortips.Add(n.order_sn);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the response carries no results, every code in the block is counted
                        // as an error, and the error message or raw body is logged.
                        foreach (string s in ordersn100)
                        {
                            if (!errortips.Contains(s))
                            {
                                errortips.Add(s);
                            }
                        }
                        if (response != null)
                        {
                            if (response.errorResponse != null && !string.IsNullOrEmpty(response.errorResponse.error_msg))
                            {
                                Log.WriteLog("报备接口失败:" + response.errorResponse.error_msg);
                            }
                            else
                            {
                                Log.WriteLog("报备接口失败!body:" + response.Body);
                            }
                        }
                        else
                        {
                            Log.WriteLog("报备接口失败! response为空!");
                        }
                    }
                }
            }
            return successList;
        }

        /// <summary>
        /// Fetches the shop list for system 26 on every call and returns the Id of the first shop
        /// whose UserId, as text, equals the mall id. It returns 0 when none matches.
        /// </summary>
        public int GetPDDShopid(string mailid)
        {
            int pddshopid = 0;
            IList<Sys_shop> list = ToolServer.ShopData.GetShopsBySys(new int[] { 26 });
            foreach (var item in list)
            {
                if (item.UserId.ToString() == mailid)
                {
                    pddshopid = item.Id;
                    break;
                }
            }
            return pddshopid;
        }

        /// <summary>
        /// Trims both grouped dictionaries to the orders whose Ordercode appears in _billorder,
        /// then drops every group key left empty. For example, with _billorder holding only A,
        /// bill["X"]=[A,B] keeps just A, and bill["Y"]=[C] loses key Y in both dictionaries.
        /// </summary>
        public void Filtration(ref IList<Bill_order> _billorder, ref Dictionary<string, IList<Bill_order>> bill, ref Dictionary<string, IList<Bill_orders>> bills)
        {
            IList<Bill_order> emptyList = new List<Bill_order>();
            IList<Bill_orders> emptysList = new List<Bill_orders>();
            foreach (var kp in bill)
            {
                foreach (var item in kp.Value)
                {
                    bool ve = false;
                    foreach (var item1 in _billorder)
                    {
                        if (item1.Ordercode == item.Ordercode)
                        {
                            ve = true;
                            break;
                        }
                    }
                    if (!ve)
                    {
                        emptyList.Add(item);
                    }
                }
            }
            foreach (var kp in bills)
            {
                foreach (var item in kp.Value)
                {
                    bool ve = false;
                    foreach (var item1 in _billorder)
                    {
                        if (item1.Ordercode == item.Ordercode)
                        {
                            ve = true;
                            break;
                        }
                    }
                    if (!ve)
                    {
                        emptysList.Add(item);
                    }
                }
            }
            // Removal is deferred until after the scan because changing the lists while
            // enumerating them would throw. An order is removed from every group it appears in.
            foreach (var bo in emptyList)
            {
                foreach (KeyValuePair<string, IList<Bill_order>> kp in bill)
                {
                    kp.Value.Remove(bo);
                }
            }
            foreach (var bo in emptysList)
            {
                foreach (KeyValuePair<string, IList<Bill_orders>> kp in bills)
                {
                    kp.Value.Remove(bo);
                }
            }
            //判断如果物流公司数据为空的话,清除掉这条数据
            List<string> shooplists = new List<string>();
            foreach (var kp in bill)
            {
                if (kp.Value.Count <= 0)
                {
                    shooplists.Add(kp.Key);
                }
            }
            foreach (var kp in bills)
            {
                if (kp.Value.Count <= 0)
                {
                    shooplists.Add(kp.Key);
                }
            }
            //比较简单粗暴,第一个打印接口都移除也没问题都不显示
            foreach (var s in shooplists)
            {
                bill.Remove(s);
                bills.Remove(s);
            }
        }

        /// <summary>
        /// Tests the number against the regexStr field, building a new Regex on each call.
        /// </summary>
        public bool IsVirtualNumber(string numberStr)
        {
            Regex reg = new Regex(regexStr);
            return reg.IsMatch(numberStr);
        }

        /// <summary>
        /// Takes the first match of regexStrNew with "$" and "#" stripped, or null when nothing
        /// matches. LoadGateway drops the order in that case.
        /// </summary>
        public string GetVirtualNumber(string numberStr)
        {
            MatchCollection mactches = GetMatcher(numberStr);
            if (mactches.Count < 1) return null;
            return mactches[0].Value.Replace("$", "").Replace("#", "");
        }

        /// <summary>
        /// Same as GetVirtualNumber but uses the second match, and returns null when there are
        /// fewer than two matches.
        /// </summary>
        public string GetExtNumber(string numberStr)
        {
            MatchCollection mactches = GetMatcher(numberStr);
            if (mactches.Count < 2) return null;
            return mactches[1].Value.Replace("$", "").Replace("#", "");
        }

        private MatchCollection GetMatcher(string numberStr)
        {
            return Regex.Matches(numberStr, regexStrNew);
        }

        #endregion

        /// <summary>
        /// Converts the selected orders for the split single-print view. For orders with encrypted
        /// receiver fields and a mall id, it sets Shopid to the shop whose UserId equals that mall
        /// id.
        /// </summary>
        public void StartSplitLogisticsSingleView(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orders> billOrders = new List<Bill_orders>();
            Dictionary<string, int> pddmidshopiddic = new Dictionary<string, int>();
            // The shop list is fetched once before the loop, and pddmidshopiddic caches each
            // mall's shop id so the list is scanned at most once per distinct mall id.
            IList<Sys_shop> shopList = ToolServer.ShopData.GetShopsBySys(new[] { 26 });
            foreach (var bill_orderse in selectedOrders)
            {
                Bill_orders newOrder = GetConvertOrder(bill_orderse);
                if (!string.IsNullOrEmpty(bill_orderse.encryptReceiverName) &&
                !string.IsNullOrEmpty(bill_orderse.encryptReceiverPhone) && !string.IsNullOrEmpty(bill_orderse.encryptReceiverAddress) &&
                !string.IsNullOrEmpty(bill_orderse.PddMill_Id))
                {
                    if (pddmidshopiddic.ContainsKey(bill_orderse.PddMill_Id))
                    {
                        newOrder.Shopid = pddmidshopiddic[bill_orderse.PddMill_Id];
                    }
                    else
                    {
                        // If no shop matches, Shopid keeps whatever value GetConvertOrder gave the
                        // converted order.
                        foreach (var item in shopList)
                        {
                            if (item.UserId.ToString() == bill_orderse.PddMill_Id)
                            {
                                newOrder.Shopid = item.Id;
                                if (!pddmidshopiddic.ContainsKey(bill_orderse.PddMill_Id))
                                {
                                    pddmidshopiddic[bill_orderse.PddMill_Id] = item.Id;
                                    break;
                                }
                            }
                        }
                    }
                }
                billOrders.Add(newOrder);
            }
            // All selected orders are passed on, including those without encrypted fields, whose
            // converted copies are unchanged.
            LogisticsSplitSinglePrintPresenter.InitView(billOrders);
        }
    }
}
