/*
 * Decrypts, encrypts and desensitises the receiver name, phone and street address of Bill_order
 * objects through batch calls to ToolServer.KS.Order, and looks up a search index for one
 * plaintext value. Every batch method writes results back into the same order objects it was
 * given. Failures come back as a false result, plus an errorMsg that collects the failing order
 * codes, and every failure is logged. For list decryption, GetOrderListDecryptData groups orders
 * by shop and calls GetBatchDecryptDataList, which queues three ciphertexts per masked order and
 * sends them through DecryptData. It then drops any order whose IsDecrypt flag is still false. The
 * single-field methods take a type string of "name", "phone" or "address" and send up to 100
 * orders per call.
 */
namespace jalrero.KSOrderPrint.Dao
{
    using DevExpress.XtraEditors;
    using jalrero.KSOrderPrint.DbEntity;
    using jalrero.KSOrderPrint.IDao;
    using KSSDK.Request;
    using KSSDK.Response;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Holds no fields. Every method works only on the orders and values passed in and on the KS
    /// order client reached through ToolServer.KS.Order.
    /// </summary>
    public class EncryptAndDecryptDataDao : CommonBaseDao, IEncryptAndDecryptDataDao, IDaoBase
    {
        /// <summary>
        /// Decrypts one field, chosen by type, for each masked order. Results are matched back by
        /// order code, and each call carries at most one entry per order.
        /// </summary>
        public bool GetBatchDecryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            errorMsg = string.Empty;
            bool success = true;
            try
            {
                // Null or empty input returns false while errorMsg stays empty, so a caller cannot
                // tell this case from a failure by the message alone.
                if ((orderList == null) || (orderList.Count == 0))
                {
                    return false;
                }
                // Every batch in this call goes out under the first order's shop id, so the list
                // must hold orders of one shop; GetOrderListDecryptData groups by shop for the
                // list variant.
                int shopId = orderList[0].Shopid;
                int i = 0;
                List<DecryptBaseMetaInfo> list = new List<DecryptBaseMetaInfo>();
                foreach (Bill_order order in orderList)
                {
                    i++;
                    // An order goes to the API only when a shown field holds a "*" mask and at
                    // least one ciphertext is present. Otherwise it is marked decrypted as it
                    // stands. A null receiver field throws here and the catch returns false.
                    if ((order.Receivername.Contains("*") || order.Receivermobile.Contains("*")) || order.Receiverstreetaddress.Contains("*"))
                    {
                        if ((!string.IsNullOrEmpty(order.EncryptReceiverName) || !string.IsNullOrEmpty(order.EncryptReceiverPhone)) || !string.IsNullOrEmpty(order.EncryptReceiverAddress))
                        {
                            // The flag is cleared before the call. Only a successful result sets
                            // it back to true, so a failed entry or a missing result leaves the
                            // order marked as not decrypted.
                            order.IsDecrypt = false;
                            DecryptBaseMetaInfo item = new DecryptBaseMetaInfo {
                                bizId = order.Ordercode
                            };
                            // For a type other than the three names, no ciphertext from the order
                            // is copied into the entry.
                            switch (type)
                            {
                                case "name":
                                    item.encryptedData = order.EncryptReceiverName;
                                    break;

                                case "phone":
                                    item.encryptedData = order.EncryptReceiverPhone;
                                    break;

                                case "address":
                                    item.encryptedData = order.EncryptReceiverAddress;
                                    break;
                            }
                            list.Add(item);
                        }
                        else
                        {
                            order.IsDecrypt = true;
                        }
                    }
                    else
                    {
                        order.IsDecrypt = true;
                    }
                    // Batches are counted in orders, not entries. For 250 orders the call fires
                    // after orders 100, 200 and 250, each time with only the masked orders queued
                    // since the last call.
                    if (((i % 100) == 0) || (i == orderList.Count))
                    {
                        // A batch is sent only when it holds at least one entry.
                        if (list.Count > 0)
                        {
                            OpenOrderDecryptBatchRequest request = new OpenOrderDecryptBatchRequest {
                                batchDecryptList = list
                            };
                            OpenOrderDecryptBatchResponse response = ToolServer.KS.Order.OpenOrderDecryptBatch(request, shopId);
                            // A null or empty result list ends the whole method with false. Orders
                            // already updated by earlier batches keep their decrypted values, and
                            // later orders are never sent.
                            if (((response == null) || (response.batchDecryptResultList == null)) || (response.batchDecryptResultList.Count == 0))
                            {
                                errorMsg = "解密信息调用接口报错";
                                if (response != null)
                                {
                                    Log.WriteLog(errorMsg + response.error_msg);
                                }
                                else
                                {
                                    Log.WriteLog(errorMsg);
                                }
                                return false;
                            }
                            List<DecryptResultMetaInfo> batchDecryptResultList = response.batchDecryptResultList;
                            // Walks the full orderList for every batch. Orders whose code is not
                            // in this batch's results find nothing and keep their current values
                            // and flag.
                            foreach (Bill_order order2 in orderList)
                            {
                                Bill_order orderDecrypt = order2;
                                DecryptResultMetaInfo info2 = batchDecryptResultList.Find(delegate (DecryptResultMetaInfo d) {
                                    return d.bizId == orderDecrypt.Ordercode;
                                });
                                if (info2 != null)
                                {
                                    // The code treats only "1" as success. Any other code adds the
                                    // order code to errorMsg and moves on to the next order
                                    // without stopping the batch.
                                    if (info2.errorCode != "1")
                                    {
                                        success = false;
                                        if (string.IsNullOrEmpty(errorMsg))
                                        {
                                            // errorMsg grows as the prefix followed by each
                                            // failing order code and a comma, for example prefix +
                                            // "A1," + "A2,".
                                            errorMsg = "订单编号：";
                                        }
                                        errorMsg = errorMsg + info2.bizId + ",";
                                        Log.WriteLog("订单编号：" + info2.bizId + "," + info2.errorMsg);
                                    }
                                    else
                                    {
                                        // For a type other than the three names the flag is still
                                        // set to true, but no field is replaced.
                                        orderDecrypt.IsDecrypt = true;
                                        switch (type)
                                        {
                                            case "name":
                                                orderDecrypt.Receivername = info2.decryptedData;
                                                break;

                                            case "phone":
                                                orderDecrypt.Receivermobile = info2.decryptedData;
                                                break;

                                            case "address":
                                                orderDecrypt.Receiverstreetaddress = info2.decryptedData;
                                                break;
                                        }
                                    }
                                }
                            }
                            // Starts a new list so the next batch does not resend entries already
                            // handled.
                            list = new List<DecryptBaseMetaInfo>();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception, such as a null receiver field or a throwing API call, ends the
                // loop. The message goes only to the log; errorMsg keeps whatever it held.
                success = false;
                Log.WriteLog("批量获取解密信息报错，" + exception.Message);
            }
            return success;
        }

        /// <summary>
        /// 获取批量订单的解密信息 （单个订单需要解密三个部分：用户姓名、用户手机号、用户地址）
        /// </summary>
        /// <param name="orderList">需要获取加密信息的订单集合</param>
        /// <param name="errorMsg">错误消息</param>
        public bool GetBatchDecryptDataList(IList<Bill_order> orderList, ref string errorMsg)
        {
            // Decrypts name, phone and address together for each masked order. It queues three
            // entries per order and hands full batches to DecryptData, which writes the plaintext
            // back into orderList.
            errorMsg = string.Empty;
            bool success = true;
            try
            {
                // Null or empty input returns false with an empty errorMsg, the same as in the
                // single-field variant.
                if ((orderList == null) || (orderList.Count == 0))
                {
                    return false;
                }
                // All entries go out under the first order's shop id, which is why
                // GetOrderListDecryptData calls this once per shop.
                int shopId = orderList[0].Shopid;
                int i = 0;
                List<DecryptBaseMetaInfo> list = new List<DecryptBaseMetaInfo>();
                foreach (Bill_order order in orderList)
                {
                    i++;
                    // The same mask and ciphertext test as the single-field variant. Orders
                    // without a "*" or without any ciphertext are taken as already readable.
                    if ((order.Receivername.Contains("*") || order.Receivermobile.Contains("*")) || order.Receiverstreetaddress.Contains("*"))
                    {
                        if ((!string.IsNullOrEmpty(order.EncryptReceiverName) || !string.IsNullOrEmpty(order.EncryptReceiverPhone)) || !string.IsNullOrEmpty(order.EncryptReceiverAddress))
                        {
                            DecryptBaseMetaInfo info = new DecryptBaseMetaInfo();
                            // The flag is cleared here, and DecryptData sets it true again field
                            // by field as results succeed.
                            order.IsDecrypt = false;
                            info.bizId = order.Ordercode;
                            // Name, phone and address are always queued, even when some
                            // ciphertexts are empty. DecryptData matches results by ciphertext and
                            // never matches an empty value.
                            info.encryptedData = order.EncryptReceiverName;
                            list.Add(info);
                            info = new DecryptBaseMetaInfo
                            {
                                bizId = order.Ordercode,
                                encryptedData = order.EncryptReceiverPhone
                            };
                            list.Add(info);
                            info = new DecryptBaseMetaInfo
                            {
                                bizId = order.Ordercode,
                                encryptedData = order.EncryptReceiverAddress
                            };
                            list.Add(info);
                        }
                        else
                        {
                            order.IsDecrypt = true;
                        }
                    }
                    else
                    {
                        order.IsDecrypt = true;
                    }
                    // Each queued order adds exactly three entries, so the count steps 0, 3, 6 and
                    // reaches 99 exactly after 33 orders. For 40 masked orders, one call goes out
                    // with 99 entries after the 33rd order, and a final call goes out with 21
                    // entries at the last order.
                    if (list.Count == 99)
                    {
                        // Each batch overwrites success, so a failure in an earlier batch is lost if
                        // a later batch succeeds.
                        success = this.DecryptData(list, shopId, ref orderList, ref errorMsg);
                        list = new List<DecryptBaseMetaInfo>();
                    }
                    // The final flush runs only at the last order and only when entries remain. If
                    // the last batch was just sent at 99, or no order needed decryption, no call
                    // is made and success keeps its previous value.
                    if ((i == orderList.Count) && (list.Count > 0))
                    {
                        // The whole orderList is passed so DecryptData can match any order. Only
                        // orders whose ciphertexts appear in this batch's results change.
                        success = this.DecryptData(list, shopId, ref orderList, ref errorMsg);
                        list = new List<DecryptBaseMetaInfo>();
                    }
                }
            }
            catch (Exception exception)
            {
                success = false;
                Log.WriteLog("批量获取解密信息报错，" + exception.Message);
            }
            return success;
        }

        /// <summary>
        /// 单个订单解密
        /// </summary>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // Wraps the order in a one-item list so it takes the three-field path. A null order
            // throws when its shop id is read, and that path returns false.
            IList<Bill_order> orderList = new List<Bill_order>() { order };
            return GetBatchDecryptDataList(orderList, ref erroMsg);
        }

        //列表解密
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // Set inside the callback passed to Excute and read after Excute returns, to decide
            // whether to show the warning.
            bool isError = false;
            ExcuteUseProgessBar.Excute("数据解密", (obj) =>
            {
                // Holds orders that still need decryption after their shop's call; these are
                // removed from the caller's list afterward.
                IList<Bill_order> errlist = new List<Bill_order>();
                var dic = new Dictionary<int, IList<Bill_order>>();
                //把订单按照店铺ID分配
                foreach (var item in orderlist)
                {
                    // Groups orders by shop id because each batch call sends all its entries under
                    // the first order's shop.
                    if (!dic.ContainsKey(item.Shopid))
                    {
                        dic[item.Shopid] = new List<Bill_order>();
                    }
                    dic[item.Shopid].Add(item);
                }
                //循环调用解密
                foreach (var item in dic)
                {
                    string errtext = string.Empty;
                    // A false result is only logged. Which orders are dropped is decided from each
                    // order's IsDecrypt flag below, not from this return value.
                    if (!GetBatchDecryptDataList(item.Value, ref errtext))
                    {
                        Log.WriteLog("解密失败!" + errtext);
                    }
                    foreach (var order in item.Value)
                    {
                        // Any order whose flag is still false after its shop's call is collected
                        // once, whether its entry failed, its batch was aborted, or its turn never
                        // came.
                        if (!order.IsDecrypt && !errlist.Contains(order))
                        {
                            errlist.Add(order);
                        }
                    }
                }
                foreach (var item in errlist)
                {
                    // Removes the collected orders from the caller's own list, so the list passed
                    // in and the list returned are the same object, now without those orders.
                    orderlist.Remove(item);
                }

                if (errlist.Count > 0)
                {
                    isError = true;
                }
                return true;
            }, new object[] { orderlist });

            if (isError)
            {
                // Shown only when at least one order was removed, telling the user that those
                // orders are left out of this print.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            return orderlist;
        }

        /// <summary>
        /// Results are matched by ciphertext rather than by order code, because each order has
        /// three entries with the same bizId. A failure in any field clears success and leaves that
        /// order marked as not decrypted; the later orders are still processed.
        /// </summary>
        public bool DecryptData(List<DecryptBaseMetaInfo> decryptBaseMetaList, int shopId, ref IList<Bill_order> orderList, ref string errorMsg)
        {
            // orderList is taken by ref but never reassigned; the orders in it are changed in
            // place. If two orders carry the same ciphertext, Find returns the first matching
            // result for both.
            bool success = true;
            OpenOrderDecryptBatchRequest request = new OpenOrderDecryptBatchRequest
            {
                batchDecryptList = decryptBaseMetaList
            };
            OpenOrderDecryptBatchResponse response = ToolServer.KS.Order.OpenOrderDecryptBatch(request, shopId);
            // A null or empty result list returns false and overwrites errorMsg with the API error
            // text. Order codes collected by earlier batches are lost from the message.
            if (((response == null) || (response.batchDecryptResultList == null)) || (response.batchDecryptResultList.Count == 0))
            {
                errorMsg = "解密信息调用接口报错";
                if (response != null)
                {
                    Log.WriteLog(errorMsg + response.error_msg);
                }
                else
                {
                    Log.WriteLog(errorMsg);
                }
                return false;
            }
            List<DecryptResultMetaInfo> batchDecryptResultList = response.batchDecryptResultList;
            // Walks every order in the caller's list, not just the ones in this batch. Orders with
            // no matching result keep their fields and flag.
            foreach (Bill_order order in orderList)
            {
                Bill_order orderDecrypt = order;
                DecryptResultMetaInfo info = batchDecryptResultList.Find(delegate (DecryptResultMetaInfo d) {
                    // The lookup relies on each result echoing its encryptedData back; a result
                    // without it can never be matched to an order.
                    return !string.IsNullOrEmpty(d.encryptedData) && d.encryptedData == orderDecrypt.EncryptReceiverName;
                });
                if (info != null)
                {
                    if (info.errorCode != "1")
                    {
                        success = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + info.bizId + ",";
                        Log.WriteLog("订单编号：" + info.bizId + ",姓名解密失败：" + info.errorMsg);
                        orderDecrypt.IsDecrypt = false;
                        // continue skips the phone and address lookups for this order, so those
                        // fields keep their masked values.
                        continue;
                    }
                    // IsDecrypt turns true when a field succeeds; a failure in a later field of
                    // the same order sets it back to false.
                    orderDecrypt.IsDecrypt = true;
                    orderDecrypt.Receivername = info.decryptedData;
                }
                info = batchDecryptResultList.Find(delegate (DecryptResultMetaInfo d) {
                    return !string.IsNullOrEmpty(d.encryptedData) && d.encryptedData == orderDecrypt.EncryptReceiverPhone;
                });
                if (info != null)
                {
                    if (info.errorCode != "1")
                    {
                        success = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + info.bizId + ",";
                        // Only the first failing field of an order is logged and added to
                        // errorMsg, because continue skips the rest.
                        Log.WriteLog("订单编号：" + info.bizId + ",电话解密失败：" + info.errorMsg);
                        orderDecrypt.IsDecrypt = false;
                        continue;
                    }
                    orderDecrypt.IsDecrypt = true;
                    // Here the name, if it succeeded, is already plaintext; the phone is now
                    // plaintext as well.
                    orderDecrypt.Receivermobile = info.decryptedData;
                }
                info = batchDecryptResultList.Find(delegate (DecryptResultMetaInfo d) {
                    return !string.IsNullOrEmpty(d.encryptedData) && d.encryptedData == orderDecrypt.EncryptReceiverAddress;
                });
                if (info != null)
                {
                    if (info.errorCode != "1")
                    {
                        success = false;
                        if (string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = "订单编号：";
                        }
                        errorMsg = errorMsg + info.bizId + ",";
                        Log.WriteLog("订单编号：" + info.bizId + ",地址解密失败：" + info.errorMsg);
                        // On an address failure, name and phone may already hold plaintext while
                        // the flag is false, so GetOrderListDecryptData still drops the order.
                        orderDecrypt.IsDecrypt = false;
                    }
                    else
                    {
                        orderDecrypt.IsDecrypt = true;
                        orderDecrypt.Receiverstreetaddress = info.decryptedData;
                    }
                }
            }
            // false if any field of any order in this batch returned a code other than "1".
            return success;
        }

        /// <summary>
        /// Encrypts one plaintext field per order, chosen by type, in calls of up to 100 orders. It
        /// stores the returned ciphertext together with the index part cut from it.
        /// </summary>
        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            errorMsg = string.Empty;
            bool success = true;
            try
            {
                if ((orderList == null) || (orderList.Count == 0))
                {
                    // Null or empty input returns false with an empty errorMsg.
                    return false;
                }
                int shopId = orderList[0].Shopid;
                int i = 0;
                List<EncryptBaseMetaInfo> list = new List<EncryptBaseMetaInfo>();
                foreach (Bill_order orderItem in orderList)
                {
                    i++;
                    // Every order is queued, even when its plaintext is empty, unlike the decrypt
                    // and desensitise paths that skip orders without ciphertext.
                    EncryptBaseMetaInfo item = new EncryptBaseMetaInfo {
                        bizId = orderItem.Ordercode
                    };
                    // The code sends "2", "3" and "1" for name, phone and address; SearchIndex
                    // uses the same mapping. Any other type leaves both type and plaintext unset.
                    switch (type)
                    {
                        case "name":
                            item.type = "2";
                            item.decryptedData = orderItem.Receivername;
                            break;

                        case "phone":
                            item.type = "3";
                            item.decryptedData = orderItem.Receivermobile;
                            break;

                        case "address":
                            item.type = "1";
                            item.decryptedData = orderItem.Receiverstreetaddress;
                            break;
                    }
                    list.Add(item);
                    // The list is never empty here because each order adds one entry. 100 orders
                    // give one call of 100, and 101 give calls of 100 and 1.
                    if (((i % 100) == 0) || (i == orderList.Count))
                    {
                        OpenOrderEncryptBatchRequest request = new OpenOrderEncryptBatchRequest {
                            batchEncryptList = list
                        };
                        OpenOrderEncryptBatchResponse response = ToolServer.KS.Order.OpenOrderEncryptBatch(request, shopId);
                        if (((response == null) || (response.batchEncryptResultList == null)) || (response.batchEncryptResultList.Count == 0))
                        {
                            errorMsg = "加密信息调用接口报错";
                            if (response != null)
                            {
                                Log.WriteLog(errorMsg + response.error_msg);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }
                            return false;
                        }
                        List<EncryptResultMetaInfo> batchEncryptResultList = response.batchEncryptResultList;
                        foreach (Bill_order order2 in orderList)
                        {
                            Bill_order order = order2;
                            // Results are matched by order code. If order codes repeat, Find
                            // returns the first result for each of them.
                            EncryptResultMetaInfo info2 = batchEncryptResultList.Find(delegate (EncryptResultMetaInfo d) {
                                return d.bizId == order.Ordercode;
                            });
                            if (info2 != null)
                            {
                                if (info2.errorCode != "1")
                                {
                                    success = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg = errorMsg + info2.bizId + ",";
                                    Log.WriteLog("订单编号：" + info2.bizId + "," + info2.errorMsg);
                                }
                                else
                                {
                                    switch (type)
                                    {
                                        case "name":
                                            order.EncryptReceiverName = info2.encryptedData;
                                            // The index is the second segment after splitting on
                                            // this field's separator, so "X#Y#Z" gives "Y". When
                                            // the separator is absent, [1] throws
                                            // IndexOutOfRangeException, the catch below takes it,
                                            // and the remaining orders and batches are not
                                            // processed.
                                            order.IndexReceiverName = info2.encryptedData.Split(new char[] { '#' })[1];
                                            break;

                                        case "phone":
                                            order.EncryptReceiverPhone = info2.encryptedData;
                                            order.IndexReceiverPhone = info2.encryptedData.Split(new char[] { '$' })[1];
                                            break;

                                        case "address":
                                            order.EncryptReceiverAddress = info2.encryptedData;
                                            order.IndexReceiverAddress = info2.encryptedData.Split(new char[] { '~' })[1];
                                            break;
                                    }
                                }
                            }
                        }
                        list = new List<EncryptBaseMetaInfo>();
                    }
                }
            }
            catch (Exception exception)
            {
                // The catch logs the whole exception but leaves success as it stood. An exception
                // that comes before any failed entry still returns true.
                Log.WriteLog("批量获取加密信息报错，" + exception);
            }
            return success;
        }

        /// <summary>
        /// Asks for the search index of one plaintext value of the given type. It returns an empty
        /// string when the call fails, returns nothing or throws; the reason appears only in the
        /// log.
        /// </summary>
        public string SearchIndex(int shopId, string text, string type)
        {
            string searchIndex = string.Empty;
            try
            {
                List<IndexParamData> list = new List<IndexParamData>();
                IndexParamData item = new IndexParamData {
                    plainText = text
                };
                // A type other than the three names leaves item.type unset.
                switch (type)
                {
                    case "name":
                        item.type = "2";
                        break;

                    case "phone":
                        item.type = "3";
                        break;

                    case "address":
                        item.type = "1";
                        break;
                }
                list.Add(item);
                OpenOrderSearchIndexBatchRequest request = new OpenOrderSearchIndexBatchRequest {
                    indexParamList = list
                };
                OpenOrderSearchIndexBatchResponse response = ToolServer.KS.Order.OpenOrderSearchIndexBatch(request, shopId);
                if (((response != null) && (response.indexResultList != null)) && (response.indexResultList.Count > 0))
                {
                    // Only the first result is read, since the request holds a single entry.
                    searchIndex = response.indexResultList[0].searchIndex;
                }
                else if (response != null)
                {
                    Log.WriteLog("查询索引串调用接口报错" + response.error_msg);
                }
                else
                {
                    Log.WriteLog("查询索引串调用接口报错");
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog("查询索引串数据异常，" + exception.Message);
            }
            return searchIndex;
        }

        /// <summary>
        /// 获取批量订单的脱敏信息
        /// </summary>
        /// <param name="orderList">需要获取脱敏信息的订单集合</param>
        /// <param name="errorMsg">错误消息</param>
        public bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            // Replaces one displayed receiver field with the desensitised text that the API
            // derives from the stored ciphertext, in calls bounded by every 100 orders.
            errorMsg = string.Empty;
            bool success = true;
            try
            {
                // Null or empty input returns false with an empty errorMsg.
                if ((orderList == null) || (orderList.Count == 0))
                {
                    return false;
                }
                int shopId = orderList[0].Shopid;
                int i = 0;
                List<DesensitiseBaseMetaInfo> list = new List<DesensitiseBaseMetaInfo>();
                foreach (Bill_order orderItem in orderList)
                {
                    i++;
                    DesensitiseBaseMetaInfo item = new DesensitiseBaseMetaInfo {
                        bizId = orderItem.Ordercode
                    };
                    switch (type)
                    {
                        case "name":
                            item.encryptedData = orderItem.EncryptReceiverName;
                            break;

                        case "phone":
                            item.encryptedData = orderItem.EncryptReceiverPhone;
                            break;

                        case "address":
                            item.encryptedData = orderItem.EncryptReceiverAddress;
                            break;
                    }
                    // Orders with no ciphertext for this field are not sent and keep their current
                    // display value.
                    if (!string.IsNullOrEmpty(item.encryptedData))
                    {
                        list.Add(item);
                    }
                    // The boundary is still counted in orders. With 100 orders of which 60 have
                    // ciphertext, one call of 60 entries goes out at the 100th order. A window
                    // with no ciphertext makes no call.
                    if ((list.Count > 0) && (((i % 100) == 0) || (i == orderList.Count)))
                    {
                        OpenOrderDesensitiseBatchRequest request = new OpenOrderDesensitiseBatchRequest {
                            batchDesensitiseList = list
                        };
                        OpenOrderDesensitiseBatchResponse response = ToolServer.KS.Order.OpenOrderDesensitiseBatch(request, shopId);
                        if (((response == null) || (response.batchDesensitiseResultList == null)) || (response.batchDesensitiseResultList.Count == 0))
                        {
                            errorMsg = "脱敏信息调用接口报错";
                            if (response != null)
                            {
                                // This path logs the raw response Body instead of error_msg.
                                Log.WriteLog(errorMsg + response.Body);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }
                            return false;
                        }
                        List<DesensitiseResultMetaInfo> batchDesensitiseResultList = response.batchDesensitiseResultList;
                        foreach (Bill_order order2 in orderList)
                        {
                            Bill_order order = order2;
                            DesensitiseResultMetaInfo info2 = batchDesensitiseResultList.Find(delegate (DesensitiseResultMetaInfo d) {
                                return d.bizId == order.Ordercode;
                            });
                            if (info2 != null)
                            {
                                // Only "1" counts as success; other codes add the order code to
                                // errorMsg and leave that order's display value unchanged.
                                if (info2.errorCode != "1")
                                {
                                    success = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg = errorMsg + info2.bizId + ",";
                                    Log.WriteLog("订单编号：" + info2.bizId + "," + info2.errorMsg);
                                }
                                else
                                {
                                    switch (type)
                                    {
                                        case "name":
                                            order.Receivername = info2.desensitisedData;
                                            break;

                                        case "phone":
                                            order.Receivermobile = info2.desensitisedData;
                                            break;

                                        case "address":
                                            order.Receiverstreetaddress = info2.desensitisedData;
                                            break;
                                    }
                                }
                            }
                        }
                        // Starts a new list so the next window sends only its own entries.
                        list = new List<DesensitiseBaseMetaInfo>();
                    }
                }
            }
            catch (Exception exception)
            {
                // As in the encrypt path, an exception is logged and success keeps its current
                // value, so the method can still return true.
                Log.WriteLog("批量获取脱敏信息报错，" + exception);
            }
            return success;
        }
    }
}
