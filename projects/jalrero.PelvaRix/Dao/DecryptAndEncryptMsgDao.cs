/*
 * Converts the receiver name, phone and street address on orders between masked display text and
 * ciphertext through the GALLATOR order API, handling one field per pass. GetOneOrderDecryptMsg
 * and GetOrderListDecryptMsg call GetBatchDecryptData three times, in the order name, phone,
 * address, and stop at the first pass that returns false. Each batch method sends at most 50
 * entries per request. It writes the returned values back onto the same Bill_order objects, so
 * callers see the results through the list they passed in. Every pass rewrites each order's
 * IsDecrypt flag, so the flag tells whether that order's last pass succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Tool;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using ELVIVEL.Request;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.PelvaRix.Dao
{
    public class DecryptAndEncryptMsgDao : CommonBaseDao,IDecryptAndEncryptMsgDao
    {
        /// <summary>
        /// 获取单个订单解密后的数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool GetOneOrderDecryptMsg(Bill_order order, ref string erroMsg)
        {
            // Wraps the order in a one-item list so the batch method can be reused. The method
            // returns true only if all three passes succeed, and erroMsg then holds whatever text
            // the failing pass left.
            IList<Bill_order> orderList = new List<Bill_order>()
            {
                order
            };
            // The shop's Username becomes the poi_id of each decrypt request.
            var shop = ToolServer.ShopData.GetShopById(order.Shopid);
            var reuslt = GetBatchDecryptData(shop.Username, orderList, "name", ref erroMsg);
            if (reuslt)
            {
                // The phone and address passes run only after the previous pass returned true, so
                // one failure leaves the later fields masked.
                reuslt = GetBatchDecryptData(shop.Username, orderList, "phone", ref erroMsg);
                if (reuslt)
                {
                    reuslt = GetBatchDecryptData(shop.Username, orderList, "address", ref erroMsg);
                }
            }
            return reuslt;
        }

        /// <summary>
        /// 获取订单列表解密数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderList)
        {
            bool IsError = false;
            // The work runs as a delegate handed to ExcuteUseProgessBar.Excute, with orderList as
            // its argument. The delegate sets the captured IsError, which is read after the call
            // to decide whether to show the message box.
            ExcuteUseProgessBar.Excute("数据解密", delegate(object[] obj)
            {             
                IList<Bill_order> errorOrders = new List<Bill_order>();
                // Groups orders by their shop's Username so each group shares one poi_id. For
                // example, three orders from shops with Usernames U1, U1 and U2 form one group of
                // two orders and one group of one.
                Dictionary<string, IList<Bill_order>> keyValue = new Dictionary<string, IList<Bill_order>>();

                foreach (var temp in orderList)
                {
                    var shop = ToolServer.ShopData.GetShopById(temp.Shopid);
                    if (!keyValue.ContainsKey(shop.Username))
                    {
                        keyValue[shop.Username] = new List<Bill_order>();
                    }
                    keyValue[shop.Username].Add(temp);
                }
                foreach (var temp in keyValue)
                {
                    // Reset for each group so one group's messages do not carry into the next.
                    var erroMsg = string.Empty;
                    var result = GetBatchDecryptData(temp.Key, temp.Value, "name", ref erroMsg);

                    if (result)
                    {
                        result = GetBatchDecryptData(temp.Key, temp.Value, "phone", ref erroMsg);
                        if (result)
                        {
                            result = GetBatchDecryptData(temp.Key, temp.Value, "address", ref erroMsg);
                        }  
                    }                 

                    if (!result)
                    {
                        // This only logs; the orders that failed are found below through their
                        // IsDecrypt flag.
                        Renrafen.CommonUtil.Log.WriteLog("解密失败!" + erroMsg);
                    }

                    //记录失败的订单
                    foreach (var order in temp.Value)
                    {
                        // An order counts as failed when the last pass that ran left IsDecrypt
                        // false. That covers per-order errors and also a pass that returned before
                        // its results were applied.
                        if (!order.IsDecrypt&&!errorOrders.Contains(order))
                        {
                            errorOrders.Add(order);
                        }
                    }

                }

                //过滤解密失败的订单
                foreach (var temp in errorOrders)
                {                   
                    // Removal waits until all groups are processed, then changes the caller's list
                    // in place; the same list object is returned.
                    orderList.Remove(temp);
                }

                if (errorOrders.Count > 0)
                {
                    IsError = true;
                }

                return true;
            }, orderList);
 
            if (IsError)
            {
                // Shown once, however many orders were dropped.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }

            return orderList;
        }

        /// <summary>
        /// 批量获取解密后的数据
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool GetBatchDecryptData(string poiID, IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            // Stays true unless some order comes back with a per-order error or an exception is
            // thrown, which is logged.
            bool result = true;
            try
            {
                // A null or empty list returns false without calling the API and leaves errorMsg
                // unchanged.
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                // The first order's Shopid routes every request made in this call.
                var shopid = orderList[0].Shopid;
                int count = 0;
                var listolduporder = new List<DecryptCipherInfoList>();
                foreach (var orderMsgDecrypt in orderList)
                {
                    // count is the 1-based position in orderList and drives batching. With 120
                    // orders, requests go out after orders 50, 100 and 120, and each carries only
                    // the entries queued since the previous request.
                    count++;
                    // An order is queued only if one of its displayed fields still contains '*'
                    // and it holds at least one ciphertext. Otherwise it is marked decrypted and
                    // nothing is sent for it.
                    if (orderMsgDecrypt.Receivername.Contains("*") || orderMsgDecrypt.Receivermobile.Contains("*")
                        || orderMsgDecrypt.Receiverstreetaddress.Contains("*"))
                    {
                        if (!string.IsNullOrEmpty(orderMsgDecrypt.EncryptReceiverName)
                            || !string.IsNullOrEmpty(orderMsgDecrypt.EncryptReceiverTel)
                            || !string.IsNullOrEmpty(orderMsgDecrypt.EncryptReceiverAddress))
                        {
                            //标记没有解密
                            orderMsgDecrypt.IsDecrypt = false;
                            var oldupOrder = new DecryptCipherInfoList();
                            
                            oldupOrder.order_view_id = orderMsgDecrypt.Ordercode;
                            // Only the ciphertext for the requested type is sent; any other type
                            // string leaves cipher_text unset.
                            switch (type)
                            {
                                case "name":
                                    oldupOrder.cipher_text = orderMsgDecrypt.EncryptReceiverName;
                                    break;
                                case "phone":
                                    oldupOrder.cipher_text = orderMsgDecrypt.EncryptReceiverTel;
                                    break;
                                case "address":
                                    oldupOrder.cipher_text = orderMsgDecrypt.EncryptReceiverAddress;
                                    break;
                            }
                            listolduporder.Add(oldupOrder);
                        }
                        else
                        {
                            //标记已经解密
                            orderMsgDecrypt.IsDecrypt = true;
                        }
                    }
                    else
                    {
                        orderMsgDecrypt.IsDecrypt = true;
                    }
                    // The last-order check flushes a final partial batch, and a batch with nothing
                    // queued makes no request.
                    if (count % 50 == 0 || count==orderList.Count)
                    {
                        if (listolduporder.Count > 0)
                        {
                            var request = new OrderBatchDecryptRequest();
                            request.poi_id = poiID;
                            request.cipher_info_list = listolduporder;
                            var response = ToolServer.GALLATOR.Order.OrderBatchDecrypt(request, shopid);
                            // A request-level failure returns false at once, outside the catch.
                            // Orders already updated by earlier batches keep their new values, and
                            // the rest stay as they were.
                            if (response == null || response.code != 0 || response.data == null || response.data.plain_info_list == null || response.data.plain_info_list.Count == 0)
                            {
                                errorMsg = "解密信息调用接口报错";
                                if (response != null)
                                {
                                    Log.WriteLog(errorMsg + response.msg);
                                }
                                else
                                {
                                    Log.WriteLog(errorMsg);
                                }
                                
                                return false;
                            }
                            var listPlainInfo = response.data.plain_info_list;
                            // The reply is matched by Ordercode against the whole orderList, not
                            // only the current batch. Orders missing from the reply are left
                            // untouched and do not make the result false.
                            foreach (var msgDecrypt in orderList)
                            {
                                var responsemsg = listPlainInfo.Find(p => p.order_view_id == msgDecrypt.Ordercode);
                                if (responsemsg != null)
                                {
                                    if (responsemsg.error_code != 0)
                                    {
                                        result = false;
                                        
                                        // Per-order errors add their order codes to errorMsg:
                                        // failures on A1 and A2 produce the prefix followed by
                                        // "A1,A2,". If errorMsg already holds text from an earlier
                                        // pass, the codes are appended to that text instead.
                                        if (string.IsNullOrEmpty(errorMsg))
                                        {
                                            errorMsg = "订单编号：";
                                        }
                                        errorMsg = errorMsg + responsemsg.order_view_id + ",";
                                        Log.WriteLog("订单编号：" + responsemsg.order_view_id + "," + responsemsg.error_msg);
                                        continue;
                                    }

                                    // On success the order is marked decrypted, and the masked
                                    // displayed field for this type is replaced with the plain
                                    // text.
                                    msgDecrypt.IsDecrypt = true;
                                    switch (type)
                                    {
                                        case "name":
                                            msgDecrypt.Receivername = responsemsg.plain_text;
                                            break;
                                        case "phone":
                                            msgDecrypt.Receivermobile = responsemsg.plain_text;
                                            break;
                                        case "address":
                                            msgDecrypt.Receiverstreetaddress = responsemsg.plain_text;
                                            break;
                                    }  
                                }
                            }

                            // Starts an empty queue for the next batch.
                            listolduporder = new List<DecryptCipherInfoList>();
                        }
                    }                                      
                }                              
            }

            catch (Exception ex)
            {
                // Any exception is logged with its details and makes the result false; updates
                // already applied stay on the orders.
                Log.WriteLog("批量获取解密信息报错，" + ex);
                result = false;
            }
            
            return result;
        }

        
        /// <summary>
        /// 加密信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            bool result = true;
            try
            {
                if (orderList == null || orderList.Count == 0)
                {
                    return false;
                }
                var shopid = orderList[0].Shopid;
                int count = 0;
                // poi_id comes from the first order's shop, and that order's Shopid routes every
                // request, as in decryption.
                var shop = ToolServer.ShopData.GetShopById(shopid);
                var listEncryptPlainInfo = new List<EncryptPlainInfoList>();
                foreach (var orderMsgEncrypt in orderList)
                {
                    count++;

                    // Every order is queued, whether masked or not. IsDecrypt is cleared first and
                    // set again only when this order's encryption succeeds, so in this method it
                    // records encryption success.
                    orderMsgEncrypt.IsDecrypt = false;
                    EncryptPlainInfoList oldupOrder = new EncryptPlainInfoList();
                    oldupOrder.order_view_id = orderMsgEncrypt.Ordercode;
                    // Only the plain field that matches type is filled; the entry's other plain_*
                    // members are left unset.
                    switch (type)
                    {
                        case "name":
                            oldupOrder.plain_name = orderMsgEncrypt.Receivername;
                            break;
                        case "phone":
                            oldupOrder.plain_phone = orderMsgEncrypt.Receivermobile;
                            break;
                        case "address":
                            oldupOrder.plain_detail_address = orderMsgEncrypt.Receiverstreetaddress;
                            break;
                    }
                    listEncryptPlainInfo.Add(oldupOrder);
                    if (count % 50 == 0 || count==orderList.Count)
                    {
                        if (listEncryptPlainInfo.Count > 0)
                        {
                            var request = new OrderBatchEncryptRequest();
                            request.poi_id = shop.Username;
                            request.plain_info_list = listEncryptPlainInfo;
                            var response = ToolServer.GALLATOR.Order.OrderBatchEncrypt(request, shopid);
                            // Failure handling matches decryption: an empty or failed reply sets
                            // errorMsg, logs response.msg when a response exists, and returns
                            // false.
                            if (response == null || response.code != 0 || response.data == null || response.data.cipher_info_list == null || response.data.cipher_info_list.Count == 0)
                            {
                                errorMsg = "加密信息调用接口报错";
                                if (response!=null)
                                {
                                    Log.WriteLog(errorMsg + response.msg);
                                }
                                else
                                {
                                    Log.WriteLog(errorMsg);
                                }
                                return false;
                            }
                            var listPlainInfo = response.data.cipher_info_list;
                            foreach (var msgEncrypt in orderList)
                            {
                                var responsemsg = listPlainInfo.Find(p => p.order_view_id == msgEncrypt.Ordercode);
                                if (responsemsg != null)
                                {
                                    if (responsemsg.error_code != 0)
                                    {
                                        result = false;
                                        if (string.IsNullOrEmpty(errorMsg))
                                        {
                                            errorMsg = "订单编号：";
                                        }
                                        errorMsg = errorMsg + responsemsg.order_view_id + ",";
                                        Log.WriteLog("订单编号：" + responsemsg.order_view_id + "," + responsemsg.error_msg);
                                        continue;
                                    }

                                    //加密成功
                                    msgEncrypt.IsDecrypt = true;
                                    // The returned ciphertext goes into the Encrypt* field and the
                                    // displayed field takes the masked text. GetBatchDecryptData
                                    // can later decrypt such a field when its displayed text
                                    // contains '*'.
                                    switch (type)
                                    {
                                        case "name":
                                            msgEncrypt.EncryptReceiverName = responsemsg.cipher_name;
                                            msgEncrypt.Receivername = responsemsg.mask_name;
                                            break;
                                        case "phone":
                                            msgEncrypt.EncryptReceiverTel = responsemsg.cipher_phone;
                                            msgEncrypt.Receivermobile = responsemsg.mask_phone;
                                            break;
                                        case "address":
                                            msgEncrypt.EncryptReceiverAddress = responsemsg.cipher_detail_address;
                                            msgEncrypt.Receiverstreetaddress = responsemsg.mask_detail_address;
                                            break;
                                    } 
                                }
                            }

                            listEncryptPlainInfo = new List<EncryptPlainInfoList>();
                        }
                    }                                      
                }                              
            }

            catch (Exception ex)
            {
                // The exception is logged and the result becomes false, as in decryption.
                Log.WriteLog("批量获取加密信息报错，" + ex);
                result = false;
            }
            
            return result;
        }
    }
}
