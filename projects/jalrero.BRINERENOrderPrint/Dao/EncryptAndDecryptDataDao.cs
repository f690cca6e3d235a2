/*
 * Calls the platform's batch order APIs through ToolServer.MELLEDOR.Order to decrypt, mask and
 * encrypt receiver name, phone and address, one field per call. Each batch method takes the shop
 * from its first item and sends requests of up to 50 entries. It then matches the replies back to
 * items by an id and writes the returned text into the field chosen by the type string.
 * GetOrderListDecryptData groups orders by shop, runs GetBatchDecryptData for name, phone and
 * address in turn under a progress bar, and drops orders that fail. GetOneOrderDecrypt does the
 * same for one order but stops at the first failing field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.BRINERENOrderPrint.DbEntity;
using JALDATRO.Common;
using JALDATRO.Request;
using JALDATRO.Response;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

namespace jalrero.BRINERENOrderPrint.Dao
{
    /// <summary>
    /// 订单解密加密DAO
    /// </summary>
    public class EncryptAndDecryptDataDao : CommonBaseDao, IEncryptAndDecryptDataDao
    {




        /// <summary>
        /// 获取订单解密数据
        /// </summary>
        /// <param name="order"></param>
        /// <param name="erroMsg"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // Wraps the single order in a list so the batch decrypt can be reused; erroMsg ends up
            // holding the message of the last call made.
            IList<Bill_order> orderlist = new List<Bill_order>() { order };
            bool isSuccesss = GetBatchDecryptData(orderlist, "name", ref erroMsg);
            // Fields are tried as name, then phone, then address, and a false result skips the
            // rest. On false, earlier fields may already hold plain text.
            if (isSuccesss)
            {
                isSuccesss = GetBatchDecryptData(orderlist, "phone", ref erroMsg);
                if (isSuccesss)
                {
                    isSuccesss = GetBatchDecryptData(orderlist, "address", ref erroMsg);
                }
            }
            return isSuccesss;
        }



        /// <summary>
        /// Removes every order that fails decryption of any field from the passed list and returns
        /// that same list, so the caller's list is changed in place.
        /// </summary>
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            var IsError = false;
            // The delegate runs under a progress bar titled for decryption. IsError is captured by
            // the delegate and checked after Excute to decide whether to warn the user.
            ExcuteUseProgessBar.Excute("数据解密", delegate(object[] obj)
            {
                IList<Bill_order> needRemoveOrder = new List<Bill_order>();
                // Grouping is needed because GetBatchDecryptData sends all of its orders under the
                // shop id of the first order.
                Dictionary<int, IList<Bill_order>> shopDic = new Dictionary<int, IList<Bill_order>>();
                //获取订单数据，整理成以店铺ID为key,订单列表为value的List.
                foreach (Bill_order order in orderlist)
                {
                    if (!shopDic.ContainsKey(order.Shopid))
                    {
                        shopDic[order.Shopid] = new List<Bill_order>();
                    }
                    shopDic[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_order>> keyValue in shopDic)
                {
                    string erroMsg = string.Empty;
                    // Fields go name, then phone, then address; every field is tried for the
                    // shop, and an order failing any field is removed.
                    foreach (string type in new string[] { "name", "phone", "address" })
                    {
                        // IsDecrypt is cleared before each field, so an order left out of the
                        // replies, or not reached after an early return, counts as failed for this
                        // field.
                        foreach (Bill_order order in keyValue.Value)
                        {
                            order.IsDecrypt = false;
                        }
                        // Example: if the phone call returns false at its second batch of 50,
                        // orders from that batch on still have IsDecrypt false and are queued for
                        // removal below.
                        bool isSuccesss = GetBatchDecryptData(keyValue.Value, type, ref erroMsg);
                        // A false result is only logged; the per-order check that follows decides
                        // what is removed.
                        if (!isSuccesss)
                        {
                            Log.WriteLog("解密失败!" + erroMsg);
                        }
                        //遍历当前这部分订单,如果解密失败,就移除掉
                        foreach (Bill_order order in keyValue.Value)
                        {
                            // IsDecrypt reflects the field just processed, so failures are
                            // collected after each pass.
                            if (!order.IsDecrypt && !needRemoveOrder.Contains(order))
                            {
                                // The Contains check keeps each order in needRemoveOrder once,
                                // even if it fails several fields.
                                needRemoveOrder.Add(order);
                            }
                        }
                    }
                }
                // Removal runs after all shops and fields are done, taking out each failing order
                // from the caller's list.
                foreach (Bill_order order in needRemoveOrder)
                {
                    orderlist.Remove(order);
                }
                if (needRemoveOrder.Count > 0)
                {
                    IsError = true;
                }
                // The delegate always reports true; failures are signalled only through IsError.
                return true;
            }, new object[]{
               orderlist
            });
            if (IsError)
            {
                // Warns the user that some orders could not be decrypted and will be left out of
                // this print.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!","提示");
            }
            return orderlist;
        }




        /// <summary>
        /// Decrypts one field, given by type as "name", "phone" or "address", for orders that all
        /// belong to the shop of the first order. Returns false on an empty list, a failed call, or
        /// any per-order error; exceptions are logged and give false.
        /// </summary>
        public bool GetBatchDecryptData(IList<Bill_order> orderList, string type, ref string erroMsg)
        {
            // erroMsg is reset on entry, so the message reflects only this call.
            erroMsg = string.Empty;
            var isSuccess = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // Every request in this call uses the first order's shop id, so orders of another
                // shop would be sent under it.
                var shopId = orderList[0].Shopid;
                var i = 0;
                List<CipherInfoByDecrypt> cipherInfos = new List<CipherInfoByDecrypt>();
                //解密数据.
                foreach (Bill_order order in orderList)
                {
                    // i counts all orders, not only those queued, so a batch closes after every
                    // 50th order and at the last one.
                    i++;
                    //处理要解密的字段
                    if (order.Receivername.Contains("*") || order.Receivermobile.Contains("*") || order.Receiverstreetaddress.Contains("*"))
                    {
                        //如果其中一个字段含有加密字符,并且在订单里有加密本文，那么才进行解密,否则跳过.
                        if (string.IsNullOrEmpty(order.EncryptReceiverName) && string.IsNullOrEmpty(order.EncryptReceiverPhone) && string.IsNullOrEmpty(order.EncryptReceiverAddress))
                        {
                            // A masked order with no cipher text for any field is counted as done,
                            // so the list method will not drop it.
                            order.IsDecrypt = true;
                        }
                        else
                        {
                            // Stays false until a successful reply for this order comes back.
                            order.IsDecrypt = false;
                            var cipherInfo = new CipherInfoByDecrypt();
                            // The request is keyed by DYOrderCode, and replies below are matched
                            // on the same key.
                            cipherInfo.auth_id = order.DYOrderCode;
                            // The cipher for the requested field is queued whichever field showed
                            // the '*', and even when that cipher is empty.
                            switch (type)
                            {
                                case "name" :
                                    cipherInfo.cipher_text = order.EncryptReceiverName;
                                    break;
                                case "phone":
                                    cipherInfo.cipher_text = order.EncryptReceiverPhone;
                                    break;
                                case "address":
                                    cipherInfo.cipher_text = order.EncryptReceiverAddress;
                                    break;
                            }
                            cipherInfos.Add(cipherInfo);
                        }
                    }
                    else
                    {
                        order.IsDecrypt = true;
                    }

                    //50条调一次接口.
                    if (i % 50 == 0 || i == orderList.Count)
                    {
                        // Example: 120 orders that all need decrypting give calls after orders 50,
                        // 100 and 120. A batch with nothing queued sends no request.
                        if (cipherInfos.Count > 0)
                        {
                            var request = new OrderBatchDecryptRequest();
                            request.cipher_infos = cipherInfos;
                            var response = ToolServer.MELLEDOR.Order.OrderBatchDecrypt(request, shopId);
                            // A missing or empty reply aborts the whole call with false. Orders in
                            // this batch and in later batches keep IsDecrypt false.
                            if (response == null || response.data == null || response.data.DecryptInfoList == null || response.data.DecryptInfoList.Count == 0)
                            {
                                erroMsg = "解密信息调用接口报错";
                                if (response!=null)
                                {
                                    Log.WriteLog(erroMsg + response.Body);
                                }
                                else
                                {
                                    Log.WriteLog(erroMsg);
                                }                                
                                return false;
                            }
                            List<DecryptInfo> decryptInfos = response.data.DecryptInfoList;
                            //解密数据
                            foreach (Bill_order orderDecrypt in orderList)
                            {
                                // Every order in the list is looked up in this batch's replies by
                                // DYOrderCode. Orders with no reply keep their current IsDecrypt
                                // and text.
                                var decryptDetail = decryptInfos.Find(d => d.auth_id == orderDecrypt.DYOrderCode);
                                if (decryptDetail != null)
                                {
                                    // A non-zero err_no makes the call return false and appends
                                    // the order id to erroMsg. Other orders in the reply are still
                                    // applied.
                                    if (decryptDetail.err_no != 0)
                                    {
                                        isSuccess = false;
                                        if (string.IsNullOrEmpty(erroMsg))
                                        {
                                            erroMsg  = "订单编号：";
                                        }
                                        erroMsg += decryptDetail.auth_id + ",";
                                        Log.WriteLog("订单编号：" + decryptDetail.auth_id + "," + decryptDetail.err_msg);
                                        continue;
                                    }
                                    else
                                    {
                                        // On success the order is marked decrypted and the masked
                                        // field is overwritten with the plain text.
                                        orderDecrypt.IsDecrypt = true;
                                        switch (type)
                                        {
                                            case "name":
                                                orderDecrypt.Receivername = decryptDetail.decrypt_text;
                                                break;
                                            case "phone":
                                                orderDecrypt.Receivermobile = decryptDetail.decrypt_text;
                                                break;
                                            case "address":
                                                orderDecrypt.Receiverstreetaddress = decryptDetail.decrypt_text;
                                                break;
                                            default:
                                                break;
                                        }

                                    }
                                }
                            }
                            // A fresh list starts the next batch, so the list already sent is not
                            // reused.
                            cipherInfos = new List<CipherInfoByDecrypt>();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the method returns false.
                Log.WriteLog("批量获取解密信息报错，" + ex);
                // Any exception, including one thrown mid-batch, gives false even if earlier
                // batches succeeded.
                isSuccess = false;
            }
            // True only when no batch call failed and no reply carried an error.
            return isSuccess;
        }

        /// <summary>
        /// 批量脱敏数据
        /// </summary>
        /// <param name="orderOrderList">店铺订单详情</param>
        public void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type)
        {
            // Masks one field of shop order details in place, keyed by order_id and sent under the
            // given shopId. It returns nothing, so failures appear only in the log.
            try
            {
                var j = 0;
                List<CipherInfoBySensitive> cipherInfos = new List<CipherInfoBySensitive>();
                foreach (ShopOrderDetail orderDetail in orderOrderList)
                {
                    // j counts every detail, so a batch closes after each 50th detail and at the
                    // last. It is sent only when at least one cipher was queued.
                    j++;
                    //每50条数据调用一次接口
                    var cipherInfo = new CipherInfoBySensitive();
                    // Details without a cipher for the chosen field are not added to the batch.
                    cipherInfo.auth_id = orderDetail.order_id;

                    switch (type)
                    {
                        case "name":
                            cipherInfo.cipher_text = orderDetail.encrypt_post_receiver;
                            break;
                        case "phone":
                            cipherInfo.cipher_text = orderDetail.encrypt_post_tel;
                            break;
                        case "address":
                            // post_addr is read with no null check. If it is null, the exception
                            // is caught and logged, and the remaining details are left unchanged.
                            cipherInfo.cipher_text = orderDetail.post_addr.encrypt_detail;
                            break;
                    }
                    // A detail with no cipher is not added, but the batch check still runs.
                    if (!string.IsNullOrEmpty(cipherInfo.cipher_text))
                    {
                        cipherInfos.Add(cipherInfo);
                    }
                    if ((j % 50 == 0 || j == orderOrderList.Count) && cipherInfos.Count > 0)
                    {
                        var request = new OrderBatchSensitiveRequest();
                        request.cipher_infos = cipherInfos;
                        var response = ToolServer.MELLEDOR.Order.OrderBatchSensitive(request, shopId);
                        // A failed call is logged and skipped; the loop goes on and later batches
                        // are still sent.
                        if (response == null || response.data == null || response.data.DecryptInfoList == null || response.data.DecryptInfoList.Count == 0)
                        {
                            if (response != null)
                            {
                                Log.WriteLog("脱敏信息调用接口报错," + response.Body);
                            }
                            else
                            {
                                Log.WriteLog("脱敏信息调用接口报错");
                            }
                        }
                        else
                        {
                            var decryptInfos = response.data.DecryptInfoList;
                            // All details are matched against this batch's replies. A reply
                            // carrying an error is logged, and that detail keeps its value.
                            foreach (var order in orderOrderList)
                            {
                                var decryptDetail = decryptInfos.Find(d => d.auth_id == order.order_id);
                                if (decryptDetail != null)
                                {
                                    if (decryptDetail.err_no != 0)
                                    {
                                        Log.WriteLog("订单编号：" + decryptDetail.auth_id + "," + decryptDetail.err_msg);
                                        continue;
                                    }
                                    else
                                    {
                                        // On success the returned text replaces post_receiver,
                                        // post_tel or post_addr.detail, depending on type.
                                        switch (type)
                                        {
                                            case "name":
                                                order.post_receiver = decryptDetail.decrypt_text;

                                                break;
                                            case "phone":
                                                order.post_tel = decryptDetail.decrypt_text;
                                                break;
                                            case "address":
                                                order.post_addr.detail = decryptDetail.decrypt_text;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        // A new list starts the next batch, whether the call succeeded or not.
                        cipherInfos = new List<CipherInfoBySensitive>();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量获取脱敏信息报错，" + ex);
            }
        }



        /// <summary>
        /// 批量脱敏数据
        /// </summary>
        /// <param name="orderList">opd订单</param>
        public bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            // Batches like the detail overload but matches replies on Ordercode, not DYOrderCode.
            // It returns a result, and a failed call ends the method.
            errorMsg = string.Empty;
            var isSuccess = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // All requests go under the first order's shop id.
                var shopId = orderList[0].Shopid;
                var j = 0;
                List<CipherInfoBySensitive> cipherInfos = new List<CipherInfoBySensitive>();
                foreach (Bill_order orderItem in orderList)
                {
                    j++;
                    //每50条数据调用一次接口
                    var cipherInfo = new CipherInfoBySensitive();
                    cipherInfo.auth_id = orderItem.Ordercode;
                    switch (type)
                    {
                        case "name":
                            cipherInfo.cipher_text = orderItem.EncryptReceiverName;
                            break;
                        case "phone":
                            cipherInfo.cipher_text = orderItem.EncryptReceiverPhone;
                            break;
                        case "address":
                            cipherInfo.cipher_text = orderItem.EncryptReceiverAddress;
                            break;
                    }
                    // As in the other overload, an order without cipher text is not added, but
                    // the batch check still runs.
                    if (!string.IsNullOrEmpty(cipherInfo.cipher_text))
                    {
                        cipherInfos.Add(cipherInfo);
                    }
                    // Example: with 50 orders of which only 10 have cipher text, one request of 10
                    // entries is sent when j reaches 50.
                    if ((j % 50 == 0 || j == orderList.Count) && cipherInfos.Count > 0)
                    {
                        var request = new OrderBatchSensitiveRequest();
                        request.cipher_infos = cipherInfos;
                        var response = ToolServer.MELLEDOR.Order.OrderBatchSensitive(request, shopId);
                        // A missing or empty reply returns false at once; orders in later batches
                        // are not processed.
                        if (response == null || response.data == null || response.data.DecryptInfoList == null || response.data.DecryptInfoList.Count == 0)
                        {
                            errorMsg = "脱敏信息调用接口报错";
                            if (response != null)
                            {
                                Log.WriteLog(errorMsg + response.Body);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }
                            return false;
                        }
                        var decryptInfos = response.data.DecryptInfoList;
                        foreach (Bill_order order in orderList)
                        {
                            var decryptDetail = decryptInfos.Find(d => d.auth_id == order.Ordercode);
                            if (decryptDetail != null)
                            {
                                // A per-order error sets the result to false and appends the order
                                // code to errorMsg, while other orders are still applied.
                                if (decryptDetail.err_no != 0)
                                {
                                    isSuccess = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg += decryptDetail.auth_id + ",";
                                    Log.WriteLog("订单编号：" + decryptDetail.auth_id + "," + decryptDetail.err_msg);
                                    continue;
                                }
                                else
                                {
                                    // The masked text overwrites the receiver name, mobile or
                                    // street address in place.
                                    switch (type)
                                    {
                                        case "name":
                                            order.Receivername = decryptDetail.decrypt_text;
                                            break;
                                        case "phone":
                                            order.Receivermobile = decryptDetail.decrypt_text;
                                            break;
                                        case "address":
                                            order.Receiverstreetaddress = decryptDetail.decrypt_text;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // A new list starts the next batch so entries already sent are not resent.
                        cipherInfos = new List<CipherInfoBySensitive>();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("批量获取脱敏信息报错，" + ex);
                isSuccess = false;
            }
            return isSuccess;
        }



        /// <summary>
        /// 批量加密数据
        /// </summary>
        /// <param name="orderList"></param>
        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            // Encrypts the plain receiver field chosen by type and stores the returned cipher in
            // the matching Encrypt field, matched on Ordercode.
            errorMsg = string.Empty;
            var isSuccess = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // All requests use the first order's shop id.
                int shopId = orderList[0].Shopid;
                var j = 0;
                List<BatchEncrypt> batchEncrypt = new List<BatchEncrypt>();
                foreach (Bill_order orderItem in orderList)
                {
                    j++;
                    var cipherInfo = new BatchEncrypt();
                    cipherInfo.auth_id = orderItem.Ordercode;
                    cipherInfo.is_support_index = true;
                    //加密字段(1地址，2收货人姓名，3手机号)
                    switch (type)
                    {
                        case "address":
                            cipherInfo.sensitive_type = 1;
                            cipherInfo.plain_text = orderItem.Receiverstreetaddress;
                            break;
                        case "name":
                            cipherInfo.sensitive_type = 2;
                            cipherInfo.plain_text = orderItem.Receivername;
                            break;
                        case "phone":
                            cipherInfo.sensitive_type = 3;
                            cipherInfo.plain_text = orderItem.Receivermobile;
                            break;
                    }
                    // Unlike the other batch methods, every order is queued, even with empty plain
                    // text. A request is therefore sent after each 50th order and at the last,
                    // never with an empty list.
                    batchEncrypt.Add(cipherInfo);
                    if (j % 50 == 0 || j == orderList.Count)
                    {
                        var request = new OrderBatchEncryptRequest();
                        request.batch_encrypt_list = batchEncrypt;
                        var response = ToolServer.MELLEDOR.Order.OrderBatchEncrypt(request, shopId);
                        // A missing or empty reply returns false immediately; orders in later
                        // batches get no cipher.
                        if (response == null || response.data == null || response.data.EncryptInfoList == null || response.data.EncryptInfoList.Count == 0)
                        {
                            errorMsg = "加密信息调用接口报错";
                            if (response != null)
                            {
                                Log.WriteLog(errorMsg + response.Body);
                            }
                            else
                            {
                                Log.WriteLog(errorMsg);
                            }
                            return false;
                        }
                        var decryptInfos = response.data.EncryptInfoList;
                        foreach (Bill_order order in orderList)
                        {
                            // Replies are matched by Ordercode; an order with no reply keeps its
                            // previous cipher.
                            var decryptDetail = decryptInfos.Find(d => d.auth_id == order.Ordercode);
                            if (decryptDetail != null)
                            {
                                // An error reply sets false and adds the order code to errorMsg,
                                // while the other replies are still stored.
                                if (decryptDetail.err_no != 0)
                                {
                                    isSuccess = false;
                                    if (string.IsNullOrEmpty(errorMsg))
                                    {
                                        errorMsg = "订单编号：";
                                    }
                                    errorMsg += decryptDetail.auth_id + ",";
                                    Log.WriteLog("订单编号：" + decryptDetail.auth_id + "," + decryptDetail.err_msg);
                                    continue;
                                }
                                else
                                {
                                    // The returned cipher_text goes into EncryptReceiverName,
                                    // EncryptReceiverPhone or EncryptReceiverAddress to match
                                    // type.
                                    switch (type)
                                    {
                                        case "name":
                                            order.EncryptReceiverName = decryptDetail.cipher_text;
                                            break;
                                        case "phone":
                                            order.EncryptReceiverPhone = decryptDetail.cipher_text;
                                            break;
                                        case "address":
                                            order.EncryptReceiverAddress = decryptDetail.cipher_text;
                                            break;
                                    }
                                }
                            }
                        }
                        // Starts an empty list for the next 50 orders.
                        batchEncrypt = new List<BatchEncrypt>();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and gives false, but ciphers already stored from earlier
                // batches stay on the orders.
                Log.WriteLog("批量获取加密信息报错，" + ex);
                isSuccess = false;
            }
            return isSuccess;
        }

    }
}
